using System;
using System.IO;

namespace Fenvivia.RealScan.FlashDrivePrep.Utilities
{
    internal class FilePropertyUtilities
    {
        public FilePropertyUtilities() { }

        public static void Rename(string originalName, string newName)
        {
            File.Move(originalName, newName);
        }

        /// <summary>
        /// FileInfo.MoveTo also points the FileInfo at the new path.
        /// </summary>
        public static void Rename(FileInfo originalFile, string newName)
        {
            originalFile.MoveTo(newName);
        }

        /// <summary>
        /// SetAttributes replaces the whole attribute set rather than adding one flag. Any other
        /// attributes the file had are cleared.
        /// </summary>
        public static void ModifyFileAttrToReadOnly(string path)
        {
            File.SetAttributes(path, FileAttributes.ReadOnly);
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
        /// when there is none. With "config.ini" and "bak" the result is "config.bak".
        /// </summary>
        public static string ModifyFileExtension(string filePath, string newExtension)
        {
            return Path.ChangeExtension(filePath, newExtension);
        }
    }
}
