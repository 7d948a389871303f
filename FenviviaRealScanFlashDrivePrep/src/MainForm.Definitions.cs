using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Security.Principal;

using Fenvivia.RealScan.Utilities;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.FlashDrivePrep.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class MainForm : Form
    {
        #region Form Definitions
        /*
         * The Preview Enum is treated as the tabpages or groupboxes within a tabpage inside.
         * The tabpages or groupboxes within a tabpage helps the user distinguish the main
         * function of each tab or module this tool has. The main function apart from the 
         * Default module are Update and Extract. The former downloads the required files
         * from a scanner to a computer for preview such as an image of the current viewer
         * or wlanssidkey. The latter downloads all the files from a scanner to a computer
         * for further viewing of the user.
         * The tabpage numbering, tooltips, parameters and easy transportation to different
         * modules of the tool can be done using this enumeration.
         */
        protected enum Preview
        {
            /// <summary>
            /// Explicit values keep each preview's number stable, so casting a member to int gives
            /// the same tab or groupbox number even if members are reordered.
            /// </summary>
            Default = 0,
            Update = 1,
            Extract = 2
        }

        /*
         * Enum scanners for tab pages. Useful for applyingl changes to the flash ini
         * on demand.
         */
        protected enum Scanner
        {
            /// <summary>
            /// Each scanner class keeps a fixed number from 0 to 2, whatever order the members are
            /// listed in.
            /// </summary>
            Class7878 = 0,
            Class7884 = 1,
            Class7874 = 2
        }

        /* 
         * Create a flag enum to easily tell which image files the model supports.
         * In this way we can easily remove or add more images if the tool will
         * support another one.
         */
        protected enum ScannerImage
        {
            /// <summary>
            /// Invalid is -1 so it can never collide with a real image value, which start at 0.
            /// </summary>
            Invalid = -1,
            Pxa7878FlashFile = 0,
            Pxa7884FlashFile = 1,
            Pxa7874FlashFile = 2,
            PxaLanguageOrWavFile = 3
        }

        /*
         * Enum the main form tabs for easy manipulations and effective side effects.
         */
        protected enum TabPage
        {
            /// <summary>
            /// Zero-based values, so a member cast to int matches a zero-based tab index only while
            /// the tabs stay in this order.
            /// </summary>
            TargetScanner = 0,
            CloneAndMemoryDump = 1,
            FileViewer = 2
        }

        /// <summary>
        /// The drive dialog's answer: Attached is its Submit.
        /// </summary>
        public enum FlashDrive
        {
            Attached = FlashDriveDetectorForm.Submit
        }
        #endregion

        #region Fields
        static int exitCounter = 0;
        public static System.Reflection.Assembly currentProgramAssem = null;      // The program's assembly, which holds the embedded images.
        /// <summary>
        /// These names are public static and not readonly, so any code can reassign them at run
        /// time.
        /// </summary>
        public static string flashDriveIniFilename = "FlashDrive.ini";        // Holds the name of the flash drive configuration file.
        public static string defaultConfigurationFilename = "default.bak";    // Holds the name of the original configuration file.
        public static string defaultCloningFilename = "cloning.bak";          // Holds the name of the original cloning mode configuration file.

        // Configuration of the user drive, either in default or cloning mode.
        public static FlashDriveIni userFlashDriveConfiguration = null;                // Holds the user configuration either in default or cloning mode.
                                                                                       /*
                                                                                        * Cloning and Default objects replicate the default and cloning file contents,
                                                                                        * named default.bak and cloning.bak.
                                                                                        */
        public static FlashDriveIni defaultTemplate = null;                            // Template for the default configuration of the flash ini.
        /// <summary>
        /// Both templates also start null and must be loaded before they are read.
        /// </summary>
        public static FlashDriveIni cloneTemplate = null;                              // Template for the cloning configuration of the flash ini.
        #endregion
    }
}
