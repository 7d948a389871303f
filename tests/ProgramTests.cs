/*
 * Checks the start of the program and its drive dialog by running scenarios in a ProgramFolder
 * process. It also checks the drive watcher and the file-name rules directly in the test process.
 * StartProgram calls the program's non-public Program.Main by reflection, so a scenario queues its
 * Driver.When steps first and then starts the program, which returns when the program exits. Pump
 * keeps the message loop turning so window and timer code can run on this thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenvivia.RealScan.FlashDrivePrep.Utilities;
using Xunit;

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// Jobs 1 and 2 of JOBS.md (the start and the drive dialog), and the rules they rest on.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The platform's separator, so drive roots such as "E:" plus separator compare equal
        /// wherever the tests run.
        /// </summary>
        public static readonly string Separator = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// Starts the program as its start command does: Program.Main of the program's assembly.
        /// </summary>
        internal static void StartProgram()
        {
            typeof(MainForm).Assembly.GetType("Fenvivia.RealScan.FlashDrivePrep.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void Job1_StartShowsTheDriveDialogListingTheDrive()
        {
            using (var folder = new ProgramFolder())
            {
                folder.Drive();
                folder.Run(nameof(StartThenCancel));
            }
        }

        private static void StartThenCancel()
        {
            Driver.When("FlashDriveDetectorForm", form =>
            {
                // The list holds only the drive folder made by Drive, as a root ending in the
                // separator.
                Assert.Equal(new[] { "E:" + Separator }, Driver.Get<ListBox>(form, "flashDriveListBox").Items.Cast<string>());
                Driver.Click(form, "Cancel");
            });
            StartProgram();
            Assert.True(Driver.Done);
        }

        [Fact]
        public void Job7_SubmitLoadsTheDefaultAndPrepWritesFlashDriveIni()
        {
            using (var folder = new ProgramFolder())
            {
                string drive = folder.Drive();
                folder.Run(nameof(SubmitThenPrep));
                string[] written = File.ReadAllLines(drive + "FlashDrive.ini");
                // These are the sections of the default file in written order; no DUMP section
                // appears when no memory dump was asked for.
                Assert.Equal(new[] { "[FlashID01]", "[EEPROMID01]", "[FlashID02]", "[EEPROMID02]", "[FlashID03]", "[EEPROMID03]", "[CURRENT COM]", "[CLONE]" },
                             written.Where(line => line.StartsWith("[")).ToArray());
                Assert.True(File.Exists(drive + "0460010.bin"));
            }
        }

        private static void SubmitThenPrep()
        {
            Driver.When("FlashDriveDetectorForm", form => Driver.Click(form, "Submit"));
            Driver.When("MainForm", form =>
            {
                // The loaded default has an empty 7878 firmware push name with flag N.
                Assert.Equal(",N", MainForm.active.FlashIdRealScan7878.PushFilenameAndFlag);
                Driver.Click(form, "Prep Flash Drive");
            });
            Driver.When("Flash Drive is now ready to be plugged in the scanner!", form => Driver.Click(form, "OK"));
            Driver.When("MainForm", form => Driver.Click(form, "Exit"));
            Driver.When("Are you sure you want to quit?", form => Driver.Click(form, "Yes"));
            StartProgram();
            Assert.True(Driver.Done);
        }

        [Fact]
        public void DriveDetectorRaisesArrivalAndRemovalWithTheDriveRoot()
        {
            using (var folder = new TestFolder())
            {
                var detector = new FlashDriveDetector();
                string arrived = null, removed = null;
                detector.DeviceArrived += (sender, e) => arrived = e.Drive;
                detector.DeviceRemoved += (sender, e) => removed = e.Drive;
                // Pumping before the first change lets the detector run once, so F: is then seen
                // arriving.
                Pump(1500);
                Directory.CreateDirectory(folder.File("F:"));
                Pump(1500);
                // Arrival carries the drive root with its separator, and removal has not fired
                // yet.
                Assert.Equal("F:" + Separator, arrived);
                Assert.Null(removed);
                Directory.Delete(folder.File("F:"));
                Pump(1500);
                Assert.Equal("F:" + Separator, removed);
            }
        }

        internal static void Pump(int milliseconds)
        {
            // DateTime.Now is wall-clock time, so the wait lasts about the given milliseconds plus
            // up to one 20 ms sleep.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // DoEvents handles pending window messages and timer ticks on this thread between
                // sleeps.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void FileNameRulesTellWhatIsNotAcceptable()
        {
            var text = new FenviviaRealScanTextInputValidator();
            // Only letters and digits before .bin pass; a space, a second dot or an underscore is
            // refused.
            Assert.True(text.TxtAlphaNumericStringIsValid("Firmware01.bin"));
            Assert.False(text.TxtAlphaNumericStringIsValid("firm ware.bin"));
            Assert.False(text.TxtAlphaNumericStringIsValid("firm.ware.bin"));
            Assert.False(text.TxtAlphaNumericStringIsValid("fw_1.bin"));

            var reserved = new ReservedWord();
            // CheckFileName is true for a reserved device name in any letter case, such as com1 or
            // Nul. It is false for console and COM10, whose base names are not reserved.
            Assert.True(reserved.CheckFileName("com1.bin"));
            Assert.True(reserved.CheckFileName("Nul.bin"));
            Assert.False(reserved.CheckFileName("console.bin"));
            Assert.False(reserved.CheckFileName("COM10.bin"));
        }
    }
}
