// Stand-in for MakeItSo, the solution-to-Makefile converter that no registry serves: a small
// working replacement with only what LinuxStudio calls. It reads a .sln whose C and C++ files are
// Solution Items and writes a Makefile beside it that builds a program named after the solution.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MakeItSoLib
{
    /// <summary>
    /// The converter's log of this run, also written to standard output.
    /// </summary>
    public class Log
    {
        private static StringBuilder m_Text = new StringBuilder();

        public static void clear()
        {
            m_Text.Clear();
        }

        public static void log(string text)
        {
            m_Text.AppendLine(text);
            Console.WriteLine("MakeItSo: " + text);
        }
    }

    /// <summary>
    /// The compilers and flags that the Makefile uses.
    /// </summary>
    public class MakeItSoConfig
    {
        public static readonly MakeItSoConfig Instance = new MakeItSoConfig();
        public string CCompiler = "gcc";
        public string CPPCompiler = "g++";
        public string CFlags = "-g";
        public string CPPFlags = "-g";
    }

    /// <summary>
    /// What the parser took from a solution.
    /// </summary>
    public class SolutionInfo
    {
        public string Name;
        public string RootFolderAbsolute;
        public List<string> SourceFiles = new List<string>();
        public string CCompiler, CPPCompiler, CFlags, CPPFlags;
    }

    public abstract class SolutionParserBase
    {
        public SolutionInfo ParsedSolution { get; protected set; }

        public abstract void parse(string solutionPath);

        public void updateSolutionFromConfig()
        {
            MakeItSoConfig config = MakeItSoConfig.Instance;
            ParsedSolution.CCompiler = config.CCompiler;
            ParsedSolution.CPPCompiler = config.CPPCompiler;
            ParsedSolution.CFlags = config.CFlags;
            ParsedSolution.CPPFlags = config.CPPFlags;
        }
    }
}

namespace SolutionParser_VS2008
{
    using MakeItSoLib;

    public class SolutionParser : SolutionParserBase
    {
        /// <summary>
        /// Takes the .c and .cpp entries of the solution's ProjectSection(SolutionItems) blocks.
        /// </summary>
        public override void parse(string solutionPath)
        {
            SolutionInfo solution = new SolutionInfo();
            solution.Name = Path.GetFileNameWithoutExtension(solutionPath);
            solution.RootFolderAbsolute = Path.GetDirectoryName(Path.GetFullPath(solutionPath));
            bool inItems = false;
            foreach (string rawLine in File.ReadAllLines(solutionPath))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("ProjectSection(SolutionItems)"))
                    inItems = true;
                else if (line == "EndProjectSection")
                    inItems = false;
                else if (inItems && line.Contains("="))
                {
                    string file = line.Substring(0, line.IndexOf('=')).Trim().Replace('\\', '/');
                    string ext = Path.GetExtension(file).ToLower();
                    if (ext == ".c" || ext == ".cpp")
                        solution.SourceFiles.Add(file);
                }
            }
            if (solution.SourceFiles.Count == 0)
                throw new InvalidDataException("No C or C++ files in " + solutionPath);
            ParsedSolution = solution;
        }
    }
}

namespace MakeItSo
{
    using MakeItSoLib;

    public class MakefileBuilder
    {
        /// <summary>
        /// Writes "Makefile" beside the solution: each source to an object file, linked into a
        /// program named after the solution.
        /// </summary>
        public static void createMakefile(SolutionInfo solution)
        {
            bool cpp = solution.SourceFiles.Exists(f => f.ToLower().EndsWith(".cpp"));
            List<string> objects = solution.SourceFiles.ConvertAll(f => f.Substring(0, f.LastIndexOf('.')) + ".o");
            StringBuilder text = new StringBuilder();
            text.Append("# Makefile for " + solution.Name + ", made from " + solution.Name + ".sln\n");
            text.Append("CC = " + solution.CCompiler + "\nCXX = " + solution.CPPCompiler + "\n");
            text.Append("CFLAGS = " + solution.CFlags + "\nCXXFLAGS = " + solution.CPPFlags + "\n");
            text.Append("OBJECTS = " + string.Join(" ", objects) + "\n\n");
            text.Append(solution.Name + ": $(OBJECTS)\n\t" + (cpp ? "$(CXX)" : "$(CC)") + " $(OBJECTS) -o " + solution.Name + "\n\n");
            for (int i = 0; i < objects.Count; i++)
            {
                bool c = solution.SourceFiles[i].ToLower().EndsWith(".c");
                text.Append(objects[i] + ": " + solution.SourceFiles[i] + "\n\t" + (c ? "$(CC) $(CFLAGS)" : "$(CXX) $(CXXFLAGS)") + " -c " + solution.SourceFiles[i] + " -o " + objects[i] + "\n\n");
            }
            text.Append("clean:\n\trm -f " + solution.Name + " $(OBJECTS)\n");
            File.WriteAllText(Path.Combine(solution.RootFolderAbsolute, "Makefile"), text.ToString());
        }
    }
}
