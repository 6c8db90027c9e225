/*
 * Finds the repository root and the built outputs of the tested projects, then runs a built dll
 * with dotnet and returns its standard output. Tests run one at a time, so they never compete for
 * port 56403.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tools.Tests
{
    /// <summary>
    /// Runs a built console part the way README starts it, with the stand-ins of stubs/.
    /// </summary>
    internal static class Tool
    {
        public static readonly string Root = FindRoot(AppContext.BaseDirectory);

        /// <summary>
        /// Taken from the test assembly, so tools are looked up in the same build configuration as
        /// the tests.
        /// </summary>
        private static readonly string Configuration =
            typeof(Tool).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration;

        public static string Output(string folder, string name) =>
            Path.Combine(Root, folder, "bin", Configuration, "net10.0", name + ".dll");

        public static string Plugin(string name) =>
            Output(name, name);

        public static string TempFolder() => Directory.CreateTempSubdirectory("tools-tests").FullName;

        public static string Run(string dll, params (string Name, string Value)[] environment)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            start.ArgumentList.Add(dll);
            // Set before the caller's pairs are applied, so a test can override it.
            start.Environment["LD_LIBRARY_PATH"] = Path.Combine(Root, "stubs", "native");
            foreach (var (name, value) in environment)
                start.Environment[name] = value;
            using Process process = Process.Start(start);
            // Reading all output before waiting keeps a full pipe from blocking the child process.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }

        /// <summary>
        /// BaseDirectory ends with '/', and GetDirectoryName of such a path returns that same
        /// folder. The slash is trimmed first so each step really goes up one level.
        /// </summary>
        private static string FindRoot(string folder) =>
            Directory.Exists(Path.Combine(folder, "stubs")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/')));
    }
}
