/*
 * Fills and refreshes the scanner-target form from a flash drive INI configuration, and manages
 * the firmware and EEPROM image lists behind its combo boxes. UpdateGui drives the main path.
 * Binary files on the drive are copied into the application's startup directory, that directory is
 * scanned, and each file is sorted into a per-scanner firmware list or the EEPROM list. The tabs
 * are then refreshed from those lists and from the INI sections for the chosen scanner. Each image
 * kind is held as two parallel lists, bare names shown in a combo box and full paths, and every
 * add or replace here keeps both at the same index.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class MainForm : Form
    {
        #region Parameter And Firmware Methods (all partial)

        /// <summary>
        /// Offers every known EEPROM image in the parameter combo box. When the INI has a 7878
        /// EEPROM section, it selects the push file named there and sets the push check box and the
        /// combo box's enabled state.
        /// </summary>
        protected void Populate7878ParameterComboBox(FlashIni.FlashDriveIni active)
        {
            try
            {
                // Every name in validEepromBinaries is offered whatever the scanner, because
                // EEPROM images have one shared list rather than one per scanner.
                foreach (string file in MainForm.validEepromBinaries)
                {
                    parameterBinComboBox.Items.Add(file);
                }

                // With no INI object or no 7878 section, only the item list is filled, and the
                // check box and enabled state keep whatever values they already had.
                if (active != null && active.EepromIdRealScan7878 != null)
                {
                    string pushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7878.PushFilenameAndFlag);
                    // The trimmed push entry is split on commas, with the file name expected in
                    // element 0 and the yes/no push flag in element 1. For example, "user.bin,yes"
                    // becomes ["user.bin", "yes"].
                    string[] pushParameters = pushFilenameAndFlag.Split(",".ToCharArray());

                    // FindStringExact returns -1 when the name is not listed, and assigning -1
                    // leaves the combo box with no selection rather than throwing.
                    parameterBinComboBox.SelectedIndex = parameterBinComboBox.FindStringExact(pushParameters[0]);

                    // The named file is looked for only in the startup directory, where images
                    // copied from the drive end up. Whether it exists decides if the combo box is
                    // enabled.
                    if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + pushParameters[0]))
                    {
                        pushParametersCheckBox.Checked = true;
                        parameterBinComboBox.Enabled = true;
                    }
                    else
                    {
                        // An empty name and a name with no local file are logged differently. Both
                        // end with the push box cleared and the combo box disabled.
                        if (pushParameters[0] == String.Empty)
                        {
                            Logger.Log(Logger.Info, "Current config in Flash Drive did not specify 7878 EEPROM image to be pushed.", sameLineAsNextMsg: true);
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "7878 EEPROM [" + pushParameters[0] + "] - specified in Flash Drive's current config does not exist in local directory.", sameLineAsNextMsg: false);
                        }

                        pushParametersCheckBox.Checked = false;
                        parameterBinComboBox.Enabled = false;
                    }

                    // This runs after the existence check. So the push check box finally follows
                    // the INI flag even when the file was missing, while the combo box's enabled
                    // state keeps the result of the existence check.
                    if (ConvertYesOrNoToBool(pushParameters[1]))
                    {
                        pushParametersCheckBox.Checked = true;
                    }
                    else
                    {
                        pushParametersCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }

        /// <summary>
        /// Same steps as the 7878 version, reading the 7884 EEPROM section of the INI instead.
        /// </summary>
        protected void Populate7884ParameterComboBox(FlashIni.FlashDriveIni active)
        {
            try
            {
                foreach (string file in MainForm.validEepromBinaries)
                {
                    parameterBinComboBox.Items.Add(file);
                }

                if (active != null && active.EepromIdRealScan7884 != null)
                {
                    string pushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7884.PushFilenameAndFlag);
                    string[] pushParameters = pushFilenameAndFlag.Split(",".ToCharArray());

                    parameterBinComboBox.SelectedIndex = parameterBinComboBox.FindStringExact(pushParameters[0]);

                    if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + pushParameters[0]))
                    {
                        pushParametersCheckBox.Checked = true;
                        parameterBinComboBox.Enabled = true;
                    }
                    else
                    {
                        if (pushParameters[0] == String.Empty)
                        {
                            Logger.Log(Logger.Info, "Current config in Flash Drive did not specify 7884 EEPROM image to be pushed.", sameLineAsNextMsg: true);
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "7884 EEPROM [" + pushParameters[0] + "] - specified in Flash Drive's current config does not exist in local directory.", sameLineAsNextMsg: false);
                        }

                        pushParametersCheckBox.Checked = false;
                        parameterBinComboBox.Enabled = false;
                    }

                    if (ConvertYesOrNoToBool(pushParameters[1]))
                    {
                        pushParametersCheckBox.Checked = true;
                    }
                    else
                    {
                        pushParametersCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }


        /// <summary>
        /// Same steps as the 7878 version, reading the 7874 EEPROM section of the INI instead.
        /// </summary>
        protected void Populate7874ParameterComboBox(FlashIni.FlashDriveIni active)
        {
            try
            {
                foreach (string file in MainForm.validEepromBinaries)
                {
                    parameterBinComboBox.Items.Add(file);
                }

                if (active != null && active.EepromIdRealScan7874 != null)
                {
                    string pushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7874.PushFilenameAndFlag);
                    string[] pushParameters = pushFilenameAndFlag.Split(",".ToCharArray());

                    parameterBinComboBox.SelectedIndex = parameterBinComboBox.FindStringExact(pushParameters[0]);

                    if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + pushParameters[0]))
                    {
                        pushParametersCheckBox.Checked = true;
                        parameterBinComboBox.Enabled = true;
                    }
                    else
                    {
                        if (pushParameters[0] == String.Empty)
                        {
                            Logger.Log(Logger.Info, "Current config in Flash Drive did not specify 7874 EEPROM image to be pushed.", sameLineAsNextMsg: true);
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "7874 EEPROM [" + pushParameters[0] + "] - specified in Flash Drive's current config does not exist in local directory.", sameLineAsNextMsg: true);
                        }

                        pushParametersCheckBox.Checked = false;
                        parameterBinComboBox.Enabled = false;
                    }

                    if (ConvertYesOrNoToBool(pushParameters[1]))
                    {
                        pushParametersCheckBox.Checked = true;
                    }
                    else
                    {
                        pushParametersCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }


        /// <summary>
        /// Routes to the pull-settings updater that matches the scanner currently held in
        /// selectedScanner.
        /// </summary>
        protected void RefreshParameterExtractTextBoxes(FlashIni.FlashDriveIni active)
        {
            switch (selectedScanner)
            {
                case Scanner7878:
                    Update7878ExtractParameterTextBox(active);
                    break;
                case Scanner7884:
                    Update7884ExtractParameterTextBox(active);
                    break;
                case Scanner7874:
                    Update7874ExtractParameterTextBox(active);
                    break;
                // Any scanner value other than the three known ones is handled as a 7878, so some
                // pull section is always shown.
                default:
                    //assume 7878 regardless
                    Update7878ExtractParameterTextBox(active);
                    break;
            }
        }

        /// <summary>
        /// Does the same routing for a scanner passed in by the caller, which need not be the one
        /// in selectedScanner.
        /// </summary>
        protected void RefreshParameterExtractTextBoxes(FlashIni.FlashDriveIni active, string scanner)
        {
            switch (scanner)
            {
                case Scanner7878:
                    Update7878ExtractParameterTextBox(active);
                    break;
                case Scanner7884:
                    Update7884ExtractParameterTextBox(active);
                    break;
                case Scanner7874:
                    Update7874ExtractParameterTextBox(active);
                    break;
                default:
                    //assume 7878 regardless
                    Update7878ExtractParameterTextBox(active);
                    break;
            }
        }

        /// <summary>
        /// Shows the 7878 pull entry from the INI. The file name goes into the extract text box and
        /// the yes/no flag sets the pull check box. Nothing changes when the INI object or its 7878
        /// section is absent.
        /// </summary>
        protected void Update7878ExtractParameterTextBox(FlashIni.FlashDriveIni active)
        {
            try
            {
                if (active != null && active.EepromIdRealScan7878 != null)
                {
                    string pullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7878.PullFilenameAndFlag);
                    // Same comma split as the push entries: element 0 is the file name and element
                    // 1 the flag.
                    string[] pullParameters = pullFilenameAndFlag.Split(",".ToCharArray());

                    // Element 0 is shown exactly as read, so an entry with an empty name clears
                    // the text box.
                    extractParameterFilenameTextBox.Text = pullParameters[0];

                    // The flag in element 1 sets the pull check box through ConvertYesOrNoToBool,
                    // replacing any earlier state.
                    if (ConvertYesOrNoToBool(pullParameters[1]))
                    {
                        pullParametersCheckBox.Checked = true;
                    }
                    else
                    {
                        pullParametersCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }

        /// <summary>
        /// Same as the 7878 updater, reading the 7884 EEPROM pull entry.
        /// </summary>
        protected void Update7884ExtractParameterTextBox(FlashIni.FlashDriveIni active)
        {
            try
            {
                if (active != null && active.EepromIdRealScan7884 != null)
                {
                    string pullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7884.PullFilenameAndFlag);
                    string[] pullParameters = pullFilenameAndFlag.Split(",".ToCharArray());

                    extractParameterFilenameTextBox.Text = pullParameters[0];

                    if (ConvertYesOrNoToBool(pullParameters[1]))
                    {
                        pullParametersCheckBox.Checked = true;
                    }
                    else
                    {
                        pullParametersCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }

        /// <summary>
        /// Same as the 7878 updater, reading the 7874 EEPROM pull entry.
        /// </summary>
        protected void Update7874ExtractParameterTextBox(FlashIni.FlashDriveIni active)
        {
            try
            {
                if (active != null && active.EepromIdRealScan7874 != null)
                {
                    string pullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7874.PullFilenameAndFlag);
                    string[] pullParameters = pullFilenameAndFlag.Split(",".ToCharArray());

                    extractParameterFilenameTextBox.Text = pullParameters[0];

                    if (ConvertYesOrNoToBool(pullParameters[1]))
                    {
                        pullParametersCheckBox.Checked = true;
                    }
                    else
                    {
                        pullParametersCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }

        #endregion
        #region Common methods and utilities(all partial)

        /// <summary>
        /// Rebuilds the form from the flash drive and its active INI configuration. Only
        /// InvalidOperationException is caught, and it is logged at info level, so any other
        /// exception from these steps reaches the caller.
        /// </summary>
        private void UpdateGui(FlashIni.FlashDriveIni active)
        {
            try
            {
                ConvertReadOnlyToNormal();

                // Copying has to come first, because GetValidBinaryImages scans only the startup
                // directory and would not see images still on the drive.
                CopyBinFilesFoundInFlashDrive();
                // Fills the firmware and EEPROM name and path lists before any tab refresh, so
                // combo boxes built from them include the files just copied.
                GetValidBinaryImages();

                // The log and dump file lists are gathered here, ahead of RefreshFileViewerTab,
                // whose combo boxes are filled from logfiles and dumpfiles.
                GetScannerLogfileList();
                GetScannerDumpfileList();

                RefreshTargetScannerTab(active);
                RefreshCloneAndMemoryDumpTab(active);

                // Runs last so that it sees the log and dump lists gathered above.
                RefreshFileViewerTab();
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Info, x.Message, sameLineAsNextMsg: false); }
        }

        /// <summary>
        /// Refreshes the target scanner tab in a fixed order: overrides, then the firmware push
        /// combo box and pull fields, then the parameter push combo box and pull fields. This
        /// overload names no scanner, and RefreshParameterExtractTextBoxes, for one, then falls
        /// back to selectedScanner.
        /// </summary>
        protected void RefreshTargetScannerTab(FlashIni.FlashDriveIni active)
        {
            RefreshOverrides(active);

            RefreshFirmwareBinComboBox(active);
            RefreshFirmwareExtractTextBoxes(active);

            RefreshParameterBinComboBox(active);
            RefreshParameterExtractTextBoxes(active);
        }

        /// <summary>
        /// Runs the same sequence, passing the given scanner to every step.
        /// </summary>
        protected void RefreshTargetScannerTab(FlashIni.FlashDriveIni active, string scanner)
        {
            RefreshOverrides(active, scanner);

            RefreshFirmwareBinComboBox(active, scanner);
            RefreshFirmwareExtractTextBoxes(active, scanner);

            RefreshParameterBinComboBox(active, scanner);
            RefreshParameterExtractTextBoxes(active, scanner);
        }

        /// <summary>
        /// Checks the memory dump box when IsDumpEnabled accepts the INI, and also checks the
        /// clear-tallies box when the dump section's ResetTallies is true. Boxes are only ever
        /// checked here, so an unchecked state has to be set elsewhere, such as in LoadDefaults.
        /// </summary>
        protected void RefreshCloneAndMemoryDumpTab(FlashIni.FlashDriveIni active)
        {
            try
            {
                if (IsDumpEnabled(active))
                {
                    memoryDumpCheckBox.Checked = true;

                    // DumpSection is read only after IsDumpEnabled has returned true for this same
                    // object.
                    if (active.DumpSection.ResetTallies)
                    {
                        clearTalliesCheckBox.Checked = true;
                    }
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }

        /// <summary>
        /// Rebuilds both file viewer combo boxes from the current logfiles and dumpfiles lists.
        /// </summary>
        protected void RefreshFileViewerTab()
        {
            RefreshScannerLogComboBox();
            RefreshScannerDumpComboBox();
        }

        /// <summary>
        /// Refills the log combo box from logfiles and selects the first entry. When the list is
        /// null or empty, it instead disables the combo box and the view, delete and delete-all
        /// buttons.
        /// </summary>
        protected void RefreshScannerLogComboBox()
        {
            try
            {
                // Clearing first makes each refresh replace the items rather than append a second
                // copy of them.
                logFilesInFlashDriveComboBox.Items.Clear();

                if (logfiles != null && logfiles.Count > 0)
                {
                    foreach (string item in logfiles)
                    {
                        logFilesInFlashDriveComboBox.Items.Add(item);
                    }

                    // Index 0 is always valid here because the branch is entered only when the
                    // list holds at least one file.
                    logFilesInFlashDriveComboBox.SelectedIndex = 0;
                }
                else
                {
                    logFilesInFlashDriveComboBox.Enabled = false;
                    viewScannerLogButton.Enabled = false;
                    deleteScannerLogButton.Enabled = false;
                    deleteAllScannerLogButton.Enabled = false;
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }

        /// <summary>
        /// Same as the log version, using dumpfiles and the dump combo box and buttons.
        /// </summary>
        protected void RefreshScannerDumpComboBox()
        {
            try
            {
                dumpFilesInFlashDriveComboBox.Items.Clear();

                if (dumpfiles != null && dumpfiles.Count > 0)
                {
                    foreach (string item in dumpfiles)
                    {
                        dumpFilesInFlashDriveComboBox.Items.Add(item);
                    }

                    dumpFilesInFlashDriveComboBox.SelectedIndex = 0;
                }
                else
                {
                    dumpFilesInFlashDriveComboBox.Enabled = false;
                    viewScannerDumpButton.Enabled = false;
                    deleteScannerDumpButton.Enabled = false;
                    deleteAllScannerDumpButton.Enabled = false;
                }
            }
            catch (InvalidOperationException x) { Logger.Log(Logger.Error, x.Message); }
        }

        /// <summary>
        /// Adds a firmware image the user picked to the list for the scanner selected on the form,
        /// after checking its type with IsPxaBin. A 7878, 7884 or 7874 flash file is accepted only
        /// for the matching scanner, while a language or wave file is accepted for any of the
        /// three. When the same bare name is already listed, the user may confirm replacing its
        /// full path. Otherwise the name and path are appended and the combo box is rebuilt.
        /// </summary>
        protected void AddFirmwareBinfileInComboBox(string fileToBeAdded)
        {
            int lastIndexOfBackSlashInFile = fileToBeAdded.LastIndexOf(Path.DirectorySeparatorChar);
            int fileToBeAddedLength = fileToBeAdded.Length;
            // Takes the text after the last directory separator as the bare name. For
            // "C:\img\fw.bin" the separator is at index 6, so Substring(7, 13 - 7) gives "fw.bin".
            // A path with no separator gives -1, start 0, and the whole string.
            string binfileToBeAdded = fileToBeAdded.Substring(fileToBeAdded.LastIndexOf(Path.DirectorySeparatorChar) + 1, (fileToBeAddedLength - (lastIndexOfBackSlashInFile + 1)));

            // IsPxaBin's integer result is cast to ScannerImage and compared with its members. A
            // file outside the accepted pair for the scanner falls through to the error message.
            MainForm.ScannerImage scannerImage = (ScannerImage)binfileValidator.IsPxaBin(fileToBeAdded);

            // The branch depends on the scanner chosen on the form, not on anything inside the
            // file. An unrecognised scanner value reaches the default branch, which rejects the
            // file.
            switch (selectedScanner)
            {
                case Scanner7878:
                    if (scannerImage == MainForm.ScannerImage.Pxa7878FlashFile || scannerImage == MainForm.ScannerImage.PxaLanguageOrWavFile)
                    {
                        // A match in the combo box means the bare name is already listed. Matching
                        // is by name only, so two folders holding a file with the same name count
                        // as the same entry.
                        int indexOfAddedBinfile = firmwareBinComboBox.FindStringExact(binfileToBeAdded);

                        if (indexOfAddedBinfile >= 0)
                        {
                            // The name's index in the name list is also its index in the parallel
                            // full-path list. That is why the existing path can be shown and
                            // replaced at that position.
                            int indexOfFileToBeAdded = FindIndexInStringList(valid7878FirmwareBinaries, binfileToBeAdded);

                            // Choosing Cancel skips the whole replace step and leaves both lists
                            // and the current selection unchanged.
                            if (MessageBox.Show(this, "The list already contains a file named <" + binfileToBeAdded + ">. \n\nWould you like to replace the file \n<" + valid7878FirmwareBinariesFullPath[indexOfFileToBeAdded] + ">. \n\nwith this one \n<" + fileToBeAdded + "> ?", "Confirm File Replace", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                // Only the full path is swapped, and removing then inserting at
                                // the same index keeps the order. The bare name does not change,
                                // so the name list and combo box items stay as they are and stay
                                // paired.
                                valid7878FirmwareBinariesFullPath.RemoveAt(indexOfFileToBeAdded);
                                valid7878FirmwareBinariesFullPath.Insert(indexOfFileToBeAdded, fileToBeAdded);

                                MessageBox.Show(this, "File replace successful!", "File replaced", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                firmwareBinComboBox.SelectedIndex = firmwareBinComboBox.FindStringExact(binfileToBeAdded);
                            }
                        }
                        else
                        {
                            // New entries are appended to both lists together, so index i in the
                            // name list still matches index i in the path list.
                            valid7878FirmwareBinaries.Add(binfileToBeAdded);
                            valid7878FirmwareBinariesFullPath.Add(fileToBeAdded);

                            // The combo box is cleared and refilled from the name list so that its
                            // item order matches the list order exactly, and then the new name is
                            // selected.
                            firmwareBinComboBox.Items.Clear();

                            foreach (string firmwareBinary in MainForm.valid7878FirmwareBinaries)
                            {
                                firmwareBinComboBox.Items.Add(firmwareBinary);
                            }

                            firmwareBinComboBox.SelectedIndex = firmwareBinComboBox.FindStringExact(binfileToBeAdded);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "The file attempted to be added in the list is not a valid 7878 Flash file.", "Invalid Flash file!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case Scanner7884:
                    // Same steps as the 7878 case, against the 7884 name and path lists.
                    if (scannerImage == MainForm.ScannerImage.Pxa7884FlashFile || scannerImage == MainForm.ScannerImage.PxaLanguageOrWavFile)
                    {
                        int indexOfAddedBinfile = firmwareBinComboBox.FindStringExact(binfileToBeAdded);

                        if (indexOfAddedBinfile >= 0)
                        {
                            int indexOfFileToBeAdded = FindIndexInStringList(valid7884FirmwareBinaries, binfileToBeAdded);

                            if (MessageBox.Show(this, "The list already contains a file named <" + binfileToBeAdded + ">. \n\nWould you like to replace the file \n<" + valid7884FirmwareBinariesFullPath[indexOfFileToBeAdded] + ">. \n\nwith this one \n<" + fileToBeAdded + "> ?", "Confirm File Replace", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                valid7884FirmwareBinariesFullPath.RemoveAt(indexOfFileToBeAdded);
                                valid7884FirmwareBinariesFullPath.Insert(indexOfFileToBeAdded, fileToBeAdded);

                                MessageBox.Show(this, "File replace successful!", "File replaced", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                firmwareBinComboBox.SelectedIndex = firmwareBinComboBox.FindStringExact(binfileToBeAdded);
                            }
                        }
                        else
                        {
                            valid7884FirmwareBinaries.Add(binfileToBeAdded);
                            valid7884FirmwareBinariesFullPath.Add(fileToBeAdded);

                            firmwareBinComboBox.Items.Clear();

                            foreach (string firmwareBinary in MainForm.valid7884FirmwareBinaries)
                            {
                                firmwareBinComboBox.Items.Add(firmwareBinary);
                            }

                            firmwareBinComboBox.SelectedIndex = firmwareBinComboBox.FindStringExact(binfileToBeAdded);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "The file attempted to be added in the list is not a valid 7884 Flash file.", "Invalid Flash file!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case Scanner7874:
                    // Same steps as the 7878 case, against the 7874 name and path lists.
                    if (scannerImage == MainForm.ScannerImage.Pxa7874FlashFile || scannerImage == MainForm.ScannerImage.PxaLanguageOrWavFile)
                    {
                        int indexOfAddedBinfile = firmwareBinComboBox.FindStringExact(binfileToBeAdded);

                        if (indexOfAddedBinfile >= 0)
                        {
                            int indexOfFileToBeAdded = FindIndexInStringList(valid7874FirmwareBinaries, binfileToBeAdded);

                            if (MessageBox.Show(this, "The list already contains a file named <" + binfileToBeAdded + ">. \n\nWould you like to replace the file \n<" + valid7874FirmwareBinariesFullPath[indexOfFileToBeAdded] + ">. \n\nwith this one \n<" + fileToBeAdded + "> ?", "Confirm File Replace", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                valid7874FirmwareBinariesFullPath.RemoveAt(indexOfFileToBeAdded);
                                valid7874FirmwareBinariesFullPath.Insert(indexOfFileToBeAdded, fileToBeAdded);

                                MessageBox.Show(this, "File replace successful!", "File replaced", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                firmwareBinComboBox.SelectedIndex = firmwareBinComboBox.FindStringExact(binfileToBeAdded);
                            }
                        }
                        else
                        {
                            valid7874FirmwareBinaries.Add(binfileToBeAdded);
                            valid7874FirmwareBinariesFullPath.Add(fileToBeAdded);

                            firmwareBinComboBox.Items.Clear();

                            foreach (string firmwareBinary in MainForm.valid7874FirmwareBinaries)
                            {
                                firmwareBinComboBox.Items.Add(firmwareBinary);
                            }

                            firmwareBinComboBox.SelectedIndex = firmwareBinComboBox.FindStringExact(binfileToBeAdded);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "The file attempted to be added in the list is not a valid 7874 Flash file.", "Invalid Flash file!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                // Any scanner value other than the three known ones rejects the file without
                // touching any list.
                default:
                    MessageBox.Show(this, "The file attempted to be added in the list is not a valid FENVIVIA Firmware Flash file.", "Invalid file!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Adds an EEPROM parameter image the user picked once IsEepromBin accepts it. It follows
        /// the same name-collision, replace-confirm and append-and-rebuild steps as the firmware
        /// version, but against the single shared pair validEepromBinaries and
        /// validEepromBinariesFullPath, with no split by scanner.
        /// </summary>
        protected void AddParameterBinfileInComboBox(string fileToBeAdded)
        {
            int lastIndexOfBackSlashInFile = fileToBeAdded.LastIndexOf(Path.DirectorySeparatorChar);
            int fileToBeAddedLength = fileToBeAdded.Length;
            // Same bare-name extraction as in AddFirmwareBinfileInComboBox, so a path with no
            // separator keeps the whole string as the name.
            string binfileToBeAdded = fileToBeAdded.Substring(fileToBeAdded.LastIndexOf(Path.DirectorySeparatorChar) + 1, (fileToBeAddedLength - (lastIndexOfBackSlashInFile + 1)));

            bool isEepromBinary = binfileValidator.IsEepromBin(fileToBeAdded, Application.StartupPath);

            if (isEepromBinary)
            {
                int indexOfAddedBinfile = parameterBinComboBox.FindStringExact(binfileToBeAdded);

                if (indexOfAddedBinfile >= 0)
                {
                    // This index is shared by the two parallel EEPROM lists, which lets the
                    // existing path be shown in the dialog and replaced in place.
                    int indexOfFileToBeAdded = FindIndexInStringList(validEepromBinaries, binfileToBeAdded);

                    if (MessageBox.Show(this, "The list already contains a file named <" + binfileToBeAdded + ">. \n\nWould you like to replace the file \n<" + validEepromBinariesFullPath[indexOfFileToBeAdded] + ">. \n\nwith this one \n<" + fileToBeAdded + "> ?", "Confirm File Replace", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Only the path changes at that index. The displayed name and its position
                        // in the combo box stay the same.
                        validEepromBinariesFullPath.RemoveAt(indexOfFileToBeAdded);
                        validEepromBinariesFullPath.Insert(indexOfFileToBeAdded, fileToBeAdded);

                        MessageBox.Show(this, "File replace successful!", "File replaced", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        parameterBinComboBox.SelectedIndex = parameterBinComboBox.FindStringExact(binfileToBeAdded);
                    }
                }
                else
                {
                    // The name and path are appended together, and then the combo box is rebuilt
                    // in list order and the new name selected.
                    validEepromBinaries.Add(binfileToBeAdded);
                    validEepromBinariesFullPath.Add(fileToBeAdded);

                    parameterBinComboBox.Items.Clear();

                    foreach (string parameterBinary in MainForm.validEepromBinaries)
                    {
                        parameterBinComboBox.Items.Add(parameterBinary);
                    }

                    parameterBinComboBox.SelectedIndex = parameterBinComboBox.FindStringExact(binfileToBeAdded);
                }
            }
            else
            {
                MessageBox.Show(this, "The file attempted to be added in the list is not a valid FENVIVIA EEPROM file.", "Invalid EEPROM file!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the target and dump tab controls back to an unchecked, empty or disabled starting
        /// state, and selects the first tab and the first scanner. Setting SelectedIndex raises
        /// SelectedIndexChanged when the index actually changes, so any handler on these controls
        /// runs during the reset.
        /// </summary>
        protected void LoadDefaults()
        {
            //SET DEFAULTS HERE
            mainTabControl.SelectedIndex = 0;

            pxaScannersComboBox.SelectedIndex = 0;

            flashOverrideCheckBox.Checked = false;
            sectionOverrideCheckBox.Checked = false;

            // Each push check box is cleared together with disabling its combo box and browse
            // button, and each pull check box together with clearing and disabling its text box,
            // so every group starts in a matching state.
            pushFirmwareCheckBox.Checked = false;
            firmwareBinComboBox.Enabled = false;
            browseOrAddFirmwareBinButton.Enabled = false;
            pullFirmwareCheckBox.Checked = false;
            extractFirmwareFilenameTextBox.Text = String.Empty;
            extractFirmwareFilenameTextBox.Enabled = false;

            pushParametersCheckBox.Checked = false;
            parameterBinComboBox.Enabled = false;
            browseOrAddParameterBinButton.Enabled = false;
            pullParametersCheckBox.Checked = false;
            extractParameterFilenameTextBox.Text = String.Empty;
            extractParameterFilenameTextBox.Enabled = false;

            // The clone and dump check boxes are also cleared here. RefreshCloneAndMemoryDumpTab
            // can only check them, never clear them.
            firmwareCloneParameterCheckBox.Checked = false;
            eepromCloneParameterCheckBox.Checked = false;

            memoryDumpCheckBox.Checked = false;
            clearTalliesCheckBox.Checked = false;
        }

        /// <summary>
        /// Lists files in driveArrived that match BinFileExtensionWildCard, keeps the ones
        /// CheckValidBinaryImages returns, and copies each into the startup directory. A local file
        /// with the same name is overwritten.
        /// </summary>
        protected void CopyBinFilesFoundInFlashDrive()
        {
            //Copy only valid Counter Firmware/Parameter binary files found in the root directory of the Flash Drive, if any, to local directory of this application.
            Logger.WriteProcessDivider("Retrieving binary image files");

            // This GetFiles overload returns full paths from the top directory only, so images in
            // subfolders of the drive are not found.
            binFilesFound = Directory.GetFiles(FlashDriveDetectorForm.driveArrived, BinFileExtensionWildCard);

            if (binFilesFound != null && binFilesFound.Length > 0)
            {
                List<string> validBinFilesFound = new List<string>();

                Logger.Log(Logger.Info, "Validating binary image files");
                // Validation happens before any copy, so a file that is not returned here never
                // reaches the local directory.
                validBinFilesFound.AddRange(CheckValidBinaryImages(binFilesFound));
                Logger.Log(Logger.Info, "Binary File Validation done.");

                Logger.WriteProcessDivider("Copying Binary images");

                // Each copy has its own try block, so a failure on one file is logged and the loop
                // goes on to the next file.
                foreach (string validBinary in validBinFilesFound)
                {
                    try
                    {
                        string validBinaryFilenameOnly = validBinary.Substring(validBinary.LastIndexOf(Path.DirectorySeparatorChar) + 1, validBinary.Length);

                        File.Copy((FlashDriveDetectorForm.selectedFlashDrive + validBinary), (Application.StartupPath + Path.DirectorySeparatorChar + validBinaryFilenameOnly), overwrite: true);
                        // DoEvents lets the form handle pending window messages between copies, so
                        // it keeps repainting while several files are copied.
                        Application.DoEvents();

                        Logger.Log(Logger.Info, "Copied " + validBinary, sameLineAsNextMsg: false);
                    }
                    catch (FileNotFoundException fnfx)
                    {
                        Logger.Log(Logger.Error, fnfx.Message);
                    }
                    catch (UnauthorizedAccessException uax)
                    {
                        // Unlike the other failures, which are only logged, an access error is
                        // also shown to the user in a message box.
                        Logger.Log(Logger.Error, uax.Message);
                        MessageBox.Show(uax.Message);
                    }
                    catch (Exception x)
                    {
                        Logger.Log(Logger.Error, x.Message);
                    }
                }
            }
            else
            {
                // An empty drive root is only logged. The later scan of the startup directory
                // still runs and picks up any images already there.
                Logger.Log(Logger.Info, "No binary images found in Flash Drive's root directory.");
            }
        }

        /// <summary>
        /// Disables the scanner picker, firmware and parameter groups, settings preview and memory
        /// dump group, and does not touch the clone check boxes. EnableControlsExceptCloningSection
        /// turns the same nine controls back on.
        /// </summary>
        private void DisableControlsExceptCloningSection()
        {
            scannerConfiguredPictureBox.Enabled = false;
            pxaScannersComboBox.Enabled = false;
            updateScannerFirmwareGroupBox.Enabled = false;
            extractScannerFirmwareGroupBox.Enabled = false;
            firmwareLinkPictureBox.Enabled = false;
            updateScannerParametersGroupBox.Enabled = false;
            extractScannerParametersGroupBox.Enabled = false;
            otherScannerSettingsPreviewPanel.Enabled = false;
            memoryDumpGroupBox.Enabled = false;
        }

        /// <summary>
        /// Re-enables exactly the nine controls that DisableControlsExceptCloningSection turns off.
        /// </summary>
        private void EnableControlsExceptCloningSection()
        {
            scannerConfiguredPictureBox.Enabled = true;
            pxaScannersComboBox.Enabled = true;
            updateScannerFirmwareGroupBox.Enabled = true;
            extractScannerFirmwareGroupBox.Enabled = true;
            firmwareLinkPictureBox.Enabled = true;
            updateScannerParametersGroupBox.Enabled = true;
            extractScannerParametersGroupBox.Enabled = true;
            otherScannerSettingsPreviewPanel.Enabled = true;
            memoryDumpGroupBox.Enabled = true;
        }

        /// <summary>
        /// Scans the startup directory and sorts each image by type. IsPxaBin's result selects the
        /// 7878, 7884 or 7874 firmware lists, language or wave files are only logged, and files the
        /// code treats as non-PXA are tried as EEPROM images. For each accepted file, both its bare
        /// name and its full path are appended.
        /// </summary>
        protected void GetValidBinaryImages()
        {
            // Only files directly in the startup directory are considered, which is where
            // CopyBinFilesFoundInFlashDrive places the drive's images.
            string[] binFiles = Directory.GetFiles(Application.StartupPath, BinFileExtensionWildCard);

            if (binFiles != null && binFiles.Length > 0)
            {
                foreach (var validBinary in binFiles)
                {
                    // The bare name is used for logging and for the name lists, and it is joined
                    // back onto the startup path for the validators. The full path returned by
                    // GetFiles is what goes into the path lists.
                    var binFile = validBinary.Substring(validBinary.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                    Logger.Log(Logger.Info, "Checking if [" + binFile + "] is a valid PXA Flash file.");

                    var scannerImage = (ScannerImage)binfileValidator.IsPxaBin(Application.StartupPath + Path.DirectorySeparatorChar + binFile);

                    // The code treats a negative ScannerImage value as a file that is not a PXA
                    // image, and only those go on to the EEPROM check. A non-negative value that
                    // matches none of the members below is neither listed nor checked as EEPROM.
                    if (scannerImage >= 0)
                    {
                        if (scannerImage == MainForm.ScannerImage.Pxa7878FlashFile)
                        {
                            Logger.Log(Logger.Info, "Adding [" + binFile + "] to valid 7878 Flash file sorted list.");
                            valid7878FirmwareBinaries.Add(binFile);
                            valid7878FirmwareBinariesFullPath.Add(validBinary);
                        }
                        else if (scannerImage == MainForm.ScannerImage.Pxa7884FlashFile)
                        {
                            Logger.Log(Logger.Info, "Adding [" + binFile + "] to valid 7884 Flash file sorted list.");
                            valid7884FirmwareBinaries.Add(binFile);
                            valid7884FirmwareBinariesFullPath.Add(validBinary);
                        }
                        else if (scannerImage == MainForm.ScannerImage.Pxa7874FlashFile)
                        {
                            Logger.Log(Logger.Info, "Adding [" + binFile + "] to valid 7874 Flash file sorted list.");
                            valid7874FirmwareBinaries.Add(binFile);
                            valid7874FirmwareBinariesFullPath.Add(validBinary);
                        }
                        else if (scannerImage == MainForm.ScannerImage.PxaLanguageOrWavFile)
                        {
                            // Language and wave files are kept out of every firmware list here,
                            // even though AddFirmwareBinfileInComboBox lets the user add them for
                            // any scanner.
                            Logger.Log(Logger.Info, "" + binFile + " is a PXA Language or Wave File.");
                        }
                    }
                    else
                    {
                        Logger.Log(Logger.Info, "Checking if [" + binFile + "] is a valid EEUSER file.");

                        // IsEepromBin receives the rebuilt local path together with the startup
                        // directory, the same arguments AddParameterBinfileInComboBox passes for a
                        // picked file.
                        bool isParameterBinary = binfileValidator.IsEepromBin(Application.StartupPath + Path.DirectorySeparatorChar + binFile, Application.StartupPath);

                        if (isParameterBinary)
                        {
                            Logger.Log(Logger.Info, "Adding [" + binFile + "] to valid EEUSER file list.");
                            validEepromBinaries.Add(binFile);
                            validEepromBinariesFullPath.Add(validBinary);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
