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
        /// SetAttributes replaces every attribute, so this and the Hidden and Normal ones clear any
        /// others set on the file.
        /// </summary>
        public static void ModifyFileAttrToReadOnly(string path)
        {
            File.SetAttributes(path,FileAttributes.ReadOnly);
        }

        public static void ModifyFileAttrToEncrypted(string path)
        {
            File.Encrypt(path);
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
        /// The extension, whatever its length, is replaced by the new one, or the new one is added
        /// when there is none. "report.xml" with "bak" gives "report.bak".
        /// </summary>
        public static string ModifyFileExtension(string filePath, string newExtension)
        {
            return Path.ChangeExtension(filePath, newExtension);
        }
    }
}
