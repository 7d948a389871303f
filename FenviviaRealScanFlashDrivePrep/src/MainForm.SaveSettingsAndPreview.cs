/*
 * Saves the form's firmware and parameter choices into the shared active configuration for one
 * scanner model, and refreshes that model's preview icons to match. Save7884 and Save7874 read the
 * same form controls. They write override flags and "filename,flag" strings into the model's flash
 * and EEPROM entries, and pick a Preview state for each icon through PreviewFirmwareState and
 * PreviewParameterState. PreviewScannerImage then colours or grays the model's images and calls
 * PositionNavigator. Each save ends by passing active to the profiler's CleanAndCopyConfiguration,
 * which fills userFlashDriveConfiguration through its ref argument, and only then shows the
 * optional dialog.
 */
using System.Windows.Forms;

using Fenvivia.RealScan.Utilities;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    /// <summary>
    /// Class contains all the events for the main form for flash drive prep application
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Save the current scanner settings to the internal working configuration
        /// </summary>
        /// <param name="profiler">FenviviaRealScanIniProfiler class</param>
        /// <param name="prompt">True to see prompt</param>
        protected void Save7884(FenviviaRealScanIniProfiler profiler, bool prompt)
        {
            // Both flags come from the checkboxes alone, before any null check, and only
            // PreviewScannerImage near the end uses them. Either push or pull counts, so push off
            // with pull on still yields true and a coloured package icon.
            bool firmwareChecked                    = false;
            bool parameterChecked                   = false;

            if (this.pushFirmwareCheckBox.Checked   == true ||
                this.pullFirmwareCheckBox.Checked   == true) {
                firmwareChecked      = true;
            }

            // The parameter pair follows the same rule: parameterChecked stays false only when
            // both pushParameters and pullParameters are unchecked, and that later grays the brick
            // icon.
            if (this.pushParametersCheckBox.Checked == true ||
                this.pullParametersCheckBox.Checked == true) {
                parameterChecked     = true;
            }


            // Nothing in active is written until the null checks below.
            Logger.Log(Logger.Info, "Saving scanner 7884 settings in memory ...");

            Logger.Log(Logger.Info, "Validating 7884 flash id ...");
            // When the 7884 flash id (or EEPROM id) is null, none of its values is stored and its
            // firmware (or parameter) icon does not change. The scanner image, the configuration
            // copy and the prompt below still run.
            if (active.FlashIdRealScan7884 != null)
            {
                // Both override values are copied from checkbox state on every save, so an
                // unchecked box stores false rather than keeping an earlier true.
                Logger.Log(Logger.Info, "Setting flash overrides ...");

                // set flash override checkbox on the form data holder
                active.FlashIdRealScan7884.FlashOverride = this.flashOverrideCheckBox.Checked;

                Logger.Log(Logger.Info, "Flash overrides set.");

                Logger.Log(Logger.Info, "Setting section overrides ...");

                // set section override combobox on the form data holder
                active.FlashIdRealScan7884.SectionOverride = this.sectionOverrideCheckBox.Checked;

                Logger.Log(Logger.Info, "Section overrides set.");

                // Process firmware collection combo box                
                Logger.Log(Logger.Info, "Checking 7884 firmware for selected binary image (*.bin) file ...");

                // Is there a valid criteria?
                if (this.firmwareBinComboBox.SelectedItem == null)
                {
                    // With no .bin file chosen, the stored value begins with the comma: push
                    // checked gives "," followed by the converted flag. This branch sets no icon;
                    // the pull block below still sets one.
                    Logger.Log(Logger.Info, "No item selected.");

                    Logger.Log(Logger.Info, "Setting push filename and flag ...");

                    // set push filename and flag to empty string
                    active.FlashIdRealScan7884.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(this.pushFirmwareCheckBox.Checked);

                    Logger.Log(Logger.Info, "Push Filename: " + string.Empty + " Flag: " + ConvertBoolToYesOrNo(this.pushFirmwareCheckBox.Checked));
                }
                else
                {
                    // The selected item's ToString text becomes the filename part. An item
                    // "fw.bin" with push checked stores "fw.bin," followed by the converted flag.
                    // With push unchecked the name is still stored, followed by the unchecked
                    // flag.
                    Logger.Log(Logger.Info, "Selected item: " + this.firmwareBinComboBox.SelectedItem);

                    // set push filename and flag
                    active.FlashIdRealScan7884.PushFilenameAndFlag = this.firmwareBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(this.pushFirmwareCheckBox.Checked);

                    Logger.Log(Logger.Info, "Pushed 7884 firmware filename and flag=" + this.firmwareBinComboBox.SelectedItem + "," + ConvertBoolToYesOrNo(this.pushFirmwareCheckBox.Checked));

                    // This icon choice is provisional: the pull block below always calls
                    // PreviewFirmwareState again for Scanner7884, so its result is the one left on
                    // screen.
                    if (pushFirmwareCheckBox.Checked == true) {
                        PreviewFirmwareState(Scanner7884, Preview.Update);
                    } else {
                        PreviewFirmwareState(Scanner7884, Preview.Default);
                    }
                }

                // Process pull firmware section...
                Logger.Log(Logger.Info, "Pulling 7884 firmware ...");

                // The pull filename is taken from the text box exactly as typed; an empty box
                // stores just the comma and flag.
                Logger.Log(Logger.Info, "Extracting firmware filename from textbox ...");

                // set the value for pull firmware filename and flag
                active.FlashIdRealScan7884.PullFilenameAndFlag = this.extractFirmwareFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(this.pullFirmwareCheckBox.Checked);

                Logger.Log(Logger.Info, "Pulled 7884 firmware filename and flag = " + this.extractFirmwareFilenameTextBox.Text + ", " + ConvertBoolToYesOrNo(this.pullFirmwareCheckBox.Checked));

                // Pull takes priority over push for the final icon: both checked ends as Extract,
                // push only ends as Update, and neither ends as Default. In the else branch pull
                // is already unchecked, so the result there depends on push alone.
                if (pullFirmwareCheckBox.Checked == true) {
                    PreviewFirmwareState(Scanner7884, Preview.Extract);
                } else  {
                    if (pullFirmwareCheckBox.Checked == false && pushFirmwareCheckBox.Checked == true) {
                        PreviewFirmwareState(Scanner7884, Preview.Update);
                    } else {
                        PreviewFirmwareState(Scanner7884, Preview.Default);
                    }
                }
            }

            // The EEPROM entry is checked on its own, as a flash entry may come without it.
            if (active.EepromIdRealScan7884 != null)
            {
                // Process parameter collection combo box
                Logger.Log(Logger.Info, "Checking 7884 parameters for selected binary image (*.bin) file ...");

                // Is there a valid criteria?
                if (this.parameterBinComboBox.SelectedItem == null)
                {
                    // Parameters follow the firmware layout but read the parameter combo box,
                    // checkboxes and text box, and write to the EEPROM entry. The flash and
                    // section override values belong to the flash entry only.
                    Logger.Log(Logger.Info, "No item selected.");

                    Logger.Log(Logger.Info, "Setting push filename and flag ...");

                    // set push filename and flag to empty string
                    active.EepromIdRealScan7884.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(this.pushParametersCheckBox.Checked);

                    Logger.Log(Logger.Info, "Push Filename: " + string.Empty + " Flag: " + ConvertBoolToYesOrNo(this.pushParametersCheckBox.Checked));
                }
                else
                {
                    // SelectedItem is known to be non-null in this branch, so ToString below is
                    // not called on null.
                    Logger.Log(Logger.Info, "Selected item: " + this.parameterBinComboBox.SelectedItem);

                    // set filename and flag
                    active.EepromIdRealScan7884.PushFilenameAndFlag = this.parameterBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(this.pushParametersCheckBox.Checked);

                    Logger.Log(Logger.Info, "Pushed 7884 parameters filename and flag = " + this.parameterBinComboBox.SelectedItem + ", " + ConvertBoolToYesOrNo(this.pushParametersCheckBox.Checked));

                    // As with firmware, the pull block's PreviewParameterState call just below
                    // replaces this choice.
                    if (pushParametersCheckBox.Checked == true) {
                        PreviewParameterState(Scanner7884, Preview.Update);
                    } else {
                        PreviewParameterState(Scanner7884, Preview.Default);
                    }
                }

                // Process pull parameters section...
                Logger.Log(Logger.Info, "Pulling 7884 parameters ...");

                // The parameter pull filename has its own text box, separate from the firmware
                // one, so the two pulls can name different files.
                Logger.Log(Logger.Info, "Extracting parameters filename from textbox ...");

                // set the value for pull parameters filename and flag
                active.EepromIdRealScan7884.PullFilenameAndFlag = this.extractParameterFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(this.pullParametersCheckBox.Checked);

                Logger.Log(Logger.Info, "Pulled 7884 parameters filename and flag = " + this.extractParameterFilenameTextBox.Text + ", " + ConvertBoolToYesOrNo(this.pullParametersCheckBox.Checked));

                // Final parameter icon, for example: push on and pull off gives Update; pull on
                // gives Extract whatever push is; both off gives Default.
                if (pullParametersCheckBox.Checked == true) {
                    PreviewParameterState(Scanner7884, Preview.Extract);
                } else {
                    if (pullParametersCheckBox.Checked == false && pushParametersCheckBox.Checked == true) {
                        PreviewParameterState(Scanner7884, Preview.Update);
                    } else {
                        PreviewParameterState(Scanner7884, Preview.Default);
                    }
                }
            }

            // This runs outside the null checks, so the scanner image reflects the checkboxes even
            // if nothing was stored.
            PreviewScannerImage(Scanner7884, firmwareChecked, parameterChecked);

            // This copy comes after all writes and preview calls, so it includes every value
            // stored into active above. It runs even when both entries were null and nothing was
            // stored.
            Logger.Log(Logger.Info, "Creating a clean user flash drive configuration ...");

            // Create an exact clean copy of the current flash drive settings made in the form that will allow
            // a user who is operating the application to preserve the settings and work with multiple scanner settings.
            profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
            // Nothing here checks the outcome of the copy, so the success messages below are
            // logged unless a call above throws.
            Logger.Log(Logger.Info, "New clean flash drive configuration successfully created.");

            Logger.Log(Logger.Info, "7884 Settings successfully saved!");

            // display message box dialog
            if (prompt == true)
            {
                // Passing this as owner ties the dialog to the form. With prompt false the save
                // completes with logging only.
                MessageBox.Show(this, "7884 Settings successfully saved!", "7884 settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Save the current scanner settings to the internal working configuration
        /// </summary>
        /// <param name="profiler">FenviviaRealScanIniProfiler class</param>
        /// <param name="prompt">True to see prompt</param>
        protected void Save7874(FenviviaRealScanIniProfiler profiler, bool prompt)
        {
            // Mirrors Save7884 step for step but writes to the 7874 flash and EEPROM entries and
            // passes Scanner7874 to every preview call. A change to the rules in one method has to
            // be repeated in the other.
            bool firmwareChecked                    = false;
            bool parameterChecked                   = false;

            if (this.pushFirmwareCheckBox.Checked   == true ||
                this.pullFirmwareCheckBox.Checked   == true) {
                firmwareChecked                     = true;
            }

            if (this.pushParametersCheckBox.Checked == true ||
                this.pullParametersCheckBox.Checked == true) {
                parameterChecked                    = true;
            }

            Logger.Log(Logger.Info, "Saving scanner 7874 settings in memory ...");

            Logger.Log(Logger.Info, "Validating 7874 flash id ...");
            // When the 7874 flash id (or EEPROM id) is null, none of its values is stored and its
            // firmware (or parameter) icon does not change. The scanner image, the configuration
            // copy and the prompt below still run.
            if (active.FlashIdRealScan7874 != null)
            {
                // Both save methods read the same controls. Saving 7874 right after 7884 therefore
                // stores the same override, filename and flag values in both models' entries,
                // unless the controls change between the calls.
                Logger.Log(Logger.Info, "Setting flash overrides ...");

                // set flash override checkbox on the form data holder
                active.FlashIdRealScan7874.FlashOverride = this.flashOverrideCheckBox.Checked;

                Logger.Log(Logger.Info, "Flash overrides set.");

                Logger.Log(Logger.Info, "Setting section overrides ...");

                // set section override combobox on the form data holder
                active.FlashIdRealScan7874.SectionOverride = this.sectionOverrideCheckBox.Checked;

                Logger.Log(Logger.Info, "Section overrides set.");

                // Process firmware collection combo box                
                Logger.Log(Logger.Info, "Checking 7874 firmware for selected binary image (*.bin) file ...");

                // Is there a valid criteria?
                if (this.firmwareBinComboBox.SelectedItem == null)
                {
                    // No selection stores an empty filename before the comma and sets no icon
                    // here; the pull block decides the firmware icon.
                    Logger.Log(Logger.Info, "No item selected.");

                    Logger.Log(Logger.Info, "Setting push filename and flag ...");

                    // set push filename and flag to empty string
                    active.FlashIdRealScan7874.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(this.pushFirmwareCheckBox.Checked);

                    Logger.Log(Logger.Info, "Push Filename: " + string.Empty + " Flag: " + ConvertBoolToYesOrNo(this.pushFirmwareCheckBox.Checked));
                }
                else
                {
                    // The null check above keeps this branch from calling ToString on a missing
                    // selection; the item text is stored unmodified.
                    Logger.Log(Logger.Info, "Selected item: " + this.firmwareBinComboBox.SelectedItem);

                    // set push filename and flag
                    active.FlashIdRealScan7874.PushFilenameAndFlag = this.firmwareBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(this.pushFirmwareCheckBox.Checked);

                    Logger.Log(Logger.Info, "Pushed 7874 firmware filename and flag=" + this.firmwareBinComboBox.SelectedItem + "," + ConvertBoolToYesOrNo(this.pushFirmwareCheckBox.Checked));

                    if (pushFirmwareCheckBox.Checked == true) {
                        PreviewFirmwareState(Scanner7874, Preview.Update);
                    } else {
                        PreviewFirmwareState(Scanner7874, Preview.Default);
                    }
                }

                // Process pull firmware section...
                Logger.Log(Logger.Info, "Pulling 7874 firmware ...");

                Logger.Log(Logger.Info, "Extracting firmware filename from textbox ...");

                // set the value for pull firmware filename and flag
                active.FlashIdRealScan7874.PullFilenameAndFlag = this.extractFirmwareFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(this.pullFirmwareCheckBox.Checked);

                Logger.Log(Logger.Info, "Pulled 7874 firmware filename and flag = " + this.extractFirmwareFilenameTextBox.Text + ", " + ConvertBoolToYesOrNo(this.pullFirmwareCheckBox.Checked));

                // Same priority as for 7884: a checked pull box always ends as Extract; otherwise
                // push alone chooses between Update and Default.
                if (pullFirmwareCheckBox.Checked == true) {
                    PreviewFirmwareState(Scanner7874, Preview.Extract);
                } else {
                    if (pullFirmwareCheckBox.Checked == false && pushFirmwareCheckBox.Checked == true ) {
                        PreviewFirmwareState(Scanner7874, Preview.Update);
                    } else {
                        PreviewFirmwareState(Scanner7874, Preview.Default);
                    }
                }
            }

            // The EEPROM entry is checked on its own, as a flash entry may come without it.
            if (active.EepromIdRealScan7874 != null)
            {
                // Process parameter collection combo box
                Logger.Log(Logger.Info, "Checking 7874 parameters for selected binary image (*.bin) file ...");

                // Is there a valid criteria?
                if (this.parameterBinComboBox.SelectedItem == null)
                {
                    // As for firmware, a missing parameter selection leaves the filename part
                    // empty and leaves the icon to the pull block below.
                    Logger.Log(Logger.Info, "No item selected.");

                    Logger.Log(Logger.Info, "Setting push filename and flag ...");

                    // set push filename and flag to empty string
                    active.EepromIdRealScan7874.PushFilenameAndFlag = string.Empty + "," + ConvertBoolToYesOrNo(this.pushParametersCheckBox.Checked);

                    Logger.Log(Logger.Info, "Push Filename: " + string.Empty + " Flag: " + ConvertBoolToYesOrNo(this.pushParametersCheckBox.Checked));
                }
                else 
                {
                    Logger.Log(Logger.Info, "Selected item: " + this.parameterBinComboBox.SelectedItem);

                    // set filename and flag
                    active.EepromIdRealScan7874.PushFilenameAndFlag = this.parameterBinComboBox.SelectedItem.ToString() + "," + ConvertBoolToYesOrNo(this.pushParametersCheckBox.Checked);

                    Logger.Log(Logger.Info, "Pushed 7874 parameters filename and flag = " + this.parameterBinComboBox.SelectedItem + ", " + ConvertBoolToYesOrNo(this.pushParametersCheckBox.Checked));

                    if (pushParametersCheckBox.Checked == true) {
                        PreviewParameterState(Scanner7874, Preview.Update);
                    } else {
                        PreviewParameterState(Scanner7874, Preview.Default);
                    }
                }

                // Process pull parameters section...
                Logger.Log(Logger.Info, "Pulling 7874 parameters ...");

                // Unlike the push filename, the pull filename is free text. It is stored even when
                // pull is unchecked, paired with the unchecked flag.
                Logger.Log(Logger.Info, "Extracting parameters filename from textbox ...");

                // set the value for pull parameters filename and flag
                active.EepromIdRealScan7874.PullFilenameAndFlag = this.extractParameterFilenameTextBox.Text + "," + ConvertBoolToYesOrNo(this.pullParametersCheckBox.Checked);

                Logger.Log(Logger.Info, "Pulled 7874 parameters filename and flag = " + this.extractParameterFilenameTextBox.Text + ", " + ConvertBoolToYesOrNo(this.pullParametersCheckBox.Checked));

                // Final parameter icon for 7874, for example: pull off and push on gives Update;
                // both off gives Default.
                if (pullParametersCheckBox.Checked == true) {
                    PreviewParameterState(Scanner7874, Preview.Extract);
                } else {
                    if (pullParametersCheckBox.Checked == false && pushParametersCheckBox.Checked == true ) {
                        PreviewParameterState(Scanner7874, Preview.Update);
                    } else {
                        PreviewParameterState(Scanner7874, Preview.Default);
                    }
                }
            }

            // This runs outside the null checks, so the scanner image reflects the checkboxes even
            // if nothing was stored.
            PreviewScannerImage(Scanner7874, firmwareChecked, parameterChecked);

            // As in Save7884, the copy runs last, after every value has been written to active and
            // every preview has been refreshed.
            Logger.Log(Logger.Info, "Creating a clean user flash drive configuration ...");

            // Create an exact clean copy of the current flash drive settings made in the form that will allow
            // a user who is operating the application to preserve the settings and work with multiple scanner settings.
            profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
            Logger.Log(Logger.Info, "New clean flash drive configuration successfully created.");

            Logger.Log(Logger.Info, "7874 Settings successfully saved!");

            // display message box dialog
            if (prompt == true)
            {
                // Shown only when prompt is true; the log lines above run either way.
                MessageBox.Show(this, "7874 Settings successfully saved!", "7874 settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Sets one firmware status picture box, chosen by the scanner key, to one of three images
        /// by state. Default loads the status image, Update the arrow_down image and Extract the
        /// arrow_up image. Only Update and Extract set a tooltip, so after a return to Default the
        /// box keeps whichever tooltip it had last. A key or state that matches no case changes
        /// nothing.
        /// </summary>
        protected void PreviewFirmwareState(string scanner, Preview state)
        {
            // The key is compared exactly against the string constants Scanner7878, Scanner7884
            // and Scanner7874; the save methods in this file pass only the last two.
            switch (scanner) {
                case Scanner7878:
                switch (state) {
                    case Preview.Default:
                        LoadGeneralResourceImage(Fw78DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
                        break;
                    case Preview.Update:
                        LoadGeneralResourceImage(Fw78DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_down.png");
                        this.flashDrivePrepTooltip.SetToolTip(Fw78DownloadPictureBox, "Update 7878 Firmware...");
                        break;
                    case Preview.Extract:
                        LoadGeneralResourceImage(Fw78DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_up.png");
                        this.flashDrivePrepTooltip.SetToolTip(Fw78DownloadPictureBox, "Extract 7878 Firmware...");
                        break;
                }
                // This break leaves the outer case; the breaks inside only leave the inner switch
                // on state.
                break;
                case Scanner7884:
                switch (state) {
                    case Preview.Default:
                        LoadGeneralResourceImage(Fw84DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
                        break;
                    case Preview.Update:
                        LoadGeneralResourceImage(Fw84DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_down.png");
                        this.flashDrivePrepTooltip.SetToolTip(Fw84DownloadPictureBox, "Update 7884 Firmware...");
                        break;
                    case Preview.Extract:
                        LoadGeneralResourceImage(Fw84DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_up.png");
                        this.flashDrivePrepTooltip.SetToolTip(Fw84DownloadPictureBox, "Extract 7884 Firmware...");
                        break;
                }
                break;
                case Scanner7874:
                switch (state) {
                    case Preview.Default:
                        LoadGeneralResourceImage(Fw74DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
                        break;
                    case Preview.Update:
                        LoadGeneralResourceImage(Fw74DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_down.png");
                        this.flashDrivePrepTooltip.SetToolTip(Fw74DownloadPictureBox, "Update 7874 Firmware...");
                        break;
                    case Preview.Extract:
                        LoadGeneralResourceImage(Fw74DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_up.png");
                        this.flashDrivePrepTooltip.SetToolTip(Fw74DownloadPictureBox, "Extract 7874 Firmware...");
                        break;
                }
                break;
            }
        }


        /// <summary>
        /// Applies the same state-to-image mapping as PreviewFirmwareState to the parameter picture
        /// boxes, with tooltips that say Parameters instead of Firmware. Keeping the icons
        /// consistent means editing the two methods together.
        /// </summary>
        protected void PreviewParameterState(string scanner, Preview state)
        {
            // An unknown key matches no case, leaving all parameter icons and tooltips as they
            // were.
            switch (scanner) {
                case Scanner7878:
                switch (state) {
                    case Preview.Default:
                        LoadGeneralResourceImage(Pm78DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
                        break;
                    case Preview.Update:
                        LoadGeneralResourceImage(Pm78DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_down.png");
                        this.flashDrivePrepTooltip.SetToolTip(Pm78DownloadPictureBox, "Update 7878 Parameters...");
                        break;
                    case Preview.Extract:
                        LoadGeneralResourceImage(Pm78DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_up.png");
                        this.flashDrivePrepTooltip.SetToolTip(Pm78DownloadPictureBox, "Extract 7878 Parameters...");
                        break;
                }
                break;
                case Scanner7884:
                switch (state) {
                    case Preview.Default:
                        LoadGeneralResourceImage(Pm84DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
                        break;
                    case Preview.Update:
                        LoadGeneralResourceImage(Pm84DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_down.png");
                        this.flashDrivePrepTooltip.SetToolTip(Pm84DownloadPictureBox, "Update 7884 Parameters...");
                        break;
                    case Preview.Extract:
                        LoadGeneralResourceImage(Pm84DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_up.png");
                        this.flashDrivePrepTooltip.SetToolTip(Pm84DownloadPictureBox, "Extract 7884 Parameters...");
                        break;
                }
                break;
                case Scanner7874:
                switch (state) {
                    case Preview.Default:
                        LoadGeneralResourceImage(Pm74DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.status.png");
                        break;
                    case Preview.Update:
                        LoadGeneralResourceImage(Pm74DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_down.png");
                        this.flashDrivePrepTooltip.SetToolTip(Pm74DownloadPictureBox, "Update 7874 Parameters...");
                        break;
                    case Preview.Extract:
                        LoadGeneralResourceImage(Pm74DownloadPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.arrow_up.png");
                        this.flashDrivePrepTooltip.SetToolTip(Pm74DownloadPictureBox, "Extract 7874 Parameters...");
                        break;
                }
                break;
            }
        }


        /// <summary>
        /// Sets three images for one scanner from two flags. The package icon is coloured when
        /// highLightFirmware is true, the brick icon when highLightParameters is true, and the
        /// scanner photo when either is. For example, firmware true with parameters false gives a
        /// coloured package, a gray brick and the coloured photo. Only both false loads the gray
        /// photo.
        /// </summary>
        protected void PreviewScannerImage(string scanner, bool highLightFirmware, bool highLightParameters)
        {
            switch (scanner) {
                case Scanner7878:
                // At least one flag is true here, so the coloured jpg photo is always loaded, and
                // each icon is coloured or grayed by its own flag.
                if (highLightFirmware == true || highLightParameters == true) {
                    if (highLightFirmware == true) {
                        LoadGeneralResourceImage(Fw78PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package.png");
                    } else {
                        LoadGeneralResourceImage(Fw78PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
                    }

                    if (highLightParameters == true) {
                        LoadGeneralResourceImage(Pm78PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick.png");
                    } else {
                        LoadGeneralResourceImage(Pm78PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
                    }

                    LoadGeneralResourceImage(Scanner78PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7878_100x73.jpg");
                }
                else { // load all as gray 
                    // Both flags are false in this branch, so these tests always pass and every
                    // image loaded is a gray variant.
                    if (highLightFirmware == false) {
                        LoadGeneralResourceImage(Fw78PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
                    }

                    if (highLightParameters == false) {
                        LoadGeneralResourceImage(Pm78PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
                    }

                    LoadGeneralResourceImage(Scanner78PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7878_100x73_gray3.png");
                }

                // PositionNavigator runs after the images for the matched scanner in either
                // branch; an unmatched key skips both the images and this call.
                PositionNavigator(Scanner7878);
                break;
                case Scanner7884:
                if (highLightFirmware == true || highLightParameters == true) {
                    if (highLightFirmware == true) {
                        LoadGeneralResourceImage(Fw84PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package.png");
                    } else {
                        LoadGeneralResourceImage(Fw84PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
                    }

                    if (highLightParameters == true) {
                        LoadGeneralResourceImage(Pm84PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick.png");
                    } else {
                        LoadGeneralResourceImage(Pm84PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
                    }
                
                    LoadGeneralResourceImage(Scanner84PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7884_100x73.jpg");
                }
                else  { // load all as gray
                    if (highLightFirmware == false) {
                        LoadGeneralResourceImage(Fw84PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
                    }

                    if (highLightParameters == false) {
                        LoadGeneralResourceImage(Pm84PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
                    }
                
                    LoadGeneralResourceImage(Scanner84PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7884_100x73_gray3.png");
                }

                // Same ordering for 7884: the images load first, then PositionNavigator runs with
                // the same key.
                PositionNavigator(Scanner7884);
                break;
                case Scanner7874:
                if (highLightFirmware == true || highLightParameters == true) {
                    if (highLightFirmware == true) {
                        LoadGeneralResourceImage(Fw74PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package.png");
                    } else {
                        LoadGeneralResourceImage(Fw74PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
                    }

                    if (highLightParameters == true) {
                        LoadGeneralResourceImage(Pm74PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick.png");
                    }
                    else {
                        LoadGeneralResourceImage(Pm74PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
                    }
                
                    LoadGeneralResourceImage(Scanner74PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7874_100x73.jpg");
                }
                else  { // load all as gray
                    // Gray branch for 7874: the package, brick and photo all switch to their gray
                    // variants.
                    if (highLightFirmware == false) {
                        LoadGeneralResourceImage(Fw74PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.package_gray2.png");
                    }

                    if (highLightParameters == false) {
                        LoadGeneralResourceImage(Pm74PictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.brick_gray2.png");
                    }

                    LoadGeneralResourceImage(Scanner74PreviewPictureBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7874_100x73_gray3.png");
                }

                // Last step for 7874, so the navigator moves only after all three images have been
                // replaced.
                PositionNavigator(Scanner7874);
                break;
            }
        }
    }
}
