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
            // The default file is written first, so every edit applies to the program's own layout
            // and values.
            new FenviviaRealScanIniProfiler().CreateDefaultFlashDriveConfiguration(ini);
            List<string> lines = File.ReadAllLines(ini).ToList();
            foreach (string edit in edits)
            {
                int close = edit.IndexOf(']');
                // Takes the section header from the edit: for "[FlashID01]pushfilename=fw.bin,Y"
                // the ']' is at 10, giving "[FlashID01]"; for "-[CLONE]" it is at 7, giving
                // "[CLONE]" from index 1.
                string section = edit.Substring(edit.StartsWith("-") ? 1 : 0, close + (edit.StartsWith("-") ? 0 : 1));
                // The header must match a whole line of the default file exactly.
                int start = lines.IndexOf(section);
                if (edit.StartsWith("-"))
                {
                    // A section runs to the next line starting with '[', or to the end of the file
                    // for the last one.
                    int end = lines.FindIndex(start + 1, line => line.StartsWith("["));
                    lines.RemoveRange(start, (end < 0 ? lines.Count : end) - start);
                    continue;
                }
                string keyValue = edit.Substring(close + 1);
                // The key keeps its '=', so "flashoverride=" matches only that key and not a
                // longer key sharing its start.
                string key = keyValue.Substring(0, keyValue.IndexOf('=') + 1);
                // The first such line at or after the header is taken, which is the section's own
                // as long as the section has that key.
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
            // Done is true only once every queued step has been taken, so a dialog that never
            // appeared fails here.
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
                // The stub searcher lists every "<letter>:" folder of the current directory as a
                // removable drive, so this plugs in F:.
                Directory.CreateDirectory("F:");
                // G: gets the three U3 files, and the list below expects it to be left out.
                string u3 = Directory.CreateDirectory("G:").FullName + Separator;
                foreach (string name in new[] { "autorun.inf", "LaunchU3.exe", "LaunchPad.zip" })
                    File.WriteAllText(u3 + name, "");
            });
            // With two drives listed, the dialog's text turns plural, which is what this step
            // waits for.
            Driver.When("Flash Drives detected:", form =>
            {
                ListBox drives = Driver.Get<ListBox>(form, "flashDriveListBox");
                ProgramTests.Pump(1500);
                // Only E: and F: are listed, and the drive plugged in last is the one selected.
                Assert.Equal(new[] { "E:" + Separator, "F:" + Separator }, drives.Items.Cast<string>());
                Assert.Equal("F:" + Separator, drives.SelectedItem);
                // Deleting the folder pulls F: out, and the text turns back to singular.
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
        [Fact]
        public void Job3a_NoFlashDriveIniLoadsTheDefault()
        {
            using (var folder = new ProgramFolder())
            {
                folder.Drive();
                folder.Run(nameof(SubmitLoadsTheDefault));
            }
        }

        private static void SubmitLoadsTheDefault()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form => AssertDefault(MainForm.active));
            ExitProgram();
        }

        private static void AssertDefault(FlashDriveIni active)
        {
            // These are default values that the edits in these tests change or remove, so they
            // tell the default from the drive's own file.
            Assert.Equal(",N", active.FlashIdRealScan7878.PushFilenameAndFlag);
            Assert.True(active.FlashIdRealScan7878.FlashOverride);
            Assert.Equal(",N", active.EepromIdRealScan7874.PullFilenameAndFlag);
            Assert.False(active.CloneSection.FirmwareClone);
        }

        [Fact]
        public void Job3b_ValidFlashDriveIniIsLoadedAsItIs()
        {
            using (var folder = new ProgramFolder())
            {
                WriteIni(folder.Drive(), "[FlashID01]flashoverride=N", "[FlashID01]pullfilename=fwout.bin,N");
                folder.Run(nameof(SubmitLoadsTheEditedIni));
            }
        }

        private static void SubmitLoadsTheEditedIni()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                // [FlashID01] is read into FlashIdRealScan7878, and the check boxes show the
                // loaded values.
                Assert.False(MainForm.active.FlashIdRealScan7878.FlashOverride);
                Assert.Equal("fwout.bin,N", MainForm.active.FlashIdRealScan7878.PullFilenameAndFlag);
                Assert.False(Driver.Get<CheckBox>(form, "flashOverrideCheckBox").Checked);
                Assert.True(Driver.Get<CheckBox>(form, "sectionOverrideCheckBox").Checked);
            });
            ExitProgram();
        }

        [Fact]
        public void Job3c_SyntaxErrorsAreReportedAndCreateNewUsesTheDefault()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                // "X" is not a value flashoverride accepts, and the section appended next has a
                // name the parser does not know.
                WriteIni(drive, "[FlashID01]flashoverride=X");
                File.AppendAllText(drive + "FlashDrive.ini", "[BOGUS]\n");
                folder.Run(nameof(ReportThenCreateNew));
            }
        }

        private static void ReportThenCreateNew()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("ValidationReportForm", form =>
            {
                // Each problem is numbered in the report, the bad value first and the unknown
                // section second.
                Assert.Contains("1.) { X } is not a valid FLASH or SECTION OVERRIDE parameter in [FlashID01]" + System.Environment.NewLine
                                + "2.) { [BOGUS] } is not a valid SECTION name.", Driver.TextOf(form));
                Driver.Click(form, "Create New");
            });
            Driver.When("MainForm", form => AssertDefault(MainForm.active));
            ExitProgram();
        }

        [Fact]
        public void Job3c_SyntaxErrorsQuitEndsTheProgram()
        {
            using (var folder = new ProgramFolder())
            {
                WriteIni(folder.Drive(), "[FlashID01]flashoverride=X");
                folder.Run(nameof(ReportThenQuit));
            }
        }

        private static void ReportThenQuit()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("ValidationReportForm", form => Driver.Click(form, "Quit"));
            Driver.When("Are you sure you want to quit?", form => Driver.Click(form, "Yes"));
            ProgramTests.StartProgram();
            Assert.True(Driver.Done);
            // The main window must never have been shown after Quit.
            Assert.False(Application.OpenForms.Cast<Form>().Any(form => form is MainForm && form.Visible));
        }

        [Fact]
        public void Job3d_MissingSectionsQuitEndsTheProgramWithoutTheDefault()
        {
            using (var folder = new ProgramFolder())
            {
                WriteIni(folder.Drive(), "-[CLONE]");
                folder.Run(nameof(ReportThenQuit));
                // Quitting leaves the drive's file as it was, without the missing section written
                // back.
                Assert.DoesNotContain("[CLONE]", File.ReadAllLines(folder.File("FlashDrive.ini")));
            }
        }

        [Fact]
        public void Job3d_MissingSectionsAreReportedThenTheDefaultIsUsed()
        {
            using (var folder = new ProgramFolder())
            {
                WriteIni(folder.Drive(), "-[FlashID03]", "-[CLONE]");
                folder.Run(nameof(MissingSectionsReport));
            }
        }

        private static void MissingSectionsReport()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("ValidationReportForm", form =>
            {
                // [CLONE] is listed before [FlashID03], though the edits removed them the other
                // way round.
                Assert.Contains("1.) [CLONE]" + System.Environment.NewLine + "2.) [FlashID03]", Driver.TextOf(form));
                Driver.Click(form, "Create New");
            });
            Driver.When("MainForm", form => AssertDefault(MainForm.active));
            ExitProgram();
        }

        [Fact]
        public void Job3e_CloningEnabledRemovesCloneFilesOnYesThenUsesTheDefault()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                // Cloning enabled in the file leads to the prompt to remove the clone files.
                WriteIni(drive, "[CLONE]fw_clone=Y");
                string[] cloneFiles = { "7878.clone", "7884_fw_clone.bin", "7874_eeuser_clone.bin" };
                foreach (string name in cloneFiles)
                    File.WriteAllText(drive + name, "");
                // A file without a clone name must survive the removal.
                File.WriteAllText(drive + "keep.bin", "");
                folder.Run(nameof(RemoveCloneFiles));
                Assert.Equal(new[] { "FlashDrive.ini", "keep.bin" }, Directory.GetFiles(drive).Select(Path.GetFileName).OrderBy(name => name));
            }
        }

        private static void RemoveCloneFiles()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("Do you want to remove clone mode files present in your Flash Drive?", form => Driver.Click(form, "Yes"));
            Driver.When("Clone files deleted successfully! Press OK to continue.", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form => AssertDefault(MainForm.active));
            ExitProgram();
        }

        [Fact]
        public void Job3f_EnabledPushResetsTheConfigurationInMemory()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                WriteIni(drive, "[FlashID02]pushfilename=fw.bin,Y");
                folder.Run(nameof(EnabledSettingResets));
            }
        }

        private static void EnabledSettingResets()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("There is at least one 'Enabled' configuration", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                AssertDefault(MainForm.active);
                // The [FlashID02] section whose push was enabled is reset too, not only the
                // others.
                Assert.Equal(",N", MainForm.active.FlashIdRealScan7884.PushFilenameAndFlag);
            });
            ExitProgram();
        }
        [Fact]
        public void SectionAndSettingRulesOfTheLoadedConfiguration()
        {
            using (var folder = new ProgramFolder())
                folder.Run(nameof(SectionAndSettingRules));
        }

        private static void SectionAndSettingRules()
        {
            using (var folder = new TestFolder())
            using (var mainForm = new MainForm())
            {
                var profiler = new FenviviaRealScanIniProfiler();
                string ini = folder.File("FlashDrive.ini");
                WriteIni(folder.Path + Separator, "-[EEPROMID02]", "-[CURRENT COM]");
                FlashDriveIni active = profiler.ParseFlashDriveConfiguration(ini);
                Assert.Equal(new[] { "[CURRENT COM]", "[EEPROMID02]" }, mainForm.FindMissingSections(active));
                // With no configuration, two sections are reported missing.
                Assert.Equal(2, mainForm.FindMissingSections(null).Count);
                Assert.False(mainForm.IsScannerCloningEnabled(active));
                Assert.False(mainForm.IsThereAtLeastOneSettingEnabled(active));
                // No configuration counts as no setting enabled.
                Assert.False(mainForm.IsThereAtLeastOneSettingEnabled(null));

                // A pull whose flag is 'Y' counts as an enabled setting.
                active.EepromIdRealScan7874.PullFilenameAndFlag = "param.bin,Y";
                Assert.True(mainForm.IsThereAtLeastOneSettingEnabled(active));
                active.EepromIdRealScan7874.PullFilenameAndFlag = ",N";
                // Cloning enabled counts as an enabled setting too, even with every push and pull
                // off.
                active.CloneSection.EepromClone = true;
                Assert.True(mainForm.IsScannerCloningEnabled(active));
                Assert.True(mainForm.IsThereAtLeastOneSettingEnabled(active));
            }
        }

        [Fact]
        public void PurgeDeletesOnlyCloneFilesAndTellsWhetherAnyWereFound()
        {
            using (var folder = new ProgramFolder())
                folder.Run(nameof(PurgeCloneFiles));
        }

        private static void PurgeCloneFiles()
        {
            using (var folder = new TestFolder())
            using (var mainForm = new MainForm())
            {
                FlashDriveDetectorForm.selectedFlashDrive = folder.Path + Separator;
                File.WriteAllText(folder.File("keep.bin"), "");
                // With only keep.bin present, no clone files are found and 0 comes back.
                Assert.Equal(0, mainForm.PurgeAllCloneModeDataInFlashDrive());
                foreach (string name in new[] { "a.clone", "7878_fw_clone.bin", "7884_eeuser_clone.bin" })
                    File.WriteAllText(folder.File(name), "");
                // Three clone files give 1, not 3: the result tells whether any were found, not
                // how many.
                Assert.Equal(1, mainForm.PurgeAllCloneModeDataInFlashDrive());
                // Files ending in .log are left out, since a log may be written into the test
                // folder.
                Assert.Equal(new[] { "keep.bin" }, Directory.GetFiles(folder.Path, "*.*").Select(Path.GetFileName).Where(name => !name.EndsWith(".log")));
            }
        }
    }
}
