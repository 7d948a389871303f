using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvivia.RealScan.Utilities;
using System.Runtime.InteropServices; // DLL support
using System.Collections; // ArrayList support
using System.IO;

/* 
 * Description: This file is a Windows Forms GUI application that allows users
 * to update .INI and .BIN files on a flash drive via a simple drag and drop interface.
 */

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region User Forms Components
        
        #endregion

		/// <summary>
		/// Builds every control on the form. Each SuspendLayout and BeginInit here must keep a
		/// matching ResumeLayout or EndInit at the end, or layout and image setup are left half
		/// done. The confirm, prep and exit buttons and the header links have CausesValidation off,
		/// so clicking them never runs validation on the focused field.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.headerPanel = new System.Windows.Forms.Panel();
            this.aboutLinkLabel = new System.Windows.Forms.LinkLabel();
            this.helpLinkLabel = new System.Windows.Forms.LinkLabel();
            this.appLogLinkLabel = new System.Windows.Forms.LinkLabel();
            this.aboutPictureBox = new System.Windows.Forms.PictureBox();
            this.helpPictureBox = new System.Windows.Forms.PictureBox();
            this.appLogPictureBox = new System.Windows.Forms.PictureBox();
            this.flashDriveImagePictureBox = new System.Windows.Forms.PictureBox();
            this.UsbLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.targetScannerTabPage = new System.Windows.Forms.TabPage();
            this.otherScannerSettingsPreviewPanel = new System.Windows.Forms.Panel();
            this.Label7884PicBox = new System.Windows.Forms.PictureBox();
            this.Label7874PicBox = new System.Windows.Forms.PictureBox();
            this.Label7878PicBox = new System.Windows.Forms.PictureBox();
            this.Navigator84Panela = new System.Windows.Forms.Panel();
            this.Navigator84Panelb = new System.Windows.Forms.Panel();
            this.Navigator74Panel = new System.Windows.Forms.Panel();
            this.Navigator78Panel = new System.Windows.Forms.Panel();
            this.Scanner74PreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.Scanner84PreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.Scanner78PreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.Pm74DownloadPictureBox = new System.Windows.Forms.PictureBox();
            this.Pm84DownloadPictureBox = new System.Windows.Forms.PictureBox();
            this.Pm78DownloadPictureBox = new System.Windows.Forms.PictureBox();
            this.Fw74DownloadPictureBox = new System.Windows.Forms.PictureBox();
            this.Fw84DownloadPictureBox = new System.Windows.Forms.PictureBox();
            this.Fw78DownloadPictureBox = new System.Windows.Forms.PictureBox();
            this.Fw74PictureBox = new System.Windows.Forms.PictureBox();
            this.Fw84PictureBox = new System.Windows.Forms.PictureBox();
            this.Fw78PictureBox = new System.Windows.Forms.PictureBox();
            this.Pm74PictureBox = new System.Windows.Forms.PictureBox();
            this.Pm84PictureBox = new System.Windows.Forms.PictureBox();
            this.Pm78PictureBox = new System.Windows.Forms.PictureBox();
            this.Scanner7874PreviewLabel = new System.Windows.Forms.Label();
            this.Scanner7884PreviewLabel = new System.Windows.Forms.Label();
            this.Scanner7878PreviewLabel = new System.Windows.Forms.Label();
            this.progressBarPicBox1 = new System.Windows.Forms.PictureBox();
            this.parameterIconPictureBox = new System.Windows.Forms.PictureBox();
            this.firmwareLinkPictureBox = new System.Windows.Forms.PictureBox();
            this.firmwareIconPictureBox = new System.Windows.Forms.PictureBox();
            this.parametersSectionLabel = new System.Windows.Forms.Label();
            this.firmwareSectionLabel = new System.Windows.Forms.Label();
            this.pxaScannersComboBox = new System.Windows.Forms.ComboBox();
            this.extractScannerParametersGroupBox = new System.Windows.Forms.GroupBox();
            this.extractParameterFilenameTextBox = new System.Windows.Forms.TextBox();
            this.extractScannerParameterFilenameLabel = new System.Windows.Forms.Label();
            this.pullParametersCheckBox = new System.Windows.Forms.CheckBox();
            this.extractScannerFirmwareGroupBox = new System.Windows.Forms.GroupBox();
            this.extractFirmwareFilenameTextBox = new System.Windows.Forms.TextBox();
            this.extractScannerFirmwareFilenameLabel = new System.Windows.Forms.Label();
            this.pullFirmwareCheckBox = new System.Windows.Forms.CheckBox();
            this.updateScannerParametersGroupBox = new System.Windows.Forms.GroupBox();
            this.browseOrAddParameterBinButton = new System.Windows.Forms.Button();
            this.parameterBinComboBox = new System.Windows.Forms.ComboBox();
            this.enterScannerParametersFilenameLabel = new System.Windows.Forms.Label();
            this.pushParametersCheckBox = new System.Windows.Forms.CheckBox();
            this.updateScannerFirmwareGroupBox = new System.Windows.Forms.GroupBox();
            this.browseOrAddFirmwareBinButton = new System.Windows.Forms.Button();
            this.firmwareBinComboBox = new System.Windows.Forms.ComboBox();
            this.enterScannerFirmwareFilenameLabel = new System.Windows.Forms.Label();
            this.pushFirmwareCheckBox = new System.Windows.Forms.CheckBox();
            this.sectionOverrideCheckBox = new System.Windows.Forms.CheckBox();
            this.flashOverrideCheckBox = new System.Windows.Forms.CheckBox();
            this.scannerConfiguredPictureBox = new System.Windows.Forms.PictureBox();
            this.progressBarPicBox2 = new System.Windows.Forms.PictureBox();
            this.cloneAndMemoryDumpTabPage = new System.Windows.Forms.TabPage();
            this.memoryDumpSectionLabel = new System.Windows.Forms.Label();
            this.cloneModeSectionLabel = new System.Windows.Forms.Label();
            this.memoryDumpGroupBox = new System.Windows.Forms.GroupBox();
            this.clearTalliesCheckBox = new System.Windows.Forms.CheckBox();
            this.memoryDumpCheckBox = new System.Windows.Forms.CheckBox();
            this.scannerCloningGroupBox = new System.Windows.Forms.GroupBox();
            this.purgeCloneCheckBox = new System.Windows.Forms.CheckBox();
            this.eepromCloneParameterCheckBox = new System.Windows.Forms.CheckBox();
            this.firmwareCloneParameterCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.parametersToBeClonedLabel = new System.Windows.Forms.Label();
            this.fileViewerTabPage = new System.Windows.Forms.TabPage();
            this.scannerMemoryDumpFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.RefreshDumpsButton = new System.Windows.Forms.Button();
            this.deleteAllScannerDumpButton = new System.Windows.Forms.Button();
            this.deleteScannerDumpButton = new System.Windows.Forms.Button();
            this.viewScannerDumpButton = new System.Windows.Forms.Button();
            this.dumpFilesInFlashDriveComboBox = new System.Windows.Forms.ComboBox();
            this.dumpFilesInFlashDriveLabel = new System.Windows.Forms.Label();
            this.scannerLogFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.RefreshLogsButton = new System.Windows.Forms.Button();
            this.deleteAllScannerLogButton = new System.Windows.Forms.Button();
            this.deleteScannerLogButton = new System.Windows.Forms.Button();
            this.viewScannerLogButton = new System.Windows.Forms.Button();
            this.logFilesInFlashDriveComboBox = new System.Windows.Forms.ComboBox();
            this.logFilesInFlashDriveLabel = new System.Windows.Forms.Label();
            this.logsAndDumpsSectionLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.prepFlashDriveButton = new System.Windows.Forms.Button();
            this.confirmChangesButton = new System.Windows.Forms.Button();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flashDrivePrepTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.openFirmwareDialog = new System.Windows.Forms.OpenFileDialog();
            this.openParametersDialog = new System.Windows.Forms.OpenFileDialog();
            this.firmwareFilenameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.parameterFilenameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.headearAndTabCtrlSeparatorPicBox = new System.Windows.Forms.PictureBox();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aboutPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appLogPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flashDriveImagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsbLogoPictureBox)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.targetScannerTabPage.SuspendLayout();
            this.otherScannerSettingsPreviewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Label7884PicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label7874PicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label7878PicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scanner74PreviewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scanner84PreviewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scanner78PreviewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm74DownloadPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm84DownloadPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm78DownloadPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw74DownloadPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw84DownloadPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw78DownloadPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw74PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw84PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw78PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm74PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm84PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm78PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarPicBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterIconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareLinkPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareIconPictureBox)).BeginInit();
            this.extractScannerParametersGroupBox.SuspendLayout();
            this.extractScannerFirmwareGroupBox.SuspendLayout();
            this.updateScannerParametersGroupBox.SuspendLayout();
            this.updateScannerFirmwareGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scannerConfiguredPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarPicBox2)).BeginInit();
            this.cloneAndMemoryDumpTabPage.SuspendLayout();
            this.memoryDumpGroupBox.SuspendLayout();
            this.scannerCloningGroupBox.SuspendLayout();
            this.fileViewerTabPage.SuspendLayout();
            this.scannerMemoryDumpFilesGroupBox.SuspendLayout();
            this.scannerLogFilesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareFilenameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterFilenameErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headearAndTabCtrlSeparatorPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.headerPanel.Controls.Add(this.aboutLinkLabel);
            this.headerPanel.Controls.Add(this.helpLinkLabel);
            this.headerPanel.Controls.Add(this.appLogLinkLabel);
            this.headerPanel.Controls.Add(this.aboutPictureBox);
            this.headerPanel.Controls.Add(this.helpPictureBox);
            this.headerPanel.Controls.Add(this.appLogPictureBox);
            this.headerPanel.Controls.Add(this.flashDriveImagePictureBox);
            this.headerPanel.Controls.Add(this.UsbLogoPictureBox);
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(464, 64);
            this.headerPanel.TabIndex = 0;
            // 
            // aboutLinkLabel
            // 
            this.aboutLinkLabel.ActiveLinkColor = System.Drawing.Color.White;
            this.aboutLinkLabel.AutoSize = true;
            this.aboutLinkLabel.CausesValidation = false;
            this.aboutLinkLabel.Location = new System.Drawing.Point(425, 32);
            this.aboutLinkLabel.Name = "aboutLinkLabel";
            this.aboutLinkLabel.Size = new System.Drawing.Size(35, 13);
            this.aboutLinkLabel.TabIndex = 2;
            this.aboutLinkLabel.TabStop = true;
            this.aboutLinkLabel.Text = "&About";
            this.aboutLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutLinkLabel_LinkClicked);
            // 
            // helpLinkLabel
            // 
            this.helpLinkLabel.ActiveLinkColor = System.Drawing.Color.White;
            this.helpLinkLabel.AutoSize = true;
            this.helpLinkLabel.CausesValidation = false;
            this.helpLinkLabel.Location = new System.Drawing.Point(395, 32);
            this.helpLinkLabel.Name = "helpLinkLabel";
            this.helpLinkLabel.Size = new System.Drawing.Size(29, 13);
            this.helpLinkLabel.TabIndex = 1;
            this.helpLinkLabel.TabStop = true;
            this.helpLinkLabel.Text = "&Help";
            this.helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLinkLabel_LinkClicked);
            // 
            // appLogLinkLabel
            // 
            this.appLogLinkLabel.AutoSize = true;
            this.appLogLinkLabel.CausesValidation = false;
            this.appLogLinkLabel.Location = new System.Drawing.Point(353, 32);
            this.appLogLinkLabel.Name = "appLogLinkLabel";
            this.appLogLinkLabel.Size = new System.Drawing.Size(43, 13);
            this.appLogLinkLabel.TabIndex = 0;
            this.appLogLinkLabel.TabStop = true;
            this.appLogLinkLabel.Text = "&App log";
            this.appLogLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.appLogLinkLabel_LinkClicked);
            // 
            // aboutPictureBox
            // 
            this.aboutPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.information;
            this.aboutPictureBox.Location = new System.Drawing.Point(437, 13);
            this.aboutPictureBox.Name = "aboutPictureBox";
            this.aboutPictureBox.Size = new System.Drawing.Size(16, 16);
            this.aboutPictureBox.TabIndex = 2;
            this.aboutPictureBox.TabStop = false;
            // 
            // helpPictureBox
            // 
            this.helpPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.help;
            this.helpPictureBox.Location = new System.Drawing.Point(401, 13);
            this.helpPictureBox.Name = "helpPictureBox";
            this.helpPictureBox.Size = new System.Drawing.Size(16, 16);
            this.helpPictureBox.TabIndex = 2;
            this.helpPictureBox.TabStop = false;
            // 
            // appLogPictureBox
            // 
            this.appLogPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.page_edit;
            this.appLogPictureBox.Location = new System.Drawing.Point(369, 13);
            this.appLogPictureBox.Name = "appLogPictureBox";
            this.appLogPictureBox.Size = new System.Drawing.Size(16, 16);
            this.appLogPictureBox.TabIndex = 2;
            this.appLogPictureBox.TabStop = false;
            // 
            // flashDriveImagePictureBox
            // 
            this.flashDriveImagePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("flashDriveImagePictureBox.Image")));
            this.flashDriveImagePictureBox.Location = new System.Drawing.Point(21, 13);
            this.flashDriveImagePictureBox.Name = "flashDriveImagePictureBox";
            this.flashDriveImagePictureBox.Size = new System.Drawing.Size(48, 48);
            this.flashDriveImagePictureBox.TabIndex = 1;
            this.flashDriveImagePictureBox.TabStop = false;
            // 
            // UsbLogoPictureBox
            // 
            this.UsbLogoPictureBox.BackgroundImage = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.UsbLogoOnSphere;
            this.UsbLogoPictureBox.Enabled = false;
            this.UsbLogoPictureBox.Location = new System.Drawing.Point(96, 2);
            this.UsbLogoPictureBox.Name = "UsbLogoPictureBox";
            this.UsbLogoPictureBox.Size = new System.Drawing.Size(240, 88);
            this.UsbLogoPictureBox.TabIndex = 0;
            this.UsbLogoPictureBox.TabStop = false;
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.targetScannerTabPage);
            this.mainTabControl.Controls.Add(this.cloneAndMemoryDumpTabPage);
            this.mainTabControl.Controls.Add(this.fileViewerTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(5, 78);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(455, 528);
            this.mainTabControl.TabIndex = 1;
            this.mainTabControl.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.mainTabControl_Deselecting);
            // 
            // targetScannerTabPage
            // 
            this.targetScannerTabPage.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.targetScannerTabPage.Controls.Add(this.otherScannerSettingsPreviewPanel);
            this.targetScannerTabPage.Controls.Add(this.progressBarPicBox1);
            this.targetScannerTabPage.Controls.Add(this.parameterIconPictureBox);
            this.targetScannerTabPage.Controls.Add(this.firmwareLinkPictureBox);
            this.targetScannerTabPage.Controls.Add(this.firmwareIconPictureBox);
            this.targetScannerTabPage.Controls.Add(this.parametersSectionLabel);
            this.targetScannerTabPage.Controls.Add(this.firmwareSectionLabel);
            this.targetScannerTabPage.Controls.Add(this.pxaScannersComboBox);
            this.targetScannerTabPage.Controls.Add(this.extractScannerParametersGroupBox);
            this.targetScannerTabPage.Controls.Add(this.extractScannerFirmwareGroupBox);
            this.targetScannerTabPage.Controls.Add(this.updateScannerParametersGroupBox);
            this.targetScannerTabPage.Controls.Add(this.updateScannerFirmwareGroupBox);
            this.targetScannerTabPage.Controls.Add(this.scannerConfiguredPictureBox);
            this.targetScannerTabPage.Controls.Add(this.progressBarPicBox2);
            this.targetScannerTabPage.Location = new System.Drawing.Point(4, 22);
            this.targetScannerTabPage.Name = "targetScannerTabPage";
            this.targetScannerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.targetScannerTabPage.Size = new System.Drawing.Size(447, 502);
            this.targetScannerTabPage.TabIndex = 0;
            this.targetScannerTabPage.Text = "Target Scanner";
            // 
            // otherScannerSettingsPreviewPanel
            // 
            this.otherScannerSettingsPreviewPanel.AutoScroll = true;
            this.otherScannerSettingsPreviewPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Label7884PicBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Label7874PicBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Label7878PicBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Navigator84Panela);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Navigator84Panelb);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Navigator74Panel);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Navigator78Panel);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Scanner74PreviewPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Scanner84PreviewPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Scanner78PreviewPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Pm74DownloadPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Pm84DownloadPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Pm78DownloadPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Fw74DownloadPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Fw84DownloadPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Fw78DownloadPictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Fw74PictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Fw84PictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Fw78PictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Pm74PictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Pm84PictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Pm78PictureBox);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Scanner7874PreviewLabel);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Scanner7884PreviewLabel);
            this.otherScannerSettingsPreviewPanel.Controls.Add(this.Scanner7878PreviewLabel);
            this.otherScannerSettingsPreviewPanel.Location = new System.Drawing.Point(227, 17);
            this.otherScannerSettingsPreviewPanel.Name = "otherScannerSettingsPreviewPanel";
            this.otherScannerSettingsPreviewPanel.Size = new System.Drawing.Size(200, 157);
            this.otherScannerSettingsPreviewPanel.TabIndex = 9;
            this.otherScannerSettingsPreviewPanel.MouseHover += new System.EventHandler(this.otherScannerSettingsPreviewPanel_MouseHover);
            this.flashDrivePrepTooltip.SetToolTip(this.otherScannerSettingsPreviewPanel, "Preview of scanner flash drive configuration...");
            // 
            // Label7884PicBox
            // 
            this.Label7884PicBox.BackColor = System.Drawing.Color.Transparent;
            this.Label7884PicBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources._7884_label_Gainsboro;
            this.Label7884PicBox.Location = new System.Drawing.Point(4, 87);
            this.Label7884PicBox.Name = "Label7884PicBox";
            this.Label7884PicBox.Size = new System.Drawing.Size(45, 19);
            this.Label7884PicBox.TabIndex = 17;
            this.Label7884PicBox.TabStop = false;
            // 
            // Label7874PicBox
            // 
            this.Label7874PicBox.BackColor = System.Drawing.Color.Transparent;
            this.Label7874PicBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources._7874_label_Gainsboro;
            this.Label7874PicBox.Location = new System.Drawing.Point(4, 171);
            this.Label7874PicBox.Name = "Label7874PicBox";
            this.Label7874PicBox.Size = new System.Drawing.Size(45, 19);
            this.Label7874PicBox.TabIndex = 18;
            this.Label7874PicBox.TabStop = false;
            // 
            // Label7878PicBox
            // 
            this.Label7878PicBox.BackColor = System.Drawing.Color.Transparent;
            this.Label7878PicBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources._7878_label_Grey;
            this.Label7878PicBox.Location = new System.Drawing.Point(4, 3);
            this.Label7878PicBox.Name = "Label7878PicBox";
            this.Label7878PicBox.Size = new System.Drawing.Size(45, 19);
            this.Label7878PicBox.TabIndex = 16;
            this.Label7878PicBox.TabStop = false;
            // 
            // Navigator84Panela
            // 
            this.Navigator84Panela.BackColor = System.Drawing.Color.Gainsboro;
            this.Navigator84Panela.Enabled = false;
            this.Navigator84Panela.Location = new System.Drawing.Point(70, 86);
            this.Navigator84Panela.Name = "Navigator84Panela";
            this.Navigator84Panela.Size = new System.Drawing.Size(5, 70);
            this.Navigator84Panela.TabIndex = 4;
            this.Navigator84Panela.Visible = false;
            // 
            // Navigator84Panelb
            // 
            this.Navigator84Panelb.BackColor = System.Drawing.Color.Gainsboro;
            this.Navigator84Panelb.Enabled = false;
            this.Navigator84Panelb.Location = new System.Drawing.Point(70, 2);
            this.Navigator84Panelb.Name = "Navigator84Panelb";
            this.Navigator84Panelb.Size = new System.Drawing.Size(5, 70);
            this.Navigator84Panelb.TabIndex = 1;
            // 
            // Navigator74Panel
            // 
            this.Navigator74Panel.BackColor = System.Drawing.Color.Gainsboro;
            this.Navigator74Panel.Enabled = false;
            this.Navigator74Panel.Location = new System.Drawing.Point(70, 170);
            this.Navigator74Panel.Name = "Navigator74Panel";
            this.Navigator74Panel.Size = new System.Drawing.Size(5, 70);
            this.Navigator74Panel.TabIndex = 15;
            this.Navigator74Panel.Visible = false;
            // 
            // Navigator78Panel
            // 
            this.Navigator78Panel.BackColor = System.Drawing.Color.Gainsboro;
            this.Navigator78Panel.Enabled = false;
            this.Navigator78Panel.Location = new System.Drawing.Point(70, 2);
            this.Navigator78Panel.Name = "Navigator78Panel";
            this.Navigator78Panel.Size = new System.Drawing.Size(5, 70);
            this.Navigator78Panel.TabIndex = 2;
            // 
            // Scanner74PreviewPictureBox
            // 
            this.Scanner74PreviewPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources._7874_100x73_gray3;
            this.Scanner74PreviewPictureBox.Location = new System.Drawing.Point(78, 168);
            this.Scanner74PreviewPictureBox.Name = "Scanner74PreviewPictureBox";
            this.Scanner74PreviewPictureBox.Size = new System.Drawing.Size(100, 73);
            this.Scanner74PreviewPictureBox.TabIndex = 9;
            this.Scanner74PreviewPictureBox.TabStop = false;
            this.flashDrivePrepTooltip.SetToolTip(this.Scanner74PreviewPictureBox, "Preview of scanner flash drive configuration...");
            // 
            // Scanner84PreviewPictureBox
            // 
            this.Scanner84PreviewPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources._7884_100x73_gray3;
            this.Scanner84PreviewPictureBox.Location = new System.Drawing.Point(78, 84);
            this.Scanner84PreviewPictureBox.Name = "Scanner84PreviewPictureBox";
            this.Scanner84PreviewPictureBox.Size = new System.Drawing.Size(100, 73);
            this.Scanner84PreviewPictureBox.TabIndex = 8;
            this.Scanner84PreviewPictureBox.TabStop = false;
            this.flashDrivePrepTooltip.SetToolTip(this.Scanner84PreviewPictureBox, "Preview of scanner flash drive configuration...");
            // 
            // Scanner78PreviewPictureBox
            // 
            this.Scanner78PreviewPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources._7878_100x73_gray3;
            this.Scanner78PreviewPictureBox.Location = new System.Drawing.Point(78, 0);
            this.Scanner78PreviewPictureBox.Name = "Scanner78PreviewPictureBox";
            this.Scanner78PreviewPictureBox.Size = new System.Drawing.Size(100, 73);
            this.Scanner78PreviewPictureBox.TabIndex = 7;
            this.Scanner78PreviewPictureBox.TabStop = false;
            this.flashDrivePrepTooltip.SetToolTip(this.Scanner78PreviewPictureBox, "Preview of scanner flash drive configuration...");
            // 
            // Pm74DownloadPictureBox
            // 
            this.Pm74DownloadPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.status2;
            this.Pm74DownloadPictureBox.Location = new System.Drawing.Point(30, 214);
            this.Pm74DownloadPictureBox.Name = "Pm74DownloadPictureBox";
            this.Pm74DownloadPictureBox.Size = new System.Drawing.Size(16, 16);
            this.Pm74DownloadPictureBox.TabIndex = 6;
            this.Pm74DownloadPictureBox.TabStop = false;
            // 
            // Pm84DownloadPictureBox
            // 
            this.Pm84DownloadPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.status2;
            this.Pm84DownloadPictureBox.Location = new System.Drawing.Point(30, 130);
            this.Pm84DownloadPictureBox.Name = "Pm84DownloadPictureBox";
            this.Pm84DownloadPictureBox.Size = new System.Drawing.Size(16, 16);
            this.Pm84DownloadPictureBox.TabIndex = 6;
            this.Pm84DownloadPictureBox.TabStop = false;
            // 
            // Pm78DownloadPictureBox
            // 
            this.Pm78DownloadPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.status2;
            this.Pm78DownloadPictureBox.Location = new System.Drawing.Point(30, 46);
            this.Pm78DownloadPictureBox.Name = "Pm78DownloadPictureBox";
            this.Pm78DownloadPictureBox.Size = new System.Drawing.Size(16, 16);
            this.Pm78DownloadPictureBox.TabIndex = 6;
            this.Pm78DownloadPictureBox.TabStop = false;
            // 
            // Fw74DownloadPictureBox
            // 
            this.Fw74DownloadPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.status2;
            this.Fw74DownloadPictureBox.Location = new System.Drawing.Point(30, 192);
            this.Fw74DownloadPictureBox.Name = "Fw74DownloadPictureBox";
            this.Fw74DownloadPictureBox.Size = new System.Drawing.Size(16, 16);
            this.Fw74DownloadPictureBox.TabIndex = 6;
            this.Fw74DownloadPictureBox.TabStop = false;
            // 
            // Fw84DownloadPictureBox
            // 
            this.Fw84DownloadPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.status2;
            this.Fw84DownloadPictureBox.Location = new System.Drawing.Point(30, 108);
            this.Fw84DownloadPictureBox.Name = "Fw84DownloadPictureBox";
            this.Fw84DownloadPictureBox.Size = new System.Drawing.Size(16, 16);
            this.Fw84DownloadPictureBox.TabIndex = 6;
            this.Fw84DownloadPictureBox.TabStop = false;
            // 
            // Fw78DownloadPictureBox
            // 
            this.Fw78DownloadPictureBox.ErrorImage = null;
            this.Fw78DownloadPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.status2;
            this.Fw78DownloadPictureBox.Location = new System.Drawing.Point(30, 24);
            this.Fw78DownloadPictureBox.Name = "Fw78DownloadPictureBox";
            this.Fw78DownloadPictureBox.Size = new System.Drawing.Size(16, 16);
            this.Fw78DownloadPictureBox.TabIndex = 6;
            this.Fw78DownloadPictureBox.TabStop = false;
            // 
            // Fw74PictureBox
            // 
            this.Fw74PictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.package_gray2;
            this.Fw74PictureBox.Location = new System.Drawing.Point(6, 192);
            this.Fw74PictureBox.Name = "Fw74PictureBox";
            this.Fw74PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Fw74PictureBox.TabIndex = 6;
            this.Fw74PictureBox.TabStop = false;
            // 
            // Fw84PictureBox
            // 
            this.Fw84PictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.package_gray2;
            this.Fw84PictureBox.Location = new System.Drawing.Point(6, 108);
            this.Fw84PictureBox.Name = "Fw84PictureBox";
            this.Fw84PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Fw84PictureBox.TabIndex = 6;
            this.Fw84PictureBox.TabStop = false;
            // 
            // Fw78PictureBox
            // 
            this.Fw78PictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.package_gray2;
            this.Fw78PictureBox.Location = new System.Drawing.Point(6, 24);
            this.Fw78PictureBox.Name = "Fw78PictureBox";
            this.Fw78PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Fw78PictureBox.TabIndex = 6;
            this.Fw78PictureBox.TabStop = false;
            // 
            // Pm74PictureBox
            // 
            this.Pm74PictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.brick_gray2;
            this.Pm74PictureBox.Location = new System.Drawing.Point(6, 214);
            this.Pm74PictureBox.Name = "Pm74PictureBox";
            this.Pm74PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Pm74PictureBox.TabIndex = 6;
            this.Pm74PictureBox.TabStop = false;
            // 
            // Pm84PictureBox
            // 
            this.Pm84PictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.brick_gray2;
            this.Pm84PictureBox.Location = new System.Drawing.Point(6, 130);
            this.Pm84PictureBox.Name = "Pm84PictureBox";
            this.Pm84PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Pm84PictureBox.TabIndex = 6;
            this.Pm84PictureBox.TabStop = false;
            // 
            // Pm78PictureBox
            // 
            this.Pm78PictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.brick_gray2;
            this.Pm78PictureBox.Location = new System.Drawing.Point(6, 46);
            this.Pm78PictureBox.Name = "Pm78PictureBox";
            this.Pm78PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Pm78PictureBox.TabIndex = 6;
            this.Pm78PictureBox.TabStop = false;
            // 
            // Scanner7874PreviewLabel
            // 
            this.Scanner7874PreviewLabel.AutoSize = true;
            this.Scanner7874PreviewLabel.BackColor = System.Drawing.Color.Transparent;
            this.Scanner7874PreviewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Scanner7874PreviewLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Scanner7874PreviewLabel.Location = new System.Drawing.Point(3, 171);
            this.Scanner7874PreviewLabel.Name = "Scanner7874PreviewLabel";
            this.Scanner7874PreviewLabel.Size = new System.Drawing.Size(50, 24);
            this.Scanner7874PreviewLabel.TabIndex = 5;
            this.Scanner7874PreviewLabel.Text = Scanner7874;
            // 
            // Scanner7884PreviewLabel
            // 
            this.Scanner7884PreviewLabel.AutoSize = true;
            this.Scanner7884PreviewLabel.BackColor = System.Drawing.Color.Transparent;
            this.Scanner7884PreviewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Scanner7884PreviewLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Scanner7884PreviewLabel.Location = new System.Drawing.Point(3, 87);
            this.Scanner7884PreviewLabel.Name = "Scanner7884PreviewLabel";
            this.Scanner7884PreviewLabel.Size = new System.Drawing.Size(50, 24);
            this.Scanner7884PreviewLabel.TabIndex = 3;
            this.Scanner7884PreviewLabel.Text = Scanner7884;
            // 
            // Scanner7878PreviewLabel
            // 
            this.Scanner7878PreviewLabel.AutoSize = true;
            this.Scanner7878PreviewLabel.BackColor = System.Drawing.Color.Transparent;
            this.Scanner7878PreviewLabel.Enabled = false;
            this.Scanner7878PreviewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Scanner7878PreviewLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Scanner7878PreviewLabel.Location = new System.Drawing.Point(3, 3);
            this.Scanner7878PreviewLabel.Name = "Scanner7878PreviewLabel";
            this.Scanner7878PreviewLabel.Size = new System.Drawing.Size(50, 24);
            this.Scanner7878PreviewLabel.TabIndex = 0;
            this.Scanner7878PreviewLabel.Text = Scanner7878;
            // 
            // progressBarPicBox1
            // 
            this.progressBarPicBox1.Location = new System.Drawing.Point(15, 478);
            this.progressBarPicBox1.Name = "progressBarPicBox1";
            this.progressBarPicBox1.Size = new System.Drawing.Size(209, 22);
            this.progressBarPicBox1.TabIndex = 8;
            this.progressBarPicBox1.TabStop = false;
            // 
            // parameterIconPictureBox
            // 
            this.parameterIconPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.brick;
            this.parameterIconPictureBox.Location = new System.Drawing.Point(12, 375);
            this.parameterIconPictureBox.Name = "parameterIconPictureBox";
            this.parameterIconPictureBox.Size = new System.Drawing.Size(16, 16);
            this.parameterIconPictureBox.TabIndex = 7;
            this.parameterIconPictureBox.TabStop = false;
            // 
            // firmwareLinkPictureBox
            // 
            this.firmwareLinkPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.firmwareLinkPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.page_link;
            this.firmwareLinkPictureBox.Location = new System.Drawing.Point(117, 216);
            this.firmwareLinkPictureBox.Name = "firmwareLinkPictureBox";
            this.firmwareLinkPictureBox.Size = new System.Drawing.Size(16, 16);
            this.firmwareLinkPictureBox.TabIndex = 7;
            this.firmwareLinkPictureBox.TabStop = false;
            this.flashDrivePrepTooltip.SetToolTip(this.firmwareLinkPictureBox, "Download Firmware link...");
            this.firmwareLinkPictureBox.Click += new System.EventHandler(this.firmwareLinkPictureBox_Click);
            // 
            // firmwareIconPictureBox
            // 
            this.firmwareIconPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.package;
            this.firmwareIconPictureBox.Location = new System.Drawing.Point(12, 216);
            this.firmwareIconPictureBox.Name = "firmwareIconPictureBox";
            this.firmwareIconPictureBox.Size = new System.Drawing.Size(16, 16);
            this.firmwareIconPictureBox.TabIndex = 7;
            this.firmwareIconPictureBox.TabStop = false;
            // 
            // parametersSectionLabel
            // 
            this.parametersSectionLabel.AutoSize = true;
            this.parametersSectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.parametersSectionLabel.ForeColor = System.Drawing.Color.Olive;
            this.parametersSectionLabel.Location = new System.Drawing.Point(34, 375);
            this.parametersSectionLabel.Name = "parametersSectionLabel";
            this.parametersSectionLabel.Size = new System.Drawing.Size(99, 15);
            this.parametersSectionLabel.TabIndex = 4;
            this.parametersSectionLabel.Text = "PARAMETERS";
            // 
            // firmwareSectionLabel
            // 
            this.firmwareSectionLabel.AutoSize = true;
            this.firmwareSectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firmwareSectionLabel.ForeColor = System.Drawing.Color.Olive;
            this.firmwareSectionLabel.Location = new System.Drawing.Point(34, 216);
            this.firmwareSectionLabel.Name = "firmwareSectionLabel";
            this.firmwareSectionLabel.Size = new System.Drawing.Size(80, 15);
            this.firmwareSectionLabel.TabIndex = 1;
            this.firmwareSectionLabel.Text = "FIRMWARE";
            // 
            // pxaScannersComboBox
            // 
            this.pxaScannersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pxaScannersComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pxaScannersComboBox.FormattingEnabled = true;
            this.pxaScannersComboBox.Items.AddRange(new object[] {
            Scanner7878,
            Scanner7884,
            Scanner7874});
            this.pxaScannersComboBox.Location = new System.Drawing.Point(12, 180);
            this.pxaScannersComboBox.Name = "pxaScannersComboBox";
            this.pxaScannersComboBox.Size = new System.Drawing.Size(200, 21);
            this.pxaScannersComboBox.TabIndex = 0;
            this.pxaScannersComboBox.SelectionChangeCommitted += new System.EventHandler(this.pxaScannersComboBox_SelectionChangeCommitted);
            // 
            // extractScannerParametersGroupBox
            // 
            this.extractScannerParametersGroupBox.Controls.Add(this.extractParameterFilenameTextBox);
            this.extractScannerParametersGroupBox.Controls.Add(this.extractScannerParameterFilenameLabel);
            this.extractScannerParametersGroupBox.Controls.Add(this.pullParametersCheckBox);
            this.extractScannerParametersGroupBox.Location = new System.Drawing.Point(231, 393);
            this.extractScannerParametersGroupBox.Name = "extractScannerParametersGroupBox";
            this.extractScannerParametersGroupBox.Size = new System.Drawing.Size(200, 76);
            this.extractScannerParametersGroupBox.TabIndex = 6;
            this.extractScannerParametersGroupBox.TabStop = false;
            this.extractScannerParametersGroupBox.Text = "Extract from scanner to:";
            // 
            // extractParameterFilenameTextBox
            // 
            this.extractParameterFilenameTextBox.Enabled = false;
            this.extractParameterFilenameTextBox.Location = new System.Drawing.Point(39, 39);
            this.extractParameterFilenameTextBox.MaxLength = 50;
            this.extractParameterFilenameTextBox.Name = "extractParameterFilenameTextBox";
            this.extractParameterFilenameTextBox.Size = new System.Drawing.Size(125, 20);
            this.extractParameterFilenameTextBox.TabIndex = 2;
            this.extractParameterFilenameTextBox.TextChanged += new System.EventHandler(this.extractParameterFilenameTexBox_TextChanged);
            // 
            // extractScannerParameterFilenameLabel
            // 
            this.extractScannerParameterFilenameLabel.AutoSize = true;
            this.extractScannerParameterFilenameLabel.Location = new System.Drawing.Point(17, 21);
            this.extractScannerParameterFilenameLabel.Name = "extractScannerParameterFilenameLabel";
            this.extractScannerParameterFilenameLabel.Size = new System.Drawing.Size(77, 13);
            this.extractScannerParameterFilenameLabel.TabIndex = 0;
            this.extractScannerParameterFilenameLabel.Text = "Enter filename:";
            // 
            // pullParametersCheckBox
            // 
            this.pullParametersCheckBox.AutoSize = true;
            this.pullParametersCheckBox.Location = new System.Drawing.Point(20, 41);
            this.pullParametersCheckBox.Name = "pullParametersCheckBox";
            this.pullParametersCheckBox.Size = new System.Drawing.Size(15, 14);
            this.pullParametersCheckBox.TabIndex = 1;
            this.pullParametersCheckBox.UseVisualStyleBackColor = true;
            this.pullParametersCheckBox.CheckedChanged += new System.EventHandler(this.pullParametersCheckBox_CheckedChanged);
            // 
            // extractScannerFirmwareGroupBox
            // 
            this.extractScannerFirmwareGroupBox.Controls.Add(this.extractFirmwareFilenameTextBox);
            this.extractScannerFirmwareGroupBox.Controls.Add(this.extractScannerFirmwareFilenameLabel);
            this.extractScannerFirmwareGroupBox.Controls.Add(this.pullFirmwareCheckBox);
            this.extractScannerFirmwareGroupBox.Location = new System.Drawing.Point(231, 236);
            this.extractScannerFirmwareGroupBox.Name = "extractScannerFirmwareGroupBox";
            this.extractScannerFirmwareGroupBox.Size = new System.Drawing.Size(200, 128);
            this.extractScannerFirmwareGroupBox.TabIndex = 3;
            this.extractScannerFirmwareGroupBox.TabStop = false;
            this.extractScannerFirmwareGroupBox.Text = "Extract from scanner to:";
            // 
            // extractFirmwareFilenameTextBox
            // 
            this.extractFirmwareFilenameTextBox.Enabled = false;
            this.extractFirmwareFilenameTextBox.Location = new System.Drawing.Point(39, 38);
            this.extractFirmwareFilenameTextBox.MaxLength = 50;
            this.extractFirmwareFilenameTextBox.Name = "extractFirmwareFilenameTextBox";
            this.extractFirmwareFilenameTextBox.Size = new System.Drawing.Size(125, 20);
            this.extractFirmwareFilenameTextBox.TabIndex = 2;
            this.extractFirmwareFilenameTextBox.TextChanged += new System.EventHandler(this.extractFirmwareFilenameTextBox_TextChanged);
            // 
            // extractScannerFirmwareFilenameLabel
            // 
            this.extractScannerFirmwareFilenameLabel.AutoSize = true;
            this.extractScannerFirmwareFilenameLabel.Location = new System.Drawing.Point(17, 21);
            this.extractScannerFirmwareFilenameLabel.Name = "extractScannerFirmwareFilenameLabel";
            this.extractScannerFirmwareFilenameLabel.Size = new System.Drawing.Size(77, 13);
            this.extractScannerFirmwareFilenameLabel.TabIndex = 0;
            this.extractScannerFirmwareFilenameLabel.Text = "Enter filename:";
            // 
            // pullFirmwareCheckBox
            // 
            this.pullFirmwareCheckBox.AutoSize = true;
            this.pullFirmwareCheckBox.Location = new System.Drawing.Point(20, 41);
            this.pullFirmwareCheckBox.Name = "pullFirmwareCheckBox";
            this.pullFirmwareCheckBox.Size = new System.Drawing.Size(15, 14);
            this.pullFirmwareCheckBox.TabIndex = 1;
            this.pullFirmwareCheckBox.UseVisualStyleBackColor = true;
            this.pullFirmwareCheckBox.CheckedChanged += new System.EventHandler(this.pullFirmwareCheckBox_CheckedChanged);
            // 
            // updateScannerParametersGroupBox
            // 
            this.updateScannerParametersGroupBox.Controls.Add(this.browseOrAddParameterBinButton);
            this.updateScannerParametersGroupBox.Controls.Add(this.parameterBinComboBox);
            this.updateScannerParametersGroupBox.Controls.Add(this.enterScannerParametersFilenameLabel);
            this.updateScannerParametersGroupBox.Controls.Add(this.pushParametersCheckBox);
            this.updateScannerParametersGroupBox.Location = new System.Drawing.Point(16, 393);
            this.updateScannerParametersGroupBox.Name = "updateScannerParametersGroupBox";
            this.updateScannerParametersGroupBox.Size = new System.Drawing.Size(200, 76);
            this.updateScannerParametersGroupBox.TabIndex = 5;
            this.updateScannerParametersGroupBox.TabStop = false;
            this.updateScannerParametersGroupBox.Text = "Update Scanner with:";
            // 
            // browseOrAddParameterBinButton
            // 
            this.browseOrAddParameterBinButton.Enabled = false;
            this.browseOrAddParameterBinButton.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.brick_add;
            this.browseOrAddParameterBinButton.Location = new System.Drawing.Point(167, 34);
            this.browseOrAddParameterBinButton.Name = "browseOrAddParameterBinButton";
            this.browseOrAddParameterBinButton.Size = new System.Drawing.Size(27, 24);
            this.browseOrAddParameterBinButton.TabIndex = 3;
            this.flashDrivePrepTooltip.SetToolTip(this.browseOrAddParameterBinButton, "Add Parameter file not in the drop-down list...");
            this.browseOrAddParameterBinButton.UseVisualStyleBackColor = true;
            this.browseOrAddParameterBinButton.Click += new System.EventHandler(this.browseOrAddParameterBinButton_Click);
            // 
            // parameterBinComboBox
            // 
            this.parameterBinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parameterBinComboBox.Enabled = false;
            this.parameterBinComboBox.FormattingEnabled = true;
            this.parameterBinComboBox.Location = new System.Drawing.Point(36, 35);
            this.parameterBinComboBox.Name = "parameterBinComboBox";
            this.parameterBinComboBox.Size = new System.Drawing.Size(125, 21);
            this.parameterBinComboBox.TabIndex = 2;
            this.parameterBinComboBox.SelectedIndexChanged += new System.EventHandler(this.parameterBinComboBox_SelectedIndexChanged);
            // 
            // enterScannerParametersFilenameLabel
            // 
            this.enterScannerParametersFilenameLabel.AutoSize = true;
            this.enterScannerParametersFilenameLabel.Location = new System.Drawing.Point(16, 18);
            this.enterScannerParametersFilenameLabel.Name = "enterScannerParametersFilenameLabel";
            this.enterScannerParametersFilenameLabel.Size = new System.Drawing.Size(77, 13);
            this.enterScannerParametersFilenameLabel.TabIndex = 0;
            this.enterScannerParametersFilenameLabel.Text = "Enter filename:";
            // 
            // pushParametersCheckBox
            // 
            this.pushParametersCheckBox.AutoSize = true;
            this.pushParametersCheckBox.Location = new System.Drawing.Point(16, 38);
            this.pushParametersCheckBox.Name = "pushParametersCheckBox";
            this.pushParametersCheckBox.Size = new System.Drawing.Size(15, 14);
            this.pushParametersCheckBox.TabIndex = 1;
            this.pushParametersCheckBox.UseVisualStyleBackColor = true;
            this.pushParametersCheckBox.CheckedChanged += new System.EventHandler(this.pushParametersCheckBox_CheckedChanged);
            // 
            // updateScannerFirmwareGroupBox
            // 
            this.updateScannerFirmwareGroupBox.Controls.Add(this.browseOrAddFirmwareBinButton);
            this.updateScannerFirmwareGroupBox.Controls.Add(this.firmwareBinComboBox);
            this.updateScannerFirmwareGroupBox.Controls.Add(this.enterScannerFirmwareFilenameLabel);
            this.updateScannerFirmwareGroupBox.Controls.Add(this.pushFirmwareCheckBox);
            this.updateScannerFirmwareGroupBox.Controls.Add(this.sectionOverrideCheckBox);
            this.updateScannerFirmwareGroupBox.Controls.Add(this.flashOverrideCheckBox);
            this.updateScannerFirmwareGroupBox.Location = new System.Drawing.Point(16, 236);
            this.updateScannerFirmwareGroupBox.Name = "updateScannerFirmwareGroupBox";
            this.updateScannerFirmwareGroupBox.Size = new System.Drawing.Size(200, 128);
            this.updateScannerFirmwareGroupBox.TabIndex = 2;
            this.updateScannerFirmwareGroupBox.TabStop = false;
            this.updateScannerFirmwareGroupBox.Text = "Update Scanner with:";
            // 
            // browseOrAddFirmwareBinButton
            // 
            this.browseOrAddFirmwareBinButton.Enabled = false;
            this.browseOrAddFirmwareBinButton.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.package_add;
            this.browseOrAddFirmwareBinButton.Location = new System.Drawing.Point(167, 82);
            this.browseOrAddFirmwareBinButton.Name = "browseOrAddFirmwareBinButton";
            this.browseOrAddFirmwareBinButton.Size = new System.Drawing.Size(27, 24);
            this.browseOrAddFirmwareBinButton.TabIndex = 5;
            this.flashDrivePrepTooltip.SetToolTip(this.browseOrAddFirmwareBinButton, "Add Firmware file not in the drop-down list...");
            this.browseOrAddFirmwareBinButton.UseVisualStyleBackColor = true;
            this.browseOrAddFirmwareBinButton.Click += new System.EventHandler(this.browseOrAddFirmwareBinButton_Click);
            // 
            // firmwareBinComboBox
            // 
            this.firmwareBinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.firmwareBinComboBox.Enabled = false;
            this.firmwareBinComboBox.FormattingEnabled = true;
            this.firmwareBinComboBox.Items.AddRange(new object[] {
            "7878-0317085",
            "7884-0459699",
            "7874-0459425"});
            this.firmwareBinComboBox.Location = new System.Drawing.Point(36, 84);
            this.firmwareBinComboBox.Name = "firmwareBinComboBox";
            this.firmwareBinComboBox.Size = new System.Drawing.Size(125, 21);
            this.firmwareBinComboBox.TabIndex = 4;
            this.firmwareBinComboBox.SelectedIndexChanged += new System.EventHandler(this.firmwareBinComboBox_SelectedIndexChanged);
            // 
            // enterScannerFirmwareFilenameLabel
            // 
            this.enterScannerFirmwareFilenameLabel.AutoSize = true;
            this.enterScannerFirmwareFilenameLabel.Location = new System.Drawing.Point(16, 67);
            this.enterScannerFirmwareFilenameLabel.Name = "enterScannerFirmwareFilenameLabel";
            this.enterScannerFirmwareFilenameLabel.Size = new System.Drawing.Size(77, 13);
            this.enterScannerFirmwareFilenameLabel.TabIndex = 2;
            this.enterScannerFirmwareFilenameLabel.Text = "Enter filename:";
            // 
            // pushFirmwareCheckBox
            // 
            this.pushFirmwareCheckBox.AutoSize = true;
            this.pushFirmwareCheckBox.Location = new System.Drawing.Point(16, 88);
            this.pushFirmwareCheckBox.Name = "pushFirmwareCheckBox";
            this.pushFirmwareCheckBox.Size = new System.Drawing.Size(15, 14);
            this.pushFirmwareCheckBox.TabIndex = 3;
            this.pushFirmwareCheckBox.UseVisualStyleBackColor = true;
            this.pushFirmwareCheckBox.CheckedChanged += new System.EventHandler(this.pushFirmwareCheckBox_CheckedChanged);
            // 
            // sectionOverrideCheckBox
            // 
            this.sectionOverrideCheckBox.AutoSize = true;
            this.sectionOverrideCheckBox.Location = new System.Drawing.Point(16, 43);
            this.sectionOverrideCheckBox.Name = "sectionOverrideCheckBox";
            this.sectionOverrideCheckBox.Size = new System.Drawing.Size(105, 17);
            this.sectionOverrideCheckBox.TabIndex = 1;
            this.sectionOverrideCheckBox.Text = "Section Override";
            this.flashDrivePrepTooltip.SetToolTip(this.sectionOverrideCheckBox, "Checking this box forces the scanner\'s firmware \nto be updated even if the versio" +
                    "n is identical.");
            this.sectionOverrideCheckBox.UseVisualStyleBackColor = true;
            this.sectionOverrideCheckBox.CheckedChanged += new System.EventHandler(this.sectionOverrideCheckBox_CheckedChanged);
            // 
            // flashOverrideCheckBox
            // 
            this.flashOverrideCheckBox.AutoSize = true;
            this.flashOverrideCheckBox.Location = new System.Drawing.Point(16, 20);
            this.flashOverrideCheckBox.Name = "flashOverrideCheckBox";
            this.flashOverrideCheckBox.Size = new System.Drawing.Size(94, 17);
            this.flashOverrideCheckBox.TabIndex = 0;
            this.flashOverrideCheckBox.Text = "Flash Override";
            this.flashDrivePrepTooltip.SetToolTip(this.flashOverrideCheckBox, "Checking this box disables the part number \nlogic which prevents back flashing t" +
                    "o \nan older version of firmware.");
            this.flashOverrideCheckBox.UseVisualStyleBackColor = true;
            this.flashOverrideCheckBox.CheckedChanged += new System.EventHandler(this.flashOverrideCheckBox_CheckedChanged);
            // 
            // scannerConfiguredPictureBox
            // 
            this.scannerConfiguredPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scannerConfiguredPictureBox.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources._7878_200x157;
            this.scannerConfiguredPictureBox.Location = new System.Drawing.Point(12, 17);
            this.scannerConfiguredPictureBox.Name = "scannerConfiguredPictureBox";
            this.scannerConfiguredPictureBox.Size = new System.Drawing.Size(200, 157);
            this.scannerConfiguredPictureBox.TabIndex = 0;
            this.scannerConfiguredPictureBox.TabStop = false;
            // 
            // progressBarPicBox2
            // 
            this.progressBarPicBox2.Location = new System.Drawing.Point(213, 478);
            this.progressBarPicBox2.Name = "progressBarPicBox2";
            this.progressBarPicBox2.Size = new System.Drawing.Size(297, 22);
            this.progressBarPicBox2.TabIndex = 8;
            this.progressBarPicBox2.TabStop = false;
            // 
            // cloneAndMemoryDumpTabPage
            // 
            this.cloneAndMemoryDumpTabPage.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cloneAndMemoryDumpTabPage.Controls.Add(this.memoryDumpSectionLabel);
            this.cloneAndMemoryDumpTabPage.Controls.Add(this.cloneModeSectionLabel);
            this.cloneAndMemoryDumpTabPage.Controls.Add(this.memoryDumpGroupBox);
            this.cloneAndMemoryDumpTabPage.Controls.Add(this.scannerCloningGroupBox);
            this.cloneAndMemoryDumpTabPage.Location = new System.Drawing.Point(4, 22);
            this.cloneAndMemoryDumpTabPage.Name = "cloneAndMemoryDumpTabPage";
            this.cloneAndMemoryDumpTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.cloneAndMemoryDumpTabPage.Size = new System.Drawing.Size(447, 502);
            this.cloneAndMemoryDumpTabPage.TabIndex = 1;
            this.cloneAndMemoryDumpTabPage.Text = "Clone / Memory Dump";
            this.cloneAndMemoryDumpTabPage.Layout += new System.Windows.Forms.LayoutEventHandler(this.cloneAndMemoryDumpTabPage_Layout);
            // 
            // memoryDumpSectionLabel
            // 
            this.memoryDumpSectionLabel.AutoSize = true;
            this.memoryDumpSectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.memoryDumpSectionLabel.ForeColor = System.Drawing.Color.Olive;
            this.memoryDumpSectionLabel.Location = new System.Drawing.Point(231, 17);
            this.memoryDumpSectionLabel.Name = "memoryDumpSectionLabel";
            this.memoryDumpSectionLabel.Size = new System.Drawing.Size(56, 16);
            this.memoryDumpSectionLabel.TabIndex = 2;
            this.memoryDumpSectionLabel.Text = "Dumps";
            // 
            // cloneModeSectionLabel
            // 
            this.cloneModeSectionLabel.AutoSize = true;
            this.cloneModeSectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cloneModeSectionLabel.ForeColor = System.Drawing.Color.Olive;
            this.cloneModeSectionLabel.Location = new System.Drawing.Point(12, 17);
            this.cloneModeSectionLabel.Name = "cloneModeSectionLabel";
            this.cloneModeSectionLabel.Size = new System.Drawing.Size(91, 16);
            this.cloneModeSectionLabel.TabIndex = 0;
            this.cloneModeSectionLabel.Text = "Clone Mode";
            // 
            // memoryDumpGroupBox
            // 
            this.memoryDumpGroupBox.Controls.Add(this.clearTalliesCheckBox);
            this.memoryDumpGroupBox.Controls.Add(this.memoryDumpCheckBox);
            this.memoryDumpGroupBox.Location = new System.Drawing.Point(233, 34);
            this.memoryDumpGroupBox.Name = "memoryDumpGroupBox";
            this.memoryDumpGroupBox.Size = new System.Drawing.Size(200, 131);
            this.memoryDumpGroupBox.TabIndex = 3;
            this.memoryDumpGroupBox.TabStop = false;
            this.memoryDumpGroupBox.Text = "Scanner Memory Dump";
            // 
            // clearTalliesCheckBox
            // 
            this.clearTalliesCheckBox.AutoSize = true;
            this.clearTalliesCheckBox.Enabled = false;
            this.clearTalliesCheckBox.Location = new System.Drawing.Point(26, 59);
            this.clearTalliesCheckBox.Name = "clearTalliesCheckBox";
            this.clearTalliesCheckBox.Size = new System.Drawing.Size(136, 17);
            this.clearTalliesCheckBox.TabIndex = 1;
            this.clearTalliesCheckBox.Text = "Clear Tallies Afterwards";
            this.clearTalliesCheckBox.UseVisualStyleBackColor = true;
            // 
            // memoryDumpCheckBox
            // 
            this.memoryDumpCheckBox.AutoSize = true;
            this.memoryDumpCheckBox.Location = new System.Drawing.Point(26, 36);
            this.memoryDumpCheckBox.Name = "memoryDumpCheckBox";
            this.memoryDumpCheckBox.Size = new System.Drawing.Size(94, 17);
            this.memoryDumpCheckBox.TabIndex = 0;
            this.memoryDumpCheckBox.Text = "Memory Dump";
            this.memoryDumpCheckBox.UseVisualStyleBackColor = true;
            this.memoryDumpCheckBox.CheckedChanged += new System.EventHandler(this.memoryDumpCheckBox_CheckedChanged);
            // 
            // scannerCloningGroupBox
            // 
            this.scannerCloningGroupBox.Controls.Add(this.purgeCloneCheckBox);
            this.scannerCloningGroupBox.Controls.Add(this.eepromCloneParameterCheckBox);
            this.scannerCloningGroupBox.Controls.Add(this.firmwareCloneParameterCheckBox);
            this.scannerCloningGroupBox.Controls.Add(this.label1);
            this.scannerCloningGroupBox.Controls.Add(this.parametersToBeClonedLabel);
            this.scannerCloningGroupBox.Location = new System.Drawing.Point(15, 34);
            this.scannerCloningGroupBox.Name = "scannerCloningGroupBox";
            this.scannerCloningGroupBox.Size = new System.Drawing.Size(200, 131);
            this.scannerCloningGroupBox.TabIndex = 1;
            this.scannerCloningGroupBox.TabStop = false;
            this.scannerCloningGroupBox.Text = "Scanner Cloning";
            // 
            // purgeCloneCheckBox
            // 
            this.purgeCloneCheckBox.AutoSize = true;
            this.purgeCloneCheckBox.Checked = true;
            this.purgeCloneCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.purgeCloneCheckBox.Enabled = false;
            this.purgeCloneCheckBox.Location = new System.Drawing.Point(36, 103);
            this.purgeCloneCheckBox.Name = "purgeCloneCheckBox";
            this.purgeCloneCheckBox.Size = new System.Drawing.Size(54, 17);
            this.purgeCloneCheckBox.TabIndex = 4;
            this.purgeCloneCheckBox.Text = "Purge";
            this.purgeCloneCheckBox.UseVisualStyleBackColor = true;
            this.purgeCloneCheckBox.CheckedChanged += new System.EventHandler(this.purgeCloneCheckBox_CheckedChanged);
            // 
            // eepromCloneParameterCheckBox
            // 
            this.eepromCloneParameterCheckBox.AutoSize = true;
            this.eepromCloneParameterCheckBox.Location = new System.Drawing.Point(36, 59);
            this.eepromCloneParameterCheckBox.Name = "eepromCloneParameterCheckBox";
            this.eepromCloneParameterCheckBox.Size = new System.Drawing.Size(72, 17);
            this.eepromCloneParameterCheckBox.TabIndex = 2;
            this.eepromCloneParameterCheckBox.Text = "EEPROM";
            this.eepromCloneParameterCheckBox.UseVisualStyleBackColor = true;
            this.eepromCloneParameterCheckBox.CheckedChanged += new System.EventHandler(this.eepromCloneParameterCheckBox_CheckedChanged);
            // 
            // firmwareCloneParameterCheckBox
            // 
            this.firmwareCloneParameterCheckBox.AutoSize = true;
            this.firmwareCloneParameterCheckBox.Location = new System.Drawing.Point(36, 36);
            this.firmwareCloneParameterCheckBox.Name = "firmwareCloneParameterCheckBox";
            this.firmwareCloneParameterCheckBox.Size = new System.Drawing.Size(68, 17);
            this.firmwareCloneParameterCheckBox.TabIndex = 1;
            this.firmwareCloneParameterCheckBox.Text = "Firmware";
            this.firmwareCloneParameterCheckBox.UseVisualStyleBackColor = true;
            this.firmwareCloneParameterCheckBox.CheckedChanged += new System.EventHandler(this.firmwareCloneParameterCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Purge scanner cloning data?";
            // 
            // parametersToBeClonedLabel
            // 
            this.parametersToBeClonedLabel.AutoSize = true;
            this.parametersToBeClonedLabel.Location = new System.Drawing.Point(7, 20);
            this.parametersToBeClonedLabel.Name = "parametersToBeClonedLabel";
            this.parametersToBeClonedLabel.Size = new System.Drawing.Size(125, 13);
            this.parametersToBeClonedLabel.TabIndex = 0;
            this.parametersToBeClonedLabel.Text = "Parameters to be cloned:";
            // 
            // fileViewerTabPage
            // 
            this.fileViewerTabPage.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.fileViewerTabPage.Controls.Add(this.scannerMemoryDumpFilesGroupBox);
            this.fileViewerTabPage.Controls.Add(this.scannerLogFilesGroupBox);
            this.fileViewerTabPage.Controls.Add(this.logsAndDumpsSectionLabel);
            this.fileViewerTabPage.Location = new System.Drawing.Point(4, 22);
            this.fileViewerTabPage.Name = "fileViewerTabPage";
            this.fileViewerTabPage.Size = new System.Drawing.Size(447, 502);
            this.fileViewerTabPage.TabIndex = 2;
            this.fileViewerTabPage.Text = "File Viewer";
            // 
            // scannerMemoryDumpFilesGroupBox
            // 
            this.scannerMemoryDumpFilesGroupBox.Controls.Add(this.RefreshDumpsButton);
            this.scannerMemoryDumpFilesGroupBox.Controls.Add(this.deleteAllScannerDumpButton);
            this.scannerMemoryDumpFilesGroupBox.Controls.Add(this.deleteScannerDumpButton);
            this.scannerMemoryDumpFilesGroupBox.Controls.Add(this.viewScannerDumpButton);
            this.scannerMemoryDumpFilesGroupBox.Controls.Add(this.dumpFilesInFlashDriveComboBox);
            this.scannerMemoryDumpFilesGroupBox.Controls.Add(this.dumpFilesInFlashDriveLabel);
            this.scannerMemoryDumpFilesGroupBox.Location = new System.Drawing.Point(233, 34);
            this.scannerMemoryDumpFilesGroupBox.Name = "scannerMemoryDumpFilesGroupBox";
            this.scannerMemoryDumpFilesGroupBox.Size = new System.Drawing.Size(200, 100);
            this.scannerMemoryDumpFilesGroupBox.TabIndex = 2;
            this.scannerMemoryDumpFilesGroupBox.TabStop = false;
            this.scannerMemoryDumpFilesGroupBox.Text = "Scanner Memory Dump";
            // 
            // RefreshDumpsButton
            // 
            this.RefreshDumpsButton.BackgroundImage = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.FolderExplore;
            this.RefreshDumpsButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.RefreshDumpsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.RefreshDumpsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.RefreshDumpsButton.Location = new System.Drawing.Point(170, 41);
            this.RefreshDumpsButton.Name = "RefreshDumpsButton";
            this.RefreshDumpsButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.RefreshDumpsButton.Size = new System.Drawing.Size(18, 18);
            this.RefreshDumpsButton.TabIndex = 2;
            this.flashDrivePrepTooltip.SetToolTip(this.RefreshDumpsButton, "Refresh Scanner Dump file list...");
            this.RefreshDumpsButton.UseVisualStyleBackColor = true;
            this.RefreshDumpsButton.Visible = false;
            this.RefreshDumpsButton.Click += new System.EventHandler(this.RefreshDumpsButton_Click);
            // 
            // deleteAllScannerDumpButton
            // 
            this.deleteAllScannerDumpButton.Location = new System.Drawing.Point(111, 65);
            this.deleteAllScannerDumpButton.Name = "deleteAllScannerDumpButton";
            this.deleteAllScannerDumpButton.Size = new System.Drawing.Size(77, 23);
            this.deleteAllScannerDumpButton.TabIndex = 5;
            this.deleteAllScannerDumpButton.Text = "Delete &All...";
            this.deleteAllScannerDumpButton.UseVisualStyleBackColor = true;
            this.deleteAllScannerDumpButton.Click += new System.EventHandler(this.deleteAllScannerDumpButton_Click);
            // 
            // deleteScannerDumpButton
            // 
            this.deleteScannerDumpButton.Location = new System.Drawing.Point(58, 65);
            this.deleteScannerDumpButton.Name = "deleteScannerDumpButton";
            this.deleteScannerDumpButton.Size = new System.Drawing.Size(47, 23);
            this.deleteScannerDumpButton.TabIndex = 4;
            this.deleteScannerDumpButton.Text = "&Delete";
            this.deleteScannerDumpButton.UseVisualStyleBackColor = true;
            this.deleteScannerDumpButton.Click += new System.EventHandler(this.deleteScannerDumpButton_Click);
            // 
            // viewScannerDumpButton
            // 
            this.viewScannerDumpButton.Location = new System.Drawing.Point(9, 65);
            this.viewScannerDumpButton.Name = "viewScannerDumpButton";
            this.viewScannerDumpButton.Size = new System.Drawing.Size(43, 23);
            this.viewScannerDumpButton.TabIndex = 3;
            this.viewScannerDumpButton.Text = "&View";
            this.viewScannerDumpButton.UseVisualStyleBackColor = true;
            this.viewScannerDumpButton.Click += new System.EventHandler(this.viewScannerDumpButton_Click);
            // 
            // dumpFilesInFlashDriveComboBox
            // 
            this.dumpFilesInFlashDriveComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dumpFilesInFlashDriveComboBox.FormattingEnabled = true;
            this.dumpFilesInFlashDriveComboBox.Location = new System.Drawing.Point(9, 36);
            this.dumpFilesInFlashDriveComboBox.Name = "dumpFilesInFlashDriveComboBox";
            this.dumpFilesInFlashDriveComboBox.Size = new System.Drawing.Size(155, 21);
            this.dumpFilesInFlashDriveComboBox.TabIndex = 1;
            // 
            // dumpFilesInFlashDriveLabel
            // 
            this.dumpFilesInFlashDriveLabel.AutoSize = true;
            this.dumpFilesInFlashDriveLabel.Location = new System.Drawing.Point(6, 20);
            this.dumpFilesInFlashDriveLabel.Name = "dumpFilesInFlashDriveLabel";
            this.dumpFilesInFlashDriveLabel.Size = new System.Drawing.Size(154, 13);
            this.dumpFilesInFlashDriveLabel.TabIndex = 0;
            this.dumpFilesInFlashDriveLabel.Text = "Dump files found in Flash drive:";
            // 
            // scannerLogFilesGroupBox
            // 
            this.scannerLogFilesGroupBox.Controls.Add(this.RefreshLogsButton);
            this.scannerLogFilesGroupBox.Controls.Add(this.deleteAllScannerLogButton);
            this.scannerLogFilesGroupBox.Controls.Add(this.deleteScannerLogButton);
            this.scannerLogFilesGroupBox.Controls.Add(this.viewScannerLogButton);
            this.scannerLogFilesGroupBox.Controls.Add(this.logFilesInFlashDriveComboBox);
            this.scannerLogFilesGroupBox.Controls.Add(this.logFilesInFlashDriveLabel);
            this.scannerLogFilesGroupBox.Location = new System.Drawing.Point(15, 34);
            this.scannerLogFilesGroupBox.Name = "scannerLogFilesGroupBox";
            this.scannerLogFilesGroupBox.Size = new System.Drawing.Size(200, 100);
            this.scannerLogFilesGroupBox.TabIndex = 1;
            this.scannerLogFilesGroupBox.TabStop = false;
            this.scannerLogFilesGroupBox.Text = "Scanner Logs";
            // 
            // RefreshLogsButton
            // 
            this.RefreshLogsButton.BackgroundImage = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.FolderExplore;
            this.RefreshLogsButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.RefreshLogsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.RefreshLogsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.RefreshLogsButton.Location = new System.Drawing.Point(171, 40);
            this.RefreshLogsButton.Name = "RefreshLogsButton";
            this.RefreshLogsButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.RefreshLogsButton.Size = new System.Drawing.Size(18, 18);
            this.RefreshLogsButton.TabIndex = 2;
            this.flashDrivePrepTooltip.SetToolTip(this.RefreshLogsButton, "Refresh Scanner Log file list...");
            this.RefreshLogsButton.UseVisualStyleBackColor = true;
            this.RefreshLogsButton.Visible = false;
            this.RefreshLogsButton.Click += new System.EventHandler(this.RefreshLogsButton_Click);
            // 
            // deleteAllScannerLogButton
            // 
            this.deleteAllScannerLogButton.Location = new System.Drawing.Point(112, 65);
            this.deleteAllScannerLogButton.Name = "deleteAllScannerLogButton";
            this.deleteAllScannerLogButton.Size = new System.Drawing.Size(77, 23);
            this.deleteAllScannerLogButton.TabIndex = 5;
            this.deleteAllScannerLogButton.Text = "Delete &All...";
            this.deleteAllScannerLogButton.UseVisualStyleBackColor = true;
            this.deleteAllScannerLogButton.Click += new System.EventHandler(this.deleteAllScannerLogButton_Click);
            // 
            // deleteScannerLogButton
            // 
            this.deleteScannerLogButton.Location = new System.Drawing.Point(59, 65);
            this.deleteScannerLogButton.Name = "deleteScannerLogButton";
            this.deleteScannerLogButton.Size = new System.Drawing.Size(47, 23);
            this.deleteScannerLogButton.TabIndex = 4;
            this.deleteScannerLogButton.Text = "&Delete";
            this.deleteScannerLogButton.UseVisualStyleBackColor = true;
            this.deleteScannerLogButton.Click += new System.EventHandler(this.deleteScannerLogButton_Click);
            // 
            // viewScannerLogButton
            // 
            this.viewScannerLogButton.Location = new System.Drawing.Point(10, 65);
            this.viewScannerLogButton.Name = "viewScannerLogButton";
            this.viewScannerLogButton.Size = new System.Drawing.Size(43, 23);
            this.viewScannerLogButton.TabIndex = 3;
            this.viewScannerLogButton.Text = "&View";
            this.viewScannerLogButton.UseVisualStyleBackColor = true;
            this.viewScannerLogButton.Click += new System.EventHandler(this.viewScannerLogButton_Click);
            // 
            // logFilesInFlashDriveComboBox
            // 
            this.logFilesInFlashDriveComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.logFilesInFlashDriveComboBox.FormattingEnabled = true;
            this.logFilesInFlashDriveComboBox.Location = new System.Drawing.Point(10, 37);
            this.logFilesInFlashDriveComboBox.Name = "logFilesInFlashDriveComboBox";
            this.logFilesInFlashDriveComboBox.Size = new System.Drawing.Size(155, 21);
            this.logFilesInFlashDriveComboBox.TabIndex = 1;
            // 
            // logFilesInFlashDriveLabel
            // 
            this.logFilesInFlashDriveLabel.AutoSize = true;
            this.logFilesInFlashDriveLabel.Location = new System.Drawing.Point(7, 20);
            this.logFilesInFlashDriveLabel.Name = "logFilesInFlashDriveLabel";
            this.logFilesInFlashDriveLabel.Size = new System.Drawing.Size(144, 13);
            this.logFilesInFlashDriveLabel.TabIndex = 0;
            this.logFilesInFlashDriveLabel.Text = "Log files found in Flash drive:";
            // 
            // logsAndDumpsSectionLabel
            // 
            this.logsAndDumpsSectionLabel.AutoSize = true;
            this.logsAndDumpsSectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logsAndDumpsSectionLabel.ForeColor = System.Drawing.Color.Olive;
            this.logsAndDumpsSectionLabel.Location = new System.Drawing.Point(12, 17);
            this.logsAndDumpsSectionLabel.Name = "logsAndDumpsSectionLabel";
            this.logsAndDumpsSectionLabel.Size = new System.Drawing.Size(124, 16);
            this.logsAndDumpsSectionLabel.TabIndex = 0;
            this.logsAndDumpsSectionLabel.Text = "Logs and Dumps";
            // 
            // cancelButton
            // 
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(369, 612);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(91, 32);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Exit";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // prepFlashDriveButton
            // 
            this.prepFlashDriveButton.CausesValidation = false;
            this.prepFlashDriveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prepFlashDriveButton.Location = new System.Drawing.Point(233, 612);
            this.prepFlashDriveButton.Name = "prepFlashDriveButton";
            this.prepFlashDriveButton.Size = new System.Drawing.Size(130, 32);
            this.prepFlashDriveButton.TabIndex = 3;
            this.prepFlashDriveButton.Text = "&Prep Flash Drive";
            this.prepFlashDriveButton.UseVisualStyleBackColor = true;
            this.prepFlashDriveButton.Click += new System.EventHandler(this.prepFlashDriveButton_Click);
            // 
            // confirmChangesButton
            // 
            this.confirmChangesButton.CausesValidation = false;
            this.confirmChangesButton.Enabled = false;
            this.confirmChangesButton.Location = new System.Drawing.Point(136, 612);
            this.confirmChangesButton.Name = "confirmChangesButton";
            this.confirmChangesButton.Size = new System.Drawing.Size(91, 32);
            this.confirmChangesButton.TabIndex = 2;
            this.confirmChangesButton.Text = "&Confirm";
            this.confirmChangesButton.UseVisualStyleBackColor = true;
            this.confirmChangesButton.Click += new System.EventHandler(this.confirmChangesButton_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // topicsToolStripMenuItem
            // 
            this.topicsToolStripMenuItem.Name = "topicsToolStripMenuItem";
            this.topicsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.topicsToolStripMenuItem.Text = "&Topics";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // applicationLogToolStripMenuItem
            // 
            this.applicationLogToolStripMenuItem.Name = "applicationLogToolStripMenuItem";
            this.applicationLogToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.applicationLogToolStripMenuItem.Text = "&Application Log";
            // 
            // flashDrivePrepTooltip
            // 
            this.flashDrivePrepTooltip.IsBalloon = true;
            this.flashDrivePrepTooltip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.flashDrivePrepTooltip.ToolTipTitle = "Description";
            // 
            // openFirmwareDialog
            // 
            this.openFirmwareDialog.FileName = "openFirmwareOrParametersDialog";
            // 
            // openParametersDialog
            // 
            this.openParametersDialog.FileName = "openFileDialog1";
            // 
            // firmwareFilenameErrorProvider
            // 
            this.firmwareFilenameErrorProvider.ContainerControl = this;
            // 
            // parameterFilenameErrorProvider
            // 
            this.parameterFilenameErrorProvider.ContainerControl = this;
            // 
            // headearAndTabCtrlSeparatorPicBox
            // 
            this.headearAndTabCtrlSeparatorPicBox.BackColor = System.Drawing.Color.YellowGreen;
            this.headearAndTabCtrlSeparatorPicBox.Location = new System.Drawing.Point(0, 64);
            this.headearAndTabCtrlSeparatorPicBox.Name = "headearAndTabCtrlSeparatorPicBox";
            this.headearAndTabCtrlSeparatorPicBox.Size = new System.Drawing.Size(464, 8);
            this.headearAndTabCtrlSeparatorPicBox.TabIndex = 2;
            this.headearAndTabCtrlSeparatorPicBox.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 648);
            this.Controls.Add(this.confirmChangesButton);
            this.Controls.Add(this.prepFlashDriveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.headearAndTabCtrlSeparatorPicBox);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FENVIVIA RealScan Flash Drive Prep Tool v1.0.0.0";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aboutPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appLogPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flashDriveImagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsbLogoPictureBox)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.targetScannerTabPage.ResumeLayout(false);
            this.targetScannerTabPage.PerformLayout();
            this.otherScannerSettingsPreviewPanel.ResumeLayout(false);
            this.otherScannerSettingsPreviewPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Label7884PicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label7874PicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label7878PicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scanner74PreviewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scanner84PreviewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scanner78PreviewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm74DownloadPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm84DownloadPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm78DownloadPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw74DownloadPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw84DownloadPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw78DownloadPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw74PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw84PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Fw78PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm74PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm84PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pm78PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarPicBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterIconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareLinkPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareIconPictureBox)).EndInit();
            this.extractScannerParametersGroupBox.ResumeLayout(false);
            this.extractScannerParametersGroupBox.PerformLayout();
            this.extractScannerFirmwareGroupBox.ResumeLayout(false);
            this.extractScannerFirmwareGroupBox.PerformLayout();
            this.updateScannerParametersGroupBox.ResumeLayout(false);
            this.updateScannerParametersGroupBox.PerformLayout();
            this.updateScannerFirmwareGroupBox.ResumeLayout(false);
            this.updateScannerFirmwareGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scannerConfiguredPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarPicBox2)).EndInit();
            this.cloneAndMemoryDumpTabPage.ResumeLayout(false);
            this.cloneAndMemoryDumpTabPage.PerformLayout();
            this.memoryDumpGroupBox.ResumeLayout(false);
            this.memoryDumpGroupBox.PerformLayout();
            this.scannerCloningGroupBox.ResumeLayout(false);
            this.scannerCloningGroupBox.PerformLayout();
            this.fileViewerTabPage.ResumeLayout(false);
            this.fileViewerTabPage.PerformLayout();
            this.scannerMemoryDumpFilesGroupBox.ResumeLayout(false);
            this.scannerMemoryDumpFilesGroupBox.PerformLayout();
            this.scannerLogFilesGroupBox.ResumeLayout(false);
            this.scannerLogFilesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareFilenameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterFilenameErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headearAndTabCtrlSeparatorPicBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
