/*
 * Starts a single instance of the tool. A second launch gives focus to the running window and
 * returns. Otherwise the drive dialog runs first, and its int result decides whether the main form
 * opens, the application restarts, or it exits.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using Fenvivia.RealScan.FlashDrivePrep.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep
{
	static class Program
	{
		[STAThread]
		static void Main ()
		{
            if (ProcessUtilities.ThisProcessIsAlreadyRunning())
            {
                ProcessUtilities.SetFocusToPreviousInstance("FENVIVIA RealScan Flash Drive Prep Tool v1.0.0.0");
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainForm mainForm = new MainForm();
            int dialogResult;

            dialogResult = FlashDriveDetectorForm.ShowDialog(mainForm);
            
            if (dialogResult == (int)MainForm.FlashDrive.Attached)
            {
                // A zero from string.Compare means the drive recorded as arrived equals the one
                // recorded as removed. In that case the process restarts instead of opening the
                // main form.
                if (string.Compare (FlashDriveDetectorForm.driveArrived, FlashDriveDetectorForm.driveRemoved) == 0)
                {
                    Application.Restart();
                }
                else if (ValidationReportForm.userHasQuit)
                {
                    Application.ExitThread ();
                    Application.Exit ();
                }
                else
                {
                    Application.Run(mainForm);
                }
            }
            else
            {
                Application.Exit();
            }
		}
    }
}
