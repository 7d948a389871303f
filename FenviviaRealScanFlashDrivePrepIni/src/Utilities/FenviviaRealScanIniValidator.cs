/*
 * Checks an INI-style flash-drive file line by line and collects a text message for each problem
 * in errorMessages. ValidateFlashDriveConfigFile reads every line, skips blank, one-character and
 * comment-only lines, and cuts off a trailing comment. It hands the rest to CheckAllPossibilities,
 * which either takes the line as a section header or passes it to CheckKeysAndParameters. That
 * method splits the key from the parameter and chooses a parameter check by the parameter's shape,
 * not by its key or section. The last valid header is kept in currentSection and passed by ref so
 * messages can name it, and messages are added but never removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fenvivia.RealScan.FlashDrivePrep.FlashIni;

namespace Fenvivia.RealScan.FlashDrivePrep.Utilities
{
    public class FenviviaRealScanIniValidator
    {
        #region Variables and Constants

        private const string SingleLineCommentForwardSlashes = "//";
        private const string EqualSign = "=";
        /// <summary>
        /// Dot and comma, like the equal sign, mark a line as a key line in CheckAllPossibilities;
        /// the dot also separates a file name from its extension.
        /// </summary>
        private const string DotSign = ".";
        private const string CommaSign = ",";

        private const string OpenBracket = "[";
        private const string CloseBracket = "]";

        /// <summary>
        /// Compared with the lower-cased last token of a name, so this must stay lower case.
        /// </summary>
        private const string BinFileExtension = "bin";
        /// <summary>
        /// Flags are upper-cased before they are compared, so both values must stay upper case.
        /// </summary>
        private const string FlagYes = "Y";
        private const string FlagNo = "N";

        /// <summary>
        /// When a bare .bin filename is given as a parameter, only this exact name, compared
        /// ignoring case, is accepted.
        /// </summary>
        private const string validEeuserDefinitionFile = "0460010.bin";
        /// <summary>
        /// Compared case-sensitively, so "FlashDrive" is rejected.
        /// </summary>
        private const string validPortType = "flashdrive";

        /// <summary>
        /// Matched in full, brackets included, and case-sensitively, so "[flashid01]" is reported
        /// as invalid.
        /// </summary>
        string[] validSectionNames = { "[FlashID01]",
                                       "[FlashID02]",
                                       "[FlashID03]",
                                       "[EEPROMID01]",
                                       "[EEPROMID02]",
                                       "[EEPROMID03]",
                                       "[CURRENT COM]",
                                       "[CLONE]",
                                       "[DUMP]"
                                     };

        /// <summary>
        /// Stored in lower case but compared ignoring case; any key is accepted in any section,
        /// since no key is tied to a section here.
        /// </summary>
        string[] validKeyNames = { "pushfilename",
                                   "pullfilename",
                                   "eeuserdefinitionfile",
                                   "flashoverride",
                                   "sectionoverride",
                                   "porttype",
                                   "fw_clone",
                                   "eeuser_clone",
                                   "reset_tallies"
                                 };

        /// <summary>
        /// Created once in the constructor and never cleared; ErrorMessages returns this same list.
        /// </summary>
        private List<string> errorMessages;
        /// <summary>
        /// Kept as a field so the finally block can close it; each validation call opens a new
        /// reader.
        /// </summary>
        private StreamReader sr;
        /// <summary>
        /// The last valid section header seen, or "" before the first one; an invalid header leaves
        /// the previous value in place.
        /// </summary>
        private string currentSection;

        #endregion

        #region Constructor

        /// <summary>
        /// The only place the message list is created; no validation method resets it.
        /// </summary>
        public FenviviaRealScanIniValidator()
        {
            errorMessages = new List<string>();
        }

        #endregion

        #region Public Instance Methods

        /// <summary>
        /// Returns true when the message list holds at least one entry, meaning problems were
        /// found, and false when it is empty. Since the list is never cleared, messages from an
        /// earlier call on the same instance also make this true. File errors, such as a missing
        /// file, reach the caller after the reader is closed.
        /// </summary>
        public bool ValidateFlashDriveConfigFile(string iniFilename)
        {
            // Each call starts outside any section, so keys before the first header are reported
            // without a section name.
            currentSection = string.Empty;
            bool existError = false;

            try
            {
                string currentLine = string.Empty;
                string valueToBeChecked = string.Empty;

                sr = new StreamReader(File.Open(iniFilename, FileMode.Open));

                while ((currentLine = sr.ReadLine()) != null)
                {
                    // Lines shorter than two characters are skipped without an error, as are lines
                    // that begin with "//"; a comment indented with spaces does not begin with
                    // "//" and goes on to the split below.
                    if (currentLine != string.Empty && 
                        currentLine != "" && 
                        currentLine != Environment.NewLine && 
                        currentLine.Length > 1 && 
                        !currentLine.StartsWith(SingleLineCommentForwardSlashes))
                    {
                        if (currentLine.Contains(SingleLineCommentForwardSlashes))
                        {
                            // Every '/' acts as a separator, so the text kept ends at the first
                            // '/' in the line: "pushfilename = fw.bin,Y // new" keeps
                            // "pushfilename = fw.bin,Y ", while "a/b.bin,Y //x" keeps only "a".
                            string[] stringArray = currentLine.Split(SingleLineCommentForwardSlashes.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                            if (stringArray.Length > 0)
                            {
                                valueToBeChecked = stringArray[0];
                                CheckAllPossibilities(valueToBeChecked, ref currentSection);
                            }
                        }
                        else
                        {
                            valueToBeChecked = currentLine;
                            CheckAllPossibilities(valueToBeChecked, ref currentSection);
                        }
                    }
                }

                if (errorMessages != null && errorMessages.Count > 0)
                    existError = true;

                return existError;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closing in finally releases the file even when reading throws.
                if (sr != null)
                    sr.Close();
            }
        }

        /// <summary>
        /// When the line contains "//", returns the text before its first '/' trimmed, so "
        /// fw.bin,Y // push " gives "fw.bin,Y"; otherwise returns the whole line trimmed. A line
        /// made only of '/' characters leaves no pieces and comes back trimmed.
        /// </summary>
        public string TrimFilenameAndFlag(string line)
        {
            if (line.Contains(SingleLineCommentForwardSlashes))
            {
                string[] stringArray = line.Split(SingleLineCommentForwardSlashes.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                if (stringArray.Length > 0)
                {
                    string trimmedLine = stringArray[0];
                    return trimmedLine.Trim();
                }
            }

            return line.Trim();
        }

        /// <summary>
        /// Unlike the returning overload, this leaves line untouched, not even trimmed, when it has
        /// no "//" or nothing is left after the split.
        /// </summary>
        public void TrimFilenameAndFlag(ref string line)
        {
            if (line.Contains(SingleLineCommentForwardSlashes))
            {
                string[] stringArray = line.Split(SingleLineCommentForwardSlashes.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                if (stringArray.Length > 0)
                {
                    string trimmedLine = stringArray[0];
                    line = trimmedLine.Trim();
                }
            }
        }

        #region Validity Checkers

        /// <summary>
        /// Trimming first lets indented headers and keys through. The ref parameter is the caller's
        /// currentSection field, so a valid header here sets the section for every following line.
        /// A line that is neither a bracketed header nor contains "=", "." or "," is reported, for
        /// example "flashoverride Y".
        /// </summary>
        protected void CheckAllPossibilities(string stringToBeValidated, ref string currentSection)
        {
            stringToBeValidated = stringToBeValidated.Trim();

            string undefinedString = string.Empty;

            // Both ends are tested after trimming, so "[DUMP] x" is not a header and, having none
            // of "=", "." or ",", ends up as an undefined-line error.
            if (stringToBeValidated.StartsWith(OpenBracket) && stringToBeValidated.EndsWith(CloseBracket))
            {
                if (!this.IsValidSectionName(stringToBeValidated))
                {
                    undefinedString = "{ " + stringToBeValidated + " } is not a valid SECTION name.";
                    errorMessages.Add(undefinedString);
                }
                else
                {
                    // An invalid header never reaches this point, so later keys are still reported
                    // under the last valid section.
                    currentSection = stringToBeValidated;
                }
            }
            else if (stringToBeValidated.Contains(EqualSign) ||
                     stringToBeValidated.Contains(DotSign) ||
                     stringToBeValidated.Contains(CommaSign))
            {
                // A line with "." or "," but no "=" also comes here and adds two messages, one for
                // the key and one for the blank parameter; "fw.bin,Y" is an example.
                CheckKeysAndParameters(stringToBeValidated, ref currentSection);
            }
            else
            {
                undefinedString = "{ " + stringToBeValidated + " } is not a valid COMMENT or SECTION name or KEY name, or PARAMETER.";
                errorMessages.Add(undefinedString);
            }
        }

        /// <summary>
        /// string.Compare with no options is culture-aware and case-sensitive; the loop stops at
        /// the first match.
        /// </summary>
        protected bool IsValidSectionName(string stringToBeValidated)
        {
            bool result = false;

            foreach (string validSectionName in validSectionNames)
            {
                if (string.Compare(stringToBeValidated, validSectionName) == 0)
                {
                    result = true;
                    break;
                }
            }
            
            return result;
        }

        protected void CheckKeysAndParameters(string stringToBeValidated, ref string currentSection)
        {
            // Without an "=", the split yields a single element: the whole line is taken as the
            // key and the parameter as blank. Only text up to the second "=" is checked.
            string[] stringArray = stringToBeValidated.Split(EqualSign.ToCharArray(), StringSplitOptions.None);

            string message = string.Empty;

            if (stringArray.Length > 0)
            {
                string stringKey = stringArray[0].Trim();
                // The check a parameter gets depends only on its shape, tested in this order:
                // contains a comma, blank, one character, a .bin name, anything else. The key
                // plays no part, so "porttype = Y" passes as a flag and "pushfilename =
                // flashdrive" passes as a port type.
                string stringParameter = stringArray.Length > 1 ? stringArray[1].Trim() : string.Empty;

                string undefinedString = string.Empty;

                // An invalid key is reported, but the parameter is still checked, so one line can
                // add two messages.
                if (!this.IsValidKeyName(stringKey))
                {
                    if (currentSection != string.Empty)
                    {
                        undefinedString = "{ " + stringToBeValidated + " } is not a valid KEY name in " + currentSection;
                    }
                    else
                    {
                        undefinedString = "{ " + stringToBeValidated + " } is not a valid KEY name.";
                    }

                    errorMessages.Add(undefinedString);
                }

                // Check parameter
                if (stringParameter.Contains(CommaSign))
                {
                    // Any comma sends the parameter here whatever the key, so "porttype = a,b" is
                    // checked as a filename and flag pair.
                    ValidatePushOrPullFilenameParameter(stringParameter, currentSection, stringKey);
                }
                else if (stringParameter == string.Empty)
                {
                    // This message names currentSection even when it is "", leaving the text
                    // ending in "in ".
                    undefinedString = "Application cannot accept a blank " + stringKey + " parameter in " + currentSection;
                    errorMessages.Add(undefinedString);
                }
                else if (stringParameter.Length == 1)
                {
                    // A single character must be Y or N, in either case.
                    if (!this.IsValidFlagOrFlashAndSectionOverrideAndCloningParameter(stringParameter))
                    {
                        if (currentSection != string.Empty)
                        {
                            undefinedString = "{ " + stringParameter + " } is not a valid FLASH or SECTION OVERRIDE parameter in " + currentSection;
                        }
                        else
                        {
                            undefinedString = "{ " + stringParameter + " } is not a valid FLASH or SECTION OVERRIDE parameter";
                        }

                        errorMessages.Add(undefinedString);
                    }
                }
                else if (this.IsValidBinfilename(stringParameter))
                {
                    // A .bin parameter without a comma must be the one allowed definition file
                    // under any key, so "pushfilename = fw.bin" is reported as an invalid EEUSER
                    // DEFINITION FILE parameter.
                    if (!this.IsValidEeuserDefinitionFileParameter(stringParameter))
                    {
                        if (currentSection != string.Empty)
                        {
                            undefinedString = "{ " + stringParameter + " } is not a valid EEUSER DEFINITION FILE parameter in " + currentSection;
                        }
                        else
                        {
                            undefinedString = "{ " + stringParameter + " } is not a valid EEUSER DEFINITION FILE parameter.";
                        }

                        errorMessages.Add(undefinedString);
                    }
                }
                else
                {
                    // Log error, since it should be flash drive only and there should be no other value for flash int env6800_real_scan.lib (env6800_port.c)
                    if (!this.IsValidPortTypeParameter(stringParameter))
                    {
                        if (currentSection != string.Empty)
                        {
                            // The port-type wording is used only inside "[CURRENT COM]"; in other
                            // sections the same failed comparison gets the generic message.
                            if (string.Compare(currentSection, "[CURRENT COM]") == 0)
                            {
                                undefinedString = "{ " + stringParameter + " } is not a valid port type parameter in " + currentSection;
                            }
                            else
                            {
                                undefinedString = "{ " + stringParameter + " } is not a valid parameter in " + currentSection;
                            }
                        }
                        else
                        {
                            undefinedString = "{ " + stringParameter + " } is not a valid parameter.";
                        }

                        errorMessages.Add(undefinedString);
                    }
                }
            }
        }

        /// <summary>
        /// Both sides are upper-cased, so "PushFileName" matches; nothing is trimmed here, because
        /// the caller has already trimmed the key.
        /// </summary>
        protected bool IsValidKeyName(string stringToBeValidated)
        {
            bool result = false;

            foreach (string validKeyName in validKeyNames)
            {
                if (string.Compare(stringToBeValidated.ToUpper(), validKeyName.ToUpper()) == 0)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Accepts "name,flag" with exactly two parts; three or more parts are reported as an
        /// invalid parameter. When the flag is Y, the name must end in ".bin". When the flag is N,
        /// an empty name is allowed.
        /// </summary>
        protected void ValidatePushOrPullFilenameParameter(string param, string currentSection, string paramStringKey)
        {
            // Empty pieces are kept, so ",N" gives "" and "N", while "a.bin,Y," gives three pieces
            // and falls to the final error branch.
            string[] filenameAndFlag = param.Split(CommaSign.ToCharArray(), StringSplitOptions.None);

            // CheckKeysAndParameters passes only text containing a comma, so there are at least
            // two pieces and index 1 exists.
            if (filenameAndFlag.Length > 0 && filenameAndFlag.Length < 3)
            {
                string undefinedString = string.Empty;

                // The flag is not trimmed, so "fw.bin, Y" fails here with the flag " Y"; the
                // filename, by contrast, is trimmed inside IsValidBinfilename.
                if (!this.IsValidFlagOrFlashAndSectionOverrideAndCloningParameter(filenameAndFlag[1]))
                {
                    if (currentSection != string.Empty)
                    {
                        undefinedString = "{ " + filenameAndFlag[1] + " } is not a valid " + paramStringKey + " FLAG in " + currentSection;
                    }
                    else
                    {
                        undefinedString = "{ " + filenameAndFlag[1] + " } is not a valid FLAG acceptable in the application.";
                    }

                    errorMessages.Add(undefinedString);
                }
                else
                {
                    // ToUpper makes "y" count as yes; any other flag that passed the check above
                    // is N.
                    if (string.Compare(filenameAndFlag[1].ToUpper(), FlagYes) == 0)
                    {
                        if (!this.IsValidBinfilename(filenameAndFlag[0]))
                        {
                            if (currentSection != string.Empty && paramStringKey != string.Empty)
                            {
                                undefinedString = "{ " + filenameAndFlag[0] + " } is not a valid " + paramStringKey + " parameter in " + currentSection;
                            }
                            else
                            {
                                undefinedString = "{ " + filenameAndFlag[0] + " } is not a valid BIN filename acceptable in the application.";
                            }

                            errorMessages.Add(undefinedString);
                        }
                    }
                    else
                    {
                        // With N an empty name is allowed, as in ",N", but a non-empty name must
                        // still be a .bin name.
                        if (!this.IsValidBinfilename(filenameAndFlag[0]))
                        {
                            if (filenameAndFlag[0] != string.Empty)
                            {
                                if (currentSection != string.Empty && paramStringKey != string.Empty)
                                {
                                    undefinedString = "{ " + filenameAndFlag[0] + " } is not a valid " + paramStringKey + " parameter in " + currentSection;
                                }
                                else
                                {
                                    undefinedString = "{ " + filenameAndFlag[0] + " } is not a valid BIN filename acceptable in the application.";
                                }

                                errorMessages.Add(undefinedString);
                            }
                        }
                        else if (!this.IsValidFlagOrFlashAndSectionOverrideAndCloningParameter(filenameAndFlag[1]))
                        {
                            if (currentSection != string.Empty && paramStringKey != string.Empty)
                            {
                                undefinedString = "{ " + filenameAndFlag[1] + " } is not a valid " + paramStringKey + " parameter in " + currentSection;
                            }
                            else
                            {
                                undefinedString = "{ " + filenameAndFlag[1] + " } is not a valid FLAG acceptable in the application.";
                            }

                            errorMessages.Add(undefinedString);
                        }
                    }
                }
            }
            else
            {
                // Reached when there are three or more pieces, for example "a.bin,Y,N".
                errorMessages.Add("{ " + param + " } is not a valid " + paramStringKey + " parameter in " + currentSection);
            }
        }

        /// <summary>
        /// The name is trimmed and tokenized with "." as the delimiter. The result is true only
        /// when the tokenizer reports more than one token and the last token equals "bin" once
        /// lower-cased, so the extension's case does not matter.
        /// </summary>
        public bool IsValidBinfilename(string filename)
        {
            StringTokenizer tokenizer = new StringTokenizer(filename.Trim(), DotSign);

            int tokenCount = tokenizer.CountTokens();
            string fileExtension = string.Empty;
            bool result = false;

            // The bare "." test uses the untrimmed name, so " . " is not caught here and is left
            // to the token count.
            if (filename.Equals(DotSign))
            {
                result = false;
            }
            else if (tokenCount > 1)
            {
                int count = 0;

                while (tokenizer.HasMoreTokens())
                {
                    fileExtension = tokenizer.NextToken();

                    // Every token is read, but only the one at index tokenCount - 1 can set the
                    // result.
                    if (count == (tokenCount - 1) && fileExtension.ToLower().Equals(BinFileExtension))
                    {
                        result = true;
                    }

                    ++count;
                }
            }

            return result;
        }

        /// <summary>
        /// Accepts Y or N in any case; nothing is trimmed, so " Y" or "Yes" fail.
        /// </summary>
        protected bool IsValidFlagOrFlashAndSectionOverrideAndCloningParameter(string param )
        {
            bool result = false;

            if (param.ToUpper().Equals(FlagYes) || param.ToUpper().Equals(FlagNo))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Must equal the one allowed definition file name, ignoring case; nothing is trimmed.
        /// </summary>
        protected bool IsValidEeuserDefinitionFileParameter(string param)
        {
            bool result = false;

            if (string.Compare(param.ToUpper(), validEeuserDefinitionFile.ToUpper()) == 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Requires an exact, case-sensitive match.
        /// </summary>
        protected bool IsValidPortTypeParameter(string param)
        {
            bool result = false;

            if (string.Compare(param, validPortType) == 0)
            {
                result = true;
            }

            return result;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Returns the live list itself, so callers see the messages from every call on this
        /// instance.
        /// </summary>
        public List<string> ErrorMessages
        {
            get { return errorMessages; }
        } 
        
        #endregion
    }
}
