/*
 * Checks the validator, the general utilities, the logger, the ini validator and the profiler by
 * calling them directly, with no window involved. PxaImage and EepromImage build test images in
 * memory and are also used by the main window tests. Where the code under test writes a log, the
 * work runs inside a TestFolder.
 */
using System;
using System.IO;
using System.Linq;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.FlashDrivePrep.Utilities;
using Fenvivia.RealScan.Utilities;
using Xunit;

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// Jobs 11-15 of JOBS.md: the parts 002, 003 and 004 through their own code.
    /// </summary>
    public class PartsTests
    {
        /// <summary>
        /// Builds a zeroed image, 2600000 bytes by default, with four fixed bytes at offset 268 and
        /// the class text at offset 1036. The Job11 test shows that a zero at offset 268, or a size
        /// of 2500000, makes IsPxaBin return -1.
        /// </summary>
        public static byte[] PxaImage(string classSignature, int size = 2600000)
        {
            byte[] image = new byte[size];
            new byte[] { 0x2E, 0x50, 0x58, 0x41 }.CopyTo(image, 268);
            GeneralUtilities.StrToByteArray(classSignature).CopyTo(image, 1036);
            return image;
        }

        /// <summary>
        /// An EEPROM image of 514 (Param0), 1030 (Param1) or 1546 (Param2) bytes whose trailing
        /// CRC16 is right, or off by one when badCrc.
        /// </summary>
        public static byte[] EepromImage(int size, bool badCrc = false)
        {
            // The zeroed buffer gets a few fixed bytes, and the 1030 and 1546 sizes get extra
            // bytes of their own; all of them lie inside the span the CRC covers.
            byte[] image = new byte[size];
            image[250] = 0x78;
            if (size == 1030) { image[512] = 0x50; image[513] = 0x31; image[515] = 0x02; }
            if (size == 1546) { image[1028] = 0x50; image[1029] = 0x32; image[1031] = 0x02; }
            // The CRC covers every byte except the last two. For example, for 1030 bytes it covers
            // bytes 0 to 1027 and is stored at 1028 and 1029.
            ushort crc = GeneralUtilities.ComputeCrc16(0, image, (ulong)(size - 2));
            // The ushort increment wraps, so a CRC of 0xFFFF becomes 0 and is still wrong.
            if (badCrc) crc++;
            // Stored low byte first; for example, a CRC of 0x1373 is written as 0x73 and then
            // 0x13.
            image[size - 2] = (byte)(crc & 0xFF);
            image[size - 1] = (byte)(crc >> 8);
            return image;
        }

        [Fact]
        public void Job11_BinValidatorKnowsPxaClassesAndEepromCrc()
        {
            using (var folder = new TestFolder())
            {
                var binValidator = new FenviviaRealScanBinValidator();
                // IsPxaBin returns 0, 1 and 2 for the 7878, 7884 and 7874 classes, and -1 when an
                // image is not accepted.
                Assert.Equal(0, binValidator.IsPxaBin(folder.Write("a.bin", PxaImage("7878"))));
                Assert.Equal(1, binValidator.IsPxaBin(folder.Write("b.bin", PxaImage("7884"))));
                Assert.Equal(2, binValidator.IsPxaBin(folder.Write("c.bin", PxaImage("7874"))));
                byte[] wrongId = PxaImage("7878");
                wrongId[268] = 0;
                Assert.Equal(-1, binValidator.IsPxaBin(folder.Write("d.bin", wrongId)));
                Assert.Equal(-1, binValidator.IsPxaBin(folder.Write("e.bin", PxaImage("7878", 2500000))));
                Assert.True(binValidator.IsPxa7878Bin(folder.File("a.bin")));
                Assert.False(binValidator.IsPxa7878Bin(folder.File("b.bin")));
                Assert.True(binValidator.IsPxa7884Bin(folder.File("b.bin")));
                Assert.False(binValidator.IsPxa7884Bin(folder.File("c.bin")));
                Assert.True(binValidator.IsPxa7874Bin(folder.File("c.bin")));
                Assert.False(binValidator.IsPxa7874Bin(folder.File("e.bin")));

                // Each of the three EEPROM sizes is accepted with its right CRC and refused with
                // the CRC off by one.
                foreach (int size in new[] { 514, 1030, 1546 })
                {
                    Assert.True(binValidator.IsEepromBin(folder.Write("p" + size + ".bin", EepromImage(size)), folder.Path));
                    Assert.False(binValidator.IsEepromBin(folder.Write("q" + size + ".bin", EepromImage(size, true)), folder.Path));
                }
            }
        }

        [Fact]
        public void Job12_GeneralUtilitiesConvertsAndComputesCrc16()
        {
            // ComputeCrc16 writes to the log, so the calls run inside a TestFolder.
            using (new TestFolder())
            {
                Assert.Equal(31, GeneralUtilities.ConvertHexToDecimal("1F"));
                Assert.Equal("FF", GeneralUtilities.ConvertDecimalToHex("255"));
                Assert.Equal("0x2E505841", GeneralUtilities.ConvertByteArrayToHexString(new byte[] { 0x2E, 0x50, 0x58, 0x41 }));
                // Pack puts the first byte high: {1, 2} gives 0x0102.
                Assert.Equal(0x0102u, GeneralUtilities.Pack(new byte[] { 1, 2 }));
                Assert.Equal("0000000000000101", GeneralUtilities.ToBits((ushort)5));
                Assert.Equal(new byte[] { 0xA5 }, GeneralUtilities.ToByte("10100101"));
                Assert.Equal("0xA5", GeneralUtilities.ConvertOneByteBitstringToHex("10100101"));
                Assert.Equal("10100101", GeneralUtilities.ConvertOneByteHexToBitString("0xA5"));
                // These three values pin the CRC results, which the image helpers above also rely
                // on.
                Assert.Equal(0x1021, GeneralUtilities.ComputeCrc16(0, new byte[] { 1 }, 1));
                Assert.Equal(0x1373, GeneralUtilities.ComputeCrc16(0, new byte[] { 1, 2 }, 2));
                Assert.Equal(0x0210, GeneralUtilities.ComputeCrc16(0, new byte[] { 0x11 }, 1));
            }
        }

        [Fact]
        public void Job13_LoggerWritesTheDaysFileUpToTheTraceLevel()
        {
            using (var folder = new TestFolder())
            {
                DateTime now = DateTime.Now;
                // The month names are built here, so the expected file name does not depend on the
                // culture. The day is written with no leading zero.
                string month = new[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" }[now.Month - 1];
                Assert.Equal("FENVIVIAFlashDrivePrep" + now.Day + month + now.Year + ".log", Logger.GetLogFileName());
                Logger.TraceLevel = 0;
                Logger.Log(Logger.Info, "kept line");
                // With TraceLevel at 0, a line logged at level 2 is dropped, and a line logged at
                // the default level is kept.
                Logger.Log(Logger.Info, "detail line", 2);
                FinalizeALogger();
                // Logging has to keep working after a Logger's finalizer has run.
                Logger.Log(Logger.Info, "after a finalized logger");
                string log = folder.ReadLog();
                Assert.Contains("INFO    kept line", log);
                Assert.Contains("after a finalized logger", log);
                Assert.DoesNotContain("detail line", log);
            }
        }

        /// <summary>
        /// NoInlining keeps the new Logger inside this method's frame, so nothing in the caller
        /// keeps it reachable when GC.Collect runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void MakeALogger()
        {
            new Logger();
        }

        private static void FinalizeALogger()
        {
            MakeALogger();
            GC.Collect();
            // Waiting here makes the Logger's finalizer run before the test logs again.
            GC.WaitForPendingFinalizers();
        }

        [Fact]
        public void Job15_ValidatorAcceptsTheDefaultAndNamesEachError()
        {
            using (var folder = new TestFolder())
            {
                string ini = folder.File("FlashDrive.ini");
                new FenviviaRealScanIniProfiler().CreateDefaultFlashDriveConfiguration(ini);
                var validator = new FenviviaRealScanIniValidator();
                // ValidateFlashDriveConfigFile returns true when it finds errors, so the default
                // file gives false and no messages.
                Assert.False(validator.ValidateFlashDriveConfigFile(ini));
                Assert.Empty(validator.ErrorMessages);

                File.WriteAllLines(ini, new[] { "[BOGUS]", "[FlashID01]", "badkey=Y", "fw.bin", "flashoverride=X",
                    "pushfilename=fw.txt,Y", "pullfilename=fw.bin,Q", "[CURRENT COM]", "porttype=usb" });
                // Each bad line yields its messages in file order, and the bare "fw.bin" line
                // yields two, which makes eight in all.
                Assert.True(validator.ValidateFlashDriveConfigFile(ini));
                Assert.Equal(new[] {
                    "{ [BOGUS] } is not a valid SECTION name.",
                    "{ badkey=Y } is not a valid KEY name in [FlashID01]",
                    "{ fw.bin } is not a valid KEY name in [FlashID01]",
                    "Application cannot accept a blank fw.bin parameter in [FlashID01]",
                    "{ X } is not a valid FLASH or SECTION OVERRIDE parameter in [FlashID01]",
                    "{ fw.txt } is not a valid pushfilename parameter in [FlashID01]",
                    "{ Q } is not a valid pullfilename FLAG in [FlashID01]",
                    "{ usb } is not a valid port type parameter in [CURRENT COM]" }, validator.ErrorMessages);
            }
        }

        [Fact]
        public void ValidatorBinFileNamesAndTrimming()
        {
            var validator = new FenviviaRealScanIniValidator();
            Assert.True(validator.IsValidBinfilename("fw.bin"));
            Assert.True(validator.IsValidBinfilename("a.b.BIN"));
            Assert.False(validator.IsValidBinfilename("bin"));
            Assert.False(validator.IsValidBinfilename(".bin"));
            Assert.False(validator.IsValidBinfilename("fw.bin.txt"));
            // Surrounding spaces and everything from "//" on are dropped.
            Assert.Equal("fw.bin,Y", validator.TrimFilenameAndFlag(" fw.bin,Y // note"));
        }

        [Fact]
        public void Job14_ProfilerDefaultProfilesAndCleanCopy()
        {
            using (var folder = new TestFolder())
            {
                var profiler = new FenviviaRealScanIniProfiler();
                string ini = folder.File("FlashDrive.ini");
                profiler.CreateDefaultFlashDriveConfiguration(ini);
                string[] lines = File.ReadAllLines(ini);
                // The default file has eight sections in this order, and each profile call
                // replaces the whole file.
                Assert.Equal(new[] { "[FlashID01]", "[EEPROMID01]", "[FlashID02]", "[EEPROMID02]", "[FlashID03]", "[EEPROMID03]", "[CURRENT COM]", "[CLONE]" },
                             lines.Where(l => l.StartsWith("[")).ToArray());
                Assert.Contains("eeuserdefinitionfile=0460010.bin", lines);
                Assert.Contains("porttype=flashdrive", lines);

                profiler.CreateDefaultForSuperAsicScanners(ini);
                Assert.Equal(new[] { "[MISC]", "[FlashID00]", "[EEPROMID00]", "[CURRENT COM]", "[USB]" },
                             File.ReadAllLines(ini).Where(l => l.StartsWith("[")).ToArray());
                profiler.CreateDefaultFlashDriveConfigurationFor7878Only(ini);
                Assert.Equal(new[] { "[FlashID01]", "[EEPROMID01]", "[CURRENT COM]", "[CLONE]" },
                             File.ReadAllLines(ini).Where(l => l.StartsWith("[")).ToArray());

                FlashDriveIni model = new FlashDriveIni();
                model.FlashIdRealScan7884 = new FlashIdRealScan7884();
                model.FlashIdRealScan7884.Name = "[FlashID02]";
                model.FlashIdRealScan7884.PushFilenameAndFlag = "fw.bin,Y";
                model.FlashIdRealScan7884.PullFilenameAndFlag = ",N";
                model.FlashIdRealScan7884.FlashOverride = true;
                model.DumpSection = new DumpSection();
                model.DumpSection.Name = "[DUMP]";
                model.DumpSection.ResetTallies = true;
                // Only the sections set on the model are written. Flags are written as Y or N,
                // with sectionoverride given as N, and the two sections are separated by two blank
                // lines.
                profiler.ConvertToCleanIni(ini, model);
                Assert.Equal(new[] { "[FlashID02]", "pushfilename=fw.bin,Y", "pullfilename=,N", "flashoverride=Y", "sectionoverride=N", "", "", "[DUMP]", "reset_tallies=Y" },
                             File.ReadAllLines(ini));
            }
        }

        [Fact]
        public void ProfilerFlagHelpers()
        {
            var profiler = new FenviviaRealScanIniProfiler();
            Assert.Equal("app.bin", profiler.GetParameterStringValue(" app.bin,Y "));
            // More than one comma gives null.
            Assert.Null(profiler.GetParameterStringValue("a,b,Y"));
            // The flag is read case-insensitively and after trimming: 2 for Y, 1 for N, 0 for
            // anything else.
            Assert.Equal(2, profiler.GetFlagValue("app.bin, y"));
            Assert.Equal(1, profiler.GetFlagValue("app.bin,N"));
            Assert.Equal(0, profiler.GetFlagValue("app.bin,X"));
            Assert.Equal("Y", profiler.GetFlagStringValue("app.bin,y"));
            // A value with no comma has no flag, so the result is null.
            Assert.Null(profiler.GetFlagStringValue("app.bin"));
            Assert.True(profiler.GetFlagBoolValue("app.bin,Y"));
            Assert.False(profiler.GetFlagBoolValue("app.bin,N"));
        }
    }
}
