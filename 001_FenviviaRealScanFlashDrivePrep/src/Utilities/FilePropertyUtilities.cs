using System.IO;

namespace Fenvivia.RealScan.FlashDrivePrep.Utilities
{
    class FilePropertyUtilities
    {
        public FilePropertyUtilities()
        {
        }

        /// <summary>
        /// File.Move throws if newName already exists. It never overwrites.
        /// </summary>
        public static void Rename(string originalName, string newName)
        {
            System.IO.File.Move(originalName, newName);
        }

        public static void Rename(FileInfo originalFile, string newName)
        {
            originalFile.MoveTo(newName);
        }

        /// <summary>
        /// SetAttributes replaces every attribute, so this and its siblings clear any others set on
        /// the file.
        /// </summary>
        public static void ModifyFileAttrToReadOnly(string path)
        {
            File.SetAttributes(path,FileAttributes.ReadOnly);
        }

        public static void ModifyFileAttrToEncrypted(string path)
        {
            File.SetAttributes(path, FileAttributes.Encrypted);
        }

        public static void ModifyFileAttrToHidden(string path)
        {
            File.SetAttributes(path, FileAttributes.Hidden);
        }

        public static void ModifyFileAttrToNormal(string path)
        {
            File.SetAttributes(path, FileAttributes.Normal);
        }

        /// <summary>
        /// Assumes a three-character extension. "report.xml" with "bak" gives "report.bak". Paths
        /// shorter than three characters throw.
        /// </summary>
        public static string ModifyFileExtension(string filePath, string newExtension)
        {
            string fileWithNewExtension = filePath.Substring(0, filePath.Length - 3) + newExtension;
            return fileWithNewExtension;
        }
    }
}
