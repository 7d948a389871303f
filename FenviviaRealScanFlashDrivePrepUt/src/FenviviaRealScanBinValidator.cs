/*
 * Inspects files on disk to decide whether they look like RealScan PXA firmware images or EEPROM
 * parameter images, using size windows, fixed-offset signatures compared as hex text, and CRC16
 * checks. IsPxaBin classifies a firmware image by checking its size, then a 4-byte ID at offset
 * 268, then a 4-byte signature at offset 1036. The three IsPxa7xxxBin methods repeat the size and
 * offset-1036 checks for one class each. IsEepromBin picks one of three layouts by exact file size
 * and checks signature, length field and trailing CRC16. Each method opens its own read-only
 * stream, so no call order is needed, and GetBinFileSize supplies the size, giving -1 for a
 * missing file.
 */
using System;
using System.IO;
using Fenvivia.RealScan.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep.Utilities
{
    /// <summary>
    /// Validates the integrity of binary files, eeprom files and pxa firmwares 
    /// for RealScan devices.
    /// </summary>
    public class FenviviaRealScanBinValidator
    {
        #region Fields

        private const long PxaFirmware7878ValidBinFileSize = 16777218L;
        private const long PxaFirmware7884ValidBinFileSize = 8388608L;
        private const long PxaFirmware7874ValidBinFileSize = 8388608L;
        /// <summary>
        /// Both firmware size limits are exclusive: IsPxaBin and the IsPxa7xxxBin methods accept a
        /// size only when it is strictly between them, so a file of exactly 2500000 bytes is
        /// rejected while one of 8388608 bytes passes.
        /// </summary>
        private const long PxaFirmwareImageSizeAcceptableLowerLimit = 2500000L;
        private const long PxaFirmwareImageSizeAcceptableUpperLimit = 35000000L;

        /// <summary>
        /// Exclusive upper bound for EEPROM images; the lower bound is
        /// EepromParam0ValidBinFileSize, so IsEepromBin accepts 514 through 15999 bytes before
        /// choosing a layout.
        /// </summary>
        private const long EepromAcceptableFileSizeLimit = 16000L;
        /// <summary>
        /// Each EEPROM layout size is its CRC-covered data plus the 2 trailing CRC bytes: 512 + 2 =
        /// 514 here, 1028 + 2 = 1030 and 1544 + 2 = 1546 below.
        /// </summary>
        private const int EepromParam0ValidBinFileSize = 514;
        private const int EepromParam1ValidBinFileSize = 1030;
        private const int EepromParam2ValidBinFileSize = 1546;

        /// <summary>
        /// Expected hex text of the 4 bytes at offset 268 of a firmware image; string.Compare is
        /// case-sensitive, so the converted text must match this spelling exactly.
        /// </summary>
        private const string PxaFlashFileID = "0x2E505841";
        /// <summary>
        /// The 2-byte signatures read at offset 512 in a Param1 image and at offset 1028 in a
        /// Param2 image; the 2 bytes right after either must read as EepromParamValidByteLength.
        /// </summary>
        private const string EepromParam1Signature = "0x5031";
        private const string EepromParam2Signature = "0x5032";
        private const string EepromParamValidByteLength = "0x0002";

        /// <summary>
        /// Each of these is matched against the 4 bytes at offset 1036; IsPxaBin maps 7878 or zero
        /// to 0, 7884 to 1, 7874 to 2 and BOBW to 3.
        /// </summary>
        private const string ScannerClass7878Signature = "0x37383738";
        private const string ScannerClass7884Signature = "0x37383834";
        private const string ScannerClass7874Signature = "0x37383734";
        private const string ZeroSignature = "0x00000000";
        private const string BobwSignature = "0x424F4257";

        /// <summary>
        /// File names joined to appDir by IsEepromBin; a path equal to either joined path is
        /// rejected in every layout branch, using exact string equality.
        /// </summary>
        private const string EeuserDefinitionFile1 = "0443331.bin";
        private const string EeuserDefinitionFile2 = "0460010.bin";
        #endregion

        #region Public Members

        #region Constructors and Destructor
        /// <summary>
        /// Initializes a new instance of the FenviviaRealScanBinValidator class.
        /// </summary>
        public FenviviaRealScanBinValidator()
        {
        }
        #endregion

        /// <summary>
        /// Validates the specified binary image file.
        /// </summary>
        /// <param name="file">The full path of the target file.</param>
        /// <returns> returns -1 if unknown or not a valid PXA bin
        ///           returns 0 if Scanner Class 7878
        ///           returns 1 if Scanner Class 7884
        ///           returns 2 if Scanner Class 7874
        ///           returns 3 if BOBW Class
        /// </returns>
        public int IsPxaBin(string file)
        {
            // A missing file skips the whole try block and goes straight to the warning and -1 at
            // the end.
            if (File.Exists(file))
            {   
                // The path is logged before any file access, so a failure below still leaves the
                // attempted path in the log.
                Logger.Log(Logger.Info, "Validating: [" + file + "]");
                // Declared outside the try so the catch and finally blocks can close it; it stays
                // null if the constructor throws.
                FileStream fileObj = null;
                try 
                {
                    // The file is only read, so a read-only file can be checked too; a denied path
                    // raises UnauthorizedAccessException, which is logged and rethrown.
                    fileObj = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // The size comes from a separate FileInfo lookup rather than the open stream;
                    // a missing file would give -1, which fails the range check.
                    long fileSize = GetBinFileSize(file);
                    Logger.Log(Logger.Info, "File size of " + file + " : " + fileSize + " bytes");

                    // a. Check if the file is a valid PXA bin..
                    if (fileSize > PxaFirmwareImageSizeAcceptableLowerLimit 
                         && fileSize < PxaFirmwareImageSizeAcceptableUpperLimit)
                    {
                        Logger.Log(Logger.Info, "File size is in the acceptable range.");
                        // This read runs only for sizes above the lower limit, so offset 268 lies
                        // well inside the file.
                        fileObj.Seek(268, SeekOrigin.Begin);

                        // Read 4 bytes from the file starting at offset 268.
                        // This should be the PXA Flash File ID.
                        byte[] id = new byte[4];
                        fileObj.Read(id, 0, 4);
                        // The same conversion is used for every signature check in this class, so
                        // all the constants must match its output text exactly.
                        string PxaFlashId = GeneralUtilities.ConvertByteArrayToHexString(id);
                        
                        // When the ID does not match, no branch inside returns, so control leaves
                        // the try block through finally and reaches the final lines, which return
                        // -1.
                        if (string.Compare(PxaFlashId, PxaFlashFileID) == 0)
                        {
                            Logger.Log(Logger.Info, "Flash File ID: " + PxaFlashId + " - OK");
                            // b. Now check for the PXA firmware ID.
                            // Read 4 bytes from the file starting at offset 1036.
                            // This should be the firmware's signature.
                            fileObj.Seek(1036, SeekOrigin.Begin);
                            byte[] signature = new byte[4];
                            fileObj.Read(signature, 0, 4);
                            string firmwareSignature = GeneralUtilities.ConvertByteArrayToHexString(signature);
                            Logger.Log(Logger.Info, "Flash File signature: " + firmwareSignature);
                            // The stream is closed before the signature is compared, so every
                            // return below leaves it closed; the finally block closes it again,
                            // which a FileStream ignores.
                            fileObj.Flush();
                            fileObj.Close();
                            // A zero signature is treated as the 7878 class, so an image with four
                            // zero bytes at offset 1036 also yields 0.
                            if (string.Compare(firmwareSignature, ScannerClass7878Signature) == 0
                              || string.Compare(firmwareSignature, ZeroSignature) == 0) 
                            {
                              Logger.Log(Logger.Info, "7878 Scanner Class Signature: - OK");
                              return 0;
                            }
                            else if (string.Compare(firmwareSignature, ScannerClass7884Signature) == 0) 
                            {
                              Logger.Log(Logger.Info, "7884 Scanner Class Signature: - OK");
                              return 1;
                            }
                            else if (string.Compare(firmwareSignature, ScannerClass7874Signature) == 0) 
                            {
                              Logger.Log(Logger.Info, "7874 Scanner Class Signature: - OK");
                              return 2;
                            }
                            else if (string.Compare(firmwareSignature, BobwSignature) == 0)
                            {
                              Logger.Log(Logger.Info, "BOBW Class Signature: - OK");
                              return 3;
                            }
                            else
                            {
                              Logger.Log(Logger.Warn, "File is not a valid PXA bin.");
                              return -1;
                            }
                             
                        }
                    }
                    else
                    {
                        // Any size at or outside the limits ends here with -1 before any bytes are
                        // read.
                        Logger.Log(Logger.Info, "File size is NOT in the acceptable range.");
                        fileObj.Close();
                        return -1;
                    }
                }
                catch (IOException ioEx)
                {
                    // Both catch blocks close the stream, log the message and rethrow, so callers
                    // see the IO or access error rather than a -1 result.
                    if (fileObj != null)
                        fileObj.Close();
                    Logger.Log(Logger.Error, ioEx.Message);
                    throw ioEx;
                }
                catch (UnauthorizedAccessException ex)
                {
                    if (fileObj != null)
                        fileObj.Close();
                    Logger.Log(Logger.Error, ex.Message);
                    throw ex;
                }
                finally
                {
                    // Runs on every exit path, including the returns above; calling Close on an
                    // already closed FileStream has no effect.
                    if (fileObj != null)
                        fileObj.Close();
                }
            }
            // Reached for a missing file and also when the flash file ID at offset 268 did not
            // match.
            Logger.Log(Logger.Warn, file + " does not exist.");
            return -1;
        }

        /// <summary>
        /// Returns true for an in-range image whose offset-1036 signature is zero, 7878 or BOBW;
        /// unlike IsPxaBin it does not check the flash file ID at offset 268, and it counts BOBW as
        /// a match where IsPxaBin reports 3.
        /// </summary>
        public bool IsPxa7878Bin(string file)
        {
            // A missing file returns false after the warning at the end; IO and access errors are
            // rethrown rather than turned into false.
            if (File.Exists(file))
            {
                FileStream fileObj = null;
                try 
                {
                    fileObj = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    long fileSize = GetBinFileSize(file);

                    // Same exclusive size window as IsPxaBin; outside it the method returns false
                    // without logging.
                    if (fileSize > PxaFirmwareImageSizeAcceptableLowerLimit
                         && fileSize < PxaFirmwareImageSizeAcceptableUpperLimit)
                    {
                        // The signature is read directly; no flash file ID check precedes it in
                        // this method.
                        fileObj.Seek(1036, SeekOrigin.Begin);
                        byte[] signature = new byte[4];
                        fileObj.Read(signature, 0, 4);
                        // As in IsPxaBin, the signature is read as hex text, so bytes 0x37 0x38
                        // 0x37 0x38 give "0x37383738".
                        string firmwareSignature = GeneralUtilities.ConvertByteArrayToHexString(signature);
                        
                        fileObj.Flush();
                        fileObj.Close();
                        if (string.Compare(firmwareSignature, ZeroSignature) == 0
                            || string.Compare(firmwareSignature, ScannerClass7878Signature) == 0 
                            || string.Compare(firmwareSignature, BobwSignature) == 0) 
                        {
                          return true;
                        }
                        else
                        {
                          Logger.Log(Logger.Warn, "File is not a valid 7878 PXA bin.");
                          return false;
                        }
                    }
                    else
                    {
                        fileObj.Close();
                        return false;
                    }
                }
                catch (IOException ioEx)
                {
                    if (fileObj != null)
                        fileObj.Close();
                    throw ioEx;
                }
                catch (UnauthorizedAccessException ex)
                {
                    if (fileObj != null)
                        fileObj.Close();
                    throw ex;
                }
                finally
                {
                    if (fileObj != null)
                        fileObj.Close();
                }
            }
            Logger.Log(Logger.Warn, "Binary image file does not exist.");
            return false;
        }

        /// <summary>
        /// Returns true only when an in-range image carries the 7884 signature at offset 1036; like
        /// IsPxa7878Bin it skips the offset-268 ID check, and a zero or BOBW signature gives false
        /// here.
        /// </summary>
        public bool IsPxa7884Bin(string file)
        {
            if (File.Exists(file))
            {
                FileStream fileObj = null;
                try 
                {
                    fileObj = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    long fileSize = GetBinFileSize(file);

                    if (fileSize > PxaFirmwareImageSizeAcceptableLowerLimit
                         && fileSize < PxaFirmwareImageSizeAcceptableUpperLimit)
                    {
                        // Reads the same 4 signature bytes as IsPxaBin; only the single 7884
                        // constant is accepted below.
                        fileObj.Seek(1036, SeekOrigin.Begin);
                        byte[] signature = new byte[4];
                        fileObj.Read(signature, 0, 4);
                        string firmwareSignature = GeneralUtilities.ConvertByteArrayToHexString(signature);
                        
                        
                        fileObj.Flush();
                        fileObj.Close();
                        if (string.Compare(firmwareSignature, ScannerClass7884Signature) == 0) 
                        {
                          return true;
                        }
                        else
                        {
                          Logger.Log(Logger.Warn, "File is not a valid 7878 PXA bin.");
                          return false;
                        }
                    }
                    else
                    {
                        fileObj.Close();
                        return false;
                    }
                }
                catch (IOException ioEx)
                {
                    if (fileObj != null)
                        fileObj.Close();
                    throw ioEx;
                }
                catch (UnauthorizedAccessException ex)
                {
                    if (fileObj != null)
                        fileObj.Close();
                    throw ex;
                }
                finally
                {
                    if (fileObj != null)
                        fileObj.Close();
                }
            }
            Logger.Log(Logger.Warn, "Binary image file does not exist.");
            return false;
        }

        /// <summary>
        /// Same steps as IsPxa7884Bin with the 7874 signature as the only match, so zero, 7878 and
        /// BOBW signatures all return false.
        /// </summary>
        public bool IsPxa7874Bin(string file)
        {
            if (File.Exists(file))
            {
                FileStream fileObj = null;
                try 
                {
                    fileObj = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    long fileSize = GetBinFileSize(file);

                    // Sizes at or outside the exclusive window return false before the signature
                    // is read.
                    if (fileSize > PxaFirmwareImageSizeAcceptableLowerLimit
                         && fileSize < PxaFirmwareImageSizeAcceptableUpperLimit)
                    {
                        fileObj.Seek(1036, SeekOrigin.Begin);
                        byte[] signature = new byte[4];
                        fileObj.Read(signature, 0, 4);
                        string firmwareSignature = GeneralUtilities.ConvertByteArrayToHexString(signature);
                        
                        fileObj.Flush();
                        fileObj.Close();
                        if (string.Compare(firmwareSignature, ScannerClass7874Signature) == 0) 
                        {
                          return true;
                        }
                        else
                        {
                          Logger.Log(Logger.Warn, "File is not a valid 7874 PXA bin.");
                          return false;
                        }
                    }
                    else
                    {
                        fileObj.Close();
                        return false;
                    }
                }
                catch (IOException ioEx)
                {
                    if (fileObj != null)
                        fileObj.Close();
                    throw ioEx;
                }
                catch (UnauthorizedAccessException ex)
                {
                    if (fileObj != null)
                        fileObj.Close();
                    throw ex;
                }
                finally
                {
                    if (fileObj != null)
                        fileObj.Close();
                }
            }
            Logger.Log(Logger.Warn, "Binary image file does not exist.");
            return false;
        }

        /// <summary>
        /// Validates the specified eeprom file.
        /// </summary>
        /// <param name="file">The full path of the target file.</param>
        /// <param name="appDir">The full path of the Flash Tool Box application directory.</param>
        /// <returns>true if the eeprom file is valid;
        ///          false if the eeprom file is invalid.</returns>
        public bool IsEepromBin(string file, string appDir)
        {
            
            // Unlike the PXA methods, a missing file returns false at the end without any log
            // entry.
            if (File.Exists(file))
            {   
                Logger.Log(Logger.Info, "Validating: [" + file + "]");

                FileStream fileObj = null;
                try 
                {
                    fileObj = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    long fileSize = GetBinFileSize(file);
                    Logger.Log(Logger.Info, "File size of " + file + " : " + fileSize + " bytes");

                    // Inside this window only the exact sizes 514, 1030 and 1546 can pass; any
                    // other size, such as 800 bytes, matches no branch below and ends at the false
                    // return after them.
                    if (fileSize >= EepromParam0ValidBinFileSize &&
                        fileSize < EepromAcceptableFileSizeLimit)
                    {  
                        // Built by joining appDir, the platform separator and the name; the checks
                        // below compare these strings exactly against file.
                        string eeuserDefinitionFile1Path = appDir + Path.DirectorySeparatorChar + EeuserDefinitionFile1;
                        string eeuserDefinitionFile2Path = appDir + Path.DirectorySeparatorChar + EeuserDefinitionFile2;

                        //a. check if EE param 0.
                        if (GetBinFileSize(file) == EepromParam0ValidBinFileSize)
                        {
                            Logger.Log(Logger.Info, "-EEUSER Param0 Validation.");
                            // Either definition file is refused in this branch and falls to the
                            // false return after the block.
                            if ((file != eeuserDefinitionFile1Path) &&
                                (file != eeuserDefinitionFile2Path))
                            {
                                byte[] eeprom = new byte[512];
                                byte[] crcInByte = new byte[2];
                                //read the file and also get the crc16
                                fileObj.Read(eeprom, 0, 512);

                                // reading fliped byte
                                crcInByte[1] = (byte)fileObj.ReadByte();
                                crcInByte[0] = (byte)fileObj.ReadByte();

                                // The CRC16 is computed with seed 0 over the 512 data bytes only;
                                // the stored bytes at 512 and 513 were placed into crcInByte[1]
                                // and crcInByte[0] before GeneralUtilities.Pack turns them into
                                // the value compared below.
                                ushort computedcrc16 = GeneralUtilities.ComputeCrc16(0, eeprom, 512);
                                Logger.Log(Logger.Info, "File's Computed CRC16: " + computedcrc16);
                                
                                ushort crc16 = (ushort)GeneralUtilities.Pack(crcInByte); 
                                Logger.Log(Logger.Info, "File's CRC16: " + crc16);

                                // A mismatch logs an error and returns false; a match goes on to
                                // test a single byte.
                                if (computedcrc16 == crc16)
                                {
                            
                                Logger.Log(Logger.Info, "CRC16 - OK.");

                                // After the CRC passes, the byte at offset 250 must equal one of
                                // the eight values listed below, otherwise the image is rejected
                                // even with a correct CRC.
                                fileObj.Seek(250, SeekOrigin.Begin);
                                byte[] testvalue = new byte[1];
                                fileObj.Read(testvalue, 0, 1);
                                fileObj.Flush();
                                fileObj.Close();

                                // The byte is compared as a raw value, not as hex text.
                                if (testvalue[0] == 0x92 ||
                                    testvalue[0] == 0x83 ||
                                    testvalue[0] == 0x72 ||
                                    testvalue[0] == 0x75 ||
                                    testvalue[0] == 0x76 ||
                                    testvalue[0] == 0x78 ||
                                    testvalue[0] == 0x84 ||
                                    testvalue[0] == 0x74)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                            }
                                }
                                else
                                {
                                    fileObj.Close();
                                    Logger.Log(Logger.Error, "Error on CRC16");
                                    return false;
                                }
                            }
                            // Reached only when file matched one of the definition-file paths,
                            // since every path inside the branch returns.
                            fileObj.Close();
                            Logger.Log(Logger.Warn, "Not a valid EEPROM bin. Variable: EE_Param0");
                            return false;
                        }
                        //b. check if EE param 1
                        else if (GetBinFileSize(file) == EepromParam1ValidBinFileSize)
                        {
                            Logger.Log(Logger.Info, "-EEUSER Param1 Validation.");
                            if ((file != eeuserDefinitionFile1Path) &&
                                (file != eeuserDefinitionFile2Path))
                            {
                                byte[] signature = new byte[2];
                                fileObj.Seek(512, SeekOrigin.Begin);
                                fileObj.Read(signature, 0, 2);
                                string eepromSignature = GeneralUtilities.ConvertByteArrayToHexString(signature);
                                Logger.Log(Logger.Info, "Extracted Signature: " + eepromSignature);
                                // A different signature returns false from the else branch below.
                                if (string.Compare(eepromSignature, EepromParam1Signature) == 0)
                                {
                                    Logger.Log(Logger.Info, "EEUSER Param 1 Signature - OK");
                                    //Get the byteLength field
                                    byte[] byteLength = new byte[2];
                                    // Seeking 0 from Current leaves the position at 514, right
                                    // after the signature, so the next read takes the length
                                    // field.
                                    fileObj.Seek(0, SeekOrigin.Current);
                                    fileObj.Read(byteLength, 0, 2);
                                    string byteLengthInHexString = GeneralUtilities.ConvertByteArrayToHexString(byteLength);
                                    Logger.Log(Logger.Info, "Extracted Byte Length: " + byteLengthInHexString + " bytes");

                                    if (string.Compare(byteLengthInHexString, EepromParamValidByteLength) == 0)
                                    {
                                        Logger.Log(Logger.Info, "EEUSER Param 1 Byte Length - OK");
                                        // Rewinds so the CRC covers the whole image from offset 0,
                                        // including signature and length field, up to offset 1027.
                                        fileObj.Position = 0;
                                        byte[] eeprom = new byte[1028];
                                        byte[] crcInByte = new byte[2];
                                        // Read the file up to the crc16; length field is accounted. 
                                        fileObj.Read(eeprom, 0, eeprom.Length);

                                        // reading fliped byte
                                        crcInByte[1] = (byte)fileObj.ReadByte();
                                        crcInByte[0] = (byte)fileObj.ReadByte();

                                        // Same CRC handling as Param0, with the bytes at 1028 and
                                        // 1029 swapped into crcInByte, but over 1028 bytes.
                                        ushort computedcrc16 = GeneralUtilities.ComputeCrc16(0, eeprom, 1028);
                                        Logger.Log(Logger.Info, "File's Computed CRC16: " + computedcrc16);

                                        ushort crc16 = (ushort)GeneralUtilities.Pack(crcInByte); 
                                        Logger.Log(Logger.Info, "File's CRC16: " + crc16);

										// On a match the method returns with the stream still
										// open; the finally block closes it.
										if (computedcrc16 == crc16)
                                        {
                            
                                            Logger.Log(Logger.Info, "CRC16 - OK.");
											return true;
										}

                                        fileObj.Close();
										Logger.Log(Logger.Warn, "Current bin size is not equal to the valid computed crc16. EE_Param1");
										return false;
                                    }
                                    else
                                    {
                                        fileObj.Close();
                                        Logger.Log(Logger.Warn, "Eeprom parameter byte length not equal to the current extracted byte length. EE_Param1");
                                        return false;
                                    }
                                }
                                else
                                {
                                    fileObj.Close();
                                    Logger.Log(Logger.Warn, "Bin file not equal to the EE_user definition file '0443331.bin'. EE_Param1");
                                    return false;
                                }
                            }
                            // Reached only when file equals one of the definition-file paths.
                            fileObj.Close();
                            Logger.Log(Logger.Warn, "Current bin file size is not equal to the valid Eeprom_param1 file size. EE_Param1");
                            return false;
                        }
                        //c. check if EE param 2
                        else if (GetBinFileSize(file) == EepromParam2ValidBinFileSize)
                        {
                            Logger.Log(Logger.Info, "-EEUSER Param2 Validation.");
                            if ((file != eeuserDefinitionFile1Path) &&
                                (file != eeuserDefinitionFile2Path))
                            {
                                byte[] signature = new byte[2];
                                // Offset 1028 holds the CRC in the Param1 layout, while in this
                                // layout the signature sits there.
                                fileObj.Seek(1028, SeekOrigin.Begin);
                                fileObj.Read(signature, 0, 2);
                                string eepromSignature = GeneralUtilities.ConvertByteArrayToHexString(signature);
                                Logger.Log(Logger.Info, "Extracted Signature: " + eepromSignature);
                                if (string.Compare(eepromSignature, EepromParam2Signature) == 0)
                                {
                                    Logger.Log(Logger.Info, "EEUSER Param 2 Signature - OK");
                                    //Get the byteLength field
                                    byte[] byteLength = new byte[2];
                                    // Leaves the position at 1030 so the length field is read
                                    // next.
                                    fileObj.Seek(0, SeekOrigin.Current);
                                    fileObj.Read(byteLength, 0, 2);
                                    string byteLengthInHexString = GeneralUtilities.ConvertByteArrayToHexString(byteLength);
                                    Logger.Log(Logger.Info, "Extracted Byte Length: " + byteLengthInHexString + " bytes");

                                    if (string.Compare(byteLengthInHexString, EepromParamValidByteLength) == 0)
                                    {
                                        Logger.Log(Logger.Info, "EEUSER Param 2 Byte Length - OK");
                                        // The CRC again covers everything before it, including the
                                        // signature and length fields.
                                        fileObj.Position = 0;
                                        byte[] eeprom = new byte[1544];
                                        byte[] crcInByte = new byte[2];
                                        //read the file.
                                        fileObj.Read(eeprom, 0, eeprom.Length);

                                        // reading fliped byte
                                        crcInByte[1] = (byte)fileObj.ReadByte();
                                        crcInByte[0] = (byte)fileObj.ReadByte();

                                        ushort computedcrc16 = GeneralUtilities.ComputeCrc16(0, eeprom, 1544);
                                        Logger.Log(Logger.Info, "File's Computed CRC16: " + computedcrc16);

                                        ushort crc16 = (ushort)GeneralUtilities.Pack(crcInByte);
                                        Logger.Log(Logger.Info, "File's CRC16: " + crc16);

										// As with Param1, a successful return leaves closing to
										// the finally block.
										if (computedcrc16 == crc16)
                                        {
                            
                                            Logger.Log(Logger.Info, "CRC16 - OK.");
											return true;
										}

                                        fileObj.Close();
										Logger.Log(Logger.Warn, "Current bin size is not equal to the valid computed crc16. EE_Param2");
										return false;
                                    }
                                    else
                                    {
                                        fileObj.Close();
                                        Logger.Log(Logger.Warn, "Eeprom parameter byte length not equal to the current extracted byte length. EE_Param2");
                                        return false;
                                    }
                                }
                                else
                                {
                                    fileObj.Close();
                                    Logger.Log(Logger.Warn, "Eeprom parameter signature not equal to the current extracted signature. EE_Param2");
                                    return false;
                                }
                            }
                            // Reached only when file equals one of the definition-file paths.
                            fileObj.Close();
                            Logger.Log(Logger.Warn, "Bin file not equal to the EE_user definition file '0443331.bin'. EE_Param2");
                            return false;
                        }
                        // Reached for any in-range size other than 514, 1030 or 1546, for example
                        // an 800-byte file.
                        fileObj.Close();
                        Logger.Log(Logger.Warn, "Current bin file size is not equal to the valid Eeprom_param2 file size. EE_Param2");
                        return false;
                    }
                    else
                    {
                        // Sizes below 514 bytes or at least 16000 bytes land here.
                        fileObj.Close();
                        Logger.Log(Logger.Warn, "Not a valid EEPROM image. Acceptable range 514 bytes to 16KB.");
                        return false;
                    }
                }
                catch (IOException ioEx)
                {
                    // As in the PXA methods, IO and access failures close the stream, are logged
                    // and rethrown instead of returning false.
                    if (fileObj != null)
                        fileObj.Close();
                    Logger.Log(Logger.Error, ioEx.Message);
                    throw ioEx;
                }
                catch (UnauthorizedAccessException ex)
                {
                    if (fileObj != null)
                        fileObj.Close();
                      Logger.Log(Logger.Error, ex.Message);
                       throw ex;
                }
                    
                finally
                {
                    if (fileObj != null)
                        fileObj.Close();
                }
            }
            // Reached only for a missing file, since every path inside the if either returns or
            // throws.
            return false;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Retrieves the file size of the specified file.
        /// </summary>
        /// <param name="file">The full path of the specified file.</param>
        /// <returns>Byte count of the target file.</returns>
        protected long GetBinFileSize(string file)
        {
            // Checks existence first so a missing file gives -1 instead of the exception
            // FileInfo.Length would throw; each caller compares the result against a positive
            // lower bound, so -1 is rejected.
            if (File.Exists(file))
            {
                FileInfo fileObj = new FileInfo(file);
                return fileObj.Length;
            }
            Logger.Log(Logger.Warn, "Bin file does not exist. Error getting file size.");
            return (-1);
        }
        #endregion
    }
}
