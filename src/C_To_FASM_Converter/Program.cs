/*
 * Command-line entry point: takes the C source path and an optional output path, which defaults to
 * the source path with an ".inc" extension, then reports the converter's result.
 */
using System;
using System.IO;
using System.Text;

namespace C_To_FASM_Converter
{
    public class Program
    {
        public static void Main(string[] args)
        {
            if(args.Length==0) {
                Console.WriteLine("Pass the input file as an cmd arg");
                return;
            }
            string sourceFileName=args[0];
            string destFileName= args.Length>1?args[1]:Path.ChangeExtension(args[0],".inc");
            if(Converter.Convert(sourceFileName,destFileName))
                Console.WriteLine("Success!");
            else
                Console.WriteLine("Opps, sth gone wrong!");
        }
    }
}
