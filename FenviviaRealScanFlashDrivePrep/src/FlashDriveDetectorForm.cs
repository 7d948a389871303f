/*
 * Runs the modal dialog where the user picks a flash drive, then loads that drive's configuration
 * into the shared MainForm state. The static ShowDialog builds the form, seeds the list with
 * drives found at start-up and returns selectedOption once the form closes. While the dialog is
 * open, FlashDriveDetector events add and remove list entries, and U3 system drives are left out.
 * Submit builds in-memory default and cloning templates and copies the drive's ini file beside the
 * executable. It then validates that copy and either keeps it, resets it to the default or exits
 * the application, depending on the validator, missing sections, enabled settings and the user's
 * answers. Static fields carry the chosen drive and the outcome between this form and its callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fenvivia.RealScan.Utilities;
using Fenvivia.RealScan.FlashDrivePrep;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;
using Fenvivia.RealScan.FlashDrivePrep.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep
{
   public class FlashDriveDetectorForm : Form
   {
      /// <summary>
      /// Values placed in selectedOption and returned by the static ShowDialog. Because
      /// selectedOption is a static int, it starts at 0, which equals Cancel, and it keeps its last
      /// value across dialogs.
      /// </summary>
      public const int Submit = 1;
      public const int Cancel = 0;
      /// <summary>
      /// Created in the constructor with its three event handlers attached, and disposed in
      /// Dispose.
      /// </summary>
      FlashDriveDetector driveDetector;      
      private System.Windows.Forms.PictureBox pictureBox1;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ListBox flashDriveListBox;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Label versionLabel;
      private System.Windows.Forms.Label insertFlashDriveLabel;
      private System.Windows.Forms.Button submitButton;
      private MainForm mainForm;
      private CheckBox checkBoxAskMe;
      private Label label4;      
      private Panel panel2;
      private Button cancelButton;
      /// <summary>
      /// Static, so one value is shared by every instance; Submit or Cancel sets it, and ShowDialog
      /// reads it after the modal loop ends.
      /// </summary>
      public static int selectedOption;
      /// <summary>
      /// Drive string from the latest arrival event; btnSubmit_Click overwrites it with the
      /// selected drive trimmed to its first three characters.
      /// </summary>
      public static string driveArrived;
      public static string driveRemoved;
      public static string selectedFlashDrive;
      /// <summary>
      /// Starts as null, so the constructor must run before ShowDialog's AddRange uses it; each new
      /// form replaces it with an empty list.
      /// </summary>
      private static List<string> drivesDetectedAtStartUp = null;
      /// <summary>
      /// Static and never reset in this class: once a drive has been submitted, OnDriveArrived
      /// ignores later arrivals, even in a new instance of the form.
      /// </summary>
      public static bool hasFlashDriveBeenSelected;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// The files at the root of a U3 system drive, in whatever order the root lists them.
      /// </summary>
      private string[] u3ResourceFiles = { "autorun.inf", "LaunchU3.exe", "LaunchPad.zip" };


      /// <summary>
      /// The detector's handlers are attached here, once per form, and detached only through
      /// Dispose.
      /// </summary>
      public FlashDriveDetectorForm()
      {
         //
         // Required designer initializer method
         //
         InitializeComponent();

         //
         // Set up our U3 system drive detector
         //
         driveDetector = new FlashDriveDetector();
         driveDetector.DeviceArrived += new DriveDetectorEventHandler(OnDriveArrived);
         driveDetector.DeviceRemoved += new DriveDetectorEventHandler(OnDriveRemoved);
         driveDetector.QueryRemove += new DriveDetectorEventHandler(OnQueryRemove);         

         // Resetting the shared list here keeps drives found during an earlier dialog out of this
         // one.
         drivesDetectedAtStartUp = new List<string>();
         // Replaces the designer's fixed title and version text with values from Logger, so both
         // follow the running build.
         this.Text = Logger.GetProductName() + " v" + Logger.GetProductVersion();
         versionLabel.Text = "Version: " + Logger.GetProductVersion() +
                                          " Build: " + Logger.GetProductBuildNo();
      }

      public MainForm MainForm
      {
         get { return mainForm; }
         set { mainForm = value; }
      }

      /// <summary>
      /// The order matters: the constructor clears drivesDetectedAtStartUp, then AddRange fills it,
      /// then the Load handler copies it into the list box. Disposal happens only after the modal
      /// loop has ended.
      /// </summary>
      public static int ShowDialog(MainForm mainForm)
      {
         FlashDriveDetectorForm f = new FlashDriveDetectorForm();
         f.MainForm = mainForm;
         // Fills the start-up list from GeneralUtilities; Load later adds each string to the list
         // box exactly as returned.
         drivesDetectedAtStartUp.AddRange(GeneralUtilities.SearchWin32LogicalDrives(System.Windows.Forms.Application.StartupPath));
         f.ShowDialog(); // modal
         f.Dispose();
         // Returns Submit or Cancel if a button closed the form; any other way of closing returns
         // whatever value selectedOption already held.
         return selectedOption;
      }

      /// <summary>
      /// Adds a newly inserted drive to the list unless it looks like a U3 system drive, then
      /// selects the newest entry and enables Submit.
      /// </summary>
      private void OnDriveArrived(object sender, DriveDetectorEventArgs e)
      {
         Logger.WriteProcessDivider("Drive Insertion");

         // After Submit has set this flag, the whole handler does nothing, so the chosen drive
         // stays the one that was configured.
         if (!hasFlashDriveBeenSelected)
         {
            this.Focus();

            driveArrived = e.Drive;
            Console.WriteLine(driveArrived);
            Logger.Log(Logger.Info, "Drive detected.");
            string virtualDriveLetter = driveArrived;
            string virtualVolumeName = GeneralUtilities.GetVolumeInformation(virtualDriveLetter);
            // The list item is the drive string followed by the volume name; for example, a drive
            // E:\ labelled DATA gives "E:\DATA". Later code relies on this, because removal and
            // Submit both use the leading drive part.
            string virtualNode = virtualDriveLetter + virtualVolumeName;
            Logger.Log(Logger.Info, "Drive Info: " + virtualNode);

            // Directory.GetFiles inside the check is not guarded, so an exception from reading the
            // drive root leaves this handler uncaught.
            if (IsU3SystemDrive(virtualDriveLetter, virtualVolumeName))
            {
               Logger.Log(Logger.Info, "Result: " + virtualNode + " is a U3 System drive.");
               Logger.Log(Logger.Info, "FlashDrivePrep app will ignore this U3 System virtual drive.");
            }
            else
            {
               Logger.Log(Logger.Info, "Result: " + virtualNode + " is NOT a U3 System drive.");

               Logger.Log(Logger.Info, "Adding drive [ " + virtualNode + " ] to list.");
               flashDriveListBox.Items.Add(virtualNode);

               // Only the wording changes: singular for exactly one entry and plural for two or
               // more.
               if (flashDriveListBox.Items.Count == 1)
               {
                  insertFlashDriveLabel.Text = "Flash Drive detected:";
               }
               else if (flashDriveListBox.Items.Count > 1)
               {
                  insertFlashDriveLabel.Text = "Flash Drives detected:";
               }               

               // Select last inserted drive (if user does not select anything in the list this will be included)...
               if (flashDriveListBox.Items.Count == 1)
               {
                  flashDriveListBox.SetSelected(0, true);
               }
               else if (flashDriveListBox.Items.Count >= 1)
               {
                  flashDriveListBox.SetSelected(flashDriveListBox.Items.Count - 1, true);
               }
            }            

            // If the checkbox is set, we return
            // BroadcastStatus.RequestRefused if the drive is going to be removed
            if (checkBoxAskMe.Checked) e.HookQueryRemove = true;

            // Submit is enabled and made the Enter key action even when the arriving drive was
            // skipped as a U3 drive.
            submitButton.Enabled = true;
            AcceptButton = submitButton;
         }
      }

      /// <summary>
      /// Removes the entry for a departed drive and updates the label, Submit and the selection to
      /// match what is left in the list.
      /// </summary>
      private void OnDriveRemoved(object sender, DriveDetectorEventArgs e)
      {
         Logger.WriteProcessDivider("Drive Removal");
         this.Focus();

         driveRemoved = e.Drive;
         Console.WriteLine(driveRemoved);
         Logger.Log(Logger.Info, "Drive removed.");
         string virtualNode = driveRemoved;
         Logger.Log(Logger.Info, "Removed drive: " + virtualNode);
         // FindString does a case-insensitive prefix match and returns the first hit or -1. For
         // example, the removed drive "E:\" finds the item "E:\DATA", so the volume name does not
         // need to be known.
         int index = flashDriveListBox.FindString(virtualNode);
         if (index >= 0)
         {
            flashDriveListBox.Items.RemoveAt(index);
            // Submit is disabled only when the list becomes empty; it is not re-enabled here,
            // because at least one item stayed selectable before the removal.
            if (flashDriveListBox.Items.Count == 0)
            {
               insertFlashDriveLabel.Text = "Please insert Flash Drive:";
               submitButton.Enabled = false;
            }
            else if(flashDriveListBox.Items.Count == 1)
            {
               insertFlashDriveLabel.Text = "Flash Drive detected:";
            }
            else if (flashDriveListBox.Items.Count > 1)
            {
               insertFlashDriveLabel.Text = "Flash Drives detected:";
            }

            // Select last inserted drive (if user does not select anything in the list this will be included)...
            if (flashDriveListBox.Items.Count == 1)
            {
               flashDriveListBox.SetSelected(0, true);
            }
            else if (flashDriveListBox.Items.Count >= 1)
            {
               flashDriveListBox.SetSelected(flashDriveListBox.Items.Count - 1, true);
            }
         }
      }

      /// <summary>
      /// Returns true only when U3FilesChecker reports a positive result; the volume label is used
      /// just for logging.
      /// </summary>
      protected bool IsU3SystemDrive(string filePath, string volumeLabel)
      {
         bool isU3SystemDrive = false;

         Logger.Log(Logger.Info, "Checking if "+ filePath + volumeLabel + " is a U3 System drive...");
         if (U3FilesChecker(filePath) > 0)
         {
            isU3SystemDrive = true;
         }

         return isU3SystemDrive;
      }

      /// <summary>
      /// Returns 1 when the root holds exactly three files and every one of their names is in
      /// u3ResourceFiles; in every other case it returns -1.
      /// </summary>
      protected int U3FilesChecker(string filePath)
      {
         int fileCount = 0;

         // Returns full paths for files directly in the root folder, with no subfolders.
         string[] rootFiles = Directory.GetFiles(filePath);

         // Requiring exactly three files means a drive with the three U3 files plus any fourth
         // file counts as an ordinary drive: its Length is 4 and the result is -1.
         if (rootFiles.Length == 3)
         {
            foreach (string rootFile in rootFiles)
            {
               // Cutting the drive prefix leaves the bare file name; for example, "E:\autorun.inf"
               // with filePath "E:\" gives "autorun.inf". Array.IndexOf compares case-sensitively,
               // so "AUTORUN.INF" would not match.
               if (Array.IndexOf(u3ResourceFiles, rootFile.Substring(filePath.Length)) >= 0)
               {
                  fileCount++;
               }
            }

            // GetFiles returns each path once, so a count of 3 means all three expected names are
            // present, whatever order the root lists them in.
            if (fileCount == 3)
               return (1);
         }

         return (-1);
      }

      /// <summary>
      /// Asks the user whether to allow removal when the check box is ticked; e.Cancel tells the
      /// detector whether to refuse. With the box unticked, the handler leaves e.Cancel as the
      /// detector set it.
      /// </summary>
      private void OnQueryRemove(object sender, DriveDetectorEventArgs e)
      {
         if (checkBoxAskMe.Checked)
         {
            if (MessageBox.Show("Allow remove?", "Query remove",
               MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
               e.Cancel = false;
            }
            else e.Cancel = true;
         }
      }

      /// <summary>
      /// Ticking the box hooks removal queries for the selected drive; unticking it unhooks them if
      /// a hook is active.
      /// </summary>
      private void checkBoxAskMe_CheckedChanged(object sender, EventArgs e)
      {
         if (checkBoxAskMe.Checked)
         {
            if (!driveDetector.IsQueryHooked)
            {
               // Enable QueryRemove for selected drive
               if (flashDriveListBox.Items.Count > 0)
               {
                  // Without a selection there is no drive to hook, so the box is unticked again
                  // and the user is told to pick an entry first.
                  if (flashDriveListBox.SelectedItem == null)
                  {  // No item selected. Make user select one by clicking.
                     MessageBox.Show("Please choose the drive for which you wish to be asked in the list (select its message).");
                     checkBoxAskMe.Checked = false;
                     return;
                  }
                  else
                  {
                     bool success = false;
                     string driveStr = (string)flashDriveListBox.SelectedItem;
                     int i = driveStr.IndexOf(':');
                     if (i > 0)
                     {
                        // Takes the letter, colon and separator around the first colon; for
                        // example, "E:\DATA" has ':' at index 1, so Substring(0, 3) gives "E:\".
                        driveStr = driveStr.Substring(i - 1, 3);
                        success = driveDetector.EnableQueryRemove(driveStr);
                     }
                     // Failure leaves the box ticked, so OnQueryRemove still prompts, but without
                     // a successful hook the detector may never raise the query.
                     if (!success)
                     {
                        MessageBox.Show("Sorry, for some reason notification for QueryRemove did not work out.");
                        return;
                     }
                  }
               }
            }
         }
         else
         {
            // Unhook QueryRemove
            if (driveDetector.IsQueryHooked)
            {
               driveDetector.DisableQueryRemove();
            }
         }
      }

      //
      // Submit button click event handler
      //
      private void btnSubmit_Click(object sender, System.EventArgs e)
      {
         // Disabling the form and both buttons blocks a second Submit or a Cancel while the long
         // run of file work below is in progress.
         this.Enabled = false;
         submitButton.Enabled = false;
         cancelButton.Enabled = false;
         MainForm.hasSelectedFlashDrive = true;
         Cursor = Cursors.AppStarting;
         this.Visible = true;
         // Set before any work, so even the paths below that exit the application or throw leave
         // Submit as the static result.
         selectedOption = Submit;
         string fromPath = String.Empty;
         string toPath = String.Empty;
         string defaultPath = String.Empty;
         string defaultCloneFilePath = String.Empty;
         List<string> missingSections = null;

         // Relies on an item being selected; Load and OnDriveArrived select one whenever they add
         // entries.
         string driveSelected = flashDriveListBox.SelectedItem.ToString();

         //
         // This copying of file(s) from source to destination directory        
         //
         Logger.Log(Logger.Info, "Selected drive: [" + flashDriveListBox.SelectedItem.ToString() + "]");
         // Keeps only the first three characters; for example, "E:\DATA" becomes "E:\". A shorter
         // item is used as the list shows it.
         if (driveSelected.Length > 3) // Removing extraneous characters at the end of flash drive name
         {
            driveArrived = driveSelected.Remove(3);
         }
         else
         {
            driveArrived = flashDriveListBox.GetItemText(flashDriveListBox.SelectedItem);
         }
         selectedFlashDrive = driveArrived;
         // From here on, drive arrivals are ignored for the rest of the process.
         hasFlashDriveBeenSelected = true;

         // The ini file is looked up in the root of the selected drive and is copied to a file of
         // the same name in the application's start-up folder.
         fromPath = selectedFlashDrive + MainForm.flashDriveIniFilename;
         Logger.Log(Logger.Info, "Setting source file to: " + fromPath);
         toPath = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + MainForm.flashDriveIniFilename;
         Logger.Log(Logger.Info, "Setting destination file to: " + toPath);
         defaultPath = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + MainForm.defaultConfigurationFilename;
         Logger.Log(Logger.Info, "Setting default configuration file to: " + defaultPath);
         defaultCloneFilePath = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + MainForm.defaultCloningFilename;
         Logger.Log(Logger.Info, "Setting cloning configuration file to: " + defaultCloneFilePath);
         
         Logger.WriteProcessDivider("Creating Profile");
         FenviviaRealScanIniProfiler iniProfiler = new FenviviaRealScanIniProfiler();
       
         // Create default configuration file and save it in memory         
         FenviviaRealScanIniValidator iniValidator = new FenviviaRealScanIniValidator();
         Logger.Log(Logger.Info, "Profiler started for flash drive configuration ...");
         Logger.Log(Logger.Info, "Creating default configuration and saving into memory.");
         // Each template is written to disk, parsed into a MainForm field and then deleted, so
         // afterwards only the parsed copy in memory remains. These steps run before the source
         // file is checked, so the templates exist on every path below.
         iniProfiler.CreateDefaultFlashDriveConfiguration(defaultPath);
         Logger.Log(Logger.Info, "Default configuration file created and saved in memory.");

         // Parse default configuration into a structure it can be cloned 
         Logger.Log(Logger.Info, "Parsing default configuration ...");
         MainForm.defaultTemplate = iniProfiler.ParseFlashDriveConfiguration(defaultPath);
         Logger.Log(Logger.Info, "Done parsing.");

         // Delete default configuration template...since we have a clone...
         Logger.Log(Logger.Info, "About to delete temporary default configuration template file.");
         File.Delete(defaultPath);
         Logger.Log(Logger.Info, "Default configuration file deleted.");         

         // Clone mode default configuration file from memory         
         Logger.Log(Logger.Info, "Profiler started for cloning configuration ...");
         Logger.Log(Logger.Info, "Creating default 'cloning' configuration and saving into memory.");
         // The cloning template follows the same write, parse and delete steps, using its own file
         // name so it does not clash with the default template file.
         iniProfiler.CreateDefaultScannerCloningConfiguration(defaultCloneFilePath);
         Logger.Log(Logger.Info, "Default 'cloning' configuration file created and saved in memory.");

         // Parse clone configuration into a structure it can be cloned 
         Logger.Log(Logger.Info, "Parsing default configuration ...");
         MainForm.cloneTemplate = iniProfiler.ParseFlashDriveConfiguration(defaultCloneFilePath);
         Logger.Log(Logger.Info, "Done parsing.");

         // Delete Clone configuration template...since we have a clone...
         Logger.Log(Logger.Info, "About to delete temporary Clone configuration template file.");
         File.Delete(defaultCloneFilePath);
         Logger.Log(Logger.Info, "Default 'cloning' configuration file deleted.");

         //
         // Check source Configuration file if it exists ...
         //
         Logger.WriteProcessDivider("Checking source configuration file if it exists ...");
         // A missing ini file on the drive is not an error: the else branch creates a fresh
         // default copy locally.
         if (File.Exists(fromPath))
         {
            // Source file exists! 
            // Then copy configuration file from source directory to destination
            try
            {
               Logger.Log(Logger.Info, fromPath + " exists.");
               Logger.Log(Logger.Info, "Copying [" + fromPath
                                                 + "] to [" + toPath + "] ...");
               // The third argument allows the copy to overwrite a local file left by an earlier
               // run.
               File.Copy(fromPath, toPath, true);
               Logger.Log(Logger.Info, "File successfully copied.");

               // Read file and log to list
               TextFileUtilities txtFileUtils = new TextFileUtilities();
               txtFileUtils.ReadAndLogFileContents(toPath);
            }
            catch (Exception er)
            {
               // Only the message text of the original exception is carried into the new one; the
               // exception is not caught here and goes to the caller of this click handler.
               throw new Exception("Cannot copy to destination directory." 
                                   + Environment.NewLine 
                                   + "Reason: " 
                                   + er.Message);
            }

            Logger.WriteProcessDivider("Configuration file validation started");
            Logger.Log(Logger.Info, "Checking syntax errors...");
            // The validator returns true when it found errors; the error list and the section
            // checks below run after every validation.
            iniValidator.ValidateFlashDriveConfigFile(toPath);
            {               
               // Enumerate syntax errors
               int numErrors = 0;
               string message = String.Empty;
               Logger.Log(Logger.Info, "Enumerating validation errors ...");
               // Builds a numbered list for the report dialog; for example, two errors become "1.)
               // first", then "2.) second", each on its own line.
               foreach (string moreErrorMsgs in iniValidator.ErrorMessages)
               {
                  numErrors++;
                  message = message + numErrors + ".) " + moreErrorMsgs + Environment.NewLine;
                  Logger.Log(Logger.Warn, numErrors + ".)" + moreErrorMsgs);
               }

               // Show error message on a dialog with option to create new ini file or quit
               if ((iniValidator.ErrorMessages != null) && (iniValidator.ErrorMessages.Count > 0))
               {
                  Logger.Log(Logger.Info, "Syntax errors found on FlashDrive.ini configuration file.");
                  string validationErrorMessages = message;
                  string msg = "The flashdrive.ini configuration file on your FLASH drive appears to have some syntax errors in it. "
                                + "Click 'Create New' to replace it with a new configuration file, otherwise select 'Quit.'";
                  string title = "Flash Drive Configuration File Validation Report";
                  
                  Logger.Log(Logger.Info, "Total no. of errors: " + numErrors);

                  // Hide this dialog
                  TopMost = false;
                  this.Visible = false;

                  // Show validation result form                  
                  Logger.Log(Logger.Info, "Shows: "                                        
                                          + title
                                          + " Form");
                  using (ValidationReportForm f = new ValidationReportForm(validationErrorMessages, title, msg))
                  {
                     f.ShowDialog();
                  }                  

                  // Wait for user input
                  Logger.Log(Logger.Info, "Waiting for user response either to create new FlashDrive.ini " 
                                          + "configuration file "
                                          + " or quit");
                  // userHasQuit is a static flag that ValidationReportForm sets, read here after
                  // its dialog has closed.
                  if (!(ValidationReportForm.userHasQuit))
                  {
                     Logger.Log(Logger.Info, "User choose to create new file.");
                     // Create new clean ini file from template...(do not copy the one from USB drive)
                     Logger.Log(Logger.Info, "Creating new clean Flash Drive Ini relative to the app's directory...");
                     // The drive's own file is not used any further: the local copy is overwritten
                     // with the default before parsing.
                     iniProfiler.CreateDefaultFlashDriveConfiguration(toPath);
                     Logger.Log(Logger.Info, "New user configuration file created.");

                     // Parse user configuration file 
                     Logger.Log(Logger.Info, "Parsing user configuration ...");
                     // userFlashDriveConfiguration and active each come from their own parse call
                     // on the same file.
                     MainForm.userFlashDriveConfiguration = iniProfiler.ParseFlashDriveConfiguration(toPath);
                     Logger.Log(Logger.Info, "Done parsing.");

                     // Clone user flash drive configuration                     
                     Logger.Log(Logger.Info, "Cloning user configuration ...");
                     MainForm.active = iniProfiler.ParseFlashDriveConfiguration(toPath);
                     Logger.Log(Logger.Info, "User configuration cloned.");
                  }//end-if ValidationReportForm.userHasQuit
                  else
                  {
                     Logger.Log(Logger.Info, "User quits application.");
                     // Ends the message loop and signals the application to exit; this handler
                     // still continues to its closing lines afterwards.
                     Application.ExitThread();
                     Application.Exit();      
                  }
               }
               else
               {
                  Logger.Log(Logger.Info, "No syntax errors found on FlashDrive.ini configuration file.");

                  // Parse user configuration file                  
                  Logger.Log(Logger.Info, "Parsing flash drive configuration to user flash drive configuration...");
                  MainForm.userFlashDriveConfiguration = iniProfiler.ParseFlashDriveConfiguration(toPath);
                  Logger.Log(Logger.Info, "Done parsing.");

                  Logger.Log(Logger.Info, "Parsing flash drive configuration to active flash drive configuration...");
                  MainForm.active = iniProfiler.ParseFlashDriveConfiguration(toPath);

                  Logger.WriteProcessDivider("Section Validation");
                  Logger.Log(Logger.Info, "Searching for missing sections of active flash drive configuration file.");

                  // No syntax errors, now search for defined configuration sections in FlashDrive.ini file.
                  // Enumerate list of missing sections.
                  missingSections = MainForm.FindMissingSections(MainForm.active);
                  Logger.Log(Logger.Info, "Creating list ...");

                  // Empty list...means no missing sections...                  
                  if (missingSections.Count == 0)
                  {
                     Logger.Log(Logger.Info, "No missing sections found.");

                     Logger.Log(Logger.Info, "Checking for enabled configuration setting...");
                     // The cloning check comes first, so a configuration that has cloning enabled
                     // along with other settings takes this branch.
                     if (MainForm.IsScannerCloningEnabled(MainForm.active))
                     {
                        // Prompt user if they want to delete 7878, 7884, and 7874 clone file type(s) on FlashDrive.                        
                        string str = "Your current Flash drive configuration has been set for scanner cloning.\n" +
                                     "Do you want to remove clone mode files present in your Flash Drive?\n\n" +
                                     "If you select Yes, all 7878, 7884, and 7874 clone mode related files\n" +
                                     "will be removed from your Flash Drive.";
                        Logger.Log(Logger.Info, str);

                        DialogResult result =  MessageBox.Show(this, 
                                                                   str, 
                                                                   "Remove clone files?", 
                                                                   MessageBoxButtons.YesNo, 
                                                                   MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                           Logger.Log(Logger.Info, "User chooses to REMOVE clone files in Flash Drive.");
                           try
                           {
                              string mesg = String.Empty;
                              Logger.WriteProcessDivider("Purge All Clone files");
                              // A return value of 1 is reported as files deleted; any other value
                              // is reported as no clone files found.
                              if (MainForm.PurgeAllCloneModeDataInFlashDrive() == 1)
                              {
                                 mesg = "Clone files deleted successfully! Press OK to continue.";
                                 Logger.Log(Logger.Info, mesg, 0);
                                 MessageBox.Show(this, mesg, "Removed");
                              }
                              else
                              {
                                 mesg = "No clone mode files found. Press OK to continue.";
                                 Logger.Log(Logger.Info, mesg, 0);
                                 MessageBox.Show(this, mesg, "Removed nothing");
                              }
                              
                           }
                           catch (Exception ex)
                           {
                              Logger.Log(Logger.Error, ex.Message);
                              MessageBox.Show(ex.Message);
                              //continue...
                           }                             
                        }
                        else
                        {
                           Logger.Log(Logger.Info, "User chooses to KEEP clone files in Flash Drive.");
                        }

                        // Then finally overwrite configuration file with new clean configuration file from template...                           
                        Logger.Log(Logger.Info, "Creating new flash drive configuration ...");
                        // Whether or not the user chose to purge, the local file is replaced with
                        // the default and then parsed again into both MainForm fields.
                        iniProfiler.CreateDefaultFlashDriveConfiguration(toPath);
                        Logger.Log(Logger.Info, "New flash drive configuration successfully created.");

                        // Parse ini file                           
                        Logger.Log(Logger.Info, "Parsing flash drive configuration ...");
                        MainForm.userFlashDriveConfiguration = iniProfiler.ParseFlashDriveConfiguration(toPath);
                        Logger.Log(Logger.Info, "Done parsing.");

                        Logger.Log(Logger.Info, "Setting active FlashDrive.ini configuration file ...");
                        MainForm.active = iniProfiler.ParseFlashDriveConfiguration(toPath);                                 
                        Logger.Log(Logger.Info, "Setting to active configuration done.");
                     }
                     else if (MainForm.IsThereAtLeastOneSettingEnabled(MainForm.active))
                     {
                        Logger.Log(Logger.Info, "Enabled configuration setting found.");

                        // Tell user a new flashdrive.ini file will be created...
                        MessageBox.Show(this, "There is at least one 'Enabled' configuration whether for download or upload Firmware \n" +
                                     "and/or Parameters, on a PXA scanner found in the Flash Drive configuration. \n\n" +
                                     "Because of this, A NEW CLEAN DEFAULT FLASH DRIVE CONFIGURATION WILL BE CREATED.",
                                     "Enabled setting found.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Logger.Log(Logger.Info, "A NEW CLEAN DEFAULT FLASH DRIVE CONFIGURATION WILL BE CREATED.");
                        
                        // Then finally overwrite configuration file with new clean configuration file from template...                           
                        Logger.Log(Logger.Info, "Creating new clean default flash drive configuration ...");
                        // Only MainForm.active is replaced through the ref argument; the local
                        // file and userFlashDriveConfiguration keep the contents copied from the
                        // drive.
                        iniProfiler.CleanAndCopyConfiguration(MainForm.defaultTemplate, ref MainForm.active);
                        Logger.Log(Logger.Info, "New clean default flash drive configuration successfully created.");                        
                     }
                  }
                  else if (MainForm.IsScannerCloningEnabled(MainForm.active))
                  {
                     // Prompt user if they want to delete 7878, 7884, and 7874 clone file type(s) on FlashDrive.                        
                     string str = "Your current Flash drive configuration has been set for scanner cloning.\n" +
                                  "Do you want to remove clone mode files present in your Flash Drive?\n\n" +
                                  "If you select Yes, all 7878, 7884, and 7874 clone mode related files\n" +
                                  "will be removed from your Flash Drive.";
                     Logger.Log(Logger.Info, str);

                     DialogResult result = MessageBox.Show(this, 
                                                              str, 
                                                              "Remove clone files?",
                                                              MessageBoxButtons.YesNo, 
                                                              MessageBoxIcon.Question);
                     if (result == DialogResult.Yes)
                     {
                        Logger.Log(Logger.Info, "User chooses to REMOVE clone files in Flash Drive.");
                        try
                        {
                           Logger.WriteProcessDivider("Purge All Clone files");
                           // The return value is not inspected here, so the success message
                           // follows any call that does not throw.
                           MainForm.PurgeAllCloneModeDataInFlashDrive();
                           Logger.Log(Logger.Info, "Clone files deleted successfully!");
                           MessageBox.Show(this, "Clone files deleted successfully!");
                        }
                        catch (Exception ex)
                        {
                           Logger.Log(Logger.Error, ex.Message);
                           MessageBox.Show(ex.Message);
                           //continue...
                        }
                     }
                     else
                     {
                        Logger.Log(Logger.Info, "User chooses to KEEP clone files in Flash Drive.");
                     }

                     // Then finally overwrite configuration file with new clean configuration file from template...                           
                     Logger.Log(Logger.Info, "Creating new flash drive configuration ...");
                     // As in the branch above, the local file is replaced with the default and
                     // parsed again into both MainForm fields.
                     iniProfiler.CreateDefaultFlashDriveConfiguration(toPath);
                     Logger.Log(Logger.Info, "New flash drive configuration successfully created.");

                     // Parse ini file                           
                     Logger.Log(Logger.Info, "Parsing flash drive configuration ...");
                     MainForm.userFlashDriveConfiguration = iniProfiler.ParseFlashDriveConfiguration(toPath);
                     Logger.Log(Logger.Info, "Done parsing.");

                     Logger.Log(Logger.Info, "Setting active FlashDrive.ini configuration file ...");
                     MainForm.active = iniProfiler.ParseFlashDriveConfiguration(toPath);
                     Logger.Log(Logger.Info, "Setting to active configuration done.");

                  }//end-if
                  else
                  {
                     Logger.Log(Logger.Warn, "Missing sections found.");
                     // Go through the missing sections, add them to validation list string and log it...
                     int missingSectionCounter = 0;
                     string message2 = String.Empty;
                     Logger.Log(Logger.Info, "Enumerating missing sections ...");
                     // Numbers the missing sections in the same "n.) text" format used for the
                     // syntax errors.
                     foreach (string missingSecMsg in missingSections)
                     {
                        missingSectionCounter++;
                        message2 = message2 + missingSectionCounter + ".) " + missingSecMsg + Environment.NewLine;
                        Logger.Log(Logger.Warn, missingSectionCounter + ".)" + missingSecMsg);
                     }
                     Logger.Log(Logger.Info, "Total no. of missing sections: " + missingSectionCounter);

                     // Show missing sections on a dialog with option to create new ini file or quit                                       
                     string validationReportMessages = message2;
                     string msg = "There are missing Sections found in the configuration file." + Environment.NewLine + "The missing sections are enumerated below." +
                                   "Click 'Create New' to replace it with a new configuration file and proceed, otherwise select 'Quit.'";
                     string title = "Flash Drive Configuration File Validation Report";

                     // Hide this dialog
                     TopMost = false;
                     // The form is hidden for the report dialog and is not made visible again;
                     // Close at the end still ends the modal loop.
                     this.Visible = false;

                     // Show validation result form                  
                     Logger.Log(Logger.Info, "Shows: "
                                             + title
                                             + " Form");
                     using (ValidationReportForm f = new ValidationReportForm(validationReportMessages, title, msg))
                     {
                        f.ShowDialog();
                     }

                     // Wait for user input
                     Logger.Log(Logger.Info, "Missing Sections: Waiting for user response either to create new configuration file "
                                             + " or quit");
                     // The local file is replaced with the default only when the user chose Create New;
                     // after Quit, Program.Main ends the program.
                     if (!(ValidationReportForm.userHasQuit))
                     {
                        Logger.Log(Logger.Info, "Creating new flash drive configuration ...");
                        iniProfiler.CreateDefaultFlashDriveConfiguration(toPath);
                        Logger.Log(Logger.Info, "New flash drive configuration successfully created.");

                        // Parse ini file                              
                        Logger.Log(Logger.Info, "Parsing flash drive configuration ...");
                        MainForm.userFlashDriveConfiguration = iniProfiler.ParseFlashDriveConfiguration(toPath);
                        Logger.Log(Logger.Info, "Done parsing.");

                        Logger.Log(Logger.Info, "Setting active FlashDrive.ini configuration file ...");
                        MainForm.active = iniProfiler.ParseFlashDriveConfiguration(toPath);
                        Logger.Log(Logger.Info, "Setting to active configuration done.");
                     }
                  }
               }//end-if ini.errormessages
            }//end - ValidateFlashDriveConfigFile(toPath)
         }
         else
         {            
            // Source file does not exist!            
            Logger.Log(Logger.Info, "Source configuration file does not exist.");
            Logger.Log(Logger.Info, "Creating new clean flash drive configuration relative to application's directory ...");
            // The application-folder copy starts from the default template, and the drive itself
            // is not written to.
            iniProfiler.CreateDefaultFlashDriveConfiguration(toPath); // this creates the ini file relative to application directory...
            Logger.Log(Logger.Info, "New flash drive configuration successfully created.");

            // Parse ini file
            Logger.Log(Logger.Info, "Parsing flash drive user configuration ...");
            MainForm.userFlashDriveConfiguration = iniProfiler.ParseFlashDriveConfiguration(toPath);
            Logger.Log(Logger.Info, "Done parsing.");

            Logger.Log(Logger.Info, "Setting active FlashDrive.ini configuration file ...");
            MainForm.active = iniProfiler.ParseFlashDriveConfiguration(toPath);
            Logger.Log(Logger.Info, "Setting to active configuration done.");
         }//end-if

         // Restores the cursor changed to AppStarting at the start of this handler.
         Cursor = Cursors.Default;
         // Closing ends the modal loop, and the static ShowDialog then returns selectedOption. The
         // form is enabled again first: a disabled form ignores Close under Mono.
         Enabled = true;
         Close();
      }

      /// <summary>
      /// Records Cancel, hides the main form through the MainForm property set by ShowDialog, then
      /// ends the modal loop.
      /// </summary>
      private void btnCancel_Click(object sender, System.EventArgs e)
      {
         selectedOption = Cancel;
         this.MainForm.Visible = false;
         Close();
      }

      /// <summary>
      /// Copies the drives gathered by ShowDialog into the list; unlike arrival handling, the first
      /// entry is selected here, not the last.
      /// </summary>
      private void FlashDriveDetectorForm_Load(object sender, EventArgs e)
      {         
         foreach(string driveDetected in drivesDetectedAtStartUp)
         {
            flashDriveListBox.Items.Add(driveDetected);            
         }

         // With no start-up drives, the designer's state stays: Submit disabled and the prompt
         // asking for a drive.
         if (flashDriveListBox.Items.Count == 1)
         {
            insertFlashDriveLabel.Text = "Flash Drive detected:";
            submitButton.Enabled = true;
            flashDriveListBox.SelectedIndex = 0;
         }
         else if (flashDriveListBox.Items.Count > 1)
         {
            insertFlashDriveLabel.Text = "Flash Drives detected:";
            submitButton.Enabled = true;
            flashDriveListBox.SelectedIndex = 0;
         }         

         // Trigger default push button on Enter
         AcceptButton = submitButton;
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Managed objects, including the drive detector, are released only on an explicit
         // Dispose, such as the one in ShowDialog.
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
            driveDetector.Dispose();
         }
         
         // Base cleanup runs last, after this form's own resources are released.
         base.Dispose( disposing );

      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashDriveDetectorForm));
         this.label1 = new System.Windows.Forms.Label();
         this.flashDriveListBox = new System.Windows.Forms.ListBox();
         this.panel1 = new System.Windows.Forms.Panel();
         this.versionLabel = new System.Windows.Forms.Label();
         this.insertFlashDriveLabel = new System.Windows.Forms.Label();
         this.submitButton = new System.Windows.Forms.Button();
         this.checkBoxAskMe = new System.Windows.Forms.CheckBox();
         this.label4 = new System.Windows.Forms.Label();
         this.panel2 = new System.Windows.Forms.Panel();
         this.pictureBox1 = new System.Windows.Forms.PictureBox();
         this.cancelButton = new System.Windows.Forms.Button();
         this.panel2.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.BackColor = System.Drawing.Color.Transparent;
         this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label1.ForeColor = System.Drawing.Color.Black;
         this.label1.Location = new System.Drawing.Point(26, 60);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(92, 13);
         this.label1.TabIndex = 0;
         this.label1.Text = "FENVIVIA RealScan";
         // 
         // flashDriveListBox
         // 
         this.flashDriveListBox.FormattingEnabled = true;
         this.flashDriveListBox.Location = new System.Drawing.Point(162, 25);
         this.flashDriveListBox.Name = "flashDriveListBox";
         this.flashDriveListBox.Size = new System.Drawing.Size(156, 43);
         this.flashDriveListBox.TabIndex = 4;
         // 
         // panel1
         // 
         this.panel1.BackColor = System.Drawing.Color.YellowGreen;
         this.panel1.Location = new System.Drawing.Point(152, 2);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(1, 110);
         this.panel1.TabIndex = 1;
         // 
         // versionLabel
         // 
         this.versionLabel.AutoSize = true;
         this.versionLabel.BackColor = System.Drawing.Color.Transparent;
         this.versionLabel.ForeColor = System.Drawing.Color.Black;
         this.versionLabel.Location = new System.Drawing.Point(11, 86);
         this.versionLabel.Name = "versionLabel";
         this.versionLabel.Size = new System.Drawing.Size(122, 13);
         this.versionLabel.TabIndex = 2;
         this.versionLabel.Text = "Version: 1.0.0.0 Build 15";
         // 
         // insertFlashDriveLabel
         // 
         this.insertFlashDriveLabel.AutoSize = true;
         this.insertFlashDriveLabel.Location = new System.Drawing.Point(159, 9);
         this.insertFlashDriveLabel.Name = "insertFlashDriveLabel";
         this.insertFlashDriveLabel.Size = new System.Drawing.Size(126, 13);
         this.insertFlashDriveLabel.TabIndex = 2;
         this.insertFlashDriveLabel.Text = "Please insert Flash Drive:";
         // 
         // submitButton
         // 
         this.submitButton.Enabled = false;
         this.submitButton.Location = new System.Drawing.Point(162, 76);
         this.submitButton.Name = "submitButton";
         this.submitButton.Size = new System.Drawing.Size(75, 35);
         this.submitButton.TabIndex = 5;
         this.submitButton.Text = "&Submit";
         this.submitButton.UseVisualStyleBackColor = true;
         this.submitButton.Click += new System.EventHandler(this.btnSubmit_Click);
         // 
         // checkBoxAskMe
         // 
         this.checkBoxAskMe.AutoSize = true;
         this.checkBoxAskMe.Location = new System.Drawing.Point(0, 88);
         this.checkBoxAskMe.Name = "checkBoxAskMe";
         this.checkBoxAskMe.Size = new System.Drawing.Size(64, 17);
         this.checkBoxAskMe.TabIndex = 3;
         this.checkBoxAskMe.Text = "Alert me";
         this.checkBoxAskMe.UseVisualStyleBackColor = true;
         this.checkBoxAskMe.Visible = false;
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.BackColor = System.Drawing.Color.Transparent;
         this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label4.ForeColor = System.Drawing.Color.Black;
         this.label4.Location = new System.Drawing.Point(7, 73);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(130, 13);
         this.label4.TabIndex = 1;
         this.label4.Text = "Flash Drive Prep Tool";
         // 
         // panel2
         // 
         this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
         this.panel2.Controls.Add(this.pictureBox1);
         this.panel2.Controls.Add(this.checkBoxAskMe);
         this.panel2.Controls.Add(this.label1);
         this.panel2.Controls.Add(this.label4);
         this.panel2.Controls.Add(this.versionLabel);
         this.panel2.Location = new System.Drawing.Point(2, 4);
         this.panel2.Name = "panel2";
         this.panel2.Size = new System.Drawing.Size(144, 108);
         this.panel2.TabIndex = 0;
         // 
         // pictureBox1
         // 
         this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
         this.pictureBox1.Location = new System.Drawing.Point(48, 2);
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.Size = new System.Drawing.Size(49, 55);
         this.pictureBox1.TabIndex = 0;
         this.pictureBox1.TabStop = false;
         // 
         // cancelButton
         // 
         this.cancelButton.Location = new System.Drawing.Point(243, 76);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Size = new System.Drawing.Size(75, 35);
         this.cancelButton.TabIndex = 6;
         this.cancelButton.Text = "&Cancel";
         this.cancelButton.UseVisualStyleBackColor = true;
         this.cancelButton.Click += new System.EventHandler(this.btnCancel_Click);
         // 
         // FlashDriveDetectorForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.AliceBlue;
         this.ClientSize = new System.Drawing.Size(327, 115);
         this.Controls.Add(this.panel2);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.submitButton);
         this.Controls.Add(this.insertFlashDriveLabel);
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.flashDriveListBox);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FlashDriveDetectorForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "FENVIVIA RealScan Flash Drive Prep Tool v1.0.0.0";
         this.Load += new System.EventHandler(this.FlashDriveDetectorForm_Load);
         this.panel2.ResumeLayout(false);
         this.panel2.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
   }
}
