/*
 * Copies the form's firmware and parameter choices into per-scanner configuration entries. Each
 * value is stored as text made of a filename, a comma, then the converted checkbox flag. Three
 * helpers update the push or pull fields of userFlashDriveConfiguration for whichever of the three
 * scanner constants selectedScanner holds, and the push-parameters helper also sets
 * pushParametersInvalid. Save7878 writes the 7878 flash and EEPROM entries of active, updates the
 * preview states, then passes active to the profiler's CleanAndCopyConfiguration to produce
 * userFlashDriveConfiguration. It shows a message box only when prompt is true.
 */
using System;
using System.Windows.Forms;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Saves pushing parameters to the user flash drive configuration.
		/// </summary>
		protected void SavePushParametersToUserFlashDriveConfiguration()
		{
			// Writes the selected parameter image and push flag into the EEPROM entry of the
			// selected scanner, and records in pushParametersInvalid whether that choice can be
			// used. If that scanner's EEPROM entry is null, or selectedScanner matches none of the
			// three cases, nothing is written and pushParametersInvalid keeps its earlier value.
			Logger.Log(Logger.Info, "Saving parameter pushing to user flash drive configuration ...");

			// Based on selected scanner save values
			switch(selectedScanner)
			{
				// Each case returns right after its work, so a matched scanner never reaches the
				// end of the method through the switch.
				case Scanner7878:
					Logger.Log(Logger.Info, "Validating if scanner 7878 parameters is not null and a binary image file exists.");
					// Valid for 7878
					if(userFlashDriveConfiguration.EepromIdRealScan7878 != null && parameterBinComboBox.SelectedItem != null)
					{
						Logger.Log(Logger.Info, "Pushing paramters for scanner 7878 ...");
						// Example: with params.bin selected, the field becomes params.bin, a
						// comma, then the converted push flag. A selected image makes the entry
						// valid whether or not the push box is checked.
						userFlashDriveConfiguration.EepromIdRealScan7878.PushFilenameAndFlag = parameterBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked);
						Logger.Log(Logger.Info, "Parameters for 7878 is valid.");
						pushParametersInvalid = false;
					}

					// Valid for 7878 only if user did not check the push parameters flag
					else if(userFlashDriveConfiguration.EepromIdRealScan7878 != null && parameterBinComboBox.SelectedItem == null)
					{	
						Logger.Log(Logger.Info, "Pushing paramters for scanner 7878 ...");
						// With nothing selected, the filename part is empty, so the stored text
						// begins with the comma. The flag is still stored, so an unchecked box is
						// recorded as well.
						userFlashDriveConfiguration.EepromIdRealScan7878.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked);

						// If user did check the push parameters flag, set error flag
						Logger.Log(Logger.Info, "Checks if user checked the 'Push Parameters CheckBox'");
						// Asking to push parameters with no image chosen is the only case flagged
						// invalid. An unchecked box with no image is accepted.
						if(pushParametersCheckBox.Checked)
						{
							Logger.Log(Logger.Info, "User checked the 'Push Parameters CheckBox'");
							Logger.Log(Logger.Info, "Parameter for 7878 is invalid.");
							// The line above has already stored the empty filename with its flag,
							// so the entry is written even when it is flagged invalid.
							pushParametersInvalid = true;
						}
						else
						{
							Logger.Log(Logger.Info, "Parameter for 7878 is valid.");
							pushParametersInvalid = false;
						}
					}
					return;

				// Same rules as the 7878 case, applied to the 7884 EEPROM entry.
				case Scanner7884:
					Logger.Log(Logger.Info, "Validating if scanner 7884 parameters is not null and a binary image file exists.");
					// Valid for 7884
					if(userFlashDriveConfiguration.EepromIdRealScan7884 != null && parameterBinComboBox.SelectedItem != null)
					{
						Logger.Log(Logger.Info, "Pushing paramters for scanner 7884 ...");
						userFlashDriveConfiguration.EepromIdRealScan7884.PushFilenameAndFlag = parameterBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked);
						Logger.Log(Logger.Info, "Parameters for 7884 is valid.");
						pushParametersInvalid = false;
					}
					
					// Valid for 7884 only if user did not check the push parameters flag
					else if(userFlashDriveConfiguration.EepromIdRealScan7884 != null && parameterBinComboBox.SelectedItem == null)
					{	
						Logger.Log(Logger.Info, "Pushing paramters for scanner 7884 ...");
						userFlashDriveConfiguration.EepromIdRealScan7884.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked);
						
						// If user did check the push parameters flag, set error flag
						Logger.Log(Logger.Info, "Checks if user checked the 'Push Parameters CheckBox'");
						if(pushParametersCheckBox.Checked)
						{
							Logger.Log(Logger.Info, "User checked the 'Push Parameters CheckBox'");
							Logger.Log(Logger.Info, "Parameter for 7884 is invalid.");
							pushParametersInvalid = true;
						}
						else
						{
							Logger.Log(Logger.Info, "Parameter for 7884 is valid.");
							pushParametersInvalid = false;
						}
					}
					return;

				// Same rules again, for the 7874 EEPROM entry.
				case Scanner7874:
					Logger.Log(Logger.Info, "Validating if scanner 7874 parameters is not null and a binary image file exists.");
					// Valid for 7874
					if(userFlashDriveConfiguration.EepromIdRealScan7874 != null && parameterBinComboBox.SelectedItem != null)
					{
						Logger.Log(Logger.Info, "Pushing paramters for scanner 7874 ...");
						userFlashDriveConfiguration.EepromIdRealScan7874.PushFilenameAndFlag = parameterBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked);
						Logger.Log(Logger.Info, "Parameters for 7874 is valid.");
						pushParametersInvalid = false;
					}

					// Valid for 7874 only if user did not check the push parameters flag
					else if(userFlashDriveConfiguration.EepromIdRealScan7874 != null && parameterBinComboBox.SelectedItem == null)
					{	
						Logger.Log(Logger.Info, "Pushing paramters for scanner 7874 ...");
						userFlashDriveConfiguration.EepromIdRealScan7874.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked);
						
						// If user did check the push parameters flag, set error flag
						Logger.Log(Logger.Info, "Checks if user checked the 'Push Parameters CheckBox'");
						if(pushParametersCheckBox.Checked)
						{
							Logger.Log(Logger.Info, "User checked the 'Push Parameters CheckBox'");
							Logger.Log(Logger.Info, "Parameter for 7874 is invalid.");
							pushParametersInvalid = true;
						}
						else
						{
							Logger.Log(Logger.Info, "Parameter for 7874 is valid.");
							pushParametersInvalid = false;
						}
					}
					return;
			}
		}

		/// <summary>
		/// Saves pulling firmware to the user flash drive configuration.
		/// </summary>
		protected void SavePullFirmwareToUserFlashDriveConfiguration()
		{
			// Stores the firmware extraction filename typed by the user, and the pull flag, in the
			// flash entry of the selected scanner. Unlike the push helper, it uses the text box
			// value as it stands, even when empty, and sets no validity flag.
			Logger.Log(Logger.Info, "Saving firmware pulling to user flash drive configuration ...");

			// Based on selected scanner save values
			switch(selectedScanner)
			{
				case Scanner7878:
					Logger.Log(Logger.Info, "Validating scanner 7878 firmware...");
					// Valid for 7878
					if(userFlashDriveConfiguration.FlashIdRealScan7878 != null)
					{
						// Example: a text box holding fw.bin with the pull box checked gives
						// fw.bin, a comma, then the converted flag.
						userFlashDriveConfiguration.FlashIdRealScan7878.PullFilenameAndFlag = extractFirmwareFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullFirmwareCheckBox.Checked);
						Logger.Log(Logger.Info, "Scanner 7878 firmware pulled.");
					}
					return;

				case Scanner7884:
					Logger.Log(Logger.Info, "Validating scanner 7884 firmware...");
					// Valid for 7884
					if(userFlashDriveConfiguration.FlashIdRealScan7884 != null)
					{
						userFlashDriveConfiguration.FlashIdRealScan7884.PullFilenameAndFlag = extractFirmwareFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullFirmwareCheckBox.Checked);
						Logger.Log(Logger.Info, "Scanner 7884 firmware pulled.");
					}
					return;

				case Scanner7874:
					Logger.Log(Logger.Info, "Validating scanner 7874 firmware...");
					// Valid for 7874
					if(userFlashDriveConfiguration.FlashIdRealScan7874 != null)
					{
						userFlashDriveConfiguration.FlashIdRealScan7874.PullFilenameAndFlag = extractFirmwareFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullFirmwareCheckBox.Checked);
						Logger.Log(Logger.Info, "Scanner 7884 firmware pulled.");
					}
					return;
			}

			// Default to 7878, if no scanner is selected.
			Logger.Log(Logger.Info, "Validating scanner 7878 firmware...");
			// Reached only when selectedScanner matches none of the three cases, because each case
			// returns. The 7878 flash entry then receives the values.
			if(userFlashDriveConfiguration.FlashIdRealScan7878 != null)
			{
				userFlashDriveConfiguration.FlashIdRealScan7878.PullFilenameAndFlag = extractFirmwareFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullFirmwareCheckBox.Checked);
				Logger.Log(Logger.Info, "Scanner 7878 firmware pulled.");
			}
		}

		/// <summary>
		/// Saves pulling parameters to the user flash drive configuration.
		/// </summary>
		protected void SavePullParametersToUserFlashDriveConfiguration()
		{
			// Mirrors the firmware pull helper, but writes the parameter extraction filename and
			// pull flag into the EEPROM entry of the selected scanner.
			Logger.Log(Logger.Info, "Saving parameter pulling to user flash drive configuration ...");

			// Based on selected scanner save values
			switch(selectedScanner)
			{
				case Scanner7878:
					Logger.Log(Logger.Info, "Validating scanner 7878 parameters...");
					// Valid for 7878
					if(userFlashDriveConfiguration.EepromIdRealScan7878 != null)
					{
						userFlashDriveConfiguration.EepromIdRealScan7878.PullFilenameAndFlag = extractParameterFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullParametersCheckBox.Checked);
						Logger.Log(Logger.Info, "Scanner 7878 parameters pulled.");
					}
					return;

				case Scanner7884:
					Logger.Log(Logger.Info, "Validating scanner 7884 parameters...");
					// Valid for 7884
					if(userFlashDriveConfiguration.EepromIdRealScan7884 != null)
					{
						userFlashDriveConfiguration.EepromIdRealScan7884.PullFilenameAndFlag = extractParameterFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullParametersCheckBox.Checked);
						Logger.Log(Logger.Info, "Scanner 7884 paramters pulled.");
					}
					return;

				case Scanner7874:
					Logger.Log(Logger.Info, "Validating scanner 7874 parameters...");
					// Valid for 7874
					if(userFlashDriveConfiguration.EepromIdRealScan7874 != null)
					{
						userFlashDriveConfiguration.EepromIdRealScan7874.PullFilenameAndFlag = extractParameterFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullParametersCheckBox.Checked);
						Logger.Log(Logger.Info, "Scanner 7884 parameters pulled.");
					}
					return;
			}

			// Default to 7878, if no scanner is selected.
			Logger.Log(Logger.Info, "Validating scanner 7878 parameters...");
			// Reached only when no case matched; the 7878 EEPROM entry is then used.
			if(userFlashDriveConfiguration.EepromIdRealScan7878 != null)
			{
				userFlashDriveConfiguration.EepromIdRealScan7878.PullFilenameAndFlag = extractParameterFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullParametersCheckBox.Checked);
				Logger.Log(Logger.Info, "Scanner 7878 parameters pulled.");
			}
		}

		/// <summary>
		/// Saves a 7878 scanner.
		/// </summary>
		/// <param name="profiler">Profiler</param> 
		/// <param name="prompt">Boolean indicating if to prompt</param> 
		protected void Save7878(Fenvivia.RealScan.FlashDrivePrep.FlashIni.FenviviaRealScanIniProfiler profiler, bool prompt)
		{
			// These two flags record whether any firmware or parameter operation, push or pull,
			// was requested. They feed only the scanner image preview near the end.
			bool firmwareChecked = false;
			bool parameterChecked = false;

			// Check if a firmware input is given
			if(pushFirmwareCheckBox.Checked || pullFirmwareCheckBox.Checked)
			{
				firmwareChecked = true;
			}

			// Check if a parameter input is given
			if(pushParametersCheckBox.Checked || pullParametersCheckBox.Checked)
			{
				parameterChecked = true;
			}

			Logger.Log(Logger.Info, "Saving scanner 7878 settings in memory ...");

			Logger.Log(Logger.Info, "Validating 7878 flash id ...");
			// All firmware work is skipped when active has no 7878 flash entry. The override flags
			// are copied first, straight from their check boxes.
			if(active.FlashIdRealScan7878 != null)
			{
				Logger.Log(Logger.Info, "Setting flash overrides ...");
				active.FlashIdRealScan7878.FlashOverride = flashOverrideCheckBox.Checked;
				Logger.Log(Logger.Info, "Flash overrides set.");

				Logger.Log(Logger.Info, "Setting section overrides ...");
				active.FlashIdRealScan7878.SectionOverride = sectionOverrideCheckBox.Checked;
				Logger.Log(Logger.Info, "Section overrides set.");

				Logger.Log(Logger.Info, "Checking 7878 firmware for selected binary image (*.bin) file ...");
				// With no firmware image selected, the push field keeps an empty filename with
				// only the flag, and this branch makes no preview call.
				if(firmwareBinComboBox.SelectedItem == null)
				{
					Logger.Log(Logger.Info, "No item selected.");
					Logger.Log(Logger.Info, "Setting push filename and flag ...");
					// Example: with the push box checked and no image, the field becomes a comma
					// followed by the converted flag.
					active.FlashIdRealScan7878.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked);
					Logger.Log(Logger.Info, "Push Filename: " + string.Empty + " Flag: " + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked));
				}
				else
				{
					Logger.Log(Logger.Info, "Selected item: " + firmwareBinComboBox.SelectedItem.ToString());
					active.FlashIdRealScan7878.PushFilenameAndFlag = firmwareBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked);
					Logger.Log(Logger.Info, "Pushed 7878 firmware filename and flag=" + firmwareBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked));

					// The preview chosen here is followed by the pull section's own preview call
					// below. That call picks Extract when pull is checked, Update when only push
					// is checked, and Default otherwise, so it comes last.
					if(pushFirmwareCheckBox.Checked)
					{
						PreviewFirmwareState(Scanner7878, Preview.Update);	
					}
					else
					{
						PreviewFirmwareState(Scanner7878, Preview.Default);	
					}
				}

				Logger.Log(Logger.Info, "Pulling 7878 firmware ...");
				Logger.Log(Logger.Info, "Extracting firmware filename from textbox ...");
				// Text and flag are both written even when pull is unchecked, so the stored pull
				// field always matches the current text box.
				active.FlashIdRealScan7878.PullFilenameAndFlag = extractFirmwareFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullFirmwareCheckBox.Checked);
				Logger.Log(Logger.Info, "Pulled 7878 firmware filename and flag = " + extractFirmwareFilenameTextBox.Text + ", " + ConvertBoolToYesOrNo(pullFirmwareCheckBox.Checked));

				// Pull takes precedence over push for the preview: with both boxes checked, the
				// state passed is Extract.
				if(pullFirmwareCheckBox.Checked)
				{
					PreviewFirmwareState(Scanner7878, Preview.Extract);	
				}
				else if(!pullFirmwareCheckBox.Checked && pushFirmwareCheckBox.Checked)
				{
					PreviewFirmwareState(Scanner7878, Preview.Update);	
				}
				else
				{
					PreviewFirmwareState(Scanner7878, Preview.Default);	
				}
			}

			// The EEPROM entry is checked on its own, as a flash entry may come without it.
			if(active.EepromIdRealScan7878 != null)
			{
				// Parameters follow the same push-then-pull sequence as firmware, writing to the
				// EEPROM entry and calling PreviewParameterState instead.
				Logger.Log(Logger.Info, "Checking 7878 parameters for selected binary image (*.bin) file ...");
				if(parameterBinComboBox.SelectedItem == null)
				{
					Logger.Log(Logger.Info, "No item selected.");			
					Logger.Log(Logger.Info, "Setting push filename and flag ...");
					active.EepromIdRealScan7878.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked);
					Logger.Log(Logger.Info, "Push Filename: " + string.Empty + " Flag: " + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked));
				}
				else
				{
					Logger.Log(Logger.Info, "Selected item: " + parameterBinComboBox.SelectedItem.ToString());
					active.EepromIdRealScan7878.PushFilenameAndFlag = parameterBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked);
					Logger.Log(Logger.Info, "Pushed 7878 parameters filename and flag = " + parameterBinComboBox.SelectedItem.ToString() + ", " + ConvertBoolToYesOrNo(pushParametersCheckBox.Checked));

					if(pushParametersCheckBox.Checked)
					{
						PreviewParameterState(Scanner7878, Preview.Update);	
					}
					else
					{
						PreviewParameterState(Scanner7878, Preview.Default);	
					}
				}

				Logger.Log(Logger.Info, "Pulling 7878 parameters ...");
				Logger.Log(Logger.Info, "Extracting parameters filename from textbox ...");
				// As with firmware, every save rewrites the pull field from the text box, whatever
				// the state of the pull box.
				active.EepromIdRealScan7878.PullFilenameAndFlag = extractParameterFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(pullParametersCheckBox.Checked);
				Logger.Log(Logger.Info, "Pulled 7878 parameters filename and flag = " + extractParameterFilenameTextBox.Text + ", " + ConvertBoolToYesOrNo(pullParametersCheckBox.Checked));

				// Example: pull unchecked and push checked gives Update; both unchecked gives
				// Default.
				if(pullParametersCheckBox.Checked)
				{
					PreviewParameterState(Scanner7878, Preview.Extract);	
				}
				else if(!pullParametersCheckBox.Checked && pushParametersCheckBox.Checked)
				{
					PreviewParameterState(Scanner7878, Preview.Update);	
				}
				else
				{
					PreviewParameterState(Scanner7878, Preview.Default);	
				}
			}

			// This runs outside the null checks, so the scanner image preview is refreshed even
			// when no 7878 entry exists.
			PreviewScannerImage(Scanner7878, firmwareChecked, parameterChecked);

			// Create a clean user config from configuration
			Logger.Log(Logger.Info, "Creating a clean user flash drive configuration ...");
			// Must come after all writes to active, since the user configuration is produced from
			// it. Passing by ref lets the profiler assign a new object to
			// userFlashDriveConfiguration itself.
			profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
			Logger.Log(Logger.Info, "New clean flash drive configuration successfully created.");

			// Show success message
			Logger.Log(Logger.Info, "7878 Settings successfully saved!");
			// With prompt false, the save completes with only log output and no dialog.
			if(prompt)
			{
				MessageBox.Show(this, "7878 Settings successfully saved!", "7878 settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
