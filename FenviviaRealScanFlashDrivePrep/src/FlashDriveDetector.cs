using System;
using System.Collections.Generic;
using System.IO;
using System.Management;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);

    /// <summary>
    /// Watches the removable drives: about once a second, on the UI thread, it asks WMI for the
    /// removable logical disks and raises DeviceArrived for each drive that appeared and
    /// DeviceRemoved for each that went, e.Drive being the drive's root (e.g. E:\). The first tick
    /// only records the drives present. QueryRemove is raised for a hooked drive just before its
    /// DeviceRemoved.
    /// </summary>
    public class FlashDriveDetector : IDisposable
    {
        public event DriveDetectorEventHandler DeviceArrived;
        public event DriveDetectorEventHandler DeviceRemoved;
        public event DriveDetectorEventHandler QueryRemove;

        private System.Windows.Forms.Timer timer;
        private List<string> drivesPresent = null;
        private string hookedDrive = null;

        public FlashDriveDetector()
        {
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(OnTimerTick);
            timer.Start();
        }

        /// <summary>
        /// True while a drive is hooked for QueryRemove.
        /// </summary>
        public bool IsQueryHooked
        {
            get { return hookedDrive != null; }
        }

        /// <summary>
        /// Hooks the drive whose root is given for QueryRemove; false when it is not present.
        /// </summary>
        public bool EnableQueryRemove(string drive)
        {
            if (!Directory.Exists(drive))
                return false;

            hookedDrive = drive;
            return true;
        }

        public void DisableQueryRemove()
        {
            hookedDrive = null;
        }

        /// <summary>
        /// Stops watching the drives.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            List<string> drives = new List<string>();
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk WHERE DriveType=2"))
            using (ManagementObjectCollection found = searcher.Get())
            {
                foreach (ManagementObject drive in found)
                {
                    drives.Add(drive["Name"].ToString().ToUpper() + Path.DirectorySeparatorChar);
                    drive.Dispose();
                }
            }

            if (drivesPresent != null)
            {
                foreach (string drive in drives)
                {
                    if (!drivesPresent.Contains(drive))
                    {
                        DriveDetectorEventArgs args = Raise(DeviceArrived, drive);
                        if (args.HookQueryRemove)
                            hookedDrive = drive;
                    }
                }

                foreach (string drive in drivesPresent)
                {
                    if (!drives.Contains(drive))
                    {
                        if (string.Compare(drive, hookedDrive, true) == 0)
                        {
                            Raise(QueryRemove, drive);
                            hookedDrive = null;
                        }
                        Raise(DeviceRemoved, drive);
                    }
                }
            }

            drivesPresent = drives;
        }

        private DriveDetectorEventArgs Raise(DriveDetectorEventHandler handler, string drive)
        {
            DriveDetectorEventArgs args = new DriveDetectorEventArgs();
            args.Drive = drive;
            if (handler != null)
                handler(this, args);
            return args;
        }
    }
}
