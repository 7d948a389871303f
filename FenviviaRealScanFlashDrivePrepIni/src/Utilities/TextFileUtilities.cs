/*
 * Edits text files one whole line at a time, matching lines while ignoring case but not
 * whitespace. SearchLine only reads the file. RemoveLine and AddLine copy the lines they keep into
 * a sibling file with the "bak" extension, close both streams, delete the original and rename the
 * copy to the original path.
 */
using System;
using System.IO;

namespace Fenvivia.RealScan.FlashDrivePrep.Utilities
{		
	internal class TextFileUtilities
	{
		#region Variables and Constants

		private const string TemporaryFileExtension = "bak";

		#endregion

		#region Constructor

		public TextFileUtilities() { }
		
		#endregion	

		#region Public Instance Methods
		
		/// <summary>
		/// Stops at the first line that matches ignoring case; " Foo" does not match "foo".
		/// </summary>
		public bool SearchLine(string filePath, string lineToBeSearched)
		{	
            string currentLine = string.Empty;
            StreamReader sr = new StreamReader(File.Open(filePath, FileMode.Open));
			
			while ((currentLine = sr.ReadLine()) != null)
			{
                if (currentLine.ToUpper() == lineToBeSearched.ToUpper())
                {
                    sr.Close();
                    return true;
                }
			}
			
			sr.Close();
			return false;
		}
		
		public void RemoveLine(string filePath, string lineToBeDeleted)
		{
			string currentLine = string.Empty;
            // The extension is swapped for "bak". For a file already ending in "bak", the copy's
            // path is the same as the source.
            string modifiedFileName = FilePropertyUtilities.ModifyFileExtension(filePath, TemporaryFileExtension);

            StreamReader sr = new StreamReader(File.Open(filePath, FileMode.Open));
            StreamWriter sw = new StreamWriter(File.Open(modifiedFileName, FileMode.Create));

			while ((currentLine = sr.ReadLine()) != null)
			{
                // Every matching line is dropped, not only the first.
                if (currentLine.ToUpper() != lineToBeDeleted.ToUpper())
				{
                    sw.WriteLine(currentLine);
				}
			}

            // Closing the writer flushes its buffer, and closing both streams frees the files so
            // the delete and rename can go ahead.
            sw.Close();
            sr.Close();

            File.Delete(filePath);

            FilePropertyUtilities.Rename(modifiedFileName, filePath);
		}
		
		public void AddLine(string filePath, string lineToBeAdded)
		{
			string currentLine = string.Empty;
            string modifiedFileName = FilePropertyUtilities.ModifyFileExtension(filePath, TemporaryFileExtension);

            StreamReader sr = new StreamReader(File.Open(filePath, FileMode.Open));
            StreamWriter sw = new StreamWriter(File.Open(modifiedFileName, FileMode.Create));

			while ((currentLine = sr.ReadLine()) != null)
			{
                // Existing copies are dropped and the line is written last, so lines "A", "b", "C"
                // with "B" added become "A", "C", "B".
                if (currentLine.ToUpper() != lineToBeAdded.ToUpper())
				{
                    sw.WriteLine(currentLine);
				}
            }

            sw.WriteLine(lineToBeAdded);

            sw.Close();
            sr.Close();

            File.Delete(filePath);

            FilePropertyUtilities.Rename(modifiedFileName, filePath);
		}

		#endregion
	}
}
