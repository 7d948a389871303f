/*
 * Handles the main form's link labels, scanner selection, tab switching, startup, closing, and the
 * writing of firmware push settings into the user's flash drive configuration. Most of this code
 * coordinates through shared form fields. `selectedScanner` and `prevScanner` track the scanner
 * choice, and `cancelTabChange` is written by the check methods and read by the tab control's
 * `Deselecting` handler. The `active` and `userFlashDriveConfiguration` objects are compared to
 * detect unconfirmed edits. When the scanner changes with pending edits, the user is prompted to
 * keep them or drop them. `PositionNavigator` then redraws the navigator panels and label images
 * for whichever scanner ends up selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.Utilities;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics;
using System.Security.Permissions;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class MainForm : Form
    {



        #region GUI Control Events
        /// <summary>
        /// Runs on every text change, so the firmware filename is validated and saved on each
        /// keystroke. Validation runs first, then the value is written into the user configuration.
        /// </summary>
        private void extractFirmwareFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            ValidatePullFirmwareFilename();
            SavePullFirmwareToUserFlashDriveConfiguration();
        }

        /// <summary>
        /// Same order as the firmware textbox handler: the parameters filename is validated before
        /// it is saved into the user configuration on every edit.
        /// </summary>
        private void extractParameterFilenameTexBox_TextChanged(object sender, EventArgs e)
        {
            ValidatePullParametersFilename();
            SavePullParametersToUserFlashDriveConfiguration();
        }

        /// <summary>
        /// The `using` block disposes the dialog after it closes, because a form shown with
        /// `ShowDialog` is only hidden on close, not disposed.
        /// </summary>
        private void aboutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (AboutBox f = new AboutBox())
            {
                f.ShowDialog();
            }
        }

        private void helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The help file path is the startup folder, the platform separator and
                // `readme.chm`. `Process.Start` on a document path hands it to whatever program
                // the system associates with that file type.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "readme.chm");
                Process.Start(processStartInfo);
            }
            catch (Exception ex)
            {
                // A failed launch, such as a missing help file, is logged and shown to the user
                // rather than thrown out of the click handler.
                Logger.Log(Logger.Error, ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        private void appLogLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the application log in Notepad by passing the log file path as its
                // argument. The path is built from the startup folder plus the name the `Logger`
                // reports.
                ProcessStartInfo processStartInfo = new ProcessStartInfo("notepad.exe");
                processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
                processStartInfo.Arguments = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + Fenvivia.RealScan.Utilities.Logger.GetLogFileName();
                Process.Start(processStartInfo);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Error, ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the info dialog modally and disposes it when it closes, the same pattern as the
        /// About link.
        /// </summary>
        private void firmwareLinkPictureBox_Click(object sender, EventArgs e)
        {
            using (InfoForm f = new InfoForm())
            {
                f.ShowDialog();
            }
        }
        #endregion

        #region Scanner Sets and Target Drive Flash ini update methods

        /// <summary>
        /// Decides whether a pending tab change should be blocked, leaving the answer in
        /// `cancelTabChange` for the caller to read.
        /// </summary>
        protected void CheckChangesBeforeProceeding()
        {
            string msg = "Would you like to save the changes you recently made?\n" +
                         "Select OK and press the 'Confirm' button below to save changes. \nOtherwise select Cancel.";
            string caption = "Save changes?";

            // While cloning is flagged, the clone prompt runs first. `cancelTabChange` is then
            // forced to true, whatever that prompt set.
            if (cloningFlag)
            {
                CheckCloningBeforeChangingTabPage(msg, caption);
                cancelTabChange = true;
            }
            else
            {
                // On the first tab the method returns without touching `cancelTabChange`, so the
                // flag keeps whatever value an earlier check left in it.
                if (mainTabControl.SelectedIndex == 0)
                {
                    return;
                }
                else
                {
                    cancelTabChange = false;
                }
            }
        }

        /// <summary>
        /// Runs when the scanner selection or tab is about to change. If the user configuration
        /// differs from `active`, it offers to keep the edits and reverts the combo box to the
        /// previous scanner. Otherwise it accepts the new scanner and shows its settings. It
        /// expects the combo box to have a selected item, since `SelectedItem` is converted to a
        /// string straight away.
        /// </summary>
        protected void CheckScannerConfigurationBeforeChangingComboBoxIndex()
        {
            string msg = "Would you like to save the changes you recently made?\n" +
                                     "Select OK and press the 'Confirm' button below to save changes. \nOtherwise select Cancel.";
            string caption = "Save changes?";

            // Set to true for the whole check and cleared only at the very end. Any code reading
            // it sees true while the combo box selection is being rewritten below.
            ignoreFirmwareAndParametersMutex = true;

            // Both the local `prevSelectedScanner` and the `prevScanner` field take the old choice
            // before `selectedScanner` is overwritten. `PositionNavigator` reads `prevScanner` to
            // choose its 7884 layout.
            string prevSelectedScanner = selectedScanner;
            prevScanner = selectedScanner;
            selectedScanner = pxaScannersComboBox.SelectedItem.ToString();

            // The switch is on the newly selected scanner, but each case checks the same
            // comparison. In every changed-configuration path the selection is rolled back to
            // `prevSelectedScanner`.
            switch (selectedScanner)
            {
                case Scanner7878:
                    // CompareConfiguration returning true means the user's edits differ from the
                    // loaded configuration. The three scanner cases repeat the same logic and must
                    // be changed together.
                    if (profiler.CompareConfiguration(active, userFlashDriveConfiguration) == true)
                    {
                        // With unconfirmed edits the tab change is always blocked, whether or not
                        // the user is prompted below.
                        cancelTabChange = true;
                        // The save prompt appears only when both the combo box selections and the
                        // textbox strings pass validation. Otherwise the code jumps to the silent
                        // rollback branch.
                        if (IsFirmwareAndParameterBinComboBoxSelectedItemValid() && IsFirmwareAndParameterBinTextBoxStringValid())
                        {
                            DialogResult dr = MessageBox.Show(this, msg, caption,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                            if (dr == DialogResult.OK)
                            {
                                Logger.Log(Logger.Info, "prevSelectedScanner = " + prevSelectedScanner);
                                // Exactly one save flag is raised, the one for the scanner the
                                // edits belong to, and the other two are cleared. For example,
                                // edits made under 7884 set only `save7884OkFlag`.
                                switch (prevSelectedScanner)
                                {
                                    case Scanner7878:
                                        save7878OkFlag = true;
                                        save7884OkFlag = false;
                                        save7874OkFlag = false;
                                        break;
                                    case Scanner7884:
                                        save7884OkFlag = true;
                                        save7878OkFlag = false;
                                        save7874OkFlag = false;
                                        break;
                                    case Scanner7874:
                                        save7874OkFlag = true;
                                        save7878OkFlag = false;
                                        save7884OkFlag = false;
                                        break;
                                }

                                // OK keeps the edits pending. Confirm is enabled so the user can
                                // save them, and the combo box, picture and navigator are put back
                                // on the previous scanner.
                                confirmChangesButton.Enabled = true;
                                this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                                LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources." + prevSelectedScanner + "_200x157.jpg");
                                selectedScanner = prevSelectedScanner;
                                PositionNavigator(selectedScanner);
                            }
                            else
                            {
                                // Cancel drops the edits by resetting
                                // `userFlashDriveConfiguration` from `active`. The tab is then
                                // redrawn from that reset copy and Confirm is disabled, since
                                // nothing is left to save.
                                profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
                                selectedScanner = prevSelectedScanner;
                                PositionNavigator(selectedScanner);
                                RefreshTargetScannerTab(userFlashDriveConfiguration);
                                this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                                confirmChangesButton.Enabled = false;
                            }
                        }
                        else
                        {
                            // With invalid input there is no prompt. The selection, navigator and
                            // picture revert to the previous scanner, and the edits remain in
                            // `userFlashDriveConfiguration`.
                            selectedScanner = prevSelectedScanner;
                            PositionNavigator(selectedScanner);

                            this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                            LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources." + prevSelectedScanner + "_200x157.jpg");
                        }
                    }
                    else
                    {
                        // No pending edits: the new scanner is accepted, Confirm stays disabled,
                        // and the tab shows the `active` configuration for it.
                        cancelTabChange = false;
                        confirmChangesButton.Enabled = false;
                        LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources.7878_200x157.jpg");
                        PositionNavigator(Scanner7878);
                        RefreshTargetScannerTab(active);
                    }
                    break;
                // Same logic as the 7878 case; only the resource image and navigator target in the
                // no-change branch differ.
                case Scanner7884:
                    if (profiler.CompareConfiguration(active, userFlashDriveConfiguration) == true)
                    {
                        cancelTabChange = true;
                        if (IsFirmwareAndParameterBinComboBoxSelectedItemValid() && IsFirmwareAndParameterBinTextBoxStringValid())
                        {
                            DialogResult dr = MessageBox.Show(this, msg, caption,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                            if (dr == DialogResult.OK)
                            {
                                Logger.Log(Logger.Info, "prevSelectedScanner = " + prevSelectedScanner);
                                switch (prevSelectedScanner)
                                {
                                    case Scanner7878:
                                        save7878OkFlag = true;
                                        save7884OkFlag = false;
                                        save7874OkFlag = false;
                                        break;
                                    case Scanner7884:
                                        save7884OkFlag = true;
                                        save7878OkFlag = false;
                                        save7874OkFlag = false;
                                        break;
                                    case Scanner7874:
                                        save7874OkFlag = true;
                                        save7878OkFlag = false;
                                        save7884OkFlag = false;
                                        break;
                                }

                                confirmChangesButton.Enabled = true;
                                this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                                LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources." + prevSelectedScanner + "_200x157.jpg");
                                selectedScanner = prevSelectedScanner;
                                PositionNavigator(selectedScanner);
                            }
                            else
                            {
                                profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
                                selectedScanner = prevSelectedScanner;
                                PositionNavigator(selectedScanner);
                                RefreshTargetScannerTab(userFlashDriveConfiguration);
                                this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                                confirmChangesButton.Enabled = false;
                            }
                        }
                        else
                        {
                            selectedScanner = prevSelectedScanner;
                            PositionNavigator(selectedScanner);
                            this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                            LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources." + prevSelectedScanner + "_200x157.jpg");
                        }
                    }
                    else
                    {
                        cancelTabChange = false;
                        confirmChangesButton.Enabled = false;
                        LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources.7884_200x157.jpg");
                        PositionNavigator(Scanner7884);
                        RefreshTargetScannerTab(active);

                    }
                    break;
                // Same logic as the other two cases. In the no-change branch, the tab is refreshed
                // before the navigator is positioned, the reverse of the other cases.
                case Scanner7874:
                    if (profiler.CompareConfiguration(active, userFlashDriveConfiguration) == true)
                    {
                        cancelTabChange = true;
                        if (IsFirmwareAndParameterBinComboBoxSelectedItemValid() && IsFirmwareAndParameterBinTextBoxStringValid())
                        {
                            DialogResult dr = MessageBox.Show(this, msg, caption,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                            if (dr == DialogResult.OK)
                            {
                                Logger.Log(Logger.Info, "prevSelectedScanner = " + prevSelectedScanner);
                                switch (prevSelectedScanner)
                                {
                                    case Scanner7878:
                                        save7878OkFlag = true;
                                        save7884OkFlag = false;
                                        save7874OkFlag = false;
                                        break;
                                    case Scanner7884:
                                        save7884OkFlag = true;
                                        save7878OkFlag = false;
                                        save7874OkFlag = false;
                                        break;
                                    case Scanner7874:
                                        save7874OkFlag = true;
                                        save7878OkFlag = false;
                                        save7884OkFlag = false;
                                        break;
                                }

                                confirmChangesButton.Enabled = true;
                                this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                                LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources." + prevSelectedScanner + "_200x157.jpg");
                                selectedScanner = prevSelectedScanner;
                                PositionNavigator(selectedScanner);
                            }
                            else
                            {
                                profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
                                selectedScanner = prevSelectedScanner;
                                PositionNavigator(selectedScanner);
                                RefreshTargetScannerTab(userFlashDriveConfiguration);
                                this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                                confirmChangesButton.Enabled = false;
                            }
                        }
                        else
                        {
                            selectedScanner = prevSelectedScanner;
                            PositionNavigator(selectedScanner);
                            this.pxaScannersComboBox.SelectedIndex = this.pxaScannersComboBox.FindStringExact(prevSelectedScanner);
                            LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources." + prevSelectedScanner + "_200x157.jpg");
                        }
                    }
                    else
                    {
                        cancelTabChange = false;
                        confirmChangesButton.Enabled = false;
                        LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources.7874_200x157.jpg");
                        RefreshTargetScannerTab(active);
                        PositionNavigator(Scanner7874);
                    }
                    break;
            }
            // Cleared only here, so an exception thrown inside the switch would leave it set to
            // true.
            ignoreFirmwareAndParametersMutex = false;
        }

        /// <summary>
        /// Shows the navigator panel for the given scanner and sets the three label pictures. The
        /// chosen scanner's label is loaded in grey and the other two in gainsboro. It then scrolls
        /// the preview panel to that scanner's preview picture.
        /// </summary>
        protected void PositionNavigator(string scanner)
        {
            switch (scanner)
            {
                case Scanner7878:
                    Navigator78Panel.Visible = true;
                    Navigator84Panela.Visible = false;
                    Navigator84Panelb.Visible = false;
                    Navigator74Panel.Visible = false;
                    LoadGeneralResourceImage(Label7878PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7878_label_Grey.PNG");
                    LoadGeneralResourceImage(Label7884PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7884_label_Gainsboro.PNG");
                    LoadGeneralResourceImage(Label7874PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7874_label_Gainsboro.PNG");
                    this.otherScannerSettingsPreviewPanel.ScrollControlIntoView(this.Scanner78PreviewPictureBox);
                    break;
                case Scanner7884:
                    // The 7884 layout depends on `prevScanner`, which
                    // `CheckScannerConfigurationBeforeChangingComboBoxIndex` sets before calling
                    // here. In both branches the scroll position is reset to the origin before
                    // `ScrollControlIntoView`.
                    if (prevScanner.Equals(Scanner7878))
                    {
                        Navigator78Panel.Visible = false;
                        otherScannerSettingsPreviewPanel.AutoScrollPosition = new Point(0, 0);
                        Navigator84Panela.Visible = true;
                        Navigator84Panelb.Visible = false;
                        Navigator74Panel.Visible = false;
                        LoadGeneralResourceImage(Label7878PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7878_label_Gainsboro.PNG");
                        LoadGeneralResourceImage(Label7884PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7884_label_Grey.PNG");
                        LoadGeneralResourceImage(Label7874PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7874_label_Gainsboro.PNG");
                        this.otherScannerSettingsPreviewPanel.ScrollControlIntoView(this.Scanner84PreviewPictureBox);
                    }
                    else if (prevScanner.Equals(Scanner7874))
                    {
                        Navigator78Panel.Visible = false;
                        otherScannerSettingsPreviewPanel.AutoScrollPosition = new Point(0, 0);
                        Navigator84Panela.Visible = true;
                        Navigator74Panel.Visible = false;
                        LoadGeneralResourceImage(Label7878PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7878_label_Gainsboro.PNG");
                        LoadGeneralResourceImage(Label7884PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7884_label_Grey.PNG");
                        LoadGeneralResourceImage(Label7874PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7874_label_Gainsboro.PNG");
                        this.otherScannerSettingsPreviewPanel.ScrollControlIntoView(this.Scanner84PreviewPictureBox);
                    }
                    // If `prevScanner` equals neither 7878 nor 7874, for example 7884 itself, the
                    // 7884 case changes nothing.
                    break;
                case Scanner7874:
                    Navigator78Panel.Visible = false;
                    Navigator84Panela.Visible = false;
                    Navigator84Panelb.Visible = false;
                    // The scroll is reset to the origin and the 7874 preview is scrolled into
                    // view. The final `AutoScrollPosition` assignment then overrides that, leaving
                    // the panel at vertical offset 84.
                    otherScannerSettingsPreviewPanel.AutoScrollPosition = new Point(0, 0);
                    Navigator74Panel.Visible = true;
                    LoadGeneralResourceImage(Label7878PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7878_label_Gainsboro.PNG");
                    LoadGeneralResourceImage(Label7884PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7884_label_Gainsboro.PNG");
                    LoadGeneralResourceImage(Label7874PicBox, "Fenvivia.RealScan.FlashDrivePrep.Resources.7874_label_Grey.PNG");
                    this.otherScannerSettingsPreviewPanel.ScrollControlIntoView(this.Scanner74PreviewPictureBox);
                    otherScannerSettingsPreviewPanel.AutoScrollPosition = new Point(0, 84);

                    break;
            }
        }
        #endregion

        #region Clone and Memory Dump and General Tab Control Event Handlers
        /// <summary>
        /// Sets `cancelTabChange` to true whenever firmware or EEPROM cloning is active, and to
        /// false otherwise. The prompt appears only if at least one of the two cloning
        /// confirmations is still outstanding.
        /// </summary>
        protected void CheckCloningBeforeChangingTabPage(string msg, string caption)
        {
            if (firmwareCloning == true || eepromCloning == true)
            {
                cancelTabChange = true;
                if (hasConfirmedEepromCloning == false || hasConfirmedFirmwareCloning == false)
                {
                    Logger.Log(Logger.Info, msg);
                    DialogResult dr = MessageBox.Show(this, msg, caption,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (dr == DialogResult.OK)
                    {
                        Logger.Log(Logger.Info, "User selected 'OK'.");
                    }
                    else
                    {
                        Logger.Log(Logger.Info, "User selected 'Cancel'.");

                        // On Cancel, a clone checkbox is unchecked only when exactly one kind of
                        // cloning is active. With both active, neither checkbox is cleared.
                        if (firmwareCloning == true && eepromCloning == false)
                        {
                            firmwareCloneParameterCheckBox.Checked = false;
                            return;
                        }
                        else if (eepromCloning == true && firmwareCloning == false)
                        {
                            eepromCloneParameterCheckBox.Checked = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                cancelTabChange = false;
            }
        }

        /// <summary>
        /// Runs before the current tab loses selection. Setting `e.Cancel` to true keeps the user
        /// on the current tab.
        /// </summary>
        private void mainTabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // If either clone checkbox is checked, the tab change is always allowed and the
            // scanner configuration check is skipped.
            if (this.firmwareCloneParameterCheckBox.Checked == true || this.eepromCloneParameterCheckBox.Checked == true)
            {
                e.Cancel = false;
            }
            else
            {
                // The check must run first, because it is what writes `cancelTabChange`, which is
                // then copied into `e.Cancel`.
                CheckScannerConfigurationBeforeChangingComboBoxIndex();
                e.Cancel = cancelTabChange;
            }
        }

        /// <summary>
        /// Re-evaluated on every layout pass of the clone tab: the purge checkbox is enabled only
        /// while at least one clone checkbox is checked.
        /// </summary>
        private void cloneAndMemoryDumpTabPage_Layout(object sender, LayoutEventArgs e)
        {
            if (this.firmwareCloneParameterCheckBox.Checked == true || this.eepromCloneParameterCheckBox.Checked == true)
            {
                this.purgeCloneCheckBox.Enabled = true;
            }
            else
            {
                this.purgeCloneCheckBox.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the first tab page out of the tab control while either clone option is checked,
        /// and restores it otherwise.
        /// </summary>
        private void SetTabPage()
        {
            if (this.firmwareCloneParameterCheckBox.Checked == true ||
                this.eepromCloneParameterCheckBox.Checked == true)
            {
                mainTabControl.TabPages.Remove(firstTabPage);
            }
            else
            {
                // The `Contains` check stops the page from being inserted twice. It always goes
                // back at index 0 so the tab order is unchanged.
                if (!mainTabControl.TabPages.Contains(firstTabPage))
                {
                    mainTabControl.TabPages.Insert(0, firstTabPage);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gives the preview panel input focus whenever the pointer rests over it.
        /// </summary>
        private void otherScannerSettingsPreviewPanel_MouseHover(object sender, EventArgs e)
        {
            this.otherScannerSettingsPreviewPanel.Select();
        }

        /// <summary>
        /// On first display, a background worker runs `DoUpdateGui` while a modal progress form is
        /// shown. The worker's completion handler is `DoUpdateGuiCompleted`.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Turned off before the modal progress dialog opens, so the main form does not stay
            // pinned above other windows.
            TopMost = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The worker is started before `ShowDialog`, because `ShowDialog` blocks this
                // method until the progress form is closed.
                BackgroundWorker workerThread = new BackgroundWorker();
                workerThread.DoWork += new DoWorkEventHandler(DoUpdateGui);
                workerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoUpdateGuiCompleted);
                progressFeedback = new ProgressFeedbackForm();
                workerThread.RunWorkerAsync();
                // ShowDialog blocks here until the progress form is closed. Only after that is the
                // form disposed.
                progressFeedback.ShowDialog(this);
                // Hiding the progress form ends ShowDialog, but Mono then leaves this owner disabled.
                Enabled = true;
                progressFeedback.Dispose();
                progressFeedback = null;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
            finally
            {
                // Runs in `finally`, so the scanner picture and configuration reset happen even if
                // the progress stage throws.
                LoadScannerConfiguredResourceImage("Fenvivia.RealScan.FlashDrivePrep.Resources." + selectedScanner + "_200x157.jpg");
                // Resets `userFlashDriveConfiguration` from `active`, the same call the Cancel
                // branch uses to drop edits. `CompareConfiguration` therefore starts from a
                // matching baseline after startup.
                profiler.CleanAndCopyConfiguration(active, ref userFlashDriveConfiguration);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// `exitCounter` counts close attempts in progress. The first attempt while the drive is
        /// attached asks for confirmation. A second attempt, raised by `Application.Exit`, passes
        /// straight through.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Trace: the user clicks close, the counter goes to 1, and the prompt appears. Yes
            // calls `Application.Exit`, which raises this handler again with the counter at 2, and
            // that pass does nothing. No decrements the counter back to 0 and cancels.
            exitCounter++;

            if (!isDriveDetached)
            {
                if (exitCounter == 1)
                {
                    if (MessageBox.Show("Are you sure you want to quit?", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Logger.Log(Logger.Info, "Application closed.");
                        Application.Exit();
                    }
                    else
                    {
                        // The counter is decremented back so the next close attempt is again
                        // treated as the first and prompts.
                        exitCounter--;
                        e.Cancel = true;
                    }
                }
                else
                {
                    // The second pass comes from Application.Exit itself, so the form just closes:
                    // under Mono calling Application.Exit again here recurses without end.
                }
            }
            else
            {
                // With the drive detached, the close proceeds without a prompt. The decrement
                // undoes the increment above, so the counter is unchanged.
                exitCounter--;
                e.Cancel = false;
            }
        }

        #region flash.ini Generator
        /// <summary>
        /// Writes the firmware push setting for the selected scanner into
        /// `userFlashDriveConfiguration` and sets `pushFirmwareInvalid` from it. If the scanner's
        /// flash section is null, neither branch runs and `pushFirmwareInvalid` keeps its previous
        /// value.
        /// </summary>
        protected void SavePushFirmwareToUserFlashDriveConfiguration()
        {
            Logger.Log(Logger.Info, "Saving firmware pushing to user flash drive configuration ...");

            // All three cases run the same steps and differ only in which `FlashIdRealScan`
            // section they write.
            switch (selectedScanner)
            {
                case Scanner7878:
                    Logger.Log(Logger.Info, "Validating if scanner 7878 firmware is not null and a binary image file exists.");
                    // `PushFilenameAndFlag` is the selected binary filename, a comma, then the
                    // push checkbox state from `ConvertBoolToYesOrNo`. For example, "fw.bin" with
                    // the box checked gives "fw.bin," followed by the converted true value.
                    if (userFlashDriveConfiguration.FlashIdRealScan7878 != null && firmwareBinComboBox.SelectedItem != null)
                    {
                        Logger.Log(Logger.Info, "Pushing firmware for scanner 7878 ...");
                        (userFlashDriveConfiguration.FlashIdRealScan7878).PushFilenameAndFlag = firmwareBinComboBox.SelectedItem.ToString() + ","
                            + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked);

                        Logger.Log(Logger.Info, "Firmware for 7878 is valid.");
                        pushFirmwareInvalid = false;
                    }
                    else if (userFlashDriveConfiguration.FlashIdRealScan7878 != null && firmwareBinComboBox.SelectedItem == null)
                    {
                        // With no binary selected, the filename part is empty, so the stored value
                        // starts with the comma and is followed by the converted checkbox state.
                        Logger.Log(Logger.Info, "Pushing firmware for scanner 7878 ...");
                        (userFlashDriveConfiguration.FlashIdRealScan7878).PushFilenameAndFlag = "" + ","
                            + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked);

                        Logger.Log(Logger.Info, "Checks if user checked the 'Push Firmware CheckBox'");
                        // An empty filename counts as invalid only if pushing is requested. With
                        // the checkbox unchecked, having no binary is accepted.
                        if (pushFirmwareCheckBox.Checked == true)
                        {
                            Logger.Log(Logger.Info, "User checked the 'Push Firmware CheckBox'");
                            Logger.Log(Logger.Info, "Firmware for 7878 is invalid.");
                            pushFirmwareInvalid = true;
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "Firmware for 7878 is valid.");
                            pushFirmwareInvalid = false;
                        }
                    }

                    break;
                // Same steps as the 7878 case, applied to the 7884 section of the user
                // configuration.
                case Scanner7884:
                    Logger.Log(Logger.Info, "Validating if scanner 7884 firmware is not null and a binary image file exists.");
                    if (userFlashDriveConfiguration.FlashIdRealScan7884 != null && firmwareBinComboBox.SelectedItem != null)
                    {
                        Logger.Log(Logger.Info, "Pushing firmware for scanner 7884 ...");
                        (userFlashDriveConfiguration.FlashIdRealScan7884).PushFilenameAndFlag = firmwareBinComboBox.SelectedItem.ToString() + ","
                            + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked);

                        Logger.Log(Logger.Info, "Firmware for 7884 is valid.");
                        pushFirmwareInvalid = false;
                    }
                    else if (userFlashDriveConfiguration.FlashIdRealScan7884 != null && firmwareBinComboBox.SelectedItem == null)
                    {
                        Logger.Log(Logger.Info, "Pushing firmware for scanner 7884 ...");
                        (userFlashDriveConfiguration.FlashIdRealScan7884).PushFilenameAndFlag = "" + ","
                            + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked);
                        Logger.Log(Logger.Info, "Checks if user checked the 'Push Firmware CheckBox'");
                        if (pushFirmwareCheckBox.Checked == true)
                        {
                            Logger.Log(Logger.Info, "User checked the 'Push Firmware CheckBox'");
                            Logger.Log(Logger.Info, "Firmware for 7884 is invalid.");
                            pushFirmwareInvalid = true;
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "Firmware for 7884 is valid.");
                            pushFirmwareInvalid = false;
                        }
                    }

                    break;
                // Same steps as the 7878 case, applied to the 7874 section of the user
                // configuration.
                case Scanner7874:
                    Logger.Log(Logger.Info, "Validating if scanner 7874 firmware is not null and a binary image file exists.");
                    if (userFlashDriveConfiguration.FlashIdRealScan7874 != null && firmwareBinComboBox.SelectedItem != null)
                    {
                        Logger.Log(Logger.Info, "Pushing firmware for scanner 7874 ...");
                        (userFlashDriveConfiguration.FlashIdRealScan7874).PushFilenameAndFlag = firmwareBinComboBox.SelectedItem.ToString() + ","
                            + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked);
                        Logger.Log(Logger.Info, "Firmware for 7874 is valid.");
                        pushFirmwareInvalid = false;
                    }
                    else if (userFlashDriveConfiguration.FlashIdRealScan7874 != null && firmwareBinComboBox.SelectedItem == null)
                    {
                        Logger.Log(Logger.Info, "Pushing firmware for scanner 7874 ...");
                        (userFlashDriveConfiguration.FlashIdRealScan7874).PushFilenameAndFlag = "" + ","
                            + ConvertBoolToYesOrNo(pushFirmwareCheckBox.Checked);
                        Logger.Log(Logger.Info, "Checks if user checked the 'Push Firmware CheckBox'");
                        if (pushFirmwareCheckBox.Checked == true)
                        {
                            Logger.Log(Logger.Info, "User checked the 'Push Firmware CheckBox'");
                            Logger.Log(Logger.Info, "Firmware for 7874 is invalid.");
                            pushFirmwareInvalid = true;
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "Firmware for 7874 is valid.");
                            pushFirmwareInvalid = false;
                        }
                    }

                    break;
            }
        }
        #endregion
    }
}
