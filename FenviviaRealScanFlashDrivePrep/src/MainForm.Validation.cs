/*
 * Checks the user's choices on the main form before a flash drive is prepared: the name typed for
 * extracting scanner parameters, the firmware and parameter images picked for pushing, and the
 * settings held in a FlashDriveIni. The parameter-name check writes its verdict to
 * pullParametersInvalid, shows errors next to the text box, and turns prepFlashDriveButton and
 * confirmChangesButton on or off. IsFirmwareAndParameterBinTextBoxStringValid later reads that
 * flag together with pullFirmwareInvalid, so its answer reflects the last validation run. The name
 * check runs its tests in a fixed order and stops at the first failure, ending with a lookup of
 * the pull names set for the other two scanner models. Helpers below compare paths and tell
 * whether cloning, dumping or any push or pull entry is enabled, and a few button handlers close
 * the form, show the about box or add a firmware image.
 */
namespace Fenvivia.RealScan.FlashDrivePrep
{
   #region Namespaces
   using System;
   using System.IO;
   using System.ComponentModel;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.Windows.Forms;
   using System.Configuration.Assemblies;
   using Fenvivia.RealScan.FlashDrivePrep.Utilities;
   using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
   using Fenvivia.RealScan.Utilities;
   #endregion
   public partial class MainForm : Form
   {
      #region Methods
      #region Check Ini Filename Methods

