/*
 * Gives each test a new, uniquely named temporary folder, opens the log there through Logger
 * unless asked not to, and deletes the folder on Dispose. Tests in the assembly run one at a time,
 * since they share the current directory and the logger.
 */
using System;
using System.IO;
using Fenvivia.RealScan.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// A fresh temporary folder, made the current directory with the day's log opened in it,
    /// since the parts log as they work.
    /// </summary>
    public class TestFolder : IDisposable
    {
        public readonly string Path;

        public TestFolder(bool openLog = true)
        {
            // Format "N" gives the Guid as 32 hex digits without hyphens, so each folder name is
            // unique.
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fdp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            if (openLog)
                Logger.OpenConfigFile(Path);
        }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        public string Write(string name, byte[] data)
        {
            System.IO.File.WriteAllBytes(File(name), data);
            return File(name);
        }

        public string ReadLog()
        {
            // FileShare.ReadWrite lets this read the log while the logger still holds it open for
            // writing.
            using (var reader = new StreamReader(new FileStream(File(Logger.GetLogFileName()), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        public void Dispose()
        {
            // The current directory is first moved to the temp root so this folder is not in use
            // when it is deleted. Failures to delete are ignored and leave the folder behind.
            Directory.SetCurrentDirectory(System.IO.Path.GetTempPath());
            try { Directory.Delete(Path, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
