/*
 * Main window of a tool that prepares a flash drive configuration for three scanner models,
 * identified by the strings 7878, 7884 and 7874. The constructor builds the controls, routes
 * drive-removal events to a handler, resets the static file lists and selects the first scanner in
 * the combo box, storing its text in selectedScanner. Each Refresh method takes a parsed
 * FlashDriveIni and switches on selectedScanner, or on a scanner string the caller passes, to a
 * per-model method. That method copies the model's section into the override check boxes, the
 * firmware and parameter combo boxes, the extract filename box and the push and pull check boxes,
 * and any unrecognised scanner string falls back to the 7878 methods. Much of the state is held in
 * public static fields, so it is shared by every MainForm instance and by any code that reads
 * these fields through the class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Runtime;
using System.Runtime.InteropServices;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.FlashDrivePrep.Utilities;
using Fenvivia.RealScan.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Wildcard patterns for the .bin, .log and .dmp extensions, in the form that directory
        /// search calls accept.
        /// </summary>
        const string BinFileExtensionWildCard = "*.bin";
        const string LogFileExtensionWildCard = "*.log";
        const string DumpFileExtensionWildCard = "*.dmp";
        /// <summary>
        /// Complete key=value lines for the reset_tallies setting, one with Y and one with N, so a
        /// whole line can be compared or written at once.
        /// </summary>
        const string ResetTalliesYes = "reset_tallies=Y";
        const string ResetTalliesNo = "reset_tallies=N";
        /// <summary>
        /// Section header text with its square brackets, so it matches a full INI header line
        /// rather than a bare section name.
        /// </summary>
        const string DumpSectionName = "[DUMP]";
        /// <summary>
        /// Built from Path.DirectorySeparatorChar so that paths joined by string concatenation, as
        /// in the firmware existence checks below, use the platform's separator, which is a
        /// backslash on Windows.
        /// </summary>
        static readonly string DirectorySeparator = Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// Separates the filename from the flag in push and pull entries; its ToCharArray result is
        /// the separator set passed to every Split call below.
        /// </summary>
        const string CommaSign = ",";
        const string Dots = "...............";
        const string Spaces = "             ";

        /// <summary>
        /// Scanner model identifiers. They must match the combo box item text that is read into
        /// selectedScanner, because they are the case labels of every dispatch switch in this
        /// class.
        /// </summary>
        const string Scanner7878 = "7878";
        const string Scanner7884 = "7884";
        const string Scanner7874 = "7874";

        /// <summary>
        /// Win32 imports: one opens a handle to a thread given its ID, the other ends that thread
        /// with a given exit code.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr OpenThread(UInt32 dwDesiredAccess, bool bInheritHandle, UInt32 dwThreadId);

        [DllImport("kernel32.dll")]
        private static extern bool TerminateThread(IntPtr hThread, UInt32 dwExitCode);


        System.Reflection.Assembly assembly = null;

        /// <summary>
        /// The constructor subscribes OnDriveRemoved to this detector's DeviceRemoved event.
        /// </summary>
        FlashDriveDetector driveDetector;
        /// <summary>
        /// Static, so other code can reach it through the class. The Refresh, Populate and Update
        /// methods below each have their own parameter named active, which hides this field inside
        /// them, so they work only on the ini the caller passes in.
        /// </summary>
        public static FlashDriveIni active = null;

        ProgressFeedbackForm progressFeedback;

        bool cloningFlag = false;
        bool hasConfirmedFirmwareCloning = false;
        bool hasConfirmedEepromCloning = false;
        bool firmwareCloning = false;
        bool eepromCloning = false;

        bool save7878OkFlag = false;
        bool save7884OkFlag = false;
        bool save7874OkFlag = false;

        bool pullFirmwareInvalid = false;
        bool pushFirmwareInvalid = false;
        bool pullParametersInvalid = false;
        bool pushParametersInvalid = false;

        bool ignoreFirmwareAndParametersMutex = false;
        bool cancelTabChange = false;
        /// <summary>
        /// All three purge flags start true, and the constructor sets them to true again, so every
        /// new form begins with purging enabled for all models.
        /// </summary>
        bool purge7878CloneData = true;
        bool purge7884CloneData = true;
        bool purge7874CloneData = true;

        /// <summary>
        /// Shared drive and file state. The constructor replaces the firmware, EEPROM, log, dump
        /// and missing-entry lists with new empty ones, but it leaves the flags, strings and arrays
        /// here as they are.
        /// </summary>
        public static bool isDriveDetached = false;
        public static bool hasSelectedFlashDrive = false;
        public static string driveRemoved = string.Empty;
        public static string selectedScanner = string.Empty;
        public static string[] binFilesFound = null;
        public static string[] logFilesFound = null;
        public static string[] dumpFilesFound = null;
        /// <summary>
        /// Filenames shown in firmwareBinComboBox for each model. The Populate methods add a list's
        /// entries to the combo box in order and do not remove duplicates, so a name listed twice
        /// appears twice.
        /// </summary>
        public static List<string> valid7878FirmwareBinaries = new List<string>();
        public static List<string> valid7884FirmwareBinaries = new List<string>();
        public static List<string> valid7874FirmwareBinaries = new List<string>();
        public static List<string> logfiles = new List<string>();
        public static List<string> dumpfiles = new List<string>();
        public static List<string> missingSections = new List<string>();
        public static List<string> missingKeyNames = new List<string>();

        /// <summary>
        /// Full-path lists that the constructor resets at the same point as the name-only firmware
        /// and EEPROM lists.
        /// </summary>
        public static List<string> valid7878FirmwareBinariesFullPath = new List<string>();
        public static List<string> valid7884FirmwareBinariesFullPath = new List<string>();
        public static List<string> valid7874FirmwareBinariesFullPath = new List<string>();

        public static List<string> logfilesFullPath = new List<string>();
        public static List<string> dumpfilesFullPath = new List<string>();

        public static List<string> validEepromBinaries = new List<string>();
        public static List<string> validEepromBinariesFullPath = new List<string>();

       

        /// <summary>
        /// Helpers created once in the constructor. iniValidator.TrimFilenameAndFlag prepares each
        /// push and pull entry before it is split.
        /// </summary>
        FenviviaRealScanIniProfiler profiler;
        FenviviaRealScanBinValidator binfileValidator;
        FenviviaRealScanIniValidator iniValidator;
        FenviviaRealScanTextInputValidator filenameValidator;
        Fenvivia.RealScan.FlashDrivePrep.Utilities.ReservedWord reservedWord;
        /// <summary>
        /// Set in the constructor to the page at index 0 of mainTabControl.
        /// </summary>
        System.Windows.Forms.TabPage firstTabPage = null;

        /// <summary>
        /// Starts empty, and the constructor sets it to empty again.
        /// </summary>
        private string prevScanner = string.Empty;
        private bool isFlashDriveFull = false;

        public List<string> readOnlyFilesFound = new List<string>();
        private BackgroundWorker prepFlashDriveBackgroundWorker;

        /// <summary>
        /// The controls below are created by InitializeComponent. The Refresh methods write to the
        /// override, push, pull, combo box and filename controls among them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox UsbLogoPictureBox;
        private System.Windows.Forms.PictureBox flashDriveImagePictureBox;
        private System.Windows.Forms.PictureBox headearAndTabCtrlSeparatorPicBox;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage targetScannerTabPage;
        private System.Windows.Forms.TabPage cloneAndMemoryDumpTabPage;
        private System.Windows.Forms.TabPage fileViewerTabPage;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button prepFlashDriveButton;
        private System.Windows.Forms.Button confirmChangesButton;
        private System.Windows.Forms.GroupBox memoryDumpGroupBox;
        private System.Windows.Forms.GroupBox scannerCloningGroupBox;
        private System.Windows.Forms.CheckBox eepromCloneParameterCheckBox;
        private System.Windows.Forms.CheckBox firmwareCloneParameterCheckBox;
        private System.Windows.Forms.Label parametersToBeClonedLabel;
        private System.Windows.Forms.Label memoryDumpSectionLabel;
        private System.Windows.Forms.Label cloneModeSectionLabel;
        private System.Windows.Forms.CheckBox clearTalliesCheckBox;
        private System.Windows.Forms.CheckBox memoryDumpCheckBox;
        private System.Windows.Forms.GroupBox scannerMemoryDumpFilesGroupBox;
        private System.Windows.Forms.GroupBox scannerLogFilesGroupBox;
        private System.Windows.Forms.Label logsAndDumpsSectionLabel;
        private System.Windows.Forms.Button deleteScannerDumpButton;
        private System.Windows.Forms.Button viewScannerDumpButton;
        private System.Windows.Forms.ComboBox dumpFilesInFlashDriveComboBox;
        private System.Windows.Forms.Label dumpFilesInFlashDriveLabel;
        private System.Windows.Forms.Button deleteScannerLogButton;
        private System.Windows.Forms.Button viewScannerLogButton;
        private System.Windows.Forms.ComboBox logFilesInFlashDriveComboBox;
        private System.Windows.Forms.Label logFilesInFlashDriveLabel;
        private System.Windows.Forms.Button RefreshLogsButton;
        private System.Windows.Forms.Button RefreshDumpsButton;
        private System.Windows.Forms.PictureBox scannerConfiguredPictureBox;
        private System.Windows.Forms.ComboBox pxaScannersComboBox;
        private System.Windows.Forms.GroupBox updateScannerFirmwareGroupBox;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applicationLogToolStripMenuItem;
        private System.Windows.Forms.CheckBox sectionOverrideCheckBox;
        private System.Windows.Forms.CheckBox flashOverrideCheckBox;
        private System.Windows.Forms.Label enterScannerFirmwareFilenameLabel;
        private System.Windows.Forms.ToolTip flashDrivePrepTooltip;
        private System.Windows.Forms.GroupBox extractScannerParametersGroupBox;
        private System.Windows.Forms.Label extractScannerParameterFilenameLabel;
        private System.Windows.Forms.GroupBox extractScannerFirmwareGroupBox;
        private System.Windows.Forms.Label extractScannerFirmwareFilenameLabel;
        private System.Windows.Forms.GroupBox updateScannerParametersGroupBox;
        private System.Windows.Forms.ComboBox parameterBinComboBox;
        private System.Windows.Forms.Label enterScannerParametersFilenameLabel;
        private System.Windows.Forms.ComboBox firmwareBinComboBox;
        private System.Windows.Forms.Label parametersSectionLabel;
        private System.Windows.Forms.Label firmwareSectionLabel;
        private System.Windows.Forms.Button browseOrAddParameterBinButton;
        private System.Windows.Forms.Button browseOrAddFirmwareBinButton;
        private System.Windows.Forms.TextBox extractParameterFilenameTextBox;
        private System.Windows.Forms.TextBox extractFirmwareFilenameTextBox;
        private System.Windows.Forms.PictureBox firmwareIconPictureBox;
        private System.Windows.Forms.PictureBox appLogPictureBox;
        private System.Windows.Forms.PictureBox aboutPictureBox;
        private System.Windows.Forms.PictureBox helpPictureBox;
        private System.Windows.Forms.LinkLabel appLogLinkLabel;
        private System.Windows.Forms.LinkLabel aboutLinkLabel;
        private System.Windows.Forms.LinkLabel helpLinkLabel;
        private System.Windows.Forms.CheckBox pullParametersCheckBox;
        private System.Windows.Forms.CheckBox pullFirmwareCheckBox;
        private System.Windows.Forms.CheckBox pushParametersCheckBox;
        private System.Windows.Forms.CheckBox pushFirmwareCheckBox;
        private System.Windows.Forms.Button deleteAllScannerDumpButton;
        private System.Windows.Forms.Button deleteAllScannerLogButton;
        private System.Windows.Forms.OpenFileDialog openFirmwareDialog;
        private System.Windows.Forms.PictureBox parameterIconPictureBox;
        private System.Windows.Forms.OpenFileDialog openParametersDialog;
        private System.Windows.Forms.ErrorProvider firmwareFilenameErrorProvider;
        private System.Windows.Forms.ErrorProvider parameterFilenameErrorProvider;
        private System.Windows.Forms.PictureBox progressBarPicBox1;
        private System.Windows.Forms.PictureBox progressBarPicBox2;
        private System.Windows.Forms.PictureBox firmwareLinkPictureBox;
        private System.Windows.Forms.CheckBox purgeCloneCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel otherScannerSettingsPreviewPanel;
        private System.Windows.Forms.Panel Navigator84Panela;
        private System.Windows.Forms.Panel Navigator84Panelb;
        private System.Windows.Forms.Panel Navigator74Panel;
        private System.Windows.Forms.Panel Navigator78Panel;
        private System.Windows.Forms.PictureBox Scanner74PreviewPictureBox;
        private System.Windows.Forms.PictureBox Scanner84PreviewPictureBox;
        private System.Windows.Forms.PictureBox Scanner78PreviewPictureBox;
        private System.Windows.Forms.PictureBox Pm74DownloadPictureBox;
        private System.Windows.Forms.PictureBox Pm84DownloadPictureBox;
        private System.Windows.Forms.PictureBox Pm78DownloadPictureBox;
        private System.Windows.Forms.PictureBox Fw74DownloadPictureBox;
        private System.Windows.Forms.PictureBox Fw84DownloadPictureBox;
        private System.Windows.Forms.PictureBox Fw78DownloadPictureBox;
        private System.Windows.Forms.PictureBox Fw74PictureBox;
        private System.Windows.Forms.PictureBox Fw84PictureBox;
        private System.Windows.Forms.PictureBox Fw78PictureBox;
        private System.Windows.Forms.PictureBox Pm74PictureBox;
        private System.Windows.Forms.PictureBox Pm84PictureBox;
        private System.Windows.Forms.PictureBox Pm78PictureBox;
        private System.Windows.Forms.Label Scanner7874PreviewLabel;
        private System.Windows.Forms.Label Scanner7884PreviewLabel;
        private System.Windows.Forms.Label Scanner7878PreviewLabel;
        private System.Windows.Forms.PictureBox Label7874PicBox;
        private System.Windows.Forms.PictureBox Label7878PicBox;
        private System.Windows.Forms.PictureBox Label7884PicBox;

        /// <summary>
        /// Order matters here. InitializeComponent must run first because every later step uses
        /// controls it creates, and the scanner combo box must have an item selected before
        /// SelectedItem is read, since SelectedItem is null when nothing is selected.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // The removal handler is attached once for each form that is built.
            driveDetector = new FlashDriveDetector();
            driveDetector.DeviceRemoved += new DriveDetectorEventHandler(OnDriveRemoved);

            // These assignments replace the static lists, so anything gathered before this form
            // was built is dropped.
            valid7878FirmwareBinaries = new List<string>();
            valid7884FirmwareBinaries = new List<string>();
            valid7874FirmwareBinaries = new List<string>();
            validEepromBinaries = new List<string>();
            valid7878FirmwareBinariesFullPath = new List<string>();
            valid7884FirmwareBinariesFullPath = new List<string>();
            valid7874FirmwareBinariesFullPath = new List<string>();
            validEepromBinariesFullPath = new List<string>();

            // Moving to index 1 and then back to 0 makes the index actually change, so a
            // SelectedIndexChanged handler still runs for the first scanner even if the designer
            // had already selected it. This needs at least two items in the combo box, otherwise
            // setting index 1 throws ArgumentOutOfRangeException.
            pxaScannersComboBox.SelectedIndex = 1;
            pxaScannersComboBox.SelectedIndex = 0;

            // The item text should equal one of the Scanner constants; any other text sends every
            // dispatch switch to its 7878 default.
            selectedScanner = pxaScannersComboBox.SelectedItem.ToString();

            profiler = new FenviviaRealScanIniProfiler();
            binfileValidator = new FenviviaRealScanBinValidator();
            iniValidator = new FenviviaRealScanIniValidator();
            filenameValidator = new FenviviaRealScanTextInputValidator();
            reservedWord = new ReservedWord();

            logfiles = new List<string>();
            dumpfiles = new List<string>();
            logfilesFullPath = new List<string>();
            dumpfilesFullPath = new List<string>();
            missingSections = new List<string>();
            missingKeyNames = new List<string>();

            purge7878CloneData = true;
            purge7884CloneData = true;
            purge7874CloneData = true;

            // Keeps a reference to the first tab page as it exists when the form is built.
            firstTabPage = this.mainTabControl.TabPages[0];
            prevScanner = string.Empty;
            readOnlyFilesFound = new List<string>();

            // The window title is the product name, a space, the letter v and the product version,
            // with both values taken from Logger.
            this.Text = Logger.GetProductName() + " v" + Logger.GetProductVersion();
        }

        /// <summary>
        /// Switches on the static selectedScanner. Only the three model strings have their own
        /// handler, and any other value, including an empty string, is handled as 7878.
        /// </summary>
        protected void RefreshOverrides(FlashDriveIni active)
        {
            switch (selectedScanner)
            {
                case Scanner7878:
                    Update7878Overrides(active);
                    break;
                case Scanner7884:
                    Update7884Overrides(active);
                    break;
                case Scanner7874:
                    Update7874Overrides(active);
                    break;
                default:
                    Update7878Overrides(active);
                    break;
            }

        }

        /// <summary>
        /// Same switch as the overload above, but on a scanner the caller chooses, so the controls
        /// can be refreshed for a model without changing selectedScanner.
        /// </summary>
        protected void RefreshOverrides(FlashDriveIni active, string scanner)
        {
            switch (scanner)
            {
                case Scanner7878:
                    Update7878Overrides(active);
                    break;
                case Scanner7884:
                    Update7884Overrides(active);
                    break;
                case Scanner7874:
                    Update7874Overrides(active);
                    break;
                default:
                    Update7878Overrides(active);
                    break;
            }

        }

        /// <summary>
        /// Copies the 7878 section's FlashOverride and SectionOverride values into the two override
        /// check boxes, where any value other than true unchecks the box. When active or its 7878
        /// section is null, nothing is changed and the boxes keep their earlier state. Only
        /// InvalidOperationException is caught and logged; any other exception reaches the caller.
        /// </summary>
        protected void Update7878Overrides(FlashDriveIni active)
        {
            try
            {
                if ((active != null) && (active.FlashIdRealScan7878 != null))
                {
                    if (active.FlashIdRealScan7878.FlashOverride == true)
                    {
                        this.flashOverrideCheckBox.Checked = true;
                    }
                    else
                    {
                        this.flashOverrideCheckBox.Checked = false;
                    }

                    if (active.FlashIdRealScan7878.SectionOverride == true)
                    {
                        this.sectionOverrideCheckBox.Checked = true;
                    }
                    else
                    {
                        this.sectionOverrideCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }

        /// <summary>
        /// Same steps as Update7878Overrides, but reads the 7884 section into the same two shared
        /// check boxes.
        /// </summary>
        protected void Update7884Overrides(FlashDriveIni active)
        {
            try
            {
                if ((active != null) && (active.FlashIdRealScan7884 != null))
                {
                    if (active.FlashIdRealScan7884.FlashOverride == true)
                    {
                        this.flashOverrideCheckBox.Checked = true;
                    }
                    else
                    {
                        this.flashOverrideCheckBox.Checked = false;
                    }

                    if (active.FlashIdRealScan7884.SectionOverride == true)
                    {
                        this.sectionOverrideCheckBox.Checked = true;
                    }
                    else
                    {
                        this.sectionOverrideCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }

        /// <summary>
        /// Same steps as Update7878Overrides, but reads the 7874 section into the same two shared
        /// check boxes.
        /// </summary>
        protected void Update7874Overrides(FlashDriveIni active)
        {
            try
            {
                if ((active != null) && (active.FlashIdRealScan7874 != null))
                {
                    if (active.FlashIdRealScan7874.FlashOverride == true)
                    {
                        this.flashOverrideCheckBox.Checked = true;
                    }
                    else
                    {
                        this.flashOverrideCheckBox.Checked = false;
                    }

                    if (active.FlashIdRealScan7874.SectionOverride == true)
                    {
                        this.sectionOverrideCheckBox.Checked = true;
                    }
                    else
                    {
                        this.sectionOverrideCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }
        
        /// <summary>
        /// Clearing first means the combo box holds only the chosen model's binaries; without it,
        /// switching models would add to the previous model's list.
        /// </summary>
        protected void RefreshFirmwareBinComboBox(FlashDriveIni active)
        {
            this.firmwareBinComboBox.Items.Clear();

            switch(selectedScanner)
            {
                case Scanner7878:
                    Populate7878FirmwareComboBox(active);
                    break;
                case Scanner7884:
                    Populate7884FirmwareComboBox(active);
                    break;
                case Scanner7874:
                    Populate7874FirmwareComboBox(active);
                    break;
                default:
                    Populate7878FirmwareComboBox(active);
                    break;
            }
        }

        /// <summary>
        /// Takes a scanner from the caller and follows the same clear-then-populate order and 7878
        /// fallback as the overload above.
        /// </summary>
        protected void RefreshFirmwareBinComboBox(FlashDriveIni active, string scanner)
        {
            this.firmwareBinComboBox.Items.Clear();

            switch (scanner)
            {
                case Scanner7878:
                    Populate7878FirmwareComboBox(active);
                    break;
                case Scanner7884:
                    Populate7884FirmwareComboBox(active);
                    break;
                case Scanner7874:
                    Populate7874FirmwareComboBox(active);
                    break;
                default:
                    Populate7878FirmwareComboBox(active);
                    break;
            }
        }

        /// <summary>
        /// Fills the firmware combo box from valid7878FirmwareBinaries, then applies the 7878 push
        /// entry from the ini. After trimming, the entry must have the form name,flag. The name
        /// selects the combo item, and whether that file exists in the application's startup folder
        /// enables or disables the combo box. The flag sets the push check box. With no ini or no
        /// 7878 section, the list is filled but no selection or check box is changed.
        /// </summary>
        protected void Populate7878FirmwareComboBox(FlashDriveIni active)
        {
            try
            {
                foreach (string f in valid7878FirmwareBinaries)
                {
                    this.firmwareBinComboBox.Items.Add(f);
                }

                if ((active != null) && (active.FlashIdRealScan7878 != null))
                {
                    String pushFileNameAndFlag = this.iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7878.PushFilenameAndFlag);

                    // The entry is split at every comma: index 0 is the name and index 1 the flag.
                    // An entry with no comma produces a one-element array, so reading index 1
                    // below throws IndexOutOfRangeException, which the catch block does not
                    // handle.
                    string[] splitPushFileNameAndFlag = pushFileNameAndFlag.Split(CommaSign.ToCharArray());
                    // FindStringExact returns -1 when no item matches, and setting SelectedIndex
                    // to -1 clears the selection without an error. For example, a name that is not
                    // in the list leaves the combo box blank.
                    this.firmwareBinComboBox.SelectedIndex = this.firmwareBinComboBox.FindStringExact(splitPushFileNameAndFlag[0]);

                    // The name is looked up under Application.StartupPath, not on the flash drive.
                    // With an empty name the path is only the folder plus a separator; File.Exists
                    // returns false for it, so control reaches the not-specified log call below.
                    if (File.Exists(Application.StartupPath + DirectorySeparator + splitPushFileNameAndFlag[0]))
                    {
                        this.pushFirmwareCheckBox.Checked = true;
                        this.firmwareBinComboBox.Enabled = true;
                    }
                    else
                    {
                        // The two log calls differ in their last argument: 1 when no name is given
                        // and 0 when the named file is absent.
                        if (splitPushFileNameAndFlag[0] == string.Empty)
                        {
                            Logger.Log(Logger.Info, "Current config in Flash Drive did not specify 7878Firmware image to be pushed.", 1);
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "7878 Firmware [" + splitPushFileNameAndFlag[0] + "] - specified in Flash Drive's current config does not exist in local directory.", 0);
                        }

                        this.pushFirmwareCheckBox.Checked = false;
                        this.firmwareBinComboBox.Enabled = false;
                    }

                    // This runs after the existence check and replaces the check box value it set.
                    // The final push state therefore follows the flag, while only the combo box's
                    // Enabled state follows the file. For example, if fw.bin exists but its flag
                    // converts to false, the combo box ends enabled and the push box unchecked.
                    if (this.ConvertYesOrNoToBool(splitPushFileNameAndFlag[1]) == true)
                    {
                        this.pushFirmwareCheckBox.Checked = true;
                    }
                    else
                    {
                        this.pushFirmwareCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }

        /// <summary>
        /// Same steps as Populate7878FirmwareComboBox, using valid7884FirmwareBinaries and the 7884
        /// section's push entry; only the log text differs.
        /// </summary>
        protected void Populate7884FirmwareComboBox(FlashDriveIni active)
        {
            try
            {
                foreach (string f in valid7884FirmwareBinaries)
                {
                    this.firmwareBinComboBox.Items.Add(f);
                }

                if ((active != null) && (active.FlashIdRealScan7884 != null))
                {
                    String pushFileNameAndFlag = this.iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7884.PushFilenameAndFlag);

                    string[] splitPushFileNameAndFlag = pushFileNameAndFlag.Split(CommaSign.ToCharArray());
                    this.firmwareBinComboBox.SelectedIndex = this.firmwareBinComboBox.FindStringExact(splitPushFileNameAndFlag[0]);

                    if (File.Exists(Application.StartupPath + DirectorySeparator + splitPushFileNameAndFlag[0]))
                    {
                        this.pushFirmwareCheckBox.Checked = true;
                        this.firmwareBinComboBox.Enabled = true;
                    }
                    else
                    {
                        if (splitPushFileNameAndFlag[0] == string.Empty)
                        {
                            Logger.Log(Logger.Info, "Current config in Flash Drive did not specify 7884 Firmware image to be pushed.", 1);
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "7884 Firmware [" + splitPushFileNameAndFlag[0] + "] - specified in Flash Drive's current config does not exist in local directory.", 0);
                        }

                        this.pushFirmwareCheckBox.Checked = false;
                        this.firmwareBinComboBox.Enabled = false;
                    }

                    if (this.ConvertYesOrNoToBool(splitPushFileNameAndFlag[1]) == true)
                    {
                        this.pushFirmwareCheckBox.Checked = true;
                    }
                    else
                    {
                        this.pushFirmwareCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }

        /// <summary>
        /// Same steps as Populate7878FirmwareComboBox, using valid7874FirmwareBinaries and the 7874
        /// section's push entry; only the log text differs.
        /// </summary>
        protected void Populate7874FirmwareComboBox(FlashDriveIni active)
        {
            try
            {
                foreach (string f in valid7874FirmwareBinaries)
                {
                    this.firmwareBinComboBox.Items.Add(f);
                }

                if ((active != null) && (active.FlashIdRealScan7874 != null))
                {
                    String pushFileNameAndFlag = this.iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7874.PushFilenameAndFlag);

                    string[] splitPushFileNameAndFlag = pushFileNameAndFlag.Split(CommaSign.ToCharArray());
                    this.firmwareBinComboBox.SelectedIndex = this.firmwareBinComboBox.FindStringExact(splitPushFileNameAndFlag[0]);

                    if (File.Exists(Application.StartupPath + DirectorySeparator + splitPushFileNameAndFlag[0]))
                    {
                        this.pushFirmwareCheckBox.Checked = true;
                        this.firmwareBinComboBox.Enabled = true;
                    }
                    else
                    {
                        if (splitPushFileNameAndFlag[0] == string.Empty)
                        {
                            Logger.Log(Logger.Info, "Current config in Flash Drive did not specify 7874 Firmware image to be pushed.", 1);
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "7874 Firmware [" + splitPushFileNameAndFlag[0] + "] - specified in Flash Drive's current config does not exist in local directory.", 0);
                        }

                        this.pushFirmwareCheckBox.Checked = false;
                        this.firmwareBinComboBox.Enabled = false;
                    }

                    if (this.ConvertYesOrNoToBool(splitPushFileNameAndFlag[1]) == true)
                    {
                        this.pushFirmwareCheckBox.Checked = true;
                    }
                    else
                    {
                        this.pushFirmwareCheckBox.Checked = false;
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }

        /// <summary>
        /// Switches on selectedScanner to the per-model method that loads the pull entry into the
        /// extract filename box and the pull check box; any unrecognised value uses 7878.
        /// </summary>
        protected void RefreshFirmwareExtractTextBoxes(FlashDriveIni active)
        {
            switch (selectedScanner)
            {
                case Scanner7878:
                    Update7878ExtractFirmwareTextBox(active);
                    break;
                case Scanner7884:
                    Update7884ExtractFirmwareTextBox(active);
                    break;
                case Scanner7874:
                    Update7874ExtractFirmwareTextBox(active);
                    break;
                default:
                    Update7878ExtractFirmwareTextBox(active);
                    break;
            }
        }

        /// <summary>
        /// Same switch on a scanner the caller chooses, leaving selectedScanner unchanged.
        /// </summary>
        protected void RefreshFirmwareExtractTextBoxes(FlashDriveIni active, string scanner)
        {
            switch (scanner)
            {
                case Scanner7878:
                    Update7878ExtractFirmwareTextBox(active);
                    break;
                case Scanner7884:
                    Update7884ExtractFirmwareTextBox(active);
                    break;
                case Scanner7874:
                    Update7874ExtractFirmwareTextBox(active);
                    break;
                default:
                    Update7878ExtractFirmwareTextBox(active);
                    break;
            }
        }

        /// <summary>
        /// Splits the trimmed 7878 pull entry at its commas. The name is placed in the extract text
        /// box as it is, with no check that the file exists, and the flag sets the pull check box.
        /// The entry needs at least two parts so that index 1 exists. With no ini or no 7878
        /// section, the text box and check box keep their current values.
        /// </summary>
        protected void Update7878ExtractFirmwareTextBox(FlashDriveIni active)
        {
            try
            {
                if ((active != null) && (active.FlashIdRealScan7878 != null))
                {
                    String pullFileNameAndFlag = this.iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7878.PullFilenameAndFlag);

                    string[] splitPullFileNameAndFlag = pullFileNameAndFlag.Split(CommaSign.ToCharArray());
                    this.extractFirmwareFilenameTextBox.Text = splitPullFileNameAndFlag[0];

                    if (this.ConvertYesOrNoToBool(splitPullFileNameAndFlag[1]) == true)
                    {
                        this.pullFirmwareCheckBox.Checked = true;
                    }
                    else
                    {
                        this.pullFirmwareCheckBox.Checked = false;
                    }

                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }

        /// <summary>
        /// Same steps as Update7878ExtractFirmwareTextBox, reading the 7884 section's pull entry.
        /// </summary>
        protected void Update7884ExtractFirmwareTextBox(FlashDriveIni active)
        {
            try
            {
                if ((active != null) && (active.FlashIdRealScan7884 != null))
                {
                    String pullFileNameAndFlag = this.iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7884.PullFilenameAndFlag);

                    string[] splitPullFileNameAndFlag = pullFileNameAndFlag.Split(CommaSign.ToCharArray());
                    this.extractFirmwareFilenameTextBox.Text = splitPullFileNameAndFlag[0];

                    if (this.ConvertYesOrNoToBool(splitPullFileNameAndFlag[1]) == true)
                    {
                        this.pullFirmwareCheckBox.Checked = true;
                    }
                    else
                    {
                        this.pullFirmwareCheckBox.Checked = false;
                    }

                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }

        /// <summary>
        /// Same steps as Update7878ExtractFirmwareTextBox, reading the 7874 section's pull entry.
        /// </summary>
        protected void Update7874ExtractFirmwareTextBox(FlashDriveIni active)
        {
            try
            {
                if ((active != null) && (active.FlashIdRealScan7874 != null))
                {
                    String pullFileNameAndFlag = this.iniValidator.TrimFilenameAndFlag(active.FlashIdRealScan7874.PullFilenameAndFlag);

                    string[] splitPullFileNameAndFlag = pullFileNameAndFlag.Split(CommaSign.ToCharArray());
                    this.extractFirmwareFilenameTextBox.Text = splitPullFileNameAndFlag[0];

                    if (this.ConvertYesOrNoToBool(splitPullFileNameAndFlag[1]) == true)
                    {
                        this.pullFirmwareCheckBox.Checked = true;
                    }
                    else
                    {
                        this.pullFirmwareCheckBox.Checked = false;
                    }

                }
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(Logger.Error, ioe.Message);
            }
        }

        /// <summary>
        /// Clears the parameter combo box and refills it for selectedScanner, falling back to the
        /// 7878 method. Clearing first keeps a previously chosen model's entries out of the list.
        /// </summary>
        protected void RefreshParameterBinComboBox(FlashDriveIni active)
        {
            this.parameterBinComboBox.Items.Clear();

            switch (selectedScanner)
            {
                case Scanner7878:
                    Populate7878ParameterComboBox(active);
                    break;
                case Scanner7884:
                    Populate7884ParameterComboBox(active);
                    break;
                case Scanner7874:
                    Populate7874ParameterComboBox(active);
                    break;
                default:
                    Populate7878ParameterComboBox(active);
                    break;
            }
        }

        /// <summary>
        /// Takes a scanner from the caller and follows the same clear-then-populate order and 7878
        /// fallback, leaving selectedScanner unchanged.
        /// </summary>
        protected void RefreshParameterBinComboBox(FlashDriveIni active, string scanner)
        {
            this.parameterBinComboBox.Items.Clear();

            switch (scanner)
            {
                case Scanner7878:
                    Populate7878ParameterComboBox(active);
                    break;
                case Scanner7884:
                    Populate7884ParameterComboBox(active);
                    break;
                case Scanner7874:
                    Populate7874ParameterComboBox(active);
                    break;
                default:
                    Populate7878ParameterComboBox(active);
                    break;
            }
        }
    }
}
