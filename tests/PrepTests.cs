/*
 * Drives the whole program through scripted scenarios for preparing a flash drive, the header
 * links, pulling the drive out and exiting. Each test builds a ProgramFolder with a drive folder
 * and any images, then runs one private static scenario by name in a separate process. Afterwards
 * it reads back what landed on the drive or in the program folder. A scenario queues Driver.When
 * steps, each keyed by a window name or message text and acting on that window, and ends by
 * exiting the program. Section picks one key line out of a written FlashDrive.ini so the asserts
 * can check single values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fenvivia.RealScan.Utilities;
using Xunit;

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// Jobs 7 to 10 of JOBS.md: Prep Flash Drive, the header links, the drive pulled out and
    /// Exit, through the running program, and the rules they rest on.
    /// </summary>
    public class PrepTests
    {
        /// <summary>
        /// Returns the whole line of the first line starting with key= that lies after the exact
        /// header line and before the next line starting with "[". If the header is absent, IndexOf
        /// gives -1 and the scan starts at the first line. If no key line is found, First throws
        /// and the test fails. For example, Section(ini, "[FlashID02]", "pushfilename") on a file
        /// holding [FlashID02] followed by pushfilename=fw7884.bin,Y gives that second line.
        /// </summary>
        private static string Section(string[] lines, string section, string key)
        {
            int start = Array.IndexOf(lines, section);
            return lines.Skip(start + 1).TakeWhile(line => !line.StartsWith("[")).First(line => line.StartsWith(key + "="));
        }

        /// <summary>
        /// Presses the main form's Prep Flash Drive button. It is passed as a method group where a
        /// scenario does nothing else on that window.
        /// </summary>
        private static void Prep(Form form)
        {
            Driver.Click(form, "Prep Flash Drive");
        }

        [Fact]
        public void Job7_PrepCopiesTheChosenImagesAndWritesTheirNames()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                // The firmware image goes into the program folder, from which the scenario selects
                // fw7884.bin in the firmware list after choosing the 7884 scanner.
                File.WriteAllBytes(folder.File("fw7884.bin"), PartsTests.PxaImage("7884"));
                // The parameter image is built while a TestFolder is open, which opens a log in a
                // scratch folder for the building code; the image itself still goes into the
                // program folder.
                using (new TestFolder())
                    File.WriteAllBytes(folder.File("param1.bin"), PartsTests.EepromImage(1030));
                // The scenario runs in its own process from the program folder; Run fails the test
                // if it throws, hangs or exits nonzero.
                folder.Run(nameof(ChooseImagesThenPrep));
                // The drive must hold exactly the two chosen images, FlashDrive.ini and
                // 0460010.bin, which a prep writes even with nothing chosen, as the default prep
                // test also checks. Names are sorted in ordinal order so the comparison does not
                // depend on the order GetFiles returns.
                Assert.Equal(new[] { "0460010.bin", "FlashDrive.ini", "fw7884.bin", "param1.bin" }, Directory.GetFiles(drive).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
                string[] ini = File.ReadAllLines(drive + "FlashDrive.ini");
                // Each chosen image is written as its name followed by ",Y" under its scanner's
                // section. Sections of scanners not chosen keep an empty name with ",N", as
                // FlashID01 shows.
                Assert.Equal("pushfilename=fw7884.bin,Y", Section(ini, "[FlashID02]", "pushfilename"));
                Assert.Equal("pushfilename=param1.bin,Y", Section(ini, "[EEPROMID02]", "pushfilename"));
                Assert.Equal("pushfilename=,N", Section(ini, "[FlashID01]", "pushfilename"));
            }
        }

        private static void ChooseImagesThenPrep()
        {
            // The drive dialog lists the one drive folder; Submit takes it and opens the main
            // form.
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                // The 7884 scanner is chosen first, and the asserts find the chosen images under
                // FlashID02 and EEPROMID02.
                Driver.Choose(Driver.Get<ComboBox>(form, "pxaScannersComboBox"), "7884");
                Driver.Get<CheckBox>(form, "pushFirmwareCheckBox").Checked = true;
                Driver.Get<ComboBox>(form, "firmwareBinComboBox").SelectedItem = "fw7884.bin";
                Driver.Get<CheckBox>(form, "pushParametersCheckBox").Checked = true;
                Driver.Get<ComboBox>(form, "parameterBinComboBox").SelectedItem = "param1.bin";
                Prep(form);
            });
            // The success box is keyed by its message text; OK returns to the main form, which
            // ExitProgram then closes.
            Driver.When("Flash Drive is now ready to be plugged in the scanner!", form => Driver.Click(form, "OK"));
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void PrepWritesThePullNamesWithTheirFlags()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                folder.Run(nameof(PullNamesThenPrep));
                string[] ini = File.ReadAllLines(drive + "FlashDrive.ini");
                // Pull names are written as the name plus ",Y", like push names, here under the
                // 7874 sections FlashID03 and EEPROMID03, while that section's push name stays
                // ",N".
                Assert.Equal("pullfilename=fwout.bin,Y", Section(ini, "[FlashID03]", "pullfilename"));
                Assert.Equal("pullfilename=paramout.bin,Y", Section(ini, "[EEPROMID03]", "pullfilename"));
                Assert.Equal("pushfilename=,N", Section(ini, "[FlashID03]", "pushfilename"));
                // flashoverride is on in a fresh default file, so clearing the check box is what
                // turns it to N here.
                Assert.Equal("flashoverride=N", Section(ini, "[FlashID03]", "flashoverride"));
                Assert.Equal("pullfilename=,N", Section(ini, "[FlashID01]", "pullfilename"));
            }
        }

        private static void PullNamesThenPrep()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                Driver.Choose(Driver.Get<ComboBox>(form, "pxaScannersComboBox"), "7874");
                Driver.Get<CheckBox>(form, "flashOverrideCheckBox").Checked = false;
                Driver.Get<CheckBox>(form, "pullFirmwareCheckBox").Checked = true;
                Driver.Get<TextBox>(form, "extractFirmwareFilenameTextBox").Text = "fwout.bin";
                Driver.Get<CheckBox>(form, "pullParametersCheckBox").Checked = true;
                Driver.Get<TextBox>(form, "extractParameterFilenameTextBox").Text = "paramout.bin";
                Prep(form);
            });
            Driver.When("Flash Drive is now ready to be plugged in the scanner!", form => Driver.Click(form, "OK"));
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void Job7_PrepEditsTheFlashDriveIniThatIsThere()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                // The drive starts with a FlashDrive.ini of its own that holds a FlashID03
                // setting, followed by an appended hand-written line.
                DriveDialogTests.WriteIni(drive, "[FlashID03]sectionoverride=N");
                File.AppendAllText(drive + "FlashDrive.ini", "// written by hand\n");
                folder.Run(nameof(DumpThenPrep));
                string[] ini = File.ReadAllLines(drive + "FlashDrive.ini");
                // The prep edits that file in place. The hand-written line and sectionoverride=N
                // survive, and the memory dump check box adds a DUMP section with reset_tallies=N.
                Assert.Contains("// written by hand", ini);
                Assert.Equal("sectionoverride=N", Section(ini, "[FlashID03]", "sectionoverride"));
                Assert.Equal("reset_tallies=N", Section(ini, "[DUMP]", "reset_tallies"));
            }
        }

        private static void DumpThenPrep()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                Driver.Get<CheckBox>(form, "memoryDumpCheckBox").Checked = true;
                Prep(form);
            });
            Driver.When("Flash Drive is now ready to be plugged in the scanner!", form => Driver.Click(form, "OK"));
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void Job7_PrepWithCloningConfirmedWritesTheCloningConfigurationAndPurges()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                // An empty file with the clone image name is put on the drive; only its name
                // matters, since a prep with cloning confirmed removes it.
                File.WriteAllText(drive + "7878_fw_clone.bin", "");
                folder.Run(nameof(CloneThenPrep));
                Assert.False(File.Exists(drive + "7878_fw_clone.bin"));
                string[] ini = File.ReadAllLines(drive + "FlashDrive.ini");
                // With firmware cloning confirmed, CLONE gets fw_clone=Y, while eeuser_clone, not
                // chosen, stays N.
                Assert.Equal("fw_clone=Y", Section(ini, "[CLONE]", "fw_clone"));
                Assert.Equal("eeuser_clone=N", Section(ini, "[CLONE]", "eeuser_clone"));
            }
        }

        private static void CloneThenPrep()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                // The cloning check box is on the second tab. Checking it raises a notice that the
                // Target Scanner tab is hidden, and the scenario then passes Confirm and the
                // "Firmware cloning enabled!" box before the prep.
                Driver.Get<TabControl>(form, "mainTabControl").SelectedIndex = 1;
                Driver.Get<CheckBox>(form, "firmwareCloneParameterCheckBox").Checked = true;
            });
            Driver.When("Enabling Firmware cloning hides the Target Scanner tab.", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form => Driver.Click(form, "Confirm"));
            Driver.When("Firmware cloning enabled!", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", Prep);
            Driver.When("Flash Drive is now ready to be plugged in the scanner!", form => Driver.Click(form, "OK"));
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void Job7_APrepThatCannotWriteShowsTheDriveFullWarning()
        {
            using (var folder = new ProgramFolder())
            {
                // The drive refuses every write, even root's.
                string drive = folder.Drive();
                File.WriteAllBytes(folder.File("fw7884.bin"), PartsTests.PxaImage("7884"));
                // chattr +i makes the drive folder immutable so no file can be made in it. The
                // quotes keep the path as one argument.
                Process.Start("chattr", "+i \"" + drive + "\"").WaitForExit();
                try
                {
                    folder.Run(nameof(PrepFails));
                }
                finally
                {
                    // The flag is cleared in finally so that ProgramFolder.Dispose can delete the
                    // folder even when the scenario fails.
                    Process.Start("chattr", "-i \"" + drive + "\"").WaitForExit();
                }
            }
        }

        private static void PrepFails()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", Prep);
            // A prep that cannot write shows this drive-full warning and leaves the program
            // running at the main form.
            Driver.When("Change flash drive with enough space for prepping", form => Driver.Click(form, "OK"));
            // Once the drive takes writes, a missing image is told as it is, then a prep is ready.
            Driver.When("MainForm", form =>
            {
                // The scenario's working directory is the program folder, so the relative E: names
                // the drive folder. This clears the immutable flag from inside the scenario before
                // the second prep.
                Process.Start("chattr", "-i E:").WaitForExit();
                Driver.Choose(Driver.Get<ComboBox>(form, "pxaScannersComboBox"), "7884");
                Driver.Get<CheckBox>(form, "pushFirmwareCheckBox").Checked = true;
                Driver.Get<ComboBox>(form, "firmwareBinComboBox").SelectedItem = "fw7884.bin";
                // The chosen image is deleted after it was selected, so the next prep has nothing
                // to copy.
                File.Delete("fw7884.bin");
                Prep(form);
            });
            Driver.When("Prep Flash Drive failed", form =>
            {
                // The failure box names the missing image, and the program returns to the main
                // form after OK.
                Assert.Contains("fw7884.bin", Driver.TextOf(form));
                Driver.Click(form, "OK");
            });
            Driver.When("MainForm", form =>
            {
                // With no image pushed, the same drive now takes the prep and the success box
                // follows.
                Driver.Get<CheckBox>(form, "pushFirmwareCheckBox").Checked = false;
                Prep(form);
            });
            Driver.When("Flash Drive is now ready to be plugged in the scanner!", form => Driver.Click(form, "OK"));
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void Job8_HeaderLinksOpenTheLogHelpAboutAndFirmwareInfo()
        {
            using (var folder = new ProgramFolder())
            {
                folder.Drive();
                folder.Run(nameof(HeaderLinks));
                // Single asserts that the run made exactly one log with the program's log name
                // prefix in the program folder.
                string log = Directory.GetFiles(folder.Path, "FENVIVIAFlashDrivePrep*.log").Single();
                // The file viewed, written during the scenario, must name that log, which shows
                // the log link opened it through the viewer set by RecordViewer.
                Assert.Equal(log, File.ReadAllText(folder.File("viewed")).Trim());
                string helpError = File.ReadAllText(folder.File("help error"));
                // The help failure is logged as an ERROR line ending in the same text the message
                // box showed.
                Assert.Contains(File.ReadAllLines(log), line => line.Contains("ERROR") && line.EndsWith(helpError));
            }
        }

        private static void HeaderLinks()
        {
            // RecordViewer is given notepad.exe before the program starts; the test later finds
            // the opened log's path in the file viewed.
            Driver.RecordViewer("notepad.exe");

            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                Driver.ClickLink(form, "appLogLinkLabel");
                Driver.ClickLink(form, "aboutLinkLabel");
            });
            Driver.When("AboutBox", form =>
            {
                // The About box shows the version and build numbers from Logger in this layout.
                Assert.Contains("Version: " + Logger.GetProductVersion() + " Build: " + Logger.GetProductBuildNo(), Driver.TextOf(form));
                Driver.Click(form, "OK");
            });
            // The firmware link is a picture box, so its private click handler is called through
            // reflection with a null sender and empty EventArgs.
            Driver.When("MainForm", form => typeof(MainForm).GetMethod("firmwareLinkPictureBox_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));
            Driver.When("InfoForm", form =>
            {
                Assert.Contains("supplier", Driver.TextOf(form));
                Driver.Click(form, "OK");
            });
            // Under Mono, opening the shipped readme.chm fails; the error is logged and shown.
            Driver.When("MainForm", form =>
            {
                Assert.True(File.Exists("readme.chm"));
                Driver.ClickLink(form, "helpLinkLabel");
            });
            Driver.When("MessageBoxForm", form =>
            {
                // The second line of the message box text is the error. It is saved in the program
                // folder, the working directory, so the test can match it against the log.
                File.WriteAllText("help error", Driver.TextOf(form).Split('\n')[1]);
                Driver.Click(form, "OK");
            });
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void Job9_PullingTheSelectedDriveOutRestartsTheProgram()
        {
            using (var folder = new ProgramFolder())
            {
                folder.Drive();
                folder.Run(nameof(PullTheDriveOut));
                // The restarted copy is a separate process that may still be starting when Run
                // returns, so the test polls up to 100 times at 100 ms, about 10 seconds, for its
                // file.
                for (int wait = 0; wait < 100 && !File.Exists(folder.File("restarted")); wait++)
                    Thread.Sleep(100);
                // The restarted copy writes its first argument, so this shows that the restart
                // passed on the same scenario name.
                Assert.Equal(nameof(PullTheDriveOut), File.ReadAllText(folder.File("restarted")));
            }
        }

        private static void PullTheDriveOut()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                // Another drive coming and going is ignored.
                Directory.CreateDirectory("F:");
                // Each 1500 ms Pump runs the message loop so the drive watcher can see F: appear
                // and then vanish.
                ProgramTests.Pump(1500);
                Directory.Delete("F:");
                ProgramTests.Pump(1500);
                // A drive other than the selected one leaves the form enabled and the detached
                // flag false.
                Assert.True(form.Enabled);
                Assert.False(MainForm.isDriveDetached);

                // This is set before the drive goes, so the restarted process inherits it and
                // ProgramFolder.Main only writes the restarted file instead of running a scenario.
                Environment.SetEnvironmentVariable(ProgramFolder.RestartedVariable, "1");
                // Moving E: away is what the program sees as the selected drive being pulled out.
                Directory.Move("E:", "E_out");
            });
            Driver.When("has been detached!\nThis program will restart automatically.", form =>
            {
                Assert.True(MainForm.isDriveDetached);
                Driver.Click(form, "OK");
            });
            // The program starts only after every step is queued. The steps act on windows as the
            // program opens them, and Done is checked once Main returns.
            ProgramTests.StartProgram();
            Assert.True(Driver.Done);
        }

        [Fact]
        public void Job10_ExitAsksFirst()
        {
            using (var folder = new ProgramFolder())
            {
                folder.Drive();
                folder.Run(nameof(ExitNoThenYes));
            }
        }

        private static void ExitNoThenYes()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            // Exit asks first, and No leaves the main form open.
            Driver.When("MainForm", form => Driver.Click(form, "Exit"));
            Driver.When("Are you sure you want to quit?", form => Driver.Click(form, "No"));
            // Closing the window asks the same question, and Yes ends the program.
            Driver.When("MainForm", form => form.Close());
            Driver.When("Are you sure you want to quit?", form => Driver.Click(form, "Yes"));
            ProgramTests.StartProgram();
            Assert.True(Driver.Done);
        }
    }
}
