/*
 * Handles the main form's user events: adding EEPROM images, running the flash-drive prep on a
 * background worker behind a modal progress dialog, viewing and deleting scanner log and dump
 * files on the detected drive, and keeping the push/pull, clone, dump and override checkboxes in
 * step with userFlashDriveConfiguration. Most checkbox handlers write their state into
 * userFlashDriveConfiguration and then call TogglePrepFlashDriveButton, which gates the prep
 * button on four invalid flags. The clone checkboxes set firmwareCloning, eepromCloning and
 * cloningFlag and arm the Confirm button. confirmChangesButton_Click then commits either the clone
 * or one pending per-scanner save, and records the hasConfirmed flags. Setting a checkbox's
 * Checked property inside its own handler raises that handler again, and several handlers rely on
 * that nested run; ignoreFirmwareAndParametersMutex suppresses the push/pull conflict warning
 * while a clone checkbox is being reset.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.FlashDrivePrep.Utilities;
using System.Collections.Generic;
using System.Diagnostics;
using Fenvivia.RealScan.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep
{
	/// <summary>
	/// Windows Form that controls all the behavior of the utility.
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// Executes when the user has selected which eeprom file to be added to
		/// the list in the combo box.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
        private void browseOrAddParameterBinButton_Click(object sender, EventArgs e)
        {
            // Any exception from the dialog, the attribute read or the combo update is logged and
            // shown, and is not rethrown.
            try
            {
                // The same openFirmwareDialog object is reused for this browse, so its Title,
                // Filter and default FileName are reset each time before it is shown.
                openFirmwareDialog.Title = "Select EEPROM image to add in the list...";
                openFirmwareDialog.Filter = "FENVIVIA EEPROM files (*.bin)|*.bin";
                openFirmwareDialog.FileName = "FENVIVIA-EEPROM.bin";
                if (openFirmwareDialog.ShowDialog() == DialogResult.OK)
                {
                    // A bitwise test of the ReadOnly bit: a nonzero result means the chosen file
                    // is read-only, so its attributes are reset before it is listed. Both branches
                    // then add the same path.
                    if ((File.GetAttributes(openFirmwareDialog.FileName) & FileAttributes.ReadOnly) > 0)
                    {
                        FilePropertyUtilities.ModifyFileAttrToNormal(openFirmwareDialog.FileName);
                        AddParameterBinfileInComboBox(openFirmwareDialog.FileName);
                    }
                    else
                    {
                        AddParameterBinfileInComboBox(openFirmwareDialog.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Error, ex.Message, 0);
                // The exception's Source is used as the message box caption.
                MessageBox.Show(this, ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
	
		/// <summary>
		/// Function callback when the patch button is clicked. Also controls which functionalities
		/// the applications will execute.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void prepFlashDriveButton_Click(object sender, EventArgs e)
        {
			try
			{
				// The wait cursor stays until the finally block, which runs after ShowDialog
				// returns or after an exception.
				Cursor = Cursors.WaitCursor;
				// A new worker is created on every click, so the handlers attached here belong
				// only to this run and do not pile up on an earlier worker.
				prepFlashDriveBackgroundWorker = new BackgroundWorker();
				// PrepFlashDrive runs on a thread-pool thread, so by WinForms rules it must not
				// touch controls directly. RunWorkerCompleted is raised back on the UI thread,
				// because the worker is started from it.
				prepFlashDriveBackgroundWorker.DoWork += 
					new DoWorkEventHandler(PrepFlashDrive);
				prepFlashDriveBackgroundWorker.RunWorkerCompleted +=
					new RunWorkerCompletedEventHandler(PrepFlashDriveCompleted);
				// The feedback form is created before RunWorkerAsync, so the progressFeedback
				// field is already set before either worker handler can run.
				progressFeedback = new ProgressFeedbackForm();
				prepFlashDriveBackgroundWorker.RunWorkerAsync();
				// ShowDialog blocks this handler until the feedback form closes, so the form is
				// disposed and the cursor is restored only after the prep work has finished.
				progressFeedback.ShowDialog(this);
				// Hiding the progress form ends ShowDialog, but Mono then leaves this owner disabled.
				Enabled = true;
				// Disposing the form and nulling the field once the dialog ends means the next
				// click starts with a fresh form.
				progressFeedback.Dispose();
				progressFeedback = null;
			}
			catch (Exception Ex)
			{
				// Failures here are shown to the user but not written to the Logger.
				MessageBox.Show(Ex.Message);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Executed when the user clicks on Confirm Changes button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void confirmChangesButton_Click(object sender, EventArgs e)
        {
			// The branches below are tested in order, and at most one runs per click. A pending
			// clone wins over any pending 7878, 7884 or 7874 save.
			Logger.WriteProcessDivider("Start of Confirming Changes... ");

			// Clone mode selected
			if (cloningFlag == true)
			{
				Logger.Log(Logger.Info, "Copying Clone Template to UserFlashDriveConfiguration...", 1);
				// cloneTemplate is passed together with userFlashDriveConfiguration by ref, and
				// the clone flags and refresh calls below work on the result.
				profiler.CleanAndCopyConfiguration(cloneTemplate, ref userFlashDriveConfiguration);
				if (firmwareCloning == true)
				{
					Logger.Log(Logger.Info, "Firmware cloning confirmed.", 0);
					Logger.Log(Logger.Info, "Updating UserFlashDriveConfiguration...", 1);
					// This is the only place in this file where the clone section flags are set to
					// true. The clone checkbox handlers set them to false when a clone is armed or
					// dropped.
					userFlashDriveConfiguration.CloneSection.FirmwareClone = true;
					// If the checkbox already holds true, WinForms raises no CheckedChanged, so
					// this does not reopen the cloning warning.
					firmwareCloneParameterCheckBox.Checked = true;
				}
				if (eepromCloning == true)
				{
					Logger.Log(Logger.Info, "Eeprom cloning confirmed.", 0);
					Logger.Log(Logger.Info, "Updating UserFlashDriveConfiguration...", 1);
					// This is the EEPROM counterpart of the firmware steps above. Both kinds can
					// be confirmed in the same click.
					userFlashDriveConfiguration.CloneSection.EepromClone = true;
					eepromCloneParameterCheckBox.Checked = true;
				}
				// Dumps are excluded while cloning. Tallies are cleared first, and unchecking the
				// dump box also raises memoryDumpCheckBox_CheckedChanged, which unchecks and
				// disables tallies as well.
				if (memoryDumpCheckBox.Checked == true)
				{
					if (clearTalliesCheckBox.Checked == true)
					{
						clearTalliesCheckBox.Checked = false;
					}
					memoryDumpCheckBox.Checked = false;
				}

               Logger.Log(Logger.Info, "Refreshing Target Scanner Tab.", 0);
               // The tabs are refreshed only after the clone section flags are set, so they show
               // the confirmed configuration.
               RefreshTargetScannerTab(userFlashDriveConfiguration);

               Logger.Log(Logger.Info, "Refreshing Scanner Settings Preview.", 0);
				RefreshPreviewImagesToDefault();
			  
			   Logger.Log(Logger.Info, "Refreshing Clone and Memory Dump Tab.", 0);
				RefreshCloneAndMemoryDumpTab(userFlashDriveConfiguration);

			   Logger.Log(Logger.Info, "Ensure that current Tab is Clone and Memory Dump.", 0);
               				
				Logger.Log(Logger.Info, "Disabling Controls Except Cloning Section...", 0);
				DisableControlsExceptCloningSection();

				// These branches record which clone kinds are now confirmed. Those hasConfirmed
				// flags later decide whether Confirm is re-enabled when a clone checkbox is
				// unchecked. If neither kind is set, no branch runs and no message appears.
				if (firmwareCloning == true && eepromCloning == true)
				{
					eepromCloning = true;
					firmwareCloning = true;
					hasConfirmedEepromCloning = true;
					hasConfirmedFirmwareCloning = true;

					Logger.Log(Logger.Info, "Cloning EEPROM and Firmware ...", 0);

					MessageBox.Show(
						this,
						"Firmware and EEPROM cloning enabled!",
						"Firmware and EEPROM Cloning",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				else if (firmwareCloning == false && eepromCloning == true)
				{
					eepromCloning = true;
					firmwareCloning = false;
					hasConfirmedEepromCloning = true;
					hasConfirmedFirmwareCloning = false;

					Logger.Log(Logger.Info, "Cloning EEPROM only...", 0);

					MessageBox.Show(
						this,
						"EEPROM cloning enabled!",
						"EEPROM Cloning",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				else if (firmwareCloning == true && eepromCloning == false)
				{
					eepromCloning = false;
					firmwareCloning = true;
					hasConfirmedEepromCloning = false;
					hasConfirmedFirmwareCloning = true;
					
					Logger.Log(Logger.Info, "Cloning Firmware only...", 0);
					
					MessageBox.Show(
						this,
						"Firmware cloning enabled!",
						"Firmware Cloning",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				
				// Clearing cloningFlag and disabling Confirm ends this pending change. The clone
				// checkbox handlers in this file are what set cloningFlag again.
				cloningFlag = false;
				confirmChangesButton.Enabled = false;
			}

			// Save 7878 flag
			else if (save7878OkFlag == true)
			{
				Logger.Log(Logger.Info, "Save 7878 Settings.", 0);
				
				// Save7878 receives the profiler and true. Afterwards the flag is cleared, Confirm
				// is disabled and selectedScanner is recorded;
				// flashOverrideCheckBox_CheckedChanged uses that value to pick the section it
				// updates.
				Save7878(profiler, true);
				save7878OkFlag = false;
				confirmChangesButton.Enabled = false;
                selectedScanner = Scanner7878;
			}

			// Save 7884 flag
			else if (save7884OkFlag == true)
			{
				Logger.Log(Logger.Info, "Save 7884 Settings.", 0);
				
				// Same sequence as the 7878 branch, applied to the 7884 settings.
				Save7884(profiler, true);
				save7884OkFlag = false;
				confirmChangesButton.Enabled = false;
                selectedScanner = Scanner7884;
			}

			// Save 7874 flag
			else if (save7874OkFlag == true)
			{
				Logger.Log(Logger.Info, "Save 7874 Settings.", 0);

				// Same sequence as the 7878 branch, applied to the 7874 settings.
				Save7874(profiler, true);
				save7874OkFlag = false;
				confirmChangesButton.Enabled = false;
                selectedScanner = Scanner7874;
			}

			Logger.Log(Logger.Info,  "hasConfirmedCloning = true;", 1);

		}

		/// <summary>
		/// Executed when the user clicks on the scanner log files refresh
		/// button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void RefreshLogsButton_Click(object sender, EventArgs e)
		{
			// This handler only rebuilds the log list. The log delete handlers call the same
			// method in their finally blocks.
			RefreshScannerLogComboBox();
		}

		/// <summary>
		/// Executed when the user clicks on the scanner dump files refresh
		/// button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void RefreshDumpsButton_Click(object sender, EventArgs e)
		{
			RefreshScannerDumpComboBox();
		}

		/// <summary>
		/// Executed when the user clicks on the view current log button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void viewScannerLogButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The path is the drive from FlashDriveDetectorForm.driveArrived, plus the
				// separator, plus the listed name. A null SelectedItem throws here, and the catch
				// below shows that exception's message.
				string filename = FlashDriveDetectorForm.driveArrived + Path.DirectorySeparatorChar +
					logFilesInFlashDriveComboBox.SelectedItem.ToString();

				// Only an existing file is opened; a stale entry in the list gets the not-found
				// message instead.
				if (File.Exists(filename))
				{
					ProcessStartInfo openLog = new ProcessStartInfo("wordpad.exe");
					openLog.WindowStyle = ProcessWindowStyle.Normal;
					// The path is wrapped in double quotes so that a name containing spaces
					// reaches WordPad as one argument.
					openLog.Arguments = "\"" + filename + "\"";
					Process.Start(openLog);
				}
				else
				{
					Logger.Log(Logger.Error, "Scanner log not found in Flash Drive. \nPlease select a valid file.");
					MessageBox.Show(
						"Scanner log not found in Flash Drive. \nPlease select a valid file.",
						"Not Found",
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
				}
			}
			catch (Exception Ex)
			{
				Logger.Log(Logger.Error, Ex.Message);
				MessageBox.Show(Ex.Message);
			}
		}

		/// <summary>
		/// Executed when the user clicks on the view current dump button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void viewScannerDumpButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The path is built the same way as the log path, then opened in WordPad with the
				// quoted path.
				string filename = FlashDriveDetectorForm.driveArrived + Path.DirectorySeparatorChar +
					dumpFilesInFlashDriveComboBox.SelectedItem.ToString();

				ProcessStartInfo openDump = new ProcessStartInfo("wordpad.exe");
				openDump.WindowStyle = ProcessWindowStyle.Normal;
				openDump.Arguments = "\"" + filename + "\"";
				Process.Start(openDump);
			}
			catch (Exception Ex)
			{
				Logger.Log(Logger.Error, Ex.Message);
				MessageBox.Show(Ex.Message);
			}
		}

		/// <summary>
		/// Executed when the user clicks on the delete current log button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void deleteScannerLogButton_Click(object sender, EventArgs e)
		{
			try
			{
				// With no selection, nothing happens except the refresh in finally.
				if (logFilesInFlashDriveComboBox.SelectedItem != null)
				{
					// Yes is the default button (Button1), so pressing Enter confirms the
					// deletion.
					DialogResult confirmDelete = MessageBox.Show(
						this,
						"Are you sure you want to delete the current selected " +
						"scanner log file in your flash drive?",
						"Confirm Deletion",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);

					if (confirmDelete == DialogResult.Yes)
					{
						string filename = FlashDriveDetectorForm.driveArrived + 
							Path.DirectorySeparatorChar + logFilesInFlashDriveComboBox.SelectedItem.ToString();

						// File.Delete does not throw when the file itself is already gone, so the
						// list entries are still removed in that case.
						File.Delete(filename);
						// The displayed name is removed from logfiles, and the built path is
						// removed from logfilesFullPath. Both removals match by string value.
						logfiles.Remove(logFilesInFlashDriveComboBox.SelectedItem.ToString());
						logfilesFullPath.Remove(filename);
						Logger.Log(Logger.Info, filename + " deleted.");

						MessageBox.Show(
							this,
							filename + " successfully deleted!",
							"Log file deleted.",
							MessageBoxButtons.OK, 
							MessageBoxIcon.Information);
					}
				}
			}
			catch (Exception Ex)
			{
				Logger.Log(Logger.Error, Ex.Message);
				MessageBox.Show(Ex.Message);
			}
			finally
			{
				// This runs after a No answer or an exception too, so the combo box is refreshed
				// after every prompt.
				RefreshScannerLogComboBox();
			}
		}

		/// <summary>
		/// Executed when the user clicks on the delete all log button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void deleteAllScannerLogButton_Click(object sender, EventArgs e)
		{
			try
			{
				// No selection is needed here; the prompt is always shown.
				DialogResult confirmDelete = MessageBox.Show(
					this,
					"Are you sure you want to delete all the " +
					"scanner log files in your flash drive?",
					"Confirm Deletion",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);

				if (confirmDelete == DialogResult.Yes)
				{
					// Every path in logfilesFullPath is deleted. If one delete throws, the loop
					// stops, the lists are not cleared and the error is shown, and the finally
					// refresh still runs.
					foreach (string file in logfilesFullPath)
					{
						File.Delete(file);
					}

					logfiles.Clear();
					logfilesFullPath.Clear();

					MessageBox.Show(
						this,
						"All scanner log files in flash drive deleted successfully!",
						"All Log files deleted.",
						MessageBoxButtons.OK, 
						MessageBoxIcon.Information);
				}
			}
			catch (Exception Ex)
			{
				Logger.Log(Logger.Error, Ex.Message);
				MessageBox.Show(Ex.Message);
			}
			finally
			{
				RefreshScannerLogComboBox();
			}
		}

		/// <summary>
		/// Executed when the user clicks on the delete current dump button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void deleteScannerDumpButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (dumpFilesInFlashDriveComboBox.SelectedItem != null)
				{
					DialogResult confirmDelete = MessageBox.Show(
						this,
						"Are you sure you want to delete the current selected " +
						"scanner dump file in your flash drive?",
						"Confirm Deletion",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);

					if (confirmDelete == DialogResult.Yes)
					{
						// Same steps as the single log deletion, applied to dumpfiles and
						// dumpfilesFullPath, but without a Logger entry.
						string filename = FlashDriveDetectorForm.driveArrived +
							Path.DirectorySeparatorChar + dumpFilesInFlashDriveComboBox.SelectedItem.ToString();

						File.Delete(filename);
						dumpfiles.Remove(dumpFilesInFlashDriveComboBox.SelectedItem.ToString());
						dumpfilesFullPath.Remove(filename);

						MessageBox.Show(
							this,
							filename + " successfully deleted!",
							"Dump file deleted.",
							MessageBoxButtons.OK, 
							MessageBoxIcon.Information);
					}
				}
			}
			catch (Exception Ex)
			{
				Logger.Log(Logger.Error, Ex.Message);
				MessageBox.Show(Ex.Message);
			}
			finally
			{
				RefreshScannerDumpComboBox();
			}
		}

		/// <summary>
		/// Executed when the user clicks on the delete all dump button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void deleteAllScannerDumpButton_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult confirmDelete = MessageBox.Show(
					this,
					"Are you sure you want to delete all the " +
					"scanner dump files in your flash drive?",
					"Confirm Deletion",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);

				if (confirmDelete == DialogResult.Yes)
				{
					// Same loop as for log files: an exception stops it before the lists are
					// cleared.
					foreach (string file in dumpfilesFullPath)
					{
						File.Delete(file);
					}

					dumpfiles.Clear();
					dumpfilesFullPath.Clear();

					MessageBox.Show(
						this,
						"All scanner dump files in flash drive deleted successfully!",
						"All Dump files deleted.",
						MessageBoxButtons.OK, 
						MessageBoxIcon.Information);
				}
			}
			catch (Exception Ex)
			{
				Logger.Log(Logger.Error, Ex.Message);
				MessageBox.Show(Ex.Message);
			}
			finally
			{
				RefreshScannerDumpComboBox();
			}
		}

		/// <summary>
		/// Executed when the user confirms that he/she selects a different scanner
		/// Checks if the configurations are disabled or not first.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void pxaScannersComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// SelectionChangeCommitted is raised only for changes made by the user, not when code
			// sets the selection, so programmatic changes skip this check.
			CheckScannerConfigurationBeforeChangingComboBoxIndex();
		}

		/// <summary>
		/// Executed when the user changes the combo box selection
		/// for the firmware binary list.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void firmwareBinComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndexChanged also fires when code changes the selection, so filling or
			// resetting the list also saves the choice and re-gates the prep button.
			SavePushFirmwareToUserFlashDriveConfiguration();
			TogglePrepFlashDriveButton();
		}

		/// <summary>
		/// Executed when the user changes the combo box selection
		/// for the parameter binary list.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void parameterBinComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// As with the firmware list, code-driven selection changes also save and re-gate.
			SavePushParametersToUserFlashDriveConfiguration();
			TogglePrepFlashDriveButton();
		}

		/// <summary>
		/// Handles the logic of the checkbox when checked and toggles the
		/// enabling/disabling of prep flash drive button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void pullParametersCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            // Validation and saving run before the checked test, so they see the new state. The
            // else branch then clears the invalid flag for an unchecked box.
            ValidatePullParametersFilename();
            SavePullParametersToUserFlashDriveConfiguration();
            if (pullParametersCheckBox.Checked == true)
            {
                extractParameterFilenameTextBox.Enabled = true;
                if (pushParametersCheckBox.Checked == true && !ignoreFirmwareAndParametersMutex)
                {
                    MessageBox.Show(
                        this,
                        "You cannot extract and update Parameters at the same time.",
                        "Not allowed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    // Unchecking here re-enters this handler. Its else branch clears
                    // pullParametersInvalid and the error, disables the text box and re-gates the
                    // button, and then this outer call continues and re-gates again.
                    pullParametersCheckBox.Checked = false;
                    extractParameterFilenameTextBox.Enabled = false;
                }
            }
            else
            {
                // An unchecked pull never blocks prep, whatever the filename validation found.
                pullParametersInvalid = false;
                parameterFilenameErrorProvider.SetError(extractParameterFilenameTextBox, "");
                extractParameterFilenameTextBox.Enabled = false;
            }
			TogglePrepFlashDriveButton();
		}

		/// <summary>
		/// Handles the logic of the checkbox when checked and toggles the
		/// enabling/disabling of prep flash drive button.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void pullFirmwareCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            // Same order as the parameter handler: validate, save, then adjust the controls.
            ValidatePullFirmwareFilename();
            SavePullFirmwareToUserFlashDriveConfiguration();
            if (pullFirmwareCheckBox.Checked == true)
            {
                extractFirmwareFilenameTextBox.Enabled = true;
                if (pushFirmwareCheckBox.Checked == true && !ignoreFirmwareAndParametersMutex)
                {
                    MessageBox.Show(
                           this,
                           "You cannot extract and update Firmware at the same time.",
                           "Not allowed",
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Warning,
                           MessageBoxDefaultButton.Button1);
                    // This re-enters the handler exactly as in the parameter case, clearing
                    // pullFirmwareInvalid through the else branch.
                    pullFirmwareCheckBox.Checked = false;
                    extractFirmwareFilenameTextBox.Enabled = false;
                }
            }
            else
            {
                // An unchecked firmware pull never blocks prep.
                pullFirmwareInvalid= false;
                firmwareFilenameErrorProvider.SetError(extractFirmwareFilenameTextBox, "");
                extractFirmwareFilenameTextBox.Enabled = false;
            }
			TogglePrepFlashDriveButton();
		}

		/// <summary>
		/// Enables or disables the prep flash drive button base on 
		/// what grouping of checkboxes are selected.
		/// </summary>
		protected void TogglePrepFlashDriveButton()
		{

			// Prep is enabled only when none of the four invalid flags is set. For example,
			// pullFirmwareInvalid true with the other three false still disables the button.
			if (pullFirmwareInvalid == true ||
                pullParametersInvalid == true ||
                pushFirmwareInvalid == true ||
                pushParametersInvalid == true)
			{
				prepFlashDriveButton.Enabled = false;
			}
			else
			{
				prepFlashDriveButton.Enabled = true;
			}
		}

		/// <summary>
		/// Handles the logic of pull parameters checkbox when the pull extract
		/// options has been selected.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void pushParametersCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (pushParametersCheckBox.Checked == true)
			{
				parameterBinComboBox.Enabled = true;
				browseOrAddParameterBinButton.Enabled = true;
                if (pullParametersCheckBox.Checked == true && !ignoreFirmwareAndParametersMutex)
                {
                    MessageBox.Show(
                        this,
                        "You cannot update and extract Parameters at the same time.",
                        "Not allowed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);

                    // Unchecking re-enters this handler through the else branch, which disables
                    // the list and browse button and saves. The outer call then saves again with
                    // the box unchecked.
                    pushParametersCheckBox.Checked = false;
                    parameterBinComboBox.Enabled = false;
                    browseOrAddParameterBinButton.Enabled = false;
                }
				// This save comes after any conflict reset, so the configuration receives the
				// final checkbox state.
				SavePushParametersToUserFlashDriveConfiguration();
			}
			else
			{
				parameterBinComboBox.Enabled = false;
				browseOrAddParameterBinButton.Enabled = false;
				SavePushParametersToUserFlashDriveConfiguration();
			}
			TogglePrepFlashDriveButton();
		}

		/// <summary>
		/// Handles the logic of pull firmware checkbox when the extract 
		/// option has been selected.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void pushFirmwareCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (pushFirmwareCheckBox.Checked == true)
			{
				firmwareBinComboBox.Enabled = true;
				browseOrAddFirmwareBinButton.Enabled = true;
                if (pullFirmwareCheckBox.Checked == true && !ignoreFirmwareAndParametersMutex)
                {
                    MessageBox.Show(
                        this,
                        "You cannot update and extract Firmware at the same time.",
                        "Not allowed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);

                    // This re-enters the handler exactly as the parameter case does; the nested
                    // run saves the unchecked state first.
                    pushFirmwareCheckBox.Checked = false;
                    firmwareBinComboBox.Enabled = false;
                    browseOrAddFirmwareBinButton.Enabled = false;
                }
				// The firmware choice is saved after any conflict reset, so it reflects the final
				// state.
				SavePushFirmwareToUserFlashDriveConfiguration();
			}
			else
			{
				firmwareBinComboBox.Enabled = false;
				browseOrAddFirmwareBinButton.Enabled = false;
				SavePushFirmwareToUserFlashDriveConfiguration();
			}

			TogglePrepFlashDriveButton();
		}

		/// <summary>
		/// Executed when the user has selected to dump memory data from scanner.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void memoryDumpCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Clear tallies can be used only together with a memory dump. Unchecking the dump also
			// unchecks tallies, so tallies cannot stay selected while disabled.
			if (memoryDumpCheckBox.Checked == true)
			{
				clearTalliesCheckBox.Enabled = true;
			}
			else
			{
				clearTalliesCheckBox.Checked = false;
				clearTalliesCheckBox.Enabled = false;
			}
		}

		/// <summary>
		/// Executed when user selects to overwrite current firmware 
		/// image in scanner.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void firmwareCloneParameterCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// SetTabPage runs before the prompt, on every change of this box, whether it becomes
			// checked or unchecked.
			SetTabPage();

            if (firmwareCloneParameterCheckBox.Checked)
            {
                // Cancel backs out the check. OK arms cloning but leaves the firmware clone flag
                // false until Confirm sets it.
                if (MessageBox.Show(this, "Enabling Firmware cloning hides the Target Scanner tab.\n\n" +
                    "If you want to proceed, press 'OK'. This will disable Dumps\n" +
                    "also. Then, hitting 'Confirm' button will disable all other\n" +
                    "settings hidden and make this operation exclusive.",
                    "Cloning Enabled", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    // The flag stays true while Checked is reset, so the nested CheckedChanged
                    // run, and any push/pull handler it triggers, skips the conflict warning. It
                    // is cleared right after.
                    ignoreFirmwareAndParametersMutex = true;
                    // This raises the handler again with the box unchecked, which runs the else
                    // branch below: the copy through active, the refreshes, and the cloningFlag
                    // and Confirm updates. The lines that follow then set Confirm from the EEPROM
                    // state.
                    firmwareCloneParameterCheckBox.Checked = false;
                    firmwareCloning = false;
                    // If the EEPROM clone box is still checked, Confirm stays on only while that
                    // clone is unconfirmed. If the box is unchecked, Confirm keeps whatever the
                    // nested run set.
                    if (eepromCloneParameterCheckBox.Checked && !hasConfirmedEepromCloning)
                    {
                        confirmChangesButton.Enabled = true;
                    }
                    else if (eepromCloneParameterCheckBox.Checked && hasConfirmedEepromCloning)
                    {
                        confirmChangesButton.Enabled = false;
                    }
                    ignoreFirmwareAndParametersMutex = false;
                }
                else
                {
                    // Accepting starts a new, unconfirmed firmware clone. Confirm is armed, purge
                    // becomes selectable, and dumps and tallies are unchecked and disabled.
                    firmwareCloning = true;
                    userFlashDriveConfiguration.CloneSection.FirmwareClone = false;
                    hasConfirmedFirmwareCloning = false;
                    confirmChangesButton.Enabled = true;
                    cloningFlag = true;
                    purgeCloneCheckBox.Enabled = true;
                    memoryDumpCheckBox.Checked = false;
                    memoryDumpCheckBox.Enabled = false;
                    clearTalliesCheckBox.Enabled = false;
                    clearTalliesCheckBox.Checked = false;
                }
            }
			else
            {
                firmwareCloning = false;
                userFlashDriveConfiguration.CloneSection.FirmwareClone = false;
                // userFlashDriveConfiguration is passed into active, and active is then passed
                // back into it, both through CleanAndCopyConfiguration. Both tabs are refreshed
                // from the result.
                profiler.CleanAndCopyConfiguration(userFlashDriveConfiguration, ref active);
                profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
                RefreshTargetScannerTab(userFlashDriveConfiguration);
                RefreshCloneAndMemoryDumpTab(userFlashDriveConfiguration);

				// With no clone kind left, cloning ends: the other controls return, purge is
				// forced checked and locked, and dumps are allowed again. If purge was unchecked,
				// forcing it checked raises purgeCloneCheckBox_CheckedChanged, which logs the
				// purge choice.
				if (eepromCloneParameterCheckBox.Checked == false)
                {
                    cloningFlag = false;
                    confirmChangesButton.Enabled = false;
                    EnableControlsExceptCloningSection();
                    purgeCloneCheckBox.Checked = true;
                    purgeCloneCheckBox.Enabled = false;
                    memoryDumpCheckBox.Enabled = true;
                }
                else
                {
                    cloningFlag = true;
                    // Worked cases for the remaining EEPROM clone: if both kinds were confirmed,
                    // Confirm turns on so EEPROM-only can be re-confirmed. If EEPROM is
                    // unconfirmed, Confirm turns on. If EEPROM is confirmed but firmware was not,
                    // Confirm turns off, since nothing new needs confirming.
                    if (hasConfirmedFirmwareCloning == true && hasConfirmedEepromCloning == true)
                    {
                        confirmChangesButton.Enabled = true;
                    }
                    else if (hasConfirmedEepromCloning == false)
                    {
                        confirmChangesButton.Enabled = true;
                    }
                    else
                    {
                        confirmChangesButton.Enabled = false;
                    }
                }
			}
		}

		/// <summary>
		/// Enables or disables the eeprom clone checkbox based when selected
		/// or when deselected respectively.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void eepromCloneParameterCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Mirrors the firmware clone handler with the two clone kinds swapped, and also runs
			// SetTabPage on every change.
			SetTabPage();

            if (eepromCloneParameterCheckBox.Checked)
            {
                if (MessageBox.Show(this, "Enabling EEPROM cloning hides the Target Scanner tab.\n\n" +
                    "If you want to proceed, press 'OK'. This will disable Dumps\n" +
                    "also. Then, hitting 'Confirm' button will disable all other\n" +
                    "settings hidden and make this operation exclusive.",
                    "Cloning Enabled", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    // While set, this flag makes the nested run triggered by the next line, and
                    // any push/pull handler it causes, skip the conflict warning.
                    ignoreFirmwareAndParametersMutex = true;
                    eepromCloneParameterCheckBox.Checked = false;
                    eepromCloning = false;
                    if (firmwareCloneParameterCheckBox.Checked && !hasConfirmedFirmwareCloning)
                    {
                        confirmChangesButton.Enabled = true;
                    }
                    else if (firmwareCloneParameterCheckBox.Checked && hasConfirmedFirmwareCloning)
                    {
                        confirmChangesButton.Enabled = false;
                    }
                    ignoreFirmwareAndParametersMutex = false;
                }
                else
                {
                    // Accepting starts a new, unconfirmed EEPROM clone and disables dumps and
                    // tallies, as the firmware handler does.
                    eepromCloning = true;
                    userFlashDriveConfiguration.CloneSection.EepromClone = false;
                    hasConfirmedEepromCloning = false;
                    confirmChangesButton.Enabled = true;
                    cloningFlag = true;
                    purgeCloneCheckBox.Enabled = true;
                    memoryDumpCheckBox.Checked = false;
                    memoryDumpCheckBox.Enabled = false;
                    clearTalliesCheckBox.Enabled = false;
                    clearTalliesCheckBox.Checked = false;
                }
            }
			else
            {
                eepromCloning = false;
                userFlashDriveConfiguration.CloneSection.EepromClone = false;
                // This is the same round trip through active, and the same refresh, as in the
                // firmware handler.
                profiler.CleanAndCopyConfiguration(userFlashDriveConfiguration, ref active);
                profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
                RefreshTargetScannerTab(userFlashDriveConfiguration);
                RefreshCloneAndMemoryDumpTab(userFlashDriveConfiguration);

				if (firmwareCloneParameterCheckBox.Checked == false)
                {
                    cloningFlag = false;
                    confirmChangesButton.Enabled = false;
                    EnableControlsExceptCloningSection();
                    purgeCloneCheckBox.Checked = true;
                    purgeCloneCheckBox.Enabled = false;
                    memoryDumpCheckBox.Enabled = true;
                }
                else
                {
                    cloningFlag = true;
                    // Same cases with the roles swapped: if both were confirmed, Confirm is on; if
                    // firmware is unconfirmed, on; if firmware is confirmed but EEPROM was not,
                    // off.
                    if (hasConfirmedFirmwareCloning == true && hasConfirmedEepromCloning == true)
                    {
                        confirmChangesButton.Enabled = true;
                    }
                    else if (hasConfirmedFirmwareCloning == false)
                    {
                        confirmChangesButton.Enabled = true;
                    }
                    else
                    {
                        confirmChangesButton.Enabled = false;
                    }
                }
			}
			// The divider is written after either branch. After a Cancel it is written twice: once
			// by the nested run and once here.
			Logger.WriteProcessDivider("end of eepromCloneParameterCheckbox()");
		}

		/// <summary>
		/// Executed when the user checks the flash override checkbox.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void flashOverrideCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // selectedScanner, which confirmChangesButton_Click sets after each save, picks the
            // section to update. An unmatched value falls back to the 7878 section. If the chosen
            // section is null, the checkbox change is not stored.
            switch (selectedScanner)
            {
                case Scanner7878: 
                    if (userFlashDriveConfiguration.FlashIdRealScan7878 != null)
                        userFlashDriveConfiguration.FlashIdRealScan7878.FlashOverride = flashOverrideCheckBox.Checked;
                    break;
                case Scanner7884:
                    if (userFlashDriveConfiguration.FlashIdRealScan7884 != null)
                        userFlashDriveConfiguration.FlashIdRealScan7884.FlashOverride = flashOverrideCheckBox.Checked;
                    break;
                case Scanner7874:
                    if (userFlashDriveConfiguration.FlashIdRealScan7874 != null)
                        userFlashDriveConfiguration.FlashIdRealScan7874.FlashOverride = flashOverrideCheckBox.Checked;
                    break;
                default:
                    if (userFlashDriveConfiguration.FlashIdRealScan7878 != null)
                        userFlashDriveConfiguration.FlashIdRealScan7878.FlashOverride = flashOverrideCheckBox.Checked;
                    break;
            }
        }

		/// <summary>
		/// Executed when the user checks the section override checkbox.
		/// </summary>
		/// <param name="sender">null</param>
		/// <param name="e">null</param>
		private void sectionOverrideCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // This handler follows the scanner combo's current item rather than selectedScanner. A
            // null SelectedItem throws here, and this handler has no catch.
            switch (pxaScannersComboBox.SelectedItem.ToString())
            {
                case Scanner7878: 
                    if (userFlashDriveConfiguration.FlashIdRealScan7878 != null)
                        userFlashDriveConfiguration.FlashIdRealScan7878.SectionOverride = sectionOverrideCheckBox.Checked;
                    break;
                case Scanner7884:
                    if (userFlashDriveConfiguration.FlashIdRealScan7884 != null)
                        userFlashDriveConfiguration.FlashIdRealScan7884.SectionOverride = sectionOverrideCheckBox.Checked;
                    break;
                case Scanner7874:
                    if (userFlashDriveConfiguration.FlashIdRealScan7874 != null)
                        userFlashDriveConfiguration.FlashIdRealScan7874.SectionOverride = sectionOverrideCheckBox.Checked;
                    break;
                default:
                    if (userFlashDriveConfiguration.FlashIdRealScan7878 != null)
                        userFlashDriveConfiguration.FlashIdRealScan7878.SectionOverride = sectionOverrideCheckBox.Checked;
                    break;
            }
        }

		/// <summary>
		/// Execute when the user checks or unchecks the purge clone data from scanner
		/// configuration.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void purgeCloneCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Only unchecking asks for confirmation; checking just logs the purge choice.
			if (purgeCloneCheckBox.Checked == false)
			{
				string question = "Are you sure you want to keep all scanners' clone mode data?";
				Logger.Log(Logger.Info, question, 0); 

				DialogResult response = MessageBox.Show(
					this,
					question,
					"Keep clone mode files?",
					MessageBoxButtons.OKCancel, 
					MessageBoxIcon.Question);
				
				// OK keeps the box unchecked and logs the choice. Cancel hands off to
				// RefreshPurgeCloneDataCheckBox.
				if (response == DialogResult.OK)
				{
					Logger.Log(Logger.Info, "User chooses to KEEP all scanners' clone mode files.", 0);
				}
				else
				{
					RefreshPurgeCloneDataCheckBox();
				}
			}
			else
			{
				Logger.Log(Logger.Info, "User chooses to PURGE all scanners' clone mode files.", 0);

			}
		}
	}
}