         /// <summary>
         /// Tells whether a filename is already claimed for pulling by one of the two scanner
         /// models that are not selected. Each section value is split on commas into a filename at
         /// index 0 and a Y/N flag at index 1. A match needs the filename to equal the given one
         /// exactly and case-sensitively, and the flag to read Y in either case. For example, with
         /// 7878 selected and the 7884 flash entry "fw.bin,y", the file "fw.bin" returns true,
         /// while "FW.bin" or an entry "fw.bin,n" does not. The selected model's own entries are
         /// never compared, and an unknown selectedScanner returns false.
         /// </summary>
         protected bool CheckTheSameFileNameFromOtherClasses(string file)
         {
            // All six sections are read before the switch, whatever model is selected. Each must
            // be non-null, or this line and the five after it throw.
            string[] pull7878Firmware = active.FlashIdRealScan7878.PullFilenameAndFlag.Split(',');
            string[] pull7884Firmware = active.FlashIdRealScan7884.PullFilenameAndFlag.Split(',');
            string[] pull7874Firmware = active.FlashIdRealScan7874.PullFilenameAndFlag.Split(',');
               
            // Parameter entries use the same filename,flag layout as the firmware entries above.
            string[] pull7878Parameter = active.EepromIdRealScan7878.PullFilenameAndFlag.Split(',');
            string[] pull7884Parameter = active.EepromIdRealScan7884.PullFilenameAndFlag.Split(',');
            string[] pull7874Parameter = active.EepromIdRealScan7874.PullFilenameAndFlag.Split(',');
   
            // Index 0 always exists after Split, so these log lines work even on values without a
            // comma. Index 1 is read below only once the filename at index 0 has matched, because
            // && short-circuits.
            Logger.Log(Logger.Info, "File: " + file);
            Logger.Log(Logger.Info, "7878 Pull Firmware: " + pull7878Firmware[0]);
            Logger.Log(Logger.Info, "7884 Pull Firmware: " + pull7884Firmware[0]);
            Logger.Log(Logger.Info, "7874 Pull Firmware: " + pull7874Firmware[0]);
            Logger.Log(Logger.Info, "7878 Pull Parameters: " + pull7878Parameter[0]);
            Logger.Log(Logger.Info, "7884 Pull Parameters: " + pull7884Parameter[0]);
            Logger.Log(Logger.Info, "7874 Pull Parameters: " + pull7874Parameter[0]);   
   
            switch (selectedScanner)
            {
               case Scanner7878:
                  // Nothing is trimmed before comparing, so an entry written as "fw.bin, Y" yields
                  // the flag " Y", which does not equal "Y" and is treated as off.
                  if ((file.Equals(pull7884Firmware[0]) && pull7884Firmware[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7874Firmware[0]) && pull7874Firmware[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7884Parameter[0]) && pull7884Parameter[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7874Parameter[0]) && pull7874Parameter[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }
               // Reaching break means none of the four entries matched, so control falls to the
               // final return false.
               break;
               // With 7884 selected, the 7878 and 7874 entries are checked, firmware before
               // parameters, and the first hit returns true.
               case Scanner7884:
                  if ((file.Equals(pull7878Firmware[0]) && pull7878Firmware[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7874Firmware[0]) && pull7874Firmware[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7878Parameter[0]) && pull7878Parameter[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7874Parameter[0]) && pull7874Parameter[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }
               break;
               // With 7874 selected, the 7878 and 7884 entries are checked in the same order.
               case Scanner7874:
                  if ((file.Equals(pull7878Firmware[0]) && pull7878Firmware[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7884Firmware[0]) && pull7884Firmware[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7878Parameter[0]) && pull7878Parameter[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }

                  if ((file.Equals(pull7884Parameter[0]) && pull7884Parameter[1].ToUpper().Equals("Y")))
                  {
                     return true;
                  }
               break;
            }
            return false;
         }

         /// <summary>
         /// Checks the name typed for extracting parameters to the flash drive and updates
         /// pullParametersInvalid, the error provider and the two action buttons. The tests run in
         /// this order: not empty, accepted by IsValidBinfilename, no leading or trailing dot,
         /// alphanumeric, not a reserved Windows name, no clash with the firmware name, not already
         /// on the drive, not used by another model. The first failing test sets the flag true,
         /// disables both buttons and returns. When the checkbox is unchecked, the method writes
         /// only the divider and first log line and leaves the flag and buttons as they were.
         /// </summary>
         protected void ValidatePullParametersFilename()
         {
            Logger.WriteProcessDivider("ValidatePullParametersFilename()");
            Logger.Log(Logger.Info, "Validating parameters' filename for pulling ...", 1);

            if (pullParametersCheckBox.Checked)
            {
               Logger.Log(Logger.Info, "USER checked pull parameters checkbox.", 1);

               Logger.Log(Logger.Info, "Checking if textbox for firmware's filename is not empty ...", 1);
               // An empty box fails at once, before IsValidBinfilename sees it. The error provider
               // shows the message beside the text box.
               if (extractParameterFilenameTextBox.Text == String.Empty)
               {
                  Logger.Log(Logger.Info, "Textbox for parameters' filename is empty", 1);
                  Logger.Log(Logger.Warn, "Invalid bin filename. Filename must contain at least one character.", 1);
                  pullParametersInvalid = true;
                  Logger.Log(Logger.Info, "pullFirmwareInvalid = TRUE", 1);
                  parameterFilenameErrorProvider.SetError(extractParameterFilenameTextBox, "Invalid bin filename. Filename must contain at least one character.");
                  Logger.Log(Logger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                  prepFlashDriveButton.Enabled = false;
                  confirmChangesButton.Enabled = false;
                  Logger.Log(Logger.Info, "Buttons disabled.", 1);
                  return;
               }
               Logger.Log(Logger.Info, "Textbox for parameters' filename not empty", 1);

               Logger.Log(Logger.Info, "Checking if parameters' filename is a valid binary image(*.bin) ...", 1);
               // The finer tests below run only when this check passes. A failure goes to the else
               // branch, which shows one combined message listing all the rules.
               if (iniValidator.IsValidBinfilename(extractParameterFilenameTextBox.Text))
               {
                  Logger.Log(Logger.Info, "Parameters' filename is valid", 1);

                  Logger.Log(Logger.Info, "Checking if parameters' filename contains invalid characters, a reserved word, starts or ends with a dot, etc ...", 1);
                  // A name such as ".bin" or "params." is rejected here even if IsValidBinfilename
                  // accepted it.
                  if (extractParameterFilenameTextBox.Text.StartsWith(".") || extractParameterFilenameTextBox.Text.EndsWith("."))
                  {
                     Logger.Log(Logger.Warn, "Invalid bin filename. Filename must not start or ends with a dot.", 1);
                     pullParametersInvalid = true;
                     Logger.Log(Logger.Info, "pullParametersInvalid = TRUE", 1);
                     parameterFilenameErrorProvider.SetError(extractParameterFilenameTextBox, "Invalid bin filename. Filename must not start or ends with a dot.");
                     Logger.Log(Logger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                     prepFlashDriveButton.Enabled = false;
                     confirmChangesButton.Enabled = false;
                     Logger.Log(Logger.Info, "Buttons disabled.", 1);
                     return;
                  }

                  // Which characters pass is decided by TxtAlphaNumericStringIsValid, not by this
                  // method.
                  if (!filenameValidator.TxtAlphaNumericStringIsValid(extractParameterFilenameTextBox.Text))
                  {
                     Logger.Log(Logger.Warn, "Invalid bin filename. Filename must only contain alphanumeric characters.", 1);
                     pullParametersInvalid = true;
                     Logger.Log(Logger.Info, "pullParametersInvalid = TRUE", 1);
                     parameterFilenameErrorProvider.SetError(extractParameterFilenameTextBox, "Invalid bin filename. Filename must only contain alphanumeric characters.");
                     Logger.Log(Logger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                     prepFlashDriveButton.Enabled = false;
                     confirmChangesButton.Enabled = false;
                     Logger.Log(Logger.Info, "Buttons disabled.", 1);
                     return;
                  }

                  // CheckFileName returns true for a reserved name, so true here means the name is
                  // rejected.
                  if (reservedWord.CheckFileName(extractParameterFilenameTextBox.Text))
                  {
                     Logger.Log(Logger.Warn, "Invalid bin filename. Filename must not be a reserve name for Windows.", 1);
                     pullParametersInvalid = true;
                     Logger.Log(Logger.Info, "pullParametersInvalid = TRUE", 1);
                     parameterFilenameErrorProvider.SetError(extractParameterFilenameTextBox, "Invalid bin filename. Filename must not be a reserve name for Windows.");
                     Logger.Log(Logger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                     prepFlashDriveButton.Enabled = false;
                     confirmChangesButton.Enabled = false;
                     Logger.Log(Logger.Info, "Buttons disabled.", 1);
                     return;
                  }

                  // Equals is ordinal and case-sensitive, so "params.bin" against a firmware name
                  // "Params.bin" is not treated as a clash.
                  if (extractParameterFilenameTextBox.Text.Equals(extractFirmwareFilenameTextBox.Text))
                  {
                     // The same name counts as a clash only when firmware will also be pulled,
                     // since both files would then be written under that name. From here on,
                     // failures show a message box and empty the text box instead of using the
                     // error provider.
                     if (pullFirmwareCheckBox.Checked)
                     {
                        string msg = "Extract Parameters filename is the same as extract Firmware filename. \nTo prevent overwriting of files, please specify a different Parameters filename.";
                        Logger.Log(Logger.Warn, msg);
                        MessageBox.Show(this, msg,
                           "Parameters filename error",
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Warning);
                        // With the box emptied, the next validation pass fails at the empty-name
                        // test until a new name is typed.
                        extractParameterFilenameTextBox.Text = "";
                        pullParametersInvalid = true;
                        Logger.Log(Logger.Info, "pullParameterseInvalid = TRUE", 1);
                        Logger.Log(Logger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                        prepFlashDriveButton.Enabled = false;
                        confirmChangesButton.Enabled = false;
                        Logger.Log(Logger.Info, "Buttons disabled.", 1);
                  
                        return;
                     }
                     else
                     {
                        // When firmware pulling is unchecked, the same name is no clash: the
                        // flag is cleared and the flash-drive and other-model checks below still
                        // run for this name.
                        pullParametersInvalid = false;
                        Logger.Log(Logger.Info, "pullParametersInvalid = FALSE", 1);
                        parameterFilenameErrorProvider.SetError(extractParameterFilenameTextBox, "");
                     }

                  }

                  // The path is built by plain concatenation, so selectedFlashDrive must already
                  // end with a separator. For example, "E:\" plus "params.bin" gives
                  // "E:\params.bin".
                  if (File.Exists(FlashDriveDetectorForm.selectedFlashDrive + extractParameterFilenameTextBox.Text))
                  {
                     string msg = extractParameterFilenameTextBox.Text + " already exist in Flash Drive.\nTo prevent overwriting of files, please specify a different Parameters filename.";
                     Logger.Log(Logger.Warn, msg);
                     MessageBox.Show(this, msg,
                           "Parameters file already exist.",
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Warning);
                     extractParameterFilenameTextBox.Text = "";
                     pullParametersInvalid = true;
                     Logger.Log(Logger.Info, "pullParameterseInvalid = TRUE", 1);
                     Logger.Log(Logger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                     prepFlashDriveButton.Enabled = false;
                     confirmChangesButton.Enabled = false;
                     Logger.Log(Logger.Info, "Buttons disabled.", 1);
                  
                     return;
                  }

                  // The name is compared with the pull names of the other two models in the active
                  // INI, so two models cannot be set to write the same file on the drive.
                  if (CheckTheSameFileNameFromOtherClasses(extractParameterFilenameTextBox.Text))
                  {
                     string msg = "It seems that in other scanner configuration, [" + extractParameterFilenameTextBox.Text + "] is already used.\nTo prevent overwriting of files, please specify another filename.";
                     Logger.Log(Logger.Warn, msg);
                     MessageBox.Show(this, msg,
                           "Extract Parameters filename already used.",
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Warning);
                     extractParameterFilenameTextBox.Text = "";
                     pullParametersInvalid = true;
                     Logger.Log(Logger.Info, "pullFirmwareInvalid = TRUE", 1);
                     Logger.Log(Logger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                     prepFlashDriveButton.Enabled = false;
                     confirmChangesButton.Enabled = false;
                     Logger.Log(Logger.Info, "Buttons disabled.", 1);
               
                     return;
                  }


                  Logger.Log(Logger.Info, "Parameters' filename does not contain invalid characters, not a reserved word, and does not start or ends with a dot, etc ...", 1);
                  // All tests passed, so the flag and the error text are cleared.
                  pullParametersInvalid = false;
                  Logger.Log(Logger.Info, "pullParametersInvalid = FALSE", 1);
                  parameterFilenameErrorProvider.SetError(extractParameterFilenameTextBox, "");
                  // The prep button is enabled only when all four push and pull flags are false,
                  // so a failure recorded by another validator keeps it disabled.
                  // confirmChangesButton is left disabled on this path if an earlier failure
                  // turned it off.
                  if ((pushFirmwareInvalid) || (pushParametersInvalid) || (pullFirmwareInvalid) || (pullParametersInvalid))
                  {
                     prepFlashDriveButton.Enabled = false;
                     return;
                  }
                  else
                  {
                     Logger.Log(Logger.Info, "Enabling prepFlashDriveButton ...", 1);
                     prepFlashDriveButton.Enabled = true;
                     Logger.Log(Logger.Info, "Button enabled.", 1);
                     return;
                  }
               }
               else
               {
                  // This branch is reached when IsValidBinfilename rejects the name. Because the
                  // exact rule that failed is not known here, every naming rule is logged and
                  // shown at once.
                  Logger.Log(Logger.Warn, "Invalid bin filename. Parameters filename must end with '.bin' extension or at least one character before the file extension.", 1);
                  Logger.Log(Logger.Warn, "Parameters filename should not start or ends with a dot.", 1);
                  Logger.Log(Logger.Warn, "Parameters filename must only contain alphanumeric characters.", 1);
                  Logger.Log(Logger.Warn, "Parameters filename must not be a reserve name for Windows.", 1);
                  pullParametersInvalid = true;
                  parameterFilenameErrorProvider.SetError(extractParameterFilenameTextBox, "Invalid bin filename.\nParameter filename must end with '.bin' extension. \nor at least one character before the file extension.\nParameter filename should not start or ends with a dot.\nParameter filename must only contain alphanumeric characters.\nParameter filename must not be a reserve name for Windows.");
                  Logger.Log(Logger.Info, "Disabling buttons prepFlashDriveButton and confirmChangesButton ...", 1);
                  prepFlashDriveButton.Enabled = false;
                  confirmChangesButton.Enabled = false;
                  Logger.Log(Logger.Info, "Buttons disabled..", 1);
                  return;
               }
            }
         }


      #endregion Check Ini Filename Methods

      #region Validate Firmware and/or Parameters image Methods
         /// <summary>
         /// Returns true whenever any item is selected, whether or not pushing firmware is checked.
         /// </summary>
         protected bool IsFirmwareBinComboBoxSelectedItemValid()
         {
            if (firmwareBinComboBox.SelectedItem == null)
            {
               return(false);
            }
            else
            {
               return(true);
            }
         }

         /// <summary>
         /// Same test for the parameter combo box, and it also ignores the push checkbox.
         /// </summary>
         protected bool IsParameterBinComboBoxSelectedItemValid()
         {
            if (parameterBinComboBox.SelectedItem == null)
            {
               return(false);
            }
            else
            {
               return(true);
            }
         }
         /// <summary>
         /// Decides whether the push selections are complete and warns with one message if they are
         /// not. Each side is invalid only when its push checkbox is checked and its combo box has
         /// no selection; every other combination counts as valid, including unchecked with a
         /// leftover selection. For example, push firmware checked with nothing selected and push
         /// parameters unchecked gives firmwareIsValid false and parametersIsValid true, which
         /// shows the firmware-only warning and returns false.
         /// </summary>
         protected bool IsFirmwareAndParameterBinComboBoxSelectedItemValid()
         {
            bool firmwareIsValid, parametersIsValid;
            if ((pushFirmwareCheckBox.Checked) && (firmwareBinComboBox.SelectedItem != null))
            {
               firmwareIsValid = true;
            }
            else if ((pushFirmwareCheckBox.Checked == false) && (firmwareBinComboBox.SelectedItem != null))
            {
               firmwareIsValid = true;
            }
            else if ((pushFirmwareCheckBox.Checked == false) && (firmwareBinComboBox.SelectedItem == null))
            {
               firmwareIsValid = true;
            }
            else
            {
               // The prep button is disabled here before any message is shown, and it is not
               // re-enabled on the valid path.
               prepFlashDriveButton.Enabled = false;
               firmwareIsValid = false;
            }

            // The parameter side follows the same rule, driven by pushParametersCheckBox and
            // parameterBinComboBox.
            if ((pushParametersCheckBox.Checked) && (parameterBinComboBox.SelectedItem != null))
            {
               parametersIsValid = true;
            }
            else if ((pushParametersCheckBox.Checked == false) && (parameterBinComboBox.SelectedItem != null))
            {
               parametersIsValid = true;
            }
            else if ((pushParametersCheckBox.Checked == false) && (parameterBinComboBox.SelectedItem == null))
            {
               parametersIsValid = true;
            }
            else
            {
               prepFlashDriveButton.Enabled = false;
               parametersIsValid = false;
            }

            // The three failure branches pick the message that names exactly the missing
            // selections.
            if ((!firmwareIsValid) && (!parametersIsValid))
            {
               MessageBox.Show(this, "You must select Firmware and Parameter bin files if you intend to update scanner Firmware and Parameters.\nOtherwise, please uncheck the boxes.",
                  "Invalid Firmware and Parameter bin files.",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
               return(false);
            }
            else if ((!firmwareIsValid) && (parametersIsValid == true))
            {
               MessageBox.Show(this, "You must select Firmware bin file if you intend to update scanner Firmware. \nOtherwise, please uncheck the box.",
                  "Invalid Firmware bin file.",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
               return(false);
            }
            else if ((firmwareIsValid) && (!parametersIsValid))
            {
               MessageBox.Show(this, "You must select Parameter bin file if you intend to update scanner parameters. \nOtherwise, please uncheck the box.",
                  "Invalid Parameter bin file.",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
               return(false);
            }
            else
            {
                  return(true);
            }
         }


         /// <summary>
         /// Reads the pull flags set by the filename validators and shows a message naming the
         /// invalid ones. It does not look at the checkboxes or text boxes, so the answer reflects
         /// the last validation run. When both flags are false, it returns true without a message.
         /// </summary>
         protected bool IsFirmwareAndParameterBinTextBoxStringValid()
         {
              
            if ((pullFirmwareInvalid == true) && (pullParametersInvalid == true))
            {
               MessageBox.Show(this, "You must enter valid Firmware and Parameter bin filenames if you intend to extract scanner Firmware and Parameters.\nOtherwise, please uncheck the boxes.",
                  "Invalid Firmware and Parameter bin filenames.",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
               return(false);
            }
            else if ((pullFirmwareInvalid == true) && (pullParametersInvalid == false))
            {
               MessageBox.Show(this, "You must enter valid Firmware bin filename if you intend to extract scanner Firmware. \nOtherwise, please uncheck the box.",
                  "Invalid Firmware bin filename.",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
               return(false);
            }
            else if ((pullFirmwareInvalid == false) && (pullParametersInvalid == true))
            {
               MessageBox.Show(this, "You must enter valid Parameter bin filename if you intend to extract scanner parameters. \nOtherwise, please uncheck the box.",
                  "Invalid Parameter bin filename.",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
               return(false);
            }
            else
            {
               return(true);
            }
         }
      #endregion Validate Firmware and/or Parameters image filename length

      #region Others

         /// <summary>
         /// Scans the list in order and stops at the first equal entry, so an empty list returns
         /// false. String.Compare without options is culture-sensitive and case-sensitive, so
         /// "C:\a.bin" and "c:\A.BIN" count as different paths. A null list throws as soon as
         /// foreach starts.
         /// </summary>
         protected bool IsFilePathInListAlready(List<string> fileList, string filepath)
         {
            bool found = false;
            foreach (string filepathInList in fileList)
            {
               if ( (String.Compare(filepathInList, filepath) == 0))
               {
                  found = true;
                  break;
               }
            }
            return found;
         }
        
         /// <summary>
         /// Validate if the files stated in the source are the same
         /// </summary>
         protected bool IsTheSameFile(string filepath1, string filepath2)
         {
            // Only the two path strings are compared, using the same case-sensitive String.Compare
            // as above. No paths are resolved and the disk is not touched. Two nulls compare as
            // equal.
            bool found = false;

            if (String.Compare(filepath1, filepath2) == 0)
            {
               found = true;
            }
            else
            {
               found = false;
            }
            return found;
         }

         /// <summary>
         /// Evaluates if one of the scanner settings is enabled
         /// </summary>
         /// <returns>Returns true if one of the scanner settings is enabled, otherwise false</returns>
         public bool IsThereAtLeastOneSettingEnabled(FlashDriveIni active)
         {
            // Returns at the first enabled item. The order is the clone section, then each model's
            // flash push and pull values, then each model's EEPROM push and pull values. A null
            // active, or all sections null, yields false.
            bool isEnabled = false;

            if (active != null)
            {
               string filenameFlag = string.Empty;
               string filenameFlagSourceInList = string.Empty;

               string[] filenameAndFlagInList;

               if (active.CloneSection != null)
               {
                  if ( (active.CloneSection.FirmwareClone == true) || (active.CloneSection.EepromClone == true))
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.FlashIdRealScan7878 != null)
               {
                  // TrimFilenameAndFlag cleans the raw filename,flag value before it is split.
                  // Index 1 must exist, so a value without a comma throws here. The flag word is
                  // turned into a bool by ConvertYesOrNoToBool.
                  filenameFlag = iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7878.PushFilenameAndFlag);
                  Trace.WriteLine("FlashID00 Section> pushFilenameAndFlag = " + filenameFlag);
                  filenameAndFlagInList = filenameFlag.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               // The pull value of the same section is checked in its own null-guarded block,
               // after the push value.
               if (active.FlashIdRealScan7878 != null)
               {
                  filenameFlagSourceInList = iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7878.PullFilenameAndFlag);
                  Trace.WriteLine("FlashID00 Section> pullFilenameAndFlag = " + filenameFlagSourceInList);
                  filenameAndFlagInList = filenameFlagSourceInList.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }

               }

               // The 7884 and 7874 flash sections follow, each checking its push value before its
               // pull value.
               if (active.FlashIdRealScan7884 != null)
               {
                  filenameFlag = iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7884.PushFilenameAndFlag);
                  Trace.WriteLine("FlashID01 Section> pushFilenameAndFlag = " + filenameFlag);
                  filenameAndFlagInList = filenameFlag.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.FlashIdRealScan7884 != null)
               {
                  filenameFlagSourceInList = iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7884.PullFilenameAndFlag);
                  Trace.WriteLine("FlashID01 Section> pullFilenameAndFlag = " + filenameFlagSourceInList);
                  filenameAndFlagInList = filenameFlagSourceInList.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.FlashIdRealScan7874 != null)
               {
                  filenameFlag = iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7874.PushFilenameAndFlag);
                  Trace.WriteLine("FlashID02 Section> pushFilenameAndFlag = " + filenameFlag);
                  filenameAndFlagInList = filenameFlag.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.FlashIdRealScan7874 != null)
               {
                  filenameFlagSourceInList = iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7874.PullFilenameAndFlag);
                  Trace.WriteLine("FlashID02 Section> pullFilenameAndFlag = " + filenameFlagSourceInList);
                  filenameAndFlagInList = filenameFlagSourceInList.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }
               // EEPROM sections are checked only after all three flash sections have found
               // nothing enabled.
               if ( active.EepromIdRealScan7878 != null)
               {
                  filenameFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7878.PushFilenameAndFlag);
                  Trace.WriteLine("EEPROMID00 Section> pushFilenameAndFlag = " + filenameFlag);
                  filenameAndFlagInList = filenameFlag.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.EepromIdRealScan7878 != null)
               {
                  filenameFlagSourceInList = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7878.PullFilenameAndFlag);
                  Trace.WriteLine("EEPROMID00 Section> pullFilenameAndFlag = " + filenameFlagSourceInList);
                  filenameAndFlagInList = filenameFlagSourceInList.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.EepromIdRealScan7884 != null)
               {
                  filenameFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7884.PushFilenameAndFlag);
                  Trace.WriteLine("EEPROMID01 Section> pushFilenameAndFlag = " + filenameFlag);
                  filenameAndFlagInList = filenameFlag.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.EepromIdRealScan7884 != null)
               {
                  filenameFlagSourceInList = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7884.PullFilenameAndFlag);
                  Trace.WriteLine("EEPROMID01 Section> pullFilenameAndFlag = " + filenameFlagSourceInList);
                  filenameAndFlagInList = filenameFlagSourceInList.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.EepromIdRealScan7874 != null)
               {
                  filenameFlag = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7874.PushFilenameAndFlag);
                  Trace.WriteLine("EEPROMID02 Section> pushFilenameAndFlag = " + filenameFlag);
                  filenameAndFlagInList = filenameFlag.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }

               if (active.EepromIdRealScan7874 != null)
               {
                  filenameFlagSourceInList = iniValidator.TrimFilenameAndFlag(active.EepromIdRealScan7874.PullFilenameAndFlag);
                  Trace.WriteLine("EEPROMID02 Section> pullFilenameAndFlag = " + filenameFlagSourceInList);
                  filenameAndFlagInList = filenameFlagSourceInList.Split(",".ToCharArray());
                  if (ConvertYesOrNoToBool(filenameAndFlagInList[1]) == true)
                  {
                     isEnabled = true;
                     return isEnabled;
                  }
               }
            }

            return isEnabled;
         }

         /// <summary>
         /// Evaluates if the Cloning feature is enabled
         /// </summary>
         /// <returns>Returns true if firmware or EEPROM cloning is enabled in the Clone section, otherwise false</returns>
         public bool IsScannerCloningEnabled(FlashDriveIni active)
         {
            // Unlike IsThereAtLeastOneSettingEnabled, this method does not test active for null,
            // so callers must pass a loaded FlashDriveIni. A missing Clone section counts as
            // disabled.
            if (active.CloneSection != null)
            {
               if (active.CloneSection.FirmwareClone == true || active.CloneSection.EepromClone == true)
               {
                  return true;
               }
            }
            return false;
         }

         /// <summary>
         /// Evaluates if the Dump feature is enabled
         /// </summary>
         /// <returns>Returns true if the DUMP section exists, otherwise false</returns>
         protected bool IsDumpEnabled(FlashDriveIni active)
         {
            // Only the presence of the DUMP section matters, and none of its values are read. A
            // null active throws here.
            if (active.DumpSection != null)
            {
               return true;
            }
            
            return false;
         }
      #endregion




		private void exitButton_Click(object sender, EventArgs e)
		{
			// Builds closing arguments with CloseReason.UserClosing and Cancel already set to
			// true, then calls MainForm_FormClosing directly. This method never calls Close
			// itself, so whatever happens next is up to that handler.
			FormClosingEventArgs formClosing = new FormClosingEventArgs(CloseReason.UserClosing, true);
         MainForm_FormClosing(sender, formClosing);
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// The using block disposes the about box once the modal ShowDialog returns.
			using (AboutBox aboutForm = new AboutBox())
			{
				aboutForm.ShowDialog();
			}
		}
      
		private void browseOrAddFirmwareBinButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Title, filter and default name are set again before each showing, so the dialog
				// always offers only .bin files.
				openFirmwareDialog.Title = "Select Firmware image to add in the list...";
				openFirmwareDialog.Filter = "FENVIVIA Firmware files (*.bin)|*.bin";
				openFirmwareDialog.FileName = "FENVIVIA-Firmware.bin";
				if (openFirmwareDialog.ShowDialog() == DialogResult.OK)
				{
					// A read-only image has its attributes set to normal before it is added. Both
					// branches then add the same path to the combo box.
					if ((System.IO.File.GetAttributes(openFirmwareDialog.FileName) & FileAttributes.ReadOnly) != 0)
					{
						FilePropertyUtilities.ModifyFileAttrToNormal(openFirmwareDialog.FileName);
						AddFirmwareBinfileInComboBox(openFirmwareDialog.FileName);
					}
					else
					{
						AddFirmwareBinfileInComboBox(openFirmwareDialog.FileName);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from reading or changing the attributes or from adding the file is
				// shown with its message, using its source as the caption.
				MessageBox.Show(this, ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
      #endregion
	}
}
