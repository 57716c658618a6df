/*
 * Tests the header converter by running Program.Main in-process against headers written to a
 * temporary folder, then checking the console text and the .inc file it leaves behind. xUnit
 * builds a new instance for each test, so the constructor and Dispose give every test its own
 * empty folder. Run captures the console output, and WriteHeader creates the input files.
 */
using System;
using System.IO;
using Xunit;

namespace C_To_FASM_Converter.Tests
{
    public class ProgramTests : IDisposable
    {
        // ".h" in the folder's name must stay as it is when the header's extension is changed.
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".headers");

        public ProgramTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Recursive, so the headers and generated .inc files go with the folder.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Console.Out is process-wide, so the finally block restores it even if Main throws;
        /// otherwise later output would go into a dead writer.
        /// </summary>
        private string Run(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Program.Main(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        private string WriteHeader(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ConvertsDefinesAndDropsEverythingElse()
        {
            // The input covers a #define inside a block comment, a trailing line comment,
            // indentation with doubled spaces, and a bare #define with no name.
            string header = WriteHeader("screen.h",
                "/* settings\n#define HIDDEN 1\n*/\n" +
                "#include <stdio.h>\n" +
                "#pragma once\n" +
                "#ifndef SCREEN_H\n" +
                "#define SCREEN_H\n" +
                "#define W 640 // px\n" +
                "    #define  H 480\n" +
                "#define\n" +
                "typedef int pixel;\n" +
                "int draw(pixel p);\n" +
                "#endif\n");
            string destination = Path.Combine(folder, "out.inc");

            string output = Run(header, destination);

            Assert.Contains("Success!", output);
            // Only three lines survive: "#" is dropped, spacing is collapsed to one space, "// px"
            // is removed, and HIDDEN and the bare #define are absent.
            Assert.Equal(new[] { "define SCREEN_H", "define W 640", "define H 480" }, File.ReadAllLines(destination));
        }

        [Fact]
        public void WritesToDestinationOrBesideTheHeader()
        {
            string header = WriteHeader("size.h", "#define N 4\n");
            string destination = Path.Combine(folder, "given.inc");

            Run(header, destination);
            Assert.Equal(new[] { "define N 4" }, File.ReadAllLines(destination));
            Assert.False(File.Exists(Path.Combine(folder, "size.inc")));

            // With no destination, the output is size.inc beside the header.
            Run(header);
            Assert.Equal(new[] { "define N 4" }, File.ReadAllLines(Path.Combine(folder, "size.inc")));
        }

        [Fact]
        public void ReportsCheckedMistakes()
        {
            Assert.Contains("Pass the input file as an cmd arg", Run());

            string missing = Path.Combine(folder, "missing.h");
            string output = Run(missing);
            Assert.Contains("File " + missing + " not found!", output);
            Assert.Contains("Opps, sth gone wrong!", output);
            // An empty folder proves a missing input creates no output file.
            Assert.Empty(Directory.GetFiles(folder));
        }
    }
}
