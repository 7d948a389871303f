/*
 * Reads and rewrites text files line by line, matching whole lines without regard to letter case.
 * Searching and logging only read the file. Removing and adding copy the kept lines into a staging
 * file whose extension is changed to "bak", then delete the original and rename the copy into its
 * place, so the file is replaced rather than edited in place.
 */
using System;
using System.IO;

using Fenvivia.RealScan.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep.Utilities
{
    class TextFileUtilities
    {
        private const string TemporaryFileExtension = "bak";

        public TextFileUtilities()
        {

        }

        public bool SearchLine(string filePath, string lineToBeSearched)
        {
            string line = string.Empty;

            Logger.Log(Logger.Info, "Opening file ...");
            StreamReader streamReader = new StreamReader(File.Open(filePath, FileMode.Open));
            Logger.Log(Logger.Info, "Reading file contents ...");
            while ((line = streamReader.ReadLine()) != null)    // Read the contents of the file line by line.
            {
                Logger.Log(Logger.Info, "Searching in " + line, 2);

                // This is a whole-line match after upper-casing both sides: "Key=On" matches
                // "KEY=ON" but not "Key=On " with a trailing space. The reader is closed before
                // returning true.
                if (line.ToUpper() == lineToBeSearched.ToUpper())
                {
                    streamReader.Close();
                    Logger.Log(Logger.Info, "Searched string(" + lineToBeSearched + ") found.", 0);
                    return true;
                }
            }

            Logger.Log(Logger.Info, "Searched string(" + lineToBeSearched + ") not found.", 0);
            streamReader.Close();
            Logger.Log(Logger.Info, "File closed.", 0);

            return false;
        }

        public void RemoveLine(string filePath, string lineToBeDeleted)
        {
            string line = string.Empty;
            // The staging path is derived from filePath by ModifyFileExtension with
            // TemporaryFileExtension. FileMode.Create below overwrites any file already at that
            // path.
            string temporaryFile = FilePropertyUtilities.ModifyFileExtension(filePath, TemporaryFileExtension);

            Logger.Log(Logger.Info, "Opening file ...");
            StreamReader streamReader = new StreamReader(File.Open(filePath, FileMode.Open));
            StreamWriter streamWriter = new StreamWriter(File.Open(temporaryFile, FileMode.Create));

            Logger.Log(Logger.Info, "Reading file contents ...");
            while ((line = streamReader.ReadLine()) != null)    // Read the contents of the file line by line.
            {
                Logger.Log(Logger.Info, "Searching in " + line, 2);

                // Every line equal to lineToBeDeleted, ignoring case, is dropped, so all
                // duplicates go. The remaining lines keep their order.
                if (line.ToUpper () != lineToBeDeleted.ToUpper ())
                {
                    streamWriter.WriteLine(line);
                }
            }

            // Both streams are closed before the delete and rename, because until then the
            // original and the staged file are still held open by them.
            streamWriter.Close();
            streamReader.Close();
            Logger.Log(Logger.Info, "Searched line removed.", 0);
            
            File.Delete(filePath);
            FilePropertyUtilities.Rename(temporaryFile, filePath);
        }

        public void AddLine(string filePath, string lineToBeAdded)
        {
            string line = string.Empty;
            string temporaryFile = FilePropertyUtilities.ModifyFileExtension(filePath, TemporaryFileExtension);

            Logger.Log(Logger.Info, "Opening file ...", 0);
            StreamReader streamReader = new StreamReader(File.Open(filePath, FileMode.Open));
            StreamWriter streamWriter = new StreamWriter(File.Open(temporaryFile, FileMode.Create));

            Logger.Log(Logger.Info, "Reading file contents ...");
            while ((line = streamReader.ReadLine()) != null)    // Read the contents of the file line by line.
            {
                Logger.Log(Logger.Info, "Searching in " + line, 2);

                // Existing copies of the line, in any letter case, are skipped here. The single
                // write below then leaves exactly one copy, in the case given by lineToBeAdded and
                // placed at the end of the file.
                if (line.ToUpper () != lineToBeAdded.ToUpper ())
                {
                    streamWriter.WriteLine(line);
                }
            }

            streamWriter.WriteLine (lineToBeAdded);
            Logger.Log(Logger.Info, "New string or line addded. Line added: " 
                       + lineToBeAdded, 0);

            streamWriter.Close();
            streamReader.Close();
            
            File.Delete(filePath);
            FilePropertyUtilities.Rename(temporaryFile, filePath);
        }

        public void ReadAndLogFileContents(string filePath)
        {
            string line = string.Empty;

            StreamReader streamReader = new StreamReader(File.Open(filePath, FileMode.Open));
            Logger.WriteProcessDivider("Logging file contents.");
            Logger.Log (Logger.Info, "Logging [" + filePath + "] contents.");

            while ((line = streamReader.ReadLine()) != null)    // Read the contents of the file line by line.
            {
                // Empty lines are skipped so the log only holds lines with text; lines of only
                // whitespace are still logged.
                if (line != string.Empty)
                {
                    Logger.Log(Logger.Info, line);
                }
            }

            streamReader.Close();
            Logger.Log(Logger.Info, "File closed.", 0);
        }
    }
}
