using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Xunit;

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// Jobs 2 and 3 of JOBS.md: the drive dialog and loading the drive's FlashDrive.ini, through
    /// the running program, and the rules they rest on.
    /// </summary>
    public class DriveDialogTests
    {
        private static readonly string Separator = ProgramTests.Separator;

        /// <summary>
        /// Writes the default FlashDrive.ini on the drive with each "key=value" of edits replaced
        /// in the section it names ("[FlashID01]pushfilename=fw.bin,Y"), or the sections dropped
        /// that are named alone ("-[CLONE]").
        /// </summary>
        public static void WriteIni(string drive, params string[] edits)
        {
            string ini = drive + "FlashDrive.ini";
            new FenviviaRealScanIniProfiler().CreateDefaultFlashDriveConfiguration(ini);
            List<string> lines = File.ReadAllLines(ini).ToList();
            foreach (string edit in edits)
            {
                int close = edit.IndexOf(']');
                string section = edit.Substring(edit.StartsWith("-") ? 1 : 0, close + (edit.StartsWith("-") ? 0 : 1));
                int start = lines.IndexOf(section);
                if (edit.StartsWith("-"))
                {
                    int end = lines.FindIndex(start + 1, line => line.StartsWith("["));
                    lines.RemoveRange(start, (end < 0 ? lines.Count : end) - start);
                    continue;
                }
                string keyValue = edit.Substring(close + 1);
                string key = keyValue.Substring(0, keyValue.IndexOf('=') + 1);
                int at = lines.FindIndex(start, line => line.StartsWith(key));
                lines[at] = keyValue;
            }
            File.WriteAllLines(ini, lines);
        }

        internal static void ExitProgram()
        {
            Driver.When("MainForm", form => Driver.Click(form, "Exit"));
            Driver.When("Are you sure you want to quit?", form => Driver.Click(form, "Yes"));
            ProgramTests.StartProgram();
            Assert.True(Driver.Done);
        }

        [Fact]
        public void Job2_DrivePluggedInIsAddedAndSelectedPulledOutIsRemovedU3Skipped()
        {
            using (var folder = new ProgramFolder())
            {
                folder.Drive();
                folder.Run(nameof(PlugInAndPullOut));
            }
        }

        private static void PlugInAndPullOut()
        {
            Driver.When("Flash Drive detected:", form =>
            {
                ProgramTests.Pump(1500);
                Directory.CreateDirectory("F:");
                string u3 = Directory.CreateDirectory("G:").FullName + Separator;
                foreach (string name in new[] { "autorun.inf", "LaunchU3.exe", "LaunchPad.zip" })
                    File.WriteAllText(u3 + name, "");
            });
            Driver.When("Flash Drives detected:", form =>
            {
                ListBox drives = Driver.Get<ListBox>(form, "flashDriveListBox");
                ProgramTests.Pump(1500);
                Assert.Equal(new[] { "E:" + Separator, "F:" + Separator }, drives.Items.Cast<string>());
                Assert.Equal("F:" + Separator, drives.SelectedItem);
                Directory.Delete("F:");
            });
            Driver.When("Flash Drive detected:", form =>
            {
                Assert.Equal(new[] { "E:" + Separator }, Driver.Get<ListBox>(form, "flashDriveListBox").Items.Cast<string>());
                Driver.Click(form, "Cancel");
            });
            ProgramTests.StartProgram();
            Assert.True(Driver.Done);
        }
    }
}
