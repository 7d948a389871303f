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
        public static readonly string Separator = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// Starts the program as its start command does: Program.Main of the program's assembly.
        /// </summary>
        public static void StartProgram()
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
                Assert.Equal(new[] { "E:" + Separator }, Driver.Get<ListBox>(form, "flashDriveListBox").Items.Cast<string>());
                Driver.Click(form, "Cancel");
            });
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
                Pump(1500);
                Directory.CreateDirectory(folder.File("F:"));
                Pump(1500);
                Assert.Equal("F:" + Separator, arrived);
                Assert.Null(removed);
                Directory.Delete(folder.File("F:"));
                Pump(1500);
                Assert.Equal("F:" + Separator, removed);
            }
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void FileNameRulesTellWhatIsNotAcceptable()
        {
            var text = new FenviviaRealScanTextInputValidator();
            Assert.False(text.TxtAlphaNumericStringIsValid("Firmware01.bin"));
            Assert.True(text.TxtAlphaNumericStringIsValid("firm ware.bin"));
            Assert.True(text.TxtAlphaNumericStringIsValid("firm.ware.bin"));
            Assert.True(text.TxtAlphaNumericStringIsValid("fw_1.bin"));

            var reserved = new ReservedWord();
            Assert.True(reserved.CheckFileName("com1.bin"));
            Assert.True(reserved.CheckFileName("Nul.bin"));
            Assert.False(reserved.CheckFileName("console.bin"));
            Assert.False(reserved.CheckFileName("COM10.bin"));
        }
    }
}
