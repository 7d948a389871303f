/*
 * End-to-end tests of the main window's three tabs that each prepare a ProgramFolder with files on
 * its drive, hand ProgramFolder.Run the name of a private scenario method, and then check what the
 * program left on the drive. A scenario only queues Driver steps: each step waits for a form,
 * matched by type name or by message text, and acts on it, and every scenario ends with
 * DriveDialogTests.ExitProgram. The steps first submit the drive detector, then work MainForm
 * through its controls or through Call, and answer each message box the program raises. The step
 * order has to follow the order in which the program opens its dialogs.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// Jobs 4 to 6 of JOBS.md: the Target Scanner, Clone / Memory Dump and File Viewer tabs,
    /// through the running program, and the rules they rest on.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Writes a Param1 EEPROM image and PXA firmware images of the 7878 and 7884 classes on
        /// the drive (the CRC16 of the image is logged, so a log is opened first).
        /// </summary>
        private static void WriteImages(string drive)
        {
            // The TestFolder is disposed as soon as this one write ends, so the two PXA writes
            // below run outside it.
            using (new TestFolder())
                File.WriteAllBytes(drive + "param1.bin", PartsTests.EepromImage(1030));
            File.WriteAllBytes(drive + "fw7878.bin", PartsTests.PxaImage("7878"));
            File.WriteAllBytes(drive + "fw7884.bin", PartsTests.PxaImage("7884"));
        }

        /// <summary>
        /// Finds a MainForm method by name, public or not, so a scenario can reach members that
        /// have no control of their own. An unknown name gives a null method, and so a
        /// NullReferenceException on Invoke. Scenarios call it inside Driver actions, so it runs on
        /// the UI thread.
        /// </summary>
        internal static object Call(Form form, string method, params object[] arguments)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, arguments);
        }

        [Fact]
        public void Job4_TargetScannerOffersTheClassImagesAndConfirmSavesTheScanner()
        {
            using (var folder = new ProgramFolder())
            {
                // The images must be on the drive before Run, because the firmware list is filled
                // from the drive when the main window loads.
                WriteImages(folder.Drive());
                folder.Run(nameof(ChooseFirmwareAndConfirm));
            }
        }

        private static void ChooseFirmwareAndConfirm()
        {
            // The detector form's Submit opens MainForm, and that is why every scenario starts
            // with this step.
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                Driver.Get<CheckBox>(form, "pushFirmwareCheckBox").Checked = true;
                ComboBox firmware = Driver.Get<ComboBox>(form, "firmwareBinComboBox");
                // Three .bin files are on the drive, but only the 7878-class image is listed for
                // the starting scanner; the EEPROM image and the 7884 image are left out.
                Assert.Equal(new[] { "fw7878.bin" }, firmware.Items.Cast<string>());
                firmware.SelectedIndex = 0;
                // Switching scanners while the push choice is unsaved raises the save question
                // that the next step answers.
                Driver.Choose(Driver.Get<ComboBox>(form, "pxaScannersComboBox"), "7884");
            });
            Driver.When("Would you like to save the changes you recently made?", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                // After OK on the save question, the selection is expected to stay on 7878, so
                // Confirm below saves the 7878 settings.
                Assert.Equal("7878", Driver.Get<ComboBox>(form, "pxaScannersComboBox").SelectedItem);
                Driver.Click(form, "Confirm");
            });
            Driver.When("7878 Settings successfully saved!", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                // The saved push value is the chosen file name, then a comma, then Y for the
                // ticked push box.
                Assert.Equal("fw7878.bin,Y", MainForm.active.FlashIdRealScan7878.PushFilenameAndFlag);
                // With nothing unsaved, the switch is expected to take effect at once, with no
                // dialog in between, so the selection can be checked inside the same action.
                Driver.Choose(Driver.Get<ComboBox>(form, "pxaScannersComboBox"), "7884");
                Assert.Equal("7884", Driver.Get<ComboBox>(form, "pxaScannersComboBox").SelectedItem);
                Driver.Get<CheckBox>(form, "pushFirmwareCheckBox").Checked = true;
                Assert.Equal(new[] { "fw7884.bin" }, Driver.Get<ComboBox>(form, "firmwareBinComboBox").Items.Cast<string>());
            });
            DriveDialogTests.ExitProgram();
        }
        [Fact]
        public void Job5_MemoryDumpWithClearTalliesIsWrittenIntoFlashDriveIni()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                folder.Run(nameof(DumpWithClearTallies));
                // The flag is expected on the line right after the section header.
                string[] lines = File.ReadAllLines(drive + "FlashDrive.ini");
                Assert.Equal("reset_tallies=Y", lines[System.Array.IndexOf(lines, "[DUMP]") + 1]);
            }
        }

        private static void DumpWithClearTallies()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                Driver.Get<TabControl>(form, "mainTabControl").SelectedIndex = 1;
                Driver.Get<CheckBox>(form, "memoryDumpCheckBox").Checked = true;
                Driver.Get<CheckBox>(form, "clearTalliesCheckBox").Checked = true;
                // Prep Flash Drive writes FlashDrive.ini; the step after it waits for the message
                // that confirms the drive is ready.
                Driver.Click(form, "Prep Flash Drive");
            });
            Driver.When("Flash Drive is now ready to be plugged in the scanner!", form => Driver.Click(form, "OK"));
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void Job6_FileViewerListsViewsAndDeletesLogsAndDumps()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                // Each file holds its own name as its content.
                foreach (string name in new[] { "scan1.log", "scan2.log", "mem1.dmp", "mem2.dmp" })
                    File.WriteAllText(drive + name, name);
                folder.Run(nameof(ViewAndDelete));
                // Only the dumps remain: scan1.log is deleted on its own and scan2.log by the
                // delete-all button.
                Assert.Equal(new[] { "mem1.dmp", "mem2.dmp" }, Directory.GetFiles(drive).Select(Path.GetFileName).OrderBy(name => name));
                Assert.Equal("E:" + Path.DirectorySeparatorChar + Path.DirectorySeparatorChar + "scan1.log", File.ReadAllText(folder.File("viewed")).Trim());
            }
        }

        private static void ViewAndDelete()
        {
            // The script has to be on PATH before the program starts the viewer, so it is set up
            // before any step runs.
            Driver.RecordViewer("wordpad.exe");

            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                Driver.Get<TabControl>(form, "mainTabControl").SelectedIndex = 2;
                ComboBox logs = Driver.Get<ComboBox>(form, "logFilesInFlashDriveComboBox");
                // The lists are sorted before comparing, because their order is not part of what
                // is checked.
                Assert.Equal(new[] { "scan1.log", "scan2.log" }, logs.Items.Cast<string>().OrderBy(name => name));
                Assert.Equal(new[] { "mem1.dmp", "mem2.dmp" }, Driver.Get<ComboBox>(form, "dumpFilesInFlashDriveComboBox").Items.Cast<string>().OrderBy(name => name));
                logs.SelectedItem = "scan1.log";
                Driver.Get<Button>(form, "viewScannerLogButton").PerformClick();
                // Delete opens a modal question. The action was posted with BeginInvoke, so the
                // timer keeps running and the next step can answer that question.
                Driver.Get<Button>(form, "deleteScannerLogButton").PerformClick();
            });
            Driver.When("Are you sure you want to delete the current selected scanner log file", form => Driver.Click(form, "Yes"));
            Driver.When("successfully deleted!", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                Assert.Equal(new[] { "scan2.log" }, Driver.Get<ComboBox>(form, "logFilesInFlashDriveComboBox").Items.Cast<string>());
                Driver.Get<Button>(form, "deleteAllScannerLogButton").PerformClick();
            });
            Driver.When("delete all the scanner log files", form => Driver.Click(form, "Yes"));
            Driver.When("All scanner log files in flash drive deleted successfully!", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                // Refresh reads the drive again; with both logs gone, the list is empty.
                Driver.Get<Button>(form, "RefreshLogsButton").PerformClick();
                Assert.Equal(0, Driver.Get<ComboBox>(form, "logFilesInFlashDriveComboBox").Items.Count);
            });
            DriveDialogTests.ExitProgram();
        }
        [Fact]
        public void PullFileNamesBreakingARuleAreRefused()
        {
            using (var folder = new ProgramFolder())
            {
                // An empty taken.bin on the drive lets the steps below check that a pull name
                // which is already on the drive is refused.
                File.WriteAllText(folder.Drive() + "taken.bin", "");
                folder.Run(nameof(PullFileNameRules));
            }
        }

        /// <summary>
        /// Reads a private ErrorProvider of MainForm. GetError returns the empty string for a box
        /// with no error set.
        /// </summary>
        private static string ErrorOf(Form form, string provider, string textBox)
        {
            var errors = (ErrorProvider)typeof(MainForm).GetField(provider, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return errors.GetError(Driver.Get<TextBox>(form, textBox));
        }

        private static void PullFileNameRules()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                TextBox firmware = Driver.Get<TextBox>(form, "extractFirmwareFilenameTextBox");
                Driver.Get<CheckBox>(form, "pullFirmwareCheckBox").Checked = true;
                // Just ticking the pull box, with its name box still empty, sets the first error.
                Assert.Equal("Invalid bin filename. Filename must contain at least one character.", ErrorOf(form, "firmwareFilenameErrorProvider", "extractFirmwareFilenameTextBox"));
                // Each pair gives a name to type and a fragment of the expected error. A non-empty
                // fragment follows the "Invalid bin filename." prefix; for example, "fw.bin."
                // gives the dot message. The last pair is a name that is accepted.
                foreach (string[] rule in new[] {
                    new[] { "fw.txt", "Invalid bin filename.\nFirmware filename must end with '.bin' extension" },
                    new[] { "fw.bin.", "Filename must not start or ends with a dot." },
                    new[] { "fw-1.bin", "Filename must only contain alphanumeric characters." },
                    new[] { "Lpt1.bin", "Filename must not be a reserve name for Windows." },
                    new[] { "fwout.bin", "" } })
                {
                    firmware.Text = rule[0];
                    Assert.StartsWith(rule[1].Length == 0 ? "" : "Invalid bin filename.", ErrorOf(form, "firmwareFilenameErrorProvider", "extractFirmwareFilenameTextBox"));
                    Assert.Contains(rule[1], ErrorOf(form, "firmwareFilenameErrorProvider", "extractFirmwareFilenameTextBox"));
                }
                // After the accepted name "fwout.bin", Prep Flash Drive is enabled.
                Assert.True(Driver.Get<Button>(form, "prepFlashDriveButton").Enabled);

                TextBox parameters = Driver.Get<TextBox>(form, "extractParameterFilenameTextBox");
                Driver.Get<CheckBox>(form, "pullParametersCheckBox").Checked = true;
                parameters.Text = "param.bin.";
                Assert.Equal("Invalid bin filename. Filename must not start or ends with a dot.", ErrorOf(form, "parameterFilenameErrorProvider", "extractParameterFilenameTextBox"));
                // Giving the parameters file the firmware's pull name raises the same-name
                // message, and afterwards the parameter box is found empty.
                parameters.Text = "fwout.bin";
            });
            Driver.When("Extract Parameters filename is the same as extract Firmware filename.", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                Assert.Equal("", Driver.Get<TextBox>(form, "extractParameterFilenameTextBox").Text);
                // taken.bin is already on the drive, so this name is refused with the message that
                // the next step answers.
                Driver.Get<TextBox>(form, "extractParameterFilenameTextBox").Text = "taken.bin";
            });
            Driver.When("taken.bin already exist in Flash Drive.", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                // Setting the other scanner's pull name directly on the model means that typing
                // the same name here clashes with another scanner's configuration.
                MainForm.active.FlashIdRealScan7884.PullFilenameAndFlag = "other.bin,Y";
                Driver.Get<TextBox>(form, "extractFirmwareFilenameTextBox").Text = "other.bin";
            });
            Driver.When("It seems that in other scanner configuration, [other.bin] is already used.", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                // A refused name empties its box, and with no firmware name Prep Flash Drive stays
                // disabled.
                Assert.Equal("", Driver.Get<TextBox>(form, "extractFirmwareFilenameTextBox").Text);
                Assert.False(Driver.Get<Button>(form, "prepFlashDriveButton").Enabled);
                // The same name as the other, unpulled, file is still checked against the drive.
                Driver.Get<CheckBox>(form, "pullFirmwareCheckBox").Checked = false;
                Driver.Get<TextBox>(form, "extractFirmwareFilenameTextBox").Text = "taken.bin";
                // Only the parameter box is pulled here, so only its name is refused; the next
                // step expects that box to be emptied.
                Driver.Get<TextBox>(form, "extractParameterFilenameTextBox").Text = "taken.bin";
            });
            Driver.When("taken.bin already exist in Flash Drive.", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                Assert.Equal("", Driver.Get<TextBox>(form, "extractParameterFilenameTextBox").Text);
                // The parameter box keeps taken.bin unpulled, while the firmware box still holds
                // taken.bin from the earlier step. Ticking pull firmware checks that name again,
                // and it is refused.
                Driver.Get<CheckBox>(form, "pullParametersCheckBox").Checked = false;
                Driver.Get<TextBox>(form, "extractParameterFilenameTextBox").Text = "taken.bin";
                Driver.Get<CheckBox>(form, "pullFirmwareCheckBox").Checked = true;
            });
            Driver.When("taken.bin already exist in Flash Drive.", form => Driver.Click(form, "OK"));
            // After that refusal, Prep Flash Drive is expected to be disabled.
            Driver.When("MainForm", form => Assert.False(Driver.Get<Button>(form, "prepFlashDriveButton").Enabled));
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void AddedImagesAreAcceptedOnlyForTheirScannerClass()
        {
            using (var folder = new ProgramFolder())
            {
                // Drive() is called only so that the drive is prepared; no files are put on it.
                folder.Drive();
                // The images folder sits in the program folder, and AddImages reaches it by the
                // relative name "images".
                string images = Directory.CreateDirectory(folder.File("images")).FullName + Path.DirectorySeparatorChar;
                using (new TestFolder())
                {
                    File.WriteAllBytes(images + "new7884.bin", PartsTests.PxaImage("7884"));
                    // A byte-identical copy under a second name; both names are expected to be
                    // accepted and listed.
                    File.Copy(images + "new7884.bin", images + "next7884.bin");
                    File.WriteAllBytes(images + "param2.bin", PartsTests.EepromImage(1546));
                    // Same layout as param2.bin, but with a trailing CRC that is off by one.
                    File.WriteAllBytes(images + "badcrc.bin", PartsTests.EepromImage(1546, true));
                }
                folder.Run(nameof(AddImages));
            }
        }

        private static void AddImages()
        {
            // Resolved against the current directory, which the test expects to be the program
            // folder.
            string here = Path.GetFullPath("images") + Path.DirectorySeparatorChar;
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            // The starting scanner is 7878, so a 7884-class image is refused and the list stays
            // empty.
            Driver.When("MainForm", form => Call(form, "AddFirmwareBinfileInComboBox", here + "new7884.bin"));
            Driver.When("The file attempted to be added in the list is not a valid 7878 Flash file.", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                Assert.Empty(Driver.Get<ComboBox>(form, "firmwareBinComboBox").Items);
                // The bad CRC alone makes this EEPROM image refused.
                Call(form, "AddParameterBinfileInComboBox", here + "badcrc.bin");
            });
            Driver.When("is not a valid FENVIVIA EEPROM file.", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form =>
            {
                Assert.Empty(Driver.Get<ComboBox>(form, "parameterBinComboBox").Items);
                // Once the scanner is 7884, both 7884 images and the CRC-correct EEPROM image are
                // accepted, in the order they were added.
                Driver.Choose(Driver.Get<ComboBox>(form, "pxaScannersComboBox"), "7884");
                Call(form, "AddFirmwareBinfileInComboBox", here + "new7884.bin");
                Call(form, "AddFirmwareBinfileInComboBox", here + "next7884.bin");
                Call(form, "AddParameterBinfileInComboBox", here + "param2.bin");
                Assert.Equal(new[] { "new7884.bin", "next7884.bin" }, Driver.Get<ComboBox>(form, "firmwareBinComboBox").Items.Cast<string>());
                Assert.Equal(new[] { "param2.bin" }, Driver.Get<ComboBox>(form, "parameterBinComboBox").Items.Cast<string>());
            });
            DriveDialogTests.ExitProgram();
        }

        [Fact]
        public void DumpSectionLinesFollowTheCheckBoxes()
        {
            using (var folder = new ProgramFolder())
            {
                folder.Drive();
                folder.Run(nameof(DumpSectionLines));
            }
        }

        private static void DumpSectionLines()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                // FlashDrive.ini is found in the current directory, where the test expects the
                // program folder to be.
                string ini = Path.GetFullPath("FlashDrive.ini");
                Driver.Get<CheckBox>(form, "memoryDumpCheckBox").Checked = true;
                Call(form, "ProcessDumpSection", ini);
                // A second call must not add a second section: the last two lines are the header
                // and reset_tallies=N, because clear tallies is unticked, and the header appears
                // only once.
                Call(form, "ProcessDumpSection", ini);
                Assert.Equal(new[] { "[DUMP]", "reset_tallies=N" }, File.ReadAllLines(ini).Skip(File.ReadAllLines(ini).Length - 2));
                Assert.Single(File.ReadAllLines(ini), "[DUMP]");
                Driver.Get<CheckBox>(form, "memoryDumpCheckBox").Checked = false;
                // With the dump box unticked, the call removes both the header and its key.
                Call(form, "ProcessDumpSection", ini);
                Assert.DoesNotContain(File.ReadAllLines(ini), line => line.Contains("DUMP") || line.Contains("reset_tallies"));
            });
            DriveDialogTests.ExitProgram();
        }
    }
}
