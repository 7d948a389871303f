/*
 * Prepares the selected flash drive for the scanners through a BackgroundWorker. PrepFlashDrive
 * runs as DoWork but moves itself onto the UI thread, then takes one of two paths. The cloning
 * path asks for confirmation, rebuilds the user configuration from the clone template and writes
 * the INI. The normal path copies the user configuration into active, pushes each flagged firmware
 * and EEPROM binary that is missing on the drive, and writes the INI. In both paths the INI is
 * built in the startup folder and then copied to the drive root. PrepFlashDriveCompleted turns the
 * shared isFlashDriveFull flag and the cancel state into a warning, a silent stop or a ready
 * message, and resets the buttons; a second worker pair refreshes the GUI from active.
 */
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.Utilities;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Puts the preview area of all three scanner models back to its idle look. For each of
        /// 7878, 7884 and 7874 it loads the gray firmware and parameter pictures, the status icon
        /// on both download boxes and the gray scanner picture, all named as embedded resources. It
        /// also clears both download tooltips so no text from an earlier preview remains. The
        /// cloning path calls it after rebuilding the scanner tab.
        /// </summary>
        protected void RefreshPreviewImagesToDefault()
        {
            LoadGeneralResourceImage(Fw78PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
            LoadGeneralResourceImage(Pm78PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
            LoadGeneralResourceImage(Fw78DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
            LoadGeneralResourceImage(Pm78DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
            LoadGeneralResourceImage(Scanner78PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7878_100x73_gray3.png");
            flashDrivePrepTooltip.SetToolTip(Fw78DownloadPictureBox, string.Empty);
            flashDrivePrepTooltip.SetToolTip(Pm78DownloadPictureBox, string.Empty);

            LoadGeneralResourceImage(Fw84PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
            LoadGeneralResourceImage(Pm84PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
            LoadGeneralResourceImage(Fw84DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
            LoadGeneralResourceImage(Pm84DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
            LoadGeneralResourceImage(Scanner84PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7884_100x73_gray3.png");
            flashDrivePrepTooltip.SetToolTip(Fw84DownloadPictureBox, string.Empty);
            flashDrivePrepTooltip.SetToolTip(Pm84DownloadPictureBox, string.Empty);

            LoadGeneralResourceImage(Fw74PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
            LoadGeneralResourceImage(Pm74PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
            LoadGeneralResourceImage(Fw74DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
            LoadGeneralResourceImage(Pm74DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
            LoadGeneralResourceImage(Scanner74PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7874_100x73_gray3.png");
            flashDrivePrepTooltip.SetToolTip(Fw74DownloadPictureBox, string.Empty);
            flashDrivePrepTooltip.SetToolTip(Pm74DownloadPictureBox, string.Empty);

            // The 7878 constant is passed whatever selectedScanner holds, so after a reset the
            // navigator always sits on the first model.
            PositionNavigator(Scanner7878);
        }

        /// <summary>
        /// DoWork handler for the prep worker. Setting e.Cancel to true makes
        /// PrepFlashDriveCompleted see Cancelled and skip the ready message. An exception caught
        /// below is reported as a full drive only when the drive refused a write.
        /// </summary>
        protected void PrepFlashDrive(object sender, DoWorkEventArgs e)
        {
            // The prep works the form's controls, so it runs on the UI thread: under Mono, X11
            // calls from the worker thread can deadlock with the UI thread's painting.
            if (InvokeRequired)
            {
                // Invoke is synchronous: the worker thread waits here until the UI-thread run
                // returns. That run writes Cancel into the same e, so the BackgroundWorker still
                // reads the outcome when DoWork ends. The return keeps the body from running a
                // second time on the worker thread.
                Invoke(new DoWorkEventHandler(PrepFlashDrive), sender, e);
                return;
            }
            Logger.WriteProcessDivider("Start of PrepFlashDrive()");

            // Per-run state is reset first. Cancel false means the run counts as finished unless a
            // branch below cancels it, and belongsInCloningSection records whether the cloning
            // path may go on to write.
            e.Cancel = false;
            isFlashDriveFull = false;
            bool belongsInCloningSection = false;

            try
            {
                Logger.Log(Logger.Info, "Checking if Cloning is Enabled.");

                // The cloning path is taken only when cloningFlag is set and the confirm button is
                // still enabled; otherwise the normal prep in the outer else runs. Inside, each of
                // the three clone combinations asks the user before anything is written.
                if (cloningFlag && confirmChangesButton.Enabled)
                {
                    // Firmware cloning only. Yes records that only firmware cloning was confirmed.
                    // No records neither, re-enables the confirm button, cancels and returns; the
                    // finally block still resets the cursor and the form.
                    if (firmwareCloning && !eepromCloning)
                    {
                        // The progress form is hidden, with 50 ms pauses around it, before the
                        // modal question is shown over this form.
                        Thread.Sleep(50);
                        progressFeedback.HideForm();
                        Thread.Sleep(50);
                        string cloneModeMessage = "Firmware Cloning is enabled.\nIf you select 'Yes', prepping of Flash Drive will continue.\n" +
                                                  "Otherwise, please select 'No' and uncheck 'Firmware Cloning'.";
                        Logger.Log(Logger.Info, cloneModeMessage);

                        if (MessageBox.Show(this, cloneModeMessage, "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            Logger.Log(Logger.Info, "User selected 'YES'.");
                            hasConfirmedFirmwareCloning = true;
                            hasConfirmedEepromCloning = false;
                            e.Cancel = false;

                            belongsInCloningSection = true;
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "User selected 'No'.");
                            hasConfirmedFirmwareCloning = false;
                            hasConfirmedEepromCloning = false;
                            confirmChangesButton.Enabled = true;
                            e.Cancel = true;
                            Logger.Log(Logger.Info, "Cancel Process = True. About to return... ");
                            return;
                        }
                    }
                    else if (eepromCloning && !firmwareCloning)
                    {
                        Thread.Sleep(50);
                        progressFeedback.HideForm();
                        Thread.Sleep(50);
                        string cloneModeMessage = "EEPROM Cloning is enabled.\nIf you select 'Yes', prepping of Flash Drive will continue.\n" +
                                                  "Otherwise, please select 'No' and uncheck 'EEPROM Cloning'.";
                        Logger.Log(Logger.Info, cloneModeMessage);

                        if (MessageBox.Show(this, cloneModeMessage, "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            Logger.Log(Logger.Info, "User selected 'YES'.");
                            hasConfirmedFirmwareCloning = false;
                            hasConfirmedEepromCloning = true;
                            e.Cancel = false;

                            belongsInCloningSection = true;
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "User selected 'No'.");
                            hasConfirmedFirmwareCloning = false;
                            hasConfirmedEepromCloning = false;
                            confirmChangesButton.Enabled = true;
                            e.Cancel = true;
                            Logger.Log(Logger.Info, "Cancel Process = True. About to return... ");
                            return;
                        }
                    }
                    else if (firmwareCloning && eepromCloning)
                    {
                        Thread.Sleep(50);
                        progressFeedback.HideForm();
                        Thread.Sleep(50);
                        string cloneModeMessage = "Firmware and EEPROM Cloning are enabled.\nIf you select 'Yes', prepping of " +
                                                  "Flash Drive will continue\nOtherwise, please select 'No' and uncheck 'Firmware and EEPROM Cloning'.";
                        Logger.Log(Logger.Info, cloneModeMessage);

                        if (MessageBox.Show(this, cloneModeMessage, "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            Logger.Log(Logger.Info, "User selected 'YES'.");
                            hasConfirmedFirmwareCloning = true;
                            hasConfirmedEepromCloning = true;
                            e.Cancel = false;

                            belongsInCloningSection = true;
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "User selected 'No'.");
                            hasConfirmedFirmwareCloning = false;
                            hasConfirmedEepromCloning = false;
                            confirmChangesButton.Enabled = true;
                            e.Cancel = true;
                            Logger.Log(Logger.Info, "Cancel Process = True. About to return... ");
                            return;
                        }
                    }
                    else
                    {
                        belongsInCloningSection = true;
                    }

                    // A pending memory dump is unchecked, and clear tallies is unchecked with it;
                    // clear tallies is left alone when no dump was checked.
                    if (memoryDumpCheckBox.Checked)
                    {
                        if (clearTalliesCheckBox.Checked)
                        {
                            clearTalliesCheckBox.Checked = false;
                        }

                        memoryDumpCheckBox.Checked = false;
                    }

                    Logger.Log(Logger.Info, "Finished checking Cloning Flags.");
                    Logger.Log(Logger.Info, "Continue prepping...");

                    if (belongsInCloningSection)
                    {
                        Logger.Log(Logger.Info, "Copying Clone Template to UserFlashDriveConfiguration...");
                        // userFlashDriveConfiguration is rebuilt from the clone template first,
                        // and the clone flags are set afterwards so the copy does not wipe them.
                        // The matching parameter check boxes are ticked to keep the tab in step
                        // with the configuration.
                        profiler.CleanAndCopyConfiguration(cloneTemplate, ref userFlashDriveConfiguration);

                        if (firmwareCloning)
                        {
                            userFlashDriveConfiguration.CloneSection.FirmwareClone = true;
                            firmwareCloneParameterCheckBox.Checked = true;
                        }

                        if (eepromCloning)
                        {
                            userFlashDriveConfiguration.CloneSection.EepromClone = true;
                            eepromCloneParameterCheckBox.Checked = true;
                        }

                        Logger.Log(Logger.Info, "Refreshing Target Scanner Tab.");
                        // The tabs are redrawn from the rebuilt configuration before the controls
                        // outside the cloning section are disabled.
                        RefreshTargetScannerTab(userFlashDriveConfiguration);

                        Logger.Log(Logger.Info, "Refreshing Scanner Settings Preview.");
                        RefreshPreviewImagesToDefault();

                        Logger.Log(Logger.Info, "Refreshing Clone and Memory Dump Tab.");
                        RefreshCloneAndMemoryDumpTab(userFlashDriveConfiguration);

                        Logger.Log(Logger.Info, "Ensure that current Tab is Clone and Memory Dump.");

                        Logger.Log(Logger.Info, "Disabling Controls Except Cloning Section...");
                        DisableControlsExceptCloningSection();

                        // Each of these three blocks reassigns the flags to the values it has just
                        // tested, so their only effect is which log line is written; at most one
                        // of them matches.
                        if (firmwareCloning && eepromCloning)
                        {
                            eepromCloning = true;
                            firmwareCloning = true;
                            Logger.Log(Logger.Info, "Cloning EEPROM and Firmware ...", 1);
                        }

                        if (!firmwareCloning && eepromCloning)
                        {
                            eepromCloning = true;
                            firmwareCloning = false;
                            Logger.Log(Logger.Info, "Cloning EEPROM only...", 1);
                        }

                        if (firmwareCloning && !eepromCloning)
                        {
                            eepromCloning = false;
                            firmwareCloning = true;
                            Logger.Log(Logger.Info, "Cloning Firmware only...", 1);
                        }

                        // In this path purging depends on the purge box alone, unlike the normal
                        // path, which also needs a clone parameter box ticked.
                        if (purgeCloneCheckBox.Checked)
                        {
                            Logger.WriteProcessDivider("Purge All Scanners' Clone Mode Data");
                            PurgeAllCloneModeDataInFlashDrive();
                        }

                        Logger.Log(Logger.Info, "Copying UserFlashDriveConfiguration to Active Configuration.", 1);
                        // The configuration makes a round trip: it is copied to active, the port
                        // type is lowered in active, and active is copied back. Both objects
                        // therefore end with the lowercase port type before the INI is written
                        // from active.
                        profiler.CleanAndCopyConfiguration(userFlashDriveConfiguration, ref active);

                        // The INI is built in the application's startup folder and only then
                        // copied to the drive root, overwriting any file already there.
                        string localConfigCopy = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + flashDriveIniFilename;
                        string config = FlashDriveDetectorForm.selectedFlashDrive + Path.DirectorySeparatorChar + flashDriveIniFilename;
                        
                        active.CurrentComSection.PortType = active.CurrentComSection.PortType.ToLower();

                        Logger.Log(Logger.Info, "Copying Active Configuration to UserFlashDriveConfiguration.", 1);
                        profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);

                        // The drive's own INI is not read here. Its presence only chooses between
                        // updating the local copy from active and writing a fresh clean INI.
                        // Either way the dump section is processed in the local file before that
                        // file is copied.
                        if (System.IO.File.Exists(config))
                        {
                            Logger.Log(Logger.Info, "Modifying INI...");
                            profiler.ModifyIni(localConfigCopy, active);
                            ProcessDumpSection(localConfigCopy);

                            Logger.Log(Logger.Info, "Copying local Config copy to Flash Drive...", 1);
                            System.IO.File.Copy(localConfigCopy, config, true);
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "Convert Active Config Object to clean INI.", 1);
                            profiler.ConvertToCleanIni(localConfigCopy, active);
                            ProcessDumpSection(localConfigCopy);

                            Logger.Log(Logger.Info, "Copying local Config copy to Flash Drive...", 1);
                            System.IO.File.Copy(localConfigCopy, config, true);
                        }

                        // Cleared so the next run takes the normal path unless cloning is set
                        // again.
                        cloningFlag = false;
                    }
                    else
                    {
                        e.Cancel = true;
                        confirmChangesButton.Enabled = true;
                        return;
                    }
                }
                else
                {
                    // The form is disabled for the run and re-enabled in finally. The prep button
                    // stays disabled until the completed handler or the catch turns it back on.
                    this.Enabled = false;
                    this.Cursor = Cursors.WaitCursor;
                    string filePath = string.Empty;
                    int index = 0;

                    prepFlashDriveButton.Enabled = false;

                    Logger.Log(Logger.Info, "Copying UserFlashDriveConfiguration to Active Configuration.", 1);
                    // active is refreshed from the user's configuration before the push entries
                    // are read from it.
                    profiler.CleanAndCopyConfiguration(userFlashDriveConfiguration, ref active);

                    Logger.Log(Logger.Info, active.FlashIdRealScan7878.PushFilenameAndFlag);
                    // Each push entry has the form "filename,flag". Index 0 is the file name
                    // relative to the drive root, and index 1 is a Y/N flag compared
                    // case-insensitively. An entry with no comma has no index 1, so the flag check
                    // below throws, and the catch shows that error.
                    string[] push7878 = active.FlashIdRealScan7878.PushFilenameAndFlag.Split(",".ToCharArray());

                    Logger.Log(Logger.Info, active.FlashIdRealScan7884.PushFilenameAndFlag);
                    string[] push7884 = active.FlashIdRealScan7884.PushFilenameAndFlag.Split(",".ToCharArray());

                    Logger.Log(Logger.Info, active.FlashIdRealScan7874.PushFilenameAndFlag);
                    string[] push7874 = active.FlashIdRealScan7874.PushFilenameAndFlag.Split(",".ToCharArray());

                    // The EEPROM entries use the same filename,flag form. Below, all three models
                    // look their EEPROM file up in one shared list, while each model has its own
                    // firmware list.
                    Logger.Log(Logger.Info, active.EepromIdRealScan7878.PushFilenameAndFlag);
                    string[] epush7878 = active.EepromIdRealScan7878.PushFilenameAndFlag.Split(",".ToCharArray());

                    Logger.Log(Logger.Info, active.EepromIdRealScan7884.PushFilenameAndFlag);
                    string[] epush7884 = active.EepromIdRealScan7884.PushFilenameAndFlag.Split(",".ToCharArray());

                    Logger.Log(Logger.Info, active.EepromIdRealScan7874.PushFilenameAndFlag);
                    string[] epush7874 = active.EepromIdRealScan7874.PushFilenameAndFlag.Split(",".ToCharArray());

                    Logger.Log(Logger.Info, "Current selected Scanner: " + selectedScanner);
                    // Only the selected model's settings are saved; a value that matches none of
                    // the three constants saves nothing.
                    switch (selectedScanner)
                    {
                        case Scanner7878:
                            Logger.Log(Logger.Info, "Save 7878 Settings.");
                            Save7878(profiler, false);
                            break;
                        case Scanner7884:
                            Logger.Log(Logger.Info, "Save 7884 Settings.");
                            Save7884(profiler, false);
                            break;
                        case Scanner7874:
                            Logger.Log(Logger.Info, "Save 7874 Settings.");
                            Save7874(profiler, false);
                            break;
                    }

                    // No files or configuration are written unless both the combo box selections
                    // and the text box entries are valid. If they are not, the check has shown
                    // its warning and the run is cancelled, so no "ready" message follows.
                    if (IsFirmwareAndParameterBinComboBoxSelectedItemValid() && IsFirmwareAndParameterBinTextBoxStringValid())
                    {
                        Logger.Log(Logger.Info, "Firmware and Parameter Bin push config: VALID.\nFirmware and Parameter Bin pull config: VALID." + selectedScanner, 1);

                        // The EEUSER definition file name comes from the 7878 EEPROM section
                        // alone. The file is copied from the startup folder only when the drive
                        // lacks it. Drive path and name are joined with no separator added.
                        filePath = FlashDriveDetectorForm.selectedFlashDrive + active.EepromIdRealScan7878.EeuserDefinitionFile;

                        if (!File.Exists(filePath))
                        {
                            Logger.Log(Logger.Info, "Prepping EEUSER Definition File to Flash Drive.");
                            File.Copy(System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + active.EepromIdRealScan7878.EeuserDefinitionFile, filePath, true);
                        }

                        // 7878 flash.bin
                        if (string.Compare(push7878[1].ToUpper(), "Y") == 0)
                        {
                            // Unlike the INI path, no separator is inserted here, so the stored
                            // name is appended to the drive path exactly as written in the entry.
                            filePath = FlashDriveDetectorForm.selectedFlashDrive + push7878[0];
                            // The index found in the name list is used to read the full-path list,
                            // so the two lists are treated as parallel: the same files in the same
                            // order.
                            index = FindStringInList(valid7878FirmwareBinaries, push7878[0]);

                            // A file already on the drive under this name is kept, not replaced,
                            // so only missing binaries are written.
                            if (!File.Exists(filePath))
                            {
                                Logger.Log(Logger.Info, "Prepping " + push7878[0] + " to Flash Drive.");
                                File.Copy(valid7878FirmwareBinariesFullPath[index], filePath, true);
                            }
                        }

                        // 7884 flash.bin
                        if (string.Compare(push7884[1].ToUpper(), "Y") == 0)
                        {
                            filePath = FlashDriveDetectorForm.selectedFlashDrive + push7884[0];
                            index = FindStringInList(valid7884FirmwareBinaries, push7884[0]);

                            if (!File.Exists(filePath))
                            {
                                Logger.Log(Logger.Info, "Prepping " + push7884[0] + " to Flash Drive.");
                                File.Copy(valid7884FirmwareBinariesFullPath[index], filePath, true);
                            }
                        }

                        // 7874 flash.bin
                        if (string.Compare(push7874[1].ToUpper(), "Y") == 0)
                        {
                            filePath = FlashDriveDetectorForm.selectedFlashDrive + push7874[0];
                            index = FindStringInList(valid7874FirmwareBinaries, push7874[0]);

                            if (!File.Exists(filePath))
                            {
                                Logger.Log(Logger.Info, "Prepping " + push7874[0] + " to Flash Drive.");
                                File.Copy(valid7874FirmwareBinariesFullPath[index], filePath, true);
                            }
                        }

                        // 7878 Eeprom.bin
                        if (string.Compare(epush7878[1].ToUpper(), "Y") == 0)
                        {
                            filePath = FlashDriveDetectorForm.selectedFlashDrive + epush7878[0];
                            index = FindStringInList(validEepromBinaries, epush7878[0]);

                            if (!File.Exists(filePath))
                            {
                                Logger.Log(Logger.Info, "Prepping " + epush7878[0] + " to Flash Drive.");
                                File.Copy(validEepromBinariesFullPath[index], filePath, true);
                            }
                        }

                        // 7884 Eeprom.bin
                        if (string.Compare(epush7884[1].ToUpper(), "Y") == 0)
                        {
                            filePath = FlashDriveDetectorForm.selectedFlashDrive + epush7884[0];
                            index = FindStringInList(validEepromBinaries, epush7884[0]);

                            if (!File.Exists(filePath))
                            {
                                Logger.Log(Logger.Info, "Prepping " + epush7884[0] + " to Flash Drive.");
                                File.Copy(validEepromBinariesFullPath[index], filePath, true);
                            }
                        }

                        // 7874 Eeprom.bin
                        if (string.Compare(epush7874[1].ToUpper(), "Y") == 0)
                        {
                            filePath = FlashDriveDetectorForm.selectedFlashDrive + epush7874[0];
                            index = FindStringInList(validEepromBinaries, epush7874[0]);

                            if (!File.Exists(filePath))
                            {
                                Logger.Log(Logger.Info, "Prepping " + epush7874[0] + " to Flash Drive.");
                                File.Copy(validEepromBinariesFullPath[index], filePath, true);
                            }
                        }

                        // The INI is written as in the cloning path: built from active in the
                        // startup folder, then copied over the drive's file.
                        string localConfigCopy = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + flashDriveIniFilename;
                        Logger.Log(Logger.Info, "Local Config: " + localConfigCopy);
                        string config = FlashDriveDetectorForm.selectedFlashDrive + Path.DirectorySeparatorChar + flashDriveIniFilename;
                        Logger.Log(Logger.Info, "Flash Drive Config: " + config);
                        Logger.Log(Logger.Info, "Port Type: " + active.CurrentComSection.PortType.ToLower());

                        active.CurrentComSection.PortType = active.CurrentComSection.PortType.ToLower();

                        // Purging here needs a clone parameter box ticked as well as the purge
                        // box.
                        if (firmwareCloneParameterCheckBox.Checked || eepromCloneParameterCheckBox.Checked)
                        {
                            if (purgeCloneCheckBox.Checked)
                            {
                                Logger.WriteProcessDivider("Purge All Scanners' Clone Mode Data");
                                PurgeAllCloneModeDataInFlashDrive();
                            }
                        }

                        Logger.Log(Logger.Info, "Copying Active Configuration to UserFlashDriveConfiguration.", 1);
                        // Copying back keeps userFlashDriveConfiguration equal to active,
                        // including the lowercased port type.
                        profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);

                        if (File.Exists(config))
                        {
                            Logger.Log(Logger.Info, "Modifying current Configuration...");
                            profiler.ModifyIni(localConfigCopy, active);

                            Logger.Log(Logger.Info, "Process DUMP Section (if necessary).");
                            ProcessDumpSection(localConfigCopy);

                            Logger.Log(Logger.Info, "Copying LocalConfigCopy to FlashDrive.", 1);
                            File.Copy(localConfigCopy, config, true);
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "Creating New Configuration...");
                            profiler.ConvertToCleanIni(localConfigCopy, active);

                            Logger.Log(Logger.Info, "Process DUMP Section (if necessary).");
                            ProcessDumpSection(localConfigCopy);

                            Logger.Log(Logger.Info, "Copying LocalConfigCopy to FlashDrive.", 1);
                            File.Copy(localConfigCopy, config, true);
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }

                // isDriveDetached is checked only after all copying, and the check is skipped when
                // an exception reached the catch. A detached drive turns an otherwise finished run
                // into a cancellation.
                if (isDriveDetached)
                {
                    Logger.Log(Logger.Info, "Checking if Flash Drive is detached...");
                    Logger.Log("ERROR ", "Drive was detached while prepping!");
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception exception)
            {
                // A write the drive refuses (an IOException other than a missing source file, or
                // denied access) sets isFlashDriveFull, and the completed handler shows the
                // drive-full warning. Any other error is shown as it is and the run is cancelled.
                this.Cursor = Cursors.Default;
                Logger.Log(Logger.Error, exception.Message);
                // For example, a missing source binary throws FileNotFoundException and is shown
                // as an error. DirectoryNotFoundException is also an IOException, so it counts as
                // a full drive. In the full case e.Cancel is left false, so the completed handler
                // reaches the drive-full warning.
                isFlashDriveFull = (exception is IOException && !(exception is FileNotFoundException)) || exception is UnauthorizedAccessException;
                if (!isFlashDriveFull)
                {
                    MessageBox.Show(this, exception.Message, "Prep Flash Drive failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The completed handler returns early on a cancelled run without touching this
                    // button, so it is re-enabled here instead.
                    prepFlashDriveButton.Enabled = true;
                    e.Cancel = true;
                }
            }
            finally
            {
                // Runs on every exit, including the early returns after a No answer, so the form
                // never stays disabled and the wait cursor never stays on.
                this.Cursor = Cursors.Default;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// RunWorkerCompleted handler for the prep worker. It hides the progress form first so that
        /// the message boxes below are not hidden behind it; the caller of its ShowDialog disposes
        /// it.
        /// </summary>
        protected void PrepFlashDriveCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (progressFeedback != null)
            {
                progressFeedback.Hide();
            }

            // Error is set only for exceptions that escape DoWork. Since PrepFlashDrive catches
            // everything, failures arrive here as isFlashDriveFull or as a cancelled run.
            if (e.Error != null)
            {
                Logger.Log("ERROR ", e.Error.Message);
                return;
            }
            else if (e.Cancelled)
            {
                // Returning here skips the tail below, so a cancelled run leaves the confirm and
                // prep buttons and both confirmation flags as they were.
                Logger.Log("ERROR ", "Prep Flash Drive Cancelled.");
                return;
            }
            else
            {
                // isFlashDriveFull is set afresh by each run of PrepFlashDrive.
                if (isFlashDriveFull == true)
                {
                    Logger.Log(Logger.Warn, "Change flash drive with enough space for prepping.");
                    Logger.Log(Logger.Warn, "or delete some unused files in your flash drive.");

                    MessageBox.Show(this, "Change flash drive with enough space for prepping \nor delete some unused files in your flash drive.", "Flash drive is full", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Only the selected model's firmware, parameter and scanner previews are put
                    // back to their default look after the warning.
                    switch (selectedScanner)
                    {
                        case Scanner7878:
                            PreviewFirmwareState(Scanner7878, Preview.Default);
                            PreviewParameterState(Scanner7878, Preview.Default);
                            this.PreviewScannerImage(Scanner7878, false, false);
                            break;
                        case Scanner7884:
                            PreviewFirmwareState(Scanner7884, Preview.Default);
                            PreviewParameterState(Scanner7884, Preview.Default);
                            this.PreviewScannerImage(Scanner7884, false, false);
                            break;
                        case Scanner7874:
                            PreviewFirmwareState(Scanner7874, Preview.Default);
                            PreviewParameterState(Scanner7874, Preview.Default);
                            this.PreviewScannerImage(Scanner7874, false, false);
                            break;
                    }
                }
                else
                {
                    Logger.Log(Logger.Info, "Flash Drive is now ready to be plugged in the scanner!");
                    MessageBox.Show(this, "Flash Drive is now ready to be plugged in the scanner!", "Flash drive is ready.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Reached only when the run was neither faulted nor cancelled, and that includes the
            // drive-full case. The confirm button is disabled, both confirmation flags are set
            // true, the prep button is re-enabled, and the success lines are logged in both
            // outcomes.
            confirmChangesButton.Enabled = false;
            hasConfirmedFirmwareCloning = true;
            hasConfirmedEepromCloning = true;
            prepFlashDriveButton.Enabled = true;
            Logger.Log(Logger.Info, "- Process completed successfully! -");
            Logger.Log(Logger.Info, "******************************************");
        }

        /// <summary>
        /// DoWork handler for the GUI-refresh worker. After a 100 ms pause it runs UpdateGui with
        /// active on the UI thread. Invoke waits for UpdateGui to finish, so the detached check
        /// afterwards sees the state after the refresh.
        /// </summary>
        private void DoUpdateGui(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(100);
            // On the UI thread, for the reason given in PrepFlashDrive.
            Invoke(new Action<FlashDriveIni>(UpdateGui), active);

            if (isDriveDetached)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Completed handler for the GUI-refresh worker: it hides the progress form and only logs
        /// the outcome, with no message to the user.
        /// </summary>
        private void DoUpdateGuiCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (progressFeedback != null)
            {
                progressFeedback.Hide();
            }

            if (e.Error != null)
            {
                Logger.Log(Logger.Error, "An error occured.  " + e.Error.Message);
            }
            else if (e.Cancelled)
            {
                Logger.Log(Logger.Error, "Background process was cancelled.");
            }
            else
            {
                Logger.Log(Logger.Info, "Process completed.");
            }
        }

        /// <summary>
        /// Shows an embedded image in scannerConfiguredPictureBox, keyed by its manifest resource
        /// name. The executing assembly is stored in the static currentProgramAssem field before
        /// the lookup.
        /// </summary>
        public void LoadScannerConfiguredResourceImage(string resourceName)
        {
            try
            {
                Logger.Log(Logger.Info, "Loading configured scanner resource image ...", 1);
                MainForm.currentProgramAssem = System.Reflection.Assembly.GetExecutingAssembly();
                Logger.Log(Logger.Info, "Getting image from the current assembly ...", 1);
                // GetManifestResourceStream returns null for a name not in the assembly, so
                // Image.FromStream then throws and the catch logs and shows the message.
                Stream str = MainForm.currentProgramAssem.GetManifestResourceStream(resourceName);
                // The stream is not disposed, because an Image made by FromStream needs its stream
                // open for as long as the image is in use.
                Image picture = Image.FromStream(str);
                scannerConfiguredPictureBox.Image = picture;
                Logger.Log(Logger.Info, "Image loaded.", 1);
            }
            catch (Exception e)
            {
                // On failure, the picture box keeps whatever image it showed before.
                Logger.Log(Logger.Error, e.Message);
                MessageBox.Show(e.Message);
            }
        }
    }
}
