/*
 * Scans the selected flash drive's root for firmware images, scanner log files and dump files, and
 * checks the scanner INI model for sections and keys that are absent. It also edits the dump lines
 * of an INI copy on disk and validates the filename the user typed for pulling firmware. The log
 * and dump scans each fill a pair of parallel lists, one of bare names and one of full paths. The
 * INI checks add to two shared lists. If the chosen drive is detached, the form stops the
 * process's other threads and restarts the application. The filename check ends by switching the
 * prep and confirm buttons off or on, using four invalid flags shared with the other push and pull
 * checks.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using FenviviaRealScanFlashDriveIni = Fenvivia.RealScan.FlashDrivePrep.FlashIni.FlashDriveIni;
using FenviviaRealScanLogger = Fenvivia.RealScan.Utilities.Logger;
using TextFileUtilities = Fenvivia.RealScan.FlashDrivePrep.Utilities.TextFileUtilities;
using FenviviaRealScanBinValidator = Fenvivia.RealScan.FlashDrivePrep.Utilities.FenviviaRealScanBinValidator;
using FenviviaRealScanTextInputValidator = Fenvivia.RealScan.FlashDrivePrep.Utilities.FenviviaRealScanTextInputValidator;
using FenviviaRealScanIniValidator = Fenvivia.RealScan.FlashDrivePrep.Utilities.FenviviaRealScanIniValidator;
using ReservedWord = Fenvivia.RealScan.FlashDrivePrep.Utilities.ReservedWord;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns null when binFilesFound is null or empty; otherwise it returns a list, which may
        /// be empty, of the bare names that passed a check. Each file is tried first as a PXA flash
        /// image and, only if that fails, as an EEUSER file. A file that passes the first test
        /// never reaches the second, so no name is added twice for one input entry.
        /// </summary>
        protected List<string> CheckValidBinaryImages(string[] binFilesFound)
        {
            List<string> validBinaryImagesFound = new List<string>();

            if (binFilesFound != null && binFilesFound.Length > 0)
            {
                foreach (string filename in binFilesFound)
                {
                    // Keeps the part of the path after the last directory separator as the bare
                    // filename. That name is then joined to the selected drive to rebuild the path
                    // the validators read.
                    string binaryFilename = filename.Substring(filename.LastIndexOf(Path.DirectorySeparatorChar) + 1, filename.Length - 3);

                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Checking if " + binaryFilename + " is a valid PXA Flash file ...");
                    // IsPxaBin's result is cast to the ScannerImage enum, and any non-negative
                    // value counts as a recognised PXA image. Negative values send the file to the
                    // EEUSER check instead.
                    ScannerImage pxaFlashFileResult = (ScannerImage)binfileValidator.IsPxaBin(FlashDriveDetectorForm.selectedFlashDrive + Path.DirectorySeparatorChar + binaryFilename);
                    
                    if (pxaFlashFileResult >= 0)
                    {
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Adding [" + binaryFilename + "] to general PXA Flash File list.");
                        validBinaryImagesFound.Add(binaryFilename);
                    }
                    else
                    {
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Checking if " + binaryFilename + " is a valid EEUSER file ...");
                        // The EEUSER check also receives the application's startup folder as a
                        // second argument, alongside the file path on the selected drive.
                        bool eepromUserFileResult = binfileValidator.IsEepromBin(FlashDriveDetectorForm.selectedFlashDrive + Path.DirectorySeparatorChar + binaryFilename, Application.StartupPath);
                        
                        if (eepromUserFileResult == true) 
                        {
                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Adding [" + binaryFilename + "] to general EEUSER File list.");
                            validBinaryImagesFound.Add(binaryFilename);
                        }
                    }
                }
                // Only reached on the non-empty path. Callers must still tell a null result
                // (nothing to scan) apart from an empty list (files found, none valid).
                return validBinaryImagesFound;
            }
            return null;
        }

        //read contents of scanner log files found in selected scanner configuration
        protected void GetScannerLogfileList()
        {
            // Collects the scanner log files found in the arrived drive's root into logfiles (bare
            // names) and logfilesFullPath (full paths). Entries are added at the same moment, so
            // the same index refers to the same file in both lists. Neither list is cleared here,
            // so a second call adds the names again after the first set.
            int startingIndexDriveToken, endingIndexDriveToken;

            // Directory.GetFiles with a search pattern and no SearchOption only looks in the top
            // directory, so log files in subfolders are not listed.
            logFilesFound = System.IO.Directory.GetFiles(FlashDriveDetectorForm.driveArrived, LogFileExtensionWildCard);

            string localstring = String.Empty;

            if (logFilesFound != null && logFilesFound.Length > 0)
            {
                FenviviaRealScanLogger.WriteProcessDivider("Reading *.log files");
                foreach (string filename in logFilesFound)
                {
                    try
                    {
                        // Cuts the bare name out of the full path. For example, "E:\scan.log" has
                        // its last separator at index 2 and a length of 11, so Substring(3, 11 -
                        // 3) gives "scan.log".
                        startingIndexDriveToken = filename.LastIndexOf(Path.DirectorySeparatorChar);
                        endingIndexDriveToken = filename.Length;
                        localstring = filename.Substring(startingIndexDriveToken + 1, (endingIndexDriveToken - (startingIndexDriveToken + 1)));
                        //add log filename to list of log files found;
                        logfiles.Add(localstring);
                        // Added right after the bare name, which keeps the two lists
                        // index-aligned. If the name step throws, neither list gets an entry for
                        // that file.
                        logfilesFullPath.Add(filename);
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Reading log file: ' " + filename + " '");
                    }
                    catch (Exception ex)
                    {
                        // A failure on one file is logged and shown to the user, and the loop goes
                        // on with the next file instead of stopping the scan.
                        Fenvivia.RealScan.Utilities.Logger.Log(Fenvivia.RealScan.Utilities.Logger.Error, ex.Message);
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        //read contents of scanner dump files found in selected scanner configuration
        protected void GetScannerDumpfileList()
        {
            // Works the same way as the log scan but for the dump-file pattern, filling dumpfiles
            // and dumpfilesFullPath as index-aligned parallel lists. Neither list is cleared
            // first.
            string localstring = string.Empty;
            dumpFilesFound = System.IO.Directory.GetFiles(FlashDriveDetectorForm.driveArrived, DumpFileExtensionWildCard);

            if (dumpFilesFound != null && dumpFilesFound.Length > 0)
            {
                FenviviaRealScanLogger.WriteProcessDivider("Reading dump files");
                int startingIndexDriveToken, endingIndexDriveToken;
                foreach (string filename in dumpFilesFound)
                {
                    try
                    {
                        startingIndexDriveToken = filename.LastIndexOf(Path.DirectorySeparatorChar);
                        endingIndexDriveToken = filename.Length;
                        // The same separator arithmetic as the log scan: for example, "E:\a.dmp"
                        // gives Substring(3, 8 - 3) = "a.dmp".
                        localstring = filename.Substring(startingIndexDriveToken + 1, (endingIndexDriveToken - (startingIndexDriveToken + 1)));
                        dumpfiles.Add(localstring);
                        dumpfilesFullPath.Add(filename);
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Reading dump file: ' " + filename + " '");
                    }
                    catch (Exception ex)
                    {
                        // Errors are reported per file, and the remaining dump files are still
                        // processed.
                        Fenvivia.RealScan.Utilities.Logger.Log(Fenvivia.RealScan.Utilities.Logger.Error, ex.Message);
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive lookup: both sides are upper-cased before comparing, so "abc.bin"
        /// matches "ABC.BIN". Returns the zero-based position of the first match, or -1 for no
        /// match or an empty list. A null list, a null item or a null strToFind would throw
        /// instead.
        /// </summary>
        protected int FindStringInList(List<string> stringList, string strToFind)
        {
            int index = -1;

            if (stringList.Count > 0)
            {
                foreach (string item in stringList)
                {
                    // The counter is raised before the compare, so starting it at -1 makes the
                    // first item index 0.
                    index++;
                    if (string.Compare(item.ToUpper(), strToFind.ToUpper()) == 0)
                        return index;
                }
            }

            return index = -1;
        }

        /// <summary>
        /// Case-sensitive counterpart of FindStringInList: it returns the zero-based index of the
        /// first entry that equals fileToFind under string.Compare's default culture-aware
        /// comparison, or -1 when there is no such entry. An empty list gives -1 without comparing
        /// anything.
        /// </summary>
        protected int FindIndexInStringList(List<string> fileList, string fileToFind)
        {
            int index = 0;
            foreach (string file in fileList)
            {
                if (string.Compare(file, fileToFind) == 0)
                    return index;

                index++;
            }

            return -1;
        }

        /// <summary>
        /// Adds a label to the shared MainForm.missingSections list for each of the eight expected
        /// INI sections whose object is null. The list is not cleared here, so the results add onto
        /// whatever it already holds. A null active adds nothing and returns the list unchanged.
        /// </summary>
        public List<string> FindMissingSections(FenviviaRealScanFlashDriveIni active)
        {
            if (active != null)
            {

                if (active.CloneSection == null)
                {
                    MainForm.missingSections.Add("[CLONE]");
                }
                if (active.CurrentComSection == null)
                {
                    MainForm.missingSections.Add("[CURRENT COM]");
                }
                // The three flash sections are reported by position, not by model: the 7878, 7884
                // and 7874 objects map to "[FlashID01]", "[FlashID02]" and "[FlashID03]" in that
                // order. The EEPROM sections follow the same order below.
                if (active.FlashIdRealScan7878 == null)
                {
                    MainForm.missingSections.Add("[FlashID01]");
                }
                if (active.FlashIdRealScan7884 == null)
                {
                    MainForm.missingSections.Add("[FlashID02]");
                }
                if (active.FlashIdRealScan7874 == null)
                {
                    MainForm.missingSections.Add("[FlashID03]");
                }
                if (active.EepromIdRealScan7878 == null)
                {
                    MainForm.missingSections.Add("[EEPROMID01]");
                }
                if (active.EepromIdRealScan7884 == null)
                {
                    MainForm.missingSections.Add("[EEPROMID02]");
                }
                if (active.EepromIdRealScan7874 == null)
                {
                    MainForm.missingSections.Add("[EEPROMID03]");
                }
            }
            return MainForm.missingSections;
        }
        
        /// <summary>
        /// Adds an entry to the shared missingKeyNames list for each absent key, in the form
        /// "[SECTION]&gt;key". Keys are checked only inside sections that exist, so a wholly
        /// missing section is reported by FindMissingSections rather than here. The list is not
        /// cleared first, and a null active leaves it unchanged.
        /// </summary>
        public List<string> FindMissingKeyNames(FenviviaRealScanFlashDriveIni active)
        {
            if (active != null)
            {
                if (active.CloneSection == null)
                {
                    // A null clone section is recorded as one combined entry naming both clone
                    // keys, under the label text shown.
                    missingKeyNames.Add("[CURRENT COM]>fw_clone and eeuser_clone");
                }
                // The port-type key is checked only when the current COM section exists, which
                // avoids a null dereference on a missing section.
                if (active.CurrentComSection != null && active.CurrentComSection.PortType == null)
                {
                    missingKeyNames.Add("[CURRENT COM]>porttype");
                }
                if (active.FlashIdRealScan7878 != null)
                {
                    if (active.FlashIdRealScan7878.PushFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[FLASHID01]>pushfilename");
                    }
                    if (active.FlashIdRealScan7878.PullFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[FLASHID01]>pullfilename");
                    }
                }
                if (active.FlashIdRealScan7884 != null)
                {
                    if (active.FlashIdRealScan7884.PushFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[FLASHID02]>pushfilename");
                    }
                    if (active.FlashIdRealScan7884.PullFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[FLASHID02]>pullfilename");
                    }
                }
                if (active.FlashIdRealScan7874 != null)
                {
                    if (active.FlashIdRealScan7874.PushFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[FLASHID03]>pushfilename");
                    }
                    if (active.FlashIdRealScan7874.PullFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[FLASHID03]>pullfilename");
                    }
                }
                // EEPROM sections are checked for one more key than flash sections: the eeuser
                // definition file, besides the push and pull filenames.
                if (active.EepromIdRealScan7878 != null)
                {
                    if (active.EepromIdRealScan7878.PushFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[EEPROMID01]>pushfilename");
                    }
                    if (active.EepromIdRealScan7878.PullFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[EEPROMID01]>pullfilename");
                    }
                    if (active.EepromIdRealScan7878.EeuserDefinitionFile == null)
                    {
                        missingKeyNames.Add("[EEPROMID01]>eeuserdefinitionfile");
                    }
                }
                if (active.EepromIdRealScan7884 != null)
                {
                    if (active.EepromIdRealScan7884.PushFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[EEPROMID02]>pushfilename");
                    }
                    if (active.EepromIdRealScan7884.PullFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[EEPROMID02]>pullfilename");
                    }
                    if (active.EepromIdRealScan7884.EeuserDefinitionFile == null)
                    {
                        missingKeyNames.Add("[EEPROMID02]>eeuserdefinitionfile");
                    }
                }
                if (active.EepromIdRealScan7874 != null)
                {
                    if (active.EepromIdRealScan7874.PushFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[EEPROMID03]>pushfilename");
                    }
                    if (active.EepromIdRealScan7874.PullFilenameAndFlag == null)
                    {
                        missingKeyNames.Add("[EEPROMID03]>pullfilename");
                    }
                    if (active.EepromIdRealScan7874.EeuserDefinitionFile == null)
                    {
                        missingKeyNames.Add("[EEPROMID03]>eeuserdefinitionfile");
                    }
                }
            }
            return MainForm.missingKeyNames;
        }

        /// <summary>
        /// Turns a flag into the single-letter form: true gives "Y" and false gives "N".
        /// </summary>
        protected string ConvertBoolToYesOrNo(bool status)
        {
            if (status == true)
                return "Y";
            else
                return "N";
        }

        /// <summary>
        /// Reverse of ConvertBoolToYesOrNo, ignoring case, so "y" and "Y" both give true. Any other
        /// text, including "N", an empty string or "yes", gives false. A null status throws at the
        /// ToUpper call.
        /// </summary>
        protected bool ConvertYesOrNoToBool(string status)
        {
            bool result = false;
            if (status.ToUpper().Equals("Y"))
            {
                result = true;
                return result;
            }
            else if (status.ToUpper().Equals("N"))
            {
                result = false;
                return result;
            }
                
            return result;
        }

        /// <summary>
        /// Rewrites the dump request lines in the INI file at localCopy to match the two
        /// checkboxes. Existing dump lines are removed first, so repeated runs do not stack copies.
        /// </summary>
        protected void ProcessDumpSection(string localCopy)
        {
            TextFileUtilities textFileUtilities = new TextFileUtilities();

            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Processing dump sections ...");
            CleanDumpSection(localCopy);

            // With memory dump checked, the dump section line is added first and then one
            // reset-tallies line, Yes or No, taken from the clear-tallies checkbox. Exactly one of
            // the two tally lines is written.
            if (memoryDumpCheckBox.Checked == true) 
            {
                textFileUtilities.AddLine(localCopy, MainForm.DumpSectionName);
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Resetting tallies ...");
                
                if (clearTalliesCheckBox.Checked)
                {
                    textFileUtilities.AddLine(localCopy, MainForm.ResetTalliesYes);
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Tallies reset to 'Yes'");
                }
                else
                {
                    textFileUtilities.AddLine(localCopy, MainForm.ResetTalliesNo);
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Tallies reset to 'No'");
                }
            }
            else
            {
                // With memory dump unchecked, the file is left with none of the three dump lines.
                CleanDumpSection(localCopy);
            }
        }

        /// <summary>
        /// Removes the dump section line and both reset-tallies variants from the given file, each
        /// one only if SearchLine finds it. ProcessDumpSection calls this before writing new lines.
        /// </summary>
        protected void CleanDumpSection(string inifile)
        {
            TextFileUtilities myTextFileUtils = new TextFileUtilities();

            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Dumping sections of [" + inifile +"] file ..." );
            //if dump section already exist, remove it
            if (myTextFileUtils.SearchLine(inifile, MainForm.DumpSectionName) == true)
            {
                myTextFileUtils.RemoveLine(inifile, MainForm.DumpSectionName);
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Section dumped.");
            }

            if (myTextFileUtils.SearchLine(inifile, MainForm.ResetTalliesYes) == true)
            {
                myTextFileUtils.RemoveLine(inifile, MainForm.ResetTalliesYes);
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Section dumped.");
            }
            if (myTextFileUtils.SearchLine(inifile, MainForm.ResetTalliesNo) == true)
            {
                myTextFileUtils.RemoveLine(inifile, MainForm.ResetTalliesNo);
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Section dumped.");
            }
        }

        /// <summary>
        /// Runs when any drive is removed, but acts only if a flash drive has been selected and the
        /// removed drive matches the arrived drive string exactly, including case. In that case the
        /// form is disabled, the other threads of the process are terminated, the user is told, and
        /// the application restarts.
        /// </summary>
        private void OnDriveRemoved(object sender, DriveDetectorEventArgs e)
        {
            driveRemoved = e.Drive;

            if (hasSelectedFlashDrive && string.Compare(FlashDriveDetectorForm.driveArrived, driveRemoved) == 0)
            {
                Enabled = false;
                // isDriveDetached is set before any threads are touched.
                isDriveDetached = true;
                Enabled = false;

                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Drive: " + e.Drive + " has been detached. Program will restart automatically.");
                
                ProcessThreadCollection pc = Process.GetCurrentProcess().Threads;
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Total Threads: " + pc.Count);

                // AppDomain.GetCurrentThreadId returns the operating-system thread id, which is
                // the same kind of id as ProcessThread.Id. A managed thread id would not match,
                // and the current thread could then be terminated too.
                int currentThread = AppDomain.GetCurrentThreadId();
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Main Thread ID: " + currentThread);

                foreach (ProcessThread p in pc)
                {
                    // Mono lists the threads of the process as empty entries.
                    if (p == null)
                        continue;

                    // A native handle is opened for every thread, including the current one. The
                    // flag value 1 and the false inherit argument are passed through to OpenThread
                    // unchanged.
                    IntPtr pOpenThread = OpenThread(1, false, (uint)p.Id);

                    if (currentThread != p.Id)
                    {
                        try
                        {
                            // The thread is ended with exit code 1 through the native
                            // TerminateThread call. Any exception is logged, and the loop moves on
                            // to the next thread.
                            MainForm.TerminateThread(pOpenThread, 1);
                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, p.Id + " \t- Waiting Reason: " + p.WaitReason + " \t- Thread killed.");

                        }
                        catch (Exception ex)
                        {
                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Error, ex.Message);
                        }
                    }
                    else
                    {
                        // The calling thread is skipped so it can still show the message box and
                        // run the restart that follows.
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, 
                            "Thread ID: " + currentThread + " Current Thread will not be terminated.");
                        continue;
                    }
                }

                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Total Threads now: " + System.Diagnostics.Process.GetCurrentProcess().Threads.Count);
                // The message box is modal and owned by this form, so the restart steps below wait
                // until the user dismisses it.
                System.Windows.Forms.MessageBox.Show(
                    this, "Drive: " + e.Drive + " has been detached!\nThis program will restart automatically.",
                    "Flash drive detached!",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                // Pending window messages are handled first, and then this thread's message loop
                // is asked to end before the restart.
                System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.Application.ExitThread();
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Drive removed " + e.Drive);
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Restarting application ...");
                // Application.Restart is called here and, if a message loop still runs on this
                // thread, called once more below.
                Application.Restart();
                if (Application.MessageLoop)
                {
                    // WinForms app
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "A message loop exists on this thread.", 0);
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "About to restart application...", 0);
                    Application.Restart();
                }
            }
        }

        /// <summary>
        /// Checks the pull-firmware filename only while the pull-firmware checkbox is ticked; when
        /// it is not ticked, nothing changes, including pullFirmwareInvalid. The checks run in a
        /// fixed order and stop at the first failure. Each failure sets pullFirmwareInvalid and
        /// disables both the prep and confirm buttons.
        /// </summary>
        protected void ValidatePullFirmwareFilename()
        {
            FenviviaRealScanLogger.WriteProcessDivider("ValidatePullFirmwareFilename()");
            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Validating firmware's filename for pulling ...", 1);

            if (this.pullFirmwareCheckBox.Checked)
            {

                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "USER checked pull Firmware checkbox.", 1);
                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Checking if textbox for firmware's filename is not empty ...", 1);
                //firmware's filename is empty
                if (this.extractFirmwareFilenameTextBox.Text == string.Empty)
                {
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Textbox for firmware's filename is empty", 1);
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Invalid bin filename. Filename must contain at least one character.", 1);
                    pullFirmwareInvalid = true;
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = TRUE", 1);

                    firmwareFilenameErrorProvider.SetError(extractFirmwareFilenameTextBox, "Invalid bin filename. Filename must contain at least one character.");
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                    this.prepFlashDriveButton.Enabled = false;
                    this.confirmChangesButton.Enabled = false;
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Buttons disabled.", 1);
                    return;
                }
                else
                {   //firmware's filename is not empty (count 1 char or more)
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Textbox for firmware's filename not empty", 1);
                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Checking if firmware's filename is a valid binary image(*.bin) ...", 1);

                    // IsValidBinfilename is the gate for all later checks. If it fails, the else
                    // branch at the end logs every filename rule together and shows them as one
                    // combined error.
                    if (this.iniValidator.IsValidBinfilename(this.extractFirmwareFilenameTextBox.Text))
                    { 
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Firmware's filename is valid", 1);
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Checking if firmware's filename contains invalid characters, a reserved word, starts or ends with a dot, etc ...", 1);

                        //qualification - firmware's filename must not start or end with dot
                        if (this.extractFirmwareFilenameTextBox.Text.StartsWith(".") || this.extractFirmwareFilenameTextBox.Text.EndsWith("."))
                        {
                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Invalid bin filename. Filename must not start or ends with a dot.", 1);
                            pullFirmwareInvalid = true;
                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = TRUE", 1);

                            firmwareFilenameErrorProvider.SetError(extractFirmwareFilenameTextBox, "Invalid bin filename. Filename must not start or ends with a dot.");
                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                            this.prepFlashDriveButton.Enabled = false;
                            this.confirmChangesButton.Enabled = false;
                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Buttons disabled.", 1);

                            return;
                        }
                        else
                        {
                            //firmware's filename must contain alphanumeric characters 
                            if (!this.filenameValidator.TxtAlphaNumericStringIsValid(extractFirmwareFilenameTextBox.Text))
                            {
                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Invalid bin filename. Filename must only contain alphanumeric characters.", 1);
                                pullFirmwareInvalid = true;
                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = TRUE", 1);

                                firmwareFilenameErrorProvider.SetError(extractFirmwareFilenameTextBox, "Invalid bin filename. Filename must only contain alphanumeric characters.");
                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                                this.prepFlashDriveButton.Enabled = false;
                                this.confirmChangesButton.Enabled = false;
                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Buttons disabled.", 1);

                                return;
                            }
                            else
                            {
                                //firmware's filename must not be reserved filename of Windows
                                if (this.reservedWord.CheckFileName(extractFirmwareFilenameTextBox.Text))
                                {
                                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Invalid bin filename. Filename must not be a reserve name for Windows.", 1);
                                    pullFirmwareInvalid = true;
                                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = TRUE", 1);

                                    firmwareFilenameErrorProvider.SetError(extractFirmwareFilenameTextBox, "Invalid bin filename. Filename must not be a reserve name for Windows.");
                                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                                    this.prepFlashDriveButton.Enabled = false;
                                    this.confirmChangesButton.Enabled = false;
                                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Buttons disabled.", 1);

                                    return;
                                }
                                else
                                {
                                    //cross validation of firmware's filename with parameter's filename - overwrite conflict must not
                                    //happen both for pulling firmware and parameter files - even if both files have .bin file extensions
                                    //when parameters are not pulled, the same filename is no clash and the checks below still run
                                    if (extractFirmwareFilenameTextBox.Text.Equals(extractParameterFilenameTextBox.Text) && this.pullParametersCheckBox.Checked)
                                    {
                                        string message = "Extract Firmware filename is the same as extract Parameter filename. "
                                                        + "\nTo prevent overwriting of files, please specify a different Firmware filename.";
                                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, message);
                                        MessageBox.Show(this, message, "Firmware filename error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        extractFirmwareFilenameTextBox.Text = "";
                                        pullFirmwareInvalid = true;
                                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = TRUE", 1);

                                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                                        this.prepFlashDriveButton.Enabled = false;
                                        this.confirmChangesButton.Enabled = false;
                                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Buttons disabled.", 1);

                                        return;
                                    }
                                    else
                                    {
                                        //firmware's filename must not the same with any existing file in flash drive
                                        if (System.IO.File.Exists(FlashDriveDetectorForm.selectedFlashDrive + this.extractFirmwareFilenameTextBox.Text))
                                        {
                                            string message = this.extractFirmwareFilenameTextBox.Text + " already exist in Flash Drive." 
                                                            + "\nTo prevent overwriting of files, please specify a different Firmware filename.";
                                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, message);
                                            MessageBox.Show(this, message, "Firmware file already exist.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            this.extractFirmwareFilenameTextBox.Text = "";
                                            this.pullFirmwareInvalid = true;
                                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = TRUE", 1);
                                            
                                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                                            this.prepFlashDriveButton.Enabled = false;
                                            this.confirmChangesButton.Enabled = false;
                                            FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Buttons disabled.", 1);

                                            return;
                                        }
                                        else
                                        {
                                            //firmware's filename must not be also used in other scanner configurations.
                                            if (CheckTheSameFileNameFromOtherClasses(this.extractFirmwareFilenameTextBox.Text))
                                            {
                                                string message = "It seems that in other scanner configuration, "
                                                    + "[" + this.extractFirmwareFilenameTextBox.Text + "] is already used.\n"
                                                    + "To prevent overwriting of files, please specify another filename.";
                                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, message);
                                                MessageBox.Show(this, message, "Extract Firmware filename already used.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                this.extractFirmwareFilenameTextBox.Text = "";
                                                this.pullFirmwareInvalid = true;
                                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = TRUE", 1);

                                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                                                this.prepFlashDriveButton.Enabled = false;
                                                this.confirmChangesButton.Enabled = false;
                                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Buttons disabled.", 1);

                                                return;
                                            }
                                            else
                                            {
                                                FenviviaRealScanLogger.Log(
                                                    FenviviaRealScanLogger.Info, "Firmware's filename does not contain invalid characters, not a reserved word, and does not start or ends with a dot, etc ...", 1);
                                                // All checks passed: the flag and the textbox error
                                                // are cleared.
                                                pullFirmwareInvalid = false;
                                                FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = FALSE", 1);

                                                firmwareFilenameErrorProvider.SetError(extractFirmwareFilenameTextBox, "");

                                                // The prep button is enabled only when none of the
                                                // four push and pull invalid flags is set, so a
                                                // valid firmware name alone cannot enable it while
                                                // another field is invalid. confirmChangesButton is
                                                // not enabled again on this path.
                                                if (this.pushFirmwareInvalid || this.pushParametersInvalid || this.pullFirmwareInvalid || this.pullParametersInvalid)
                                                {
                                                    this.prepFlashDriveButton.Enabled = false;
                                                    return;
                                                }
                                                else
                                                {
                                                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Enabling prepFlashDriveButton ...", 1);
                                                    this.prepFlashDriveButton.Enabled = true;
                                                    FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "prepFlashDriveButton enabled. ", 1);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Invalid bin filename. Firmware filename must end with '.bin' extension or at least one character before the file extension.", 1);
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Firmware filename should not start or ends with a dot.", 1);
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Firmware filename must only contain alphanumeric characters.", 1);
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Warn, "Firmware filename must not be a reserve name for Windows.", 1);
                        // Failing the .bin gate takes the same steps as the other failures: flag
                        // set, error shown, both buttons disabled.
                        pullFirmwareInvalid = true;
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "pullFirmwareInvalid = TRUE", 1);

                        firmwareFilenameErrorProvider.SetError(extractFirmwareFilenameTextBox, "Invalid bin filename.\n" +
                            "Firmware filename must end with '.bin' extension \n" +
                            "or at least one character before the file extension.\n" +
                            "Firmware filename should not start or ends with a dot.\n" +
                            "Firmware filename must only contain alphanumeric characters.\n" +
                            "Firmware filename must not be a reserve name for Windows.");
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                        this.prepFlashDriveButton.Enabled = false;
                        this.confirmChangesButton.Enabled = false;
                        FenviviaRealScanLogger.Log(FenviviaRealScanLogger.Info, "Buttons disabled.", 1);
                    }
                }
            }
        }
    }
}
