// Stand-in for WMI (System.Management), whose Mono version throws NotImplementedException.
// It answers "SELECT * From Win32_LogicalDisk WHERE DriveType=N" from the folders of the current
// directory named "<letter>:", each taken to be a removable drive (DriveType 2).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private const int RemovableDrive = 2;
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> drives = new List<ManagementObject>();
            Match driveType = Regex.Match(query, @"DriveType\s*=\s*(\d+)", RegexOptions.IgnoreCase);
            if (driveType.Success && int.Parse(driveType.Groups[1].Value) != RemovableDrive)
                return new ManagementObjectCollection(drives);

            foreach (string folder in Directory.GetDirectories(Directory.GetCurrentDirectory()))
            {
                string name = Path.GetFileName(folder);
                if (Regex.IsMatch(name, "^[A-Za-z]:$"))
                    drives.Add(new ManagementObject(name, RemovableDrive));
            }
            drives.Sort((a, b) => string.Compare((string)a["Name"], (string)b["Name"], StringComparison.OrdinalIgnoreCase));
            return new ManagementObjectCollection(drives);
        }

        // Nothing is held open here; the three Dispose methods only stand for WMI's release.
        public void Dispose() { }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public void Dispose() { }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(string name, int driveType)
        {
            properties["Name"] = name;
            properties["DriveType"] = (uint)driveType;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        public void Dispose() { }
    }
}
