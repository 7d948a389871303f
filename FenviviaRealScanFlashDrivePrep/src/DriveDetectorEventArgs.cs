using System;
using System.Windows.Forms;

namespace Fenvivia.RealScan.FlashDrivePrep
{
	public class DriveDetectorEventArgs : EventArgs
	{
		public bool	Cancel;		// Cancel the QUERYREMOVE. Will be ignored in all other messages
		public string	Drive;		// Drive letter
		public bool	HookQueryRemove;// TRUE if client code must receive QeryRemove messages

		// Initialization
		public DriveDetectorEventArgs ()
		{
			// Drive starts empty rather than null, so handlers can compare it directly.
			Cancel = false;
			Drive = "";
			HookQueryRemove = false;
		}
	}
}
