/*
 * Part of the main form: loads embedded images into picture boxes, clears read-only attributes on
 * the .bin files of the arrived drive, and removes clone files from the selected flash drive. Each
 * scanner has its own purge flag; one method stores the check box state in the flag for the
 * selected scanner, and another shows that flag again when the scanner changes. Purging works in
 * two ways: one removes only the three clone files named after the selected scanner, and the other
 * removes every clone file on the drive by wildcard and reports whether any were deleted.
 */
namespace Fenvivia.RealScan.FlashDrivePrep
{

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    using Fenvivia.RealScan.FlashDrivePrep.Utilities;
    using Fenvivia.RealScan.Utilities;
    using System.Drawing;

    /// <summary>
    /// Flash Drive Preparation Application
    /// </summary>
    public partial class MainForm : Form
    {
        #region Public Methods
        /// <summary>
        /// Loads a picture box image from an embedded manifest resource, which is named by its full
        /// manifest name, not a file path; any failure is logged and shown to the user in a message
        /// box instead of being thrown.
        /// </summary>
        public void LoadGeneralResourceImage(PictureBox picBox, string resourceName)
        {
            try
            {
                //get current assembly
                Logger.Log(Logger.Info, "Loading configured scanner resource image ...",1);

                // Stores the assembly in the form's assembly field rather than a local, so the
                // field holds the executing assembly after this call.
                assembly = Assembly.GetExecutingAssembly();
                string[] lstResourcesInTheAssembly = assembly.GetManifestResourceNames();

                // Lists every embedded resource name in the log at level 2, which helps when the
                // requested name does not match any of them.
                foreach (var itemResName in lstResourcesInTheAssembly)
                {
                    Logger.Log(Logger.Info, itemResName,2);
                }

                // get image from the current assembly 
                Logger.Log(Logger.Info, "Getting image from the current assembly ...",1);

                // A name that matches no resource gives a null stream, and the failure that
                // follows is caught below.
                Stream stream = assembly.GetManifestResourceStream(resourceName);
                Image img = Image.FromStream(stream);
                picBox.Image = img;

                Logger.Log(Logger.Info, "Image loaded.",1);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Error, ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Exposes the static INI file name to other code without a setter, so it can only be
        /// changed inside the form.
        /// </summary>
        public static string FlashDriveIniFile
        {
            get { return flashDriveIniFilename; }
        }

        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, not during
            // finalization, before the base form releases its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Get all read-only files
        /// </summary>
        protected List<string> GetAllReadOnlyFiles()
        {
            // Create an instance of list string.
            List<string> readOnlyFilesFound = new List<string>();

            // Get all .bin files from specified directory.
            string[] filePaths = Directory.GetFiles(FlashDriveDetectorForm.driveArrived, BinFileExtensionWildCard);

            // Logging and checks run only when at least one .bin file exists in the arrived drive;
            // otherwise an empty list is returned.
            if (filePaths != null && filePaths.Length > 0)
            {
                Logger.WriteProcessDivider("Reading all files");

                // Notify that the checking will begin.
                Logger.Log(Logger.Info, "Checking for read-only files ...", 0);

                foreach (string pathFile in filePaths)
                {
                    // The try sits inside the loop, so a file whose attributes cannot be read is
                    // reported and skipped while the remaining files are still checked.
                    try
                    {
                        // Get the file attribute and check if it is ReadOnly.
                        if ((File.GetAttributes(pathFile) & FileAttributes.ReadOnly) != 0)
                        {
                            // Add the file to the list.
                            readOnlyFilesFound.Add(pathFile);

                            // Notify that we found a read-only file.
                            Logger.Log(Logger.Info, "Read-only file found: " + pathFile, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Logger.Error, ex.Message);
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            return readOnlyFilesFound;
        }

        /// <summary>
        /// Convert Read-Only files to normal.
        /// </summary>
        protected void ConvertReadOnlyToNormal()
        {
            // Newly found files are appended to the form's readOnlyFilesFound field, so entries
            // from earlier calls stay in it and are converted again together with the new ones.
            readOnlyFilesFound.AddRange(GetAllReadOnlyFiles());

            if (readOnlyFilesFound != null)
            {
                Logger.WriteProcessDivider("Converting Read-Only File To Normal");

                // A single try wraps the whole loop, so the first file that fails to convert stops
                // the remaining conversions and skips the completion message; the error is only
                // logged, with no message box.
                try
                {
                    // Convert to normal.
                    foreach (string path in readOnlyFilesFound)
                    {
                        FilePropertyUtilities.ModifyFileAttrToNormal(path);
                        Logger.Log(Logger.Info, path + " converted to normal.");
                    }

                    Logger.Log(Logger.Info, "Conversion completed successfully.");
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.Error, ex.Message);
                }
            }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// The same resource image is shown in both progress bar picture boxes; errors are logged
        /// and shown rather than thrown.
        /// </summary>
        private void LoadProgressBarResourceImage(string resourceName)
        {
            try
            {
                Logger.Log(Logger.Info, "Loading progress bar resource image ...",1);

                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream stream = assembly.GetManifestResourceStream(resourceName);

                Logger.Log(Logger.Info, "Getting images from the current assembly ...",1);
                Image img = Image.FromStream(stream);
                progressBarPicBox1.Image = img;
                // Both picture boxes share one Image instance loaded from the stream.
                progressBarPicBox2.Image = img;

                Logger.Log(Logger.Info, "Image loaded.",1);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Error, ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the stored purge flag of the selected scanner in the check box; a scanner value
        /// that matches none of the three cases leaves the check state unchanged.
        /// </summary>
        private void RefreshPurgeCloneDataCheckBox()
        {
            // The label is reset to the fixed text "Purge " each time the check box is refreshed.
            purgeCloneCheckBox.Text = "Purge ";

            switch (selectedScanner)
            {
                case Scanner7878:
                    purgeCloneCheckBox.Checked = purge7878CloneData;
                    break;
                case Scanner7884:
                    purgeCloneCheckBox.Checked = purge7884CloneData;
                    break;
                case Scanner7874:
                    purgeCloneCheckBox.Checked = purge7874CloneData;
                    break;
            }
        }

        /// <summary>
        /// Counterpart of RefreshPurgeCloneDataCheckBox: stores the given state in the flag of the
        /// selected scanner, so each scanner keeps its own choice; a scanner value outside the
        /// three cases changes no flag.
        /// </summary>
        private void UpdatePurgeCloneDataFlag(bool state)
        {
            switch (selectedScanner)
            {
                case Scanner7878:
                    purge7878CloneData = state;
                    break;
                case Scanner7884:
                    purge7884CloneData = state;
                    break;
                case Scanner7874:
                    purge7874CloneData = state;
                    break;
            }
        }

        /// <summary>
        /// Deletes the three clone files of the selected scanner from the selected flash drive,
        /// logging for each whether it was deleted or absent.
        /// </summary>
        private void PurgeCloneModeData()
        {
            string flashDriveDirectory = FlashDriveDetectorForm.selectedFlashDrive;

            // The scanner value and suffix are appended directly to the drive string, so that
            // string must already end with a path separator; for example a drive string of E:\
            // gives E:\ followed by the scanner value and .clone.
            string cloneFileName = flashDriveDirectory + selectedScanner + ".clone";
            string cloneFwFileName = flashDriveDirectory + selectedScanner + "_fw_clone.bin";
            string cloneEeuserFileName = flashDriveDirectory + selectedScanner + "_eeuser_clone.bin";

            // Remove clone files.
            try
            {

                // The existence checks let a missing file be logged instead of treated as an
                // error; an exception on any delete skips the files after it, and the divider is
                // still written by the finally block.
                if (File.Exists(cloneFileName))
                {
                    File.Delete(cloneFileName);
                    Logger.Log(Logger.Info, "[" + cloneFileName + "] deleted.");
                }
                else
                {
                    Logger.Log(Logger.Info, "[" + cloneFileName + "] does not exist.");
                }

                if (File.Exists(cloneFwFileName))
                {
                    File.Delete(cloneFwFileName);
                    Logger.Log(Logger.Info, "[" + cloneFwFileName + "] deleted.");
                }
                else
                {
                    Logger.Log(Logger.Info, "[" + cloneFwFileName + "] does not exist.");
                }

                if (File.Exists(cloneEeuserFileName))
                {
                    File.Delete(cloneEeuserFileName);
                    Logger.Log(Logger.Info, "[" + cloneEeuserFileName + "] deleted.");
                }
                else
                {
                    Logger.Log(Logger.Info, "[" + cloneEeuserFileName + "] does not exist.");
                }

                Logger.Log(Logger.Info,"Purging " + selectedScanner + " clone files process completed.");
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Info, "" + ex.Message + "");
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Logger.WriteProcessDivider("End of PurgeCloneModeData()");
            }
        }

        /// <summary>
        /// Deletes every clone file on the selected flash drive by wildcard and returns 1 if at
        /// least one file was deleted, otherwise 0.
        /// </summary>
        public int PurgeAllCloneModeDataInFlashDrive()
        {
            string flashDriveDirectory = FlashDriveDetectorForm.selectedFlashDrive;

            // The directory is listed before the try, so a missing or unreadable drive throws to
            // the caller instead of being shown in a message box.
            string[] cloneFileName = Directory.GetFiles(flashDriveDirectory, "*.clone");
            string[] cloneFwFileName = Directory.GetFiles(flashDriveDirectory, "*_fw_clone.bin");
            string[] cloneEeuserFileName = Directory.GetFiles(flashDriveDirectory, "*_eeuser_clone.bin");

            // Set to 1 on the first deletion and never reset; if a later delete throws, the value
            // reached so far is still returned.
            int isFilesFound = 0;

            // Remove clone files.
            try
            {
                if (cloneFileName != null && cloneFileName.Length > 0)
                {
                    foreach (string filePath in cloneFileName)
                    {
                        File.Delete(filePath);
                        isFilesFound = 1;
                        Logger.Log(Logger.Info, "[" + filePath + "] deleted.");
                    }
                }
                else
                {
                    Logger.Log(Logger.Info, "No .clone files found.");
                }

                if (cloneFwFileName != null && cloneFwFileName.Length > 0)
                {
                    foreach (string filePath in cloneFwFileName)
                    {
                        File.Delete(filePath);
                        isFilesFound = 1;
                        Logger.Log(Logger.Info, "[" + filePath + "] deleted.");
                    }
                }
                else
                {
                    Logger.Log(Logger.Info, "No *_fw_clone.bin files found.");
                }

                if (cloneEeuserFileName != null && cloneEeuserFileName.Length > 0)
                {
                    foreach (string filePath in cloneEeuserFileName)
                    {
                        File.Delete(filePath);
                        isFilesFound = 1;
                        Logger.Log(Logger.Info, "[" + filePath + "] deleted.");
                    }
                }
                else
                {
                    Logger.Log(Logger.Info, "No *_eeuser_clone.bin files found.");
                }

                Logger.Log(Logger.Info, "Purging clone files process completed.");
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.Info, "" + ex.Message + "");
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Logger.WriteProcessDivider("End of PurgeAllCloneModeDataInFlashDrive()");
            }
            // For example, a drive holding one .clone file and no .bin clone files returns 1, and
            // a drive with no matching files returns 0.
            return isFilesFound;
            
        }
        
        #endregion Private Methods
    }
}
