/*
 * Runs the parts' profile-file, drive-list and label code directly against temporary folders. The
 * profiler test writes a default FlashDrive.ini, parses it, changes values with ModifyIni and
 * parses again, checking that the changed values moved and another section did not. The drive test
 * lists the drive folders inside a folder given as the root.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.Utilities;
using Xunit;

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// The parts' Windows calls (kernel32 profile files, WMI drive list, volume label) through
    /// the parts' own code.
    /// </summary>
    public class StandInTests
    {
        [Fact]
        public void Job14_ProfilerParsesWhatItWroteAndWhatModifyIniChanged()
        {
            using (var folder = new TestFolder())
            {
                var profiler = new FenviviaRealScanIniProfiler();
                string ini = folder.File("FlashDrive.ini");
                profiler.CreateDefaultFlashDriveConfiguration(ini);
                FlashDriveIni parsed = profiler.ParseFlashDriveConfiguration(ini);
                Assert.Equal(",N", parsed.FlashIdRealScan7884.PushFilenameAndFlag);
                // A default file has flash override on, the port type flashdrive, cloning off and
                // no DUMP section.
                Assert.True(parsed.FlashIdRealScan7884.FlashOverride);
                Assert.Equal("flashdrive", parsed.CurrentComSection.PortType);
                Assert.False(parsed.CloneSection.FirmwareClone);
                Assert.Null(parsed.DumpSection);

                parsed.FlashIdRealScan7884.PushFilenameAndFlag = "fw.bin,Y";
                parsed.FlashIdRealScan7884.FlashOverride = false;
                // ModifyIni writes the changed object back into the same file; the untouched 7878
                // section still reads ",N".
                profiler.ModifyIni(ini, parsed);
                FlashDriveIni reparsed = profiler.ParseFlashDriveConfiguration(ini);
                Assert.Equal("fw.bin,Y", reparsed.FlashIdRealScan7884.PushFilenameAndFlag);
                Assert.False(reparsed.FlashIdRealScan7884.FlashOverride);
                Assert.Equal(",N", reparsed.FlashIdRealScan7878.PushFilenameAndFlag);

                // A later write of the tallies replaces the earlier one.
                parsed.DumpSection = new DumpSection();
                parsed.DumpSection.Name = "[DUMP]";
                parsed.DumpSection.ResetTallies = true;
                // Writing the dump twice leaves one reset_tallies line that holds the last value.
                profiler.ModifyIni(ini, parsed);
                parsed.DumpSection.ResetTallies = false;
                profiler.ModifyIni(ini, parsed);
                Assert.False(profiler.ParseFlashDriveConfiguration(ini).DumpSection.ResetTallies);
                Assert.Single(File.ReadAllLines(ini), line => line.StartsWith("reset_tallies"));
            }
        }

        [Fact]
        public void Job12_RemovableDrivesAreTheDriveFoldersWithTheirLabels()
        {
            // TestFolder(false) opens no log, and a folder with no drive folders lists no drives.
            using (var folder = new TestFolder(false))
                Assert.Empty(GeneralUtilities.SearchWin32LogicalDrives(folder.Path));
            using (var folder = new TestFolder(false))
            {
                Directory.CreateDirectory(folder.File("E:"));
                Directory.CreateDirectory(folder.File("REALSCAN"));
                // A symbolic link named F: to a folder named REALSCAN is listed as F:, the
                // separator and REALSCAN, the target's name. E:, a plain folder, is listed as its
                // root alone.
                Process.Start("ln", "-s \"" + folder.File("REALSCAN") + "\" \"" + folder.File("F:") + "\"").WaitForExit();
                List<string> drives = GeneralUtilities.SearchWin32LogicalDrives(folder.Path);
                Assert.Equal(new[] { "E:" + Path.DirectorySeparatorChar, "F:" + Path.DirectorySeparatorChar + "REALSCAN" }, drives);
            }
        }
    }
}
