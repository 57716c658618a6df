using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace C_To_FASM_Converter
{
    static class Converter
    {
        public static bool Convert(string sourceFileName, string destinationFileName)
        {     
            string sourceFile;
            List<string> rawLines = new List<string>();
            List<string> convertedLines = new List<string>();
            if (File.Exists(sourceFileName))
            {                
                sourceFile = File.ReadAllText(sourceFileName);
                // Block comments are removed first. The search restarts at the removal point
                // because the text after it has shifted left.
                int searchOffset = 0;
                while (true)
                {
                    int found = sourceFile.IndexOf("/*", searchOffset);
                    if (found == -1)
                        break;
                    int stop = sourceFile.IndexOf("*/", found);
                    searchOffset = found;
                    sourceFile = sourceFile.Remove(found, (stop - found)+2);
                }
                searchOffset = 0;
                while (true)
                {
                    int found = sourceFile.IndexOf("//", searchOffset);
                    if (found == -1)
                        break;
                    // A line comment is cut up to but not including the newline. The line break
                    // survives, and at the end of the text the rest is removed.
                    int stop = sourceFile.IndexOf("\n", found);
                    if (stop == -1)
                        stop = sourceFile.Length;
                    searchOffset = found;
                    sourceFile = sourceFile.Remove(found, (stop - found));
                }
                Console.WriteLine(sourceFile);
                rawLines.AddRange(sourceFile.Split('\n'));
            }
            else
            {
                Console.WriteLine("File {0} not found!", sourceFileName);
                return false;
            }

            foreach (var line in rawLines)
            {
                //defines to constants
                if (line.Contains("#define"))
                {
                    // A null separator splits on any whitespace and drops empty pieces, so
                    // "#define  MAX  10" gives three words.
                    string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length < 2)
                        continue;
                    string name = words[1];
                    string formatted = "define " + name;
                    if (words.Length > 2)
                    {
                        // Value tokens are rejoined with single spaces: "#define SUM a + b"
                        // becomes "define SUM a + b".
                        int i = 2;
                        while (i < words.Length)
                            formatted += " " + words[i++];
                    }
                    convertedLines.Add(formatted);
                }
                //typedef types
                else if (line.Contains("typedef"))
                {
                    //typedefs are ignored.
                }
                //delete includes
                else if (line.Contains("#include"))
                {

                }
                else if (line.Contains("#pragma"))
                {

                }
                //conditional compilation
                else if (line.Contains("#if"))
                {

                }
                else if (line.Contains("#ifdef"))
                {

                }
                else if (line.Contains("#ifndef"))
                {

                }
                else if (line.Contains("#endif"))
                {

                }
                else
                {

                }
            }

            // False is returned only when the source file is missing.
            File.WriteAllLines(destinationFileName, convertedLines);
            return true;
        }
    }
}
