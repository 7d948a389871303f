using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// A temporary program folder: the program and this test assembly are copied there, and a
    /// scenario (a static method of this assembly) runs in a new mono process started from it, so
    /// that Application.StartupPath and the drive folders are this folder, as when the program
    /// runs from its own folder.
    /// </summary>
    public class ProgramFolder : IDisposable
    {
        public const string RestartedVariable = "FENVIVIA_TEST_RESTARTED";
        public readonly string Path;

        public ProgramFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fdp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                System.IO.File.Copy(file, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(file)));
        }

        /// <summary>
        /// The root of drive E: in this folder, made when it does not exist yet.
        /// </summary>
        public string Drive(string letter = "E")
        {
            string root = System.IO.Path.Combine(Path, letter + ":") + System.IO.Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            return root;
        }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        /// <summary>
        /// Runs the scenario and fails the test with its output when it throws or hangs.
        /// </summary>
        public string Run(string scenario)
        {
            var start = new ProcessStartInfo("mono", "\"" + File(System.IO.Path.GetFileName(Assembly.GetExecutingAssembly().Location)) + "\" " + scenario);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.WorkingDirectory = Path;
            using (Process process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(60000))
                {
                    // Mono prints the stack of every thread on SIGQUIT.
                    Process.Start("kill", "-QUIT " + process.Id).WaitForExit();
                    System.Threading.Thread.Sleep(2000);
                    process.Kill();
                    Assert.Fail(scenario + " did not end:\n" + output.Result + error.Result);
                }
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, scenario + " failed:\n" + output.Result + error.Result);
                return output.Result;
            }
        }

        /// <summary>
        /// The entry point of the scenario process: runs the static method named by the argument.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // A scenario that pulls the drive out sets this before the program restarts itself:
            // the restarted copy only leaves word that it started.
            if (Environment.GetEnvironmentVariable(RestartedVariable) != null)
            {
                System.IO.File.WriteAllText("restarted", args[0]);
                return 0;
            }

            MethodInfo scenario = typeof(ProgramFolder).Assembly.GetTypes()
                .Select(type => type.GetMethod(args[0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                .First(method => method != null);
            try
            {
                scenario.Invoke(null, null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
