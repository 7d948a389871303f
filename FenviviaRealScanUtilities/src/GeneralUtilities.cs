using System;
using System.Management;
using System.Collections.Generic;
using System.Text;

namespace Fenvivia.RealScan.Utilities
{
    public class GeneralUtilities
    {
        /// <summary>
        /// Defined constants for DriveType;
        /// </summary>
        public enum DriveType
        {
            Unknown = 0,
            InvalidRootPath = 1,
            RemovableDrive = 2,
            FixedDrive = 3,
            NetworkDrive = 4,
            CdRomDrive = 5,
            RamDrive = 6,
        }
        private const int NumOfBitsInAByte = 8;
        private const string FloppyDriveA = "A:";
        private const string FloppyDriveB = "B:";

        /// <summary>
        /// API declaration.
        /// </summary>        
        [System.Runtime.InteropServices.DllImport("kernel32.dll",
             SetLastError = true,
             EntryPoint = "GetVolumeInformation",
             CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int GetVolumeInformation(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
            string lpRootPathName,
            System.Text.StringBuilder lpVolumeNameBuffer,
            int nVolumeNameSize,
            ref Int32 lpVolumeSerialNumber,
            ref Int32 lpMaximumComponentLength,
            ref Int32 lpFileSystemFlags,
            System.Text.StringBuilder lpFileSystemNameBuffer,
            int nFileSystemNameSize
        );
        /// <summary>
        /// Convert Hex to Decimal;
        /// </summary>
        /// <param name="hex">Hex String For Conversion</param>
        /// <returns>The equivalent Integer (int) value</returns>
        public static int ConvertHexToDecimal(string hex)
        {
            // Digits are weighted by position, most significant first; for example "1F" gives 1*16
            // + 15 = 31.
            int len = hex.Length;
            char pos;
            int result = 0;

            for (int cnt = 0; cnt < len; ++cnt)
            {
                // A character that is not a hex digit counts as 0 instead of raising an error.
                pos = GetValue(hex[cnt]);
                result += pos * Power((char)16, len - 1 - cnt);
            }
            return result;
        }

        /// <summary>
        /// Convert Decimal to Hex;
        /// </summary>
        /// <param name="dec">Decimal to convert</param>
        /// <returns>Hex String</returns>
        public static string ConvertDecimalToHex(string dec)
        {
            // Throws if dec is not a decimal integer; negative values come out as two's-complement
            // hex, for example -1 gives FFFFFFFF.
            return int.Parse(dec).ToString("x").ToUpper();
        }        

        /// <summary>
        /// Convert a string to a byte array;        
        /// </summary>
        /// <param name="str">String to convert to byte array</param>
        /// <returns>Byte Array</returns>
        public static byte[] StrToByteArray(string str)
        {
            // Characters outside ASCII are encoded as '?'.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Computes base (b) to the power of exponent (exponent)
        /// e.g. Power(3, 4) return 3^4.
        /// </summary>
        /// <param name="b">A base number</param>
        /// <param name="exponent">An exponent number</param>
        /// <returns>b ^ exponent</returns>
        protected static int Power(char b, int exponent)
        {
            // An exponent of zero or less gives 1.
            int result = 1;
            for (int cnt = 0; cnt < exponent; ++cnt)
            {
                result *= b;
            }
            return result;
        }

        /// <summary>
        /// Gets value based on Hex 'string'
        /// </summary>
        /// <param name="cHex">Character in Hex Format</param>
        /// <returns>Returns 0-9, A-F, or a-f in char format; Else, retuns default value '\0' </returns>
        protected static char GetValue(char cHex)
        {
            if (cHex >= '0' && cHex <= '9')
            {
                return (char)(cHex - '0');
            }
            else if (cHex >= 'A' && cHex <= 'F')
            {
                return (char)(cHex - 'A' + 10);
            }
            else if (cHex >= 'a' && cHex <= 'f')
            {
                return (char)(cHex - 'a' + 10);
            }
            else
            {
                return '\0';
            }
    }
        /// <summary>
        /// Packs bytes.
        /// create one unsigned 4 byte value from up to 4 byte values;
        /// </summary>
        /// <param name="data"></param>
        /// <returns>UInt32</returns>
        public static uint Pack(byte[] data)
        {
            // Bytes are combined big-endian: {0x12, 0x34} gives 0x1234. With more than 4 bytes
            // only the last 4 remain.
            uint val = 0;
            for (int cnt = 0; cnt < data.Length; ++cnt)
            {
                val |= data[cnt];
                if (cnt < data.Length - 1)
                {
                    val <<= NumOfBitsInAByte;
                }
            }
            return val;
        }

        /// <summary>
        /// Packs more than 4 bytes.
        /// </summary>
        /// <param name="data"></param>
        /// <returns>UInt64</returns>
        public static ulong PackMoreThan4Bytes(byte[] data)
        {
            // Same big-endian packing in 64 bits; with more than 8 bytes only the last 8 remain.
            ulong val = 0;
            for (int cnt = 0; cnt < data.Length; ++cnt)
            {
                val |= data[cnt];
                if (cnt < data.Length - 1)
                {
                    val <<= NumOfBitsInAByte;
                }
            }
            return val;
        }

        /// <summary>
        /// Convert to bitsize.
        /// 
        /// n = byte.
        /// byte ctr = 1 byte.
        /// 
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public static string ToBits(long n, int bytectr)
        {
            // Pads with leading zeros up to bytectr*8 bits but never truncates; for example n=5,
            // bytectr=1 gives 00000101.
            string bit = Convert.ToString(n, 2);
            while (true)
            {
                if (bit.Length >= (bytectr * NumOfBitsInAByte))
                    break;
                bit = "0" + bit;
            }
            return bit;
        }

        /// <summary>
        /// Convert to bits.
        /// </summary>
        /// <param name="n"></param>
        /// <returns>Binary String</returns>
        public static string ToBits(uint n)
        {
            string bit = "";
            const long BIT_POW = 2;
            //  Loops thru every bit asigning 1s and 0s.
            for (int cnt = 31; cnt >= 0; --cnt)
            {
                if ((n & Power((char)BIT_POW, cnt)) > 0)
                {
                    bit += "1";
                }
                else
                {
                    bit += "0";
                }
            }
            return bit;
        }

        /// <summary>
        /// Convert to bits.
        /// </summary>
        /// <param name="n"></param>
        /// <returns>Binary String</returns>
        public static string ToBits(ulong n)
        {
            string bit = "";
            for (int cnt = 63; cnt >= 0; --cnt)
            {

                if ((n & ((ulong)1 << cnt)) > 0)
                {
                    bit += "1";
                }
                else
                {
                    bit += "0";
                }
            }
            return bit;
        }

        /// <summary>
        /// Convert to bits.
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public static string ToBits(ushort n)
        {
            string bit = "";
            const long BIT_POW = 2;
            for (int cnt = 15; cnt >= 0; --cnt)
            {

                if ((ushort)(n & Power((char)BIT_POW, cnt)) > 0)
                {
                    bit += "1";
                }
                else
                {
                    bit += "0";
                }
            }
            return bit;
        }

        /// <summary>
        /// Convert to byte.
        ///  
        /// </summary>
        /// <param name="bitstring"></param>
        /// <returns></returns>
        public static byte[] ToByte(string bitstring)
        {
            int cnt;
            // Only whole groups of 8 characters are used; trailing characters are ignored. Input
            // shorter than 8 yields one zero byte.
            int ctr = bitstring.Length / NumOfBitsInAByte;

            byte[] val;
            
            if (ctr > 0)
            {
                val = new byte[ctr];
            }
            else
            {
                val = new byte[1];
            }
            
            
            int index = 0;
            char[] array = bitstring.ToCharArray();
            const long BIT_POW = 2;

            for (int indxctr = 0; indxctr < ctr; ++indxctr)
            {               
                for (cnt = 0; cnt < NumOfBitsInAByte; ++cnt)
                {
                    // Any character other than '1' counts as a 0 bit.
                    if (array[index] == '1')
                    {
                        //  Add the weight of this bit position (most significant bit first).
                        val[indxctr] += (byte)Power((char)BIT_POW, 7 - cnt);
                    }
                    index++;
                }
            }
            return val;
        }

        /// <summary>
        /// Compute CRC from table.
        ///  
        /// </summary>
        /// <param name="initval"></param>
        /// <param name="data"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static UInt16 ComputeCrc16(UInt16 initval, byte[] data, ulong length)
        {
            // Start, per-byte and end messages use trace levels 0, 2 and 0, so per-byte detail
            // appears only at TraceLevel 2.
            Logger.Log(Logger.Info, "Computing CRC 16", 0);
            #region Crc16 Lookup table
            ushort[] crc16tab =
                        {
                        0x0000,0x1021,0x2042,0x3063,0x4084,0x50a5,0x60c6,0x70e7,
                        0x8108,0x9129,0xa14a,0xb16b,0xc18c,0xd1ad,0xe1ce,0xf1ef,
                        0x1231,0x0210,0x3273,0x2252,0x52b5,0x4294,0x72f7,0x62d6,
                        0x9339,0x8318,0xb37b,0xa35a,0xd3bd,0xc39c,0xf3ff,0xe3de,
                        0x2462,0x3443,0x0420,0x1401,0x64e6,0x74c7,0x44a4,0x5485,
                        0xa56a,0xb54b,0x8528,0x9509,0xe5ee,0xf5cf,0xc5ac,0xd58d,
                        0x3653,0x2672,0x1611,0x0630,0x76d7,0x66f6,0x5695,0x46b4,
                        0xb75b,0xa77a,0x9719,0x8738,0xf7df,0xe7fe,0xd79d,0xc7bc,
                        0x48c4,0x58e5,0x6886,0x78a7,0x0840,0x1861,0x2802,0x3823,
                        0xc9cc,0xd9ed,0xe98e,0xf9af,0x8948,0x9969,0xa90a,0xb92b,
                        0x5af5,0x4ad4,0x7ab7,0x6a96,0x1a71,0x0a50,0x3a33,0x2a12,
                        0xdbfd,0xcbdc,0xfbbf,0xeb9e,0x9b79,0x8b58,0xbb3b,0xab1a,
                        0x6ca6,0x7c87,0x4ce4,0x5cc5,0x2c22,0x3c03,0x0c60,0x1c41,
                        0xedae,0xfd8f,0xcdec,0xddcd,0xad2a,0xbd0b,0x8d68,0x9d49,
                        0x7e97,0x6eb6,0x5ed5,0x4ef4,0x3e13,0x2e32,0x1e51,0x0e70,
                        0xff9f,0xefbe,0xdfdd,0xcffc,0xbf1b,0xaf3a,0x9f59,0x8f78,
                        0x9188,0x81a9,0xb1ca,0xa1eb,0xd10c,0xc12d,0xf14e,0xe16f,
                        0x1080,0x00a1,0x30c2,0x20e3,0x5004,0x4025,0x7046,0x6067,
                        0x83b9,0x9398,0xa3fb,0xb3da,0xc33d,0xd31c,0xe37f,0xf35e,
                        0x02b1,0x1290,0x22f3,0x32d2,0x4235,0x5214,0x6277,0x7256,
                        0xb5ea,0xa5cb,0x95a8,0x8589,0xf56e,0xe54f,0xd52c,0xc50d,
                        0x34e2,0x24c3,0x14a0,0x0481,0x7466,0x6447,0x5424,0x4405,
                        0xa7db,0xb7fa,0x8799,0x97b8,0xe75f,0xf77e,0xc71d,0xd73c,
                        0x26d3,0x36f2,0x0691,0x16b0,0x6657,0x7676,0x4615,0x5634,
                        0xd94c,0xc96d,0xf90e,0xe92f,0x99c8,0x89e9,0xb98a,0xa9ab,
                        0x5844,0x4865,0x7806,0x6827,0x18c0,0x08e1,0x3882,0x28a3,
                        0xcb7d,0xdb5c,0xeb3f,0xfb1e,0x8bf9,0x9bd8,0xabbb,0xbb9a,
                        0x4a75,0x5a54,0x6a37,0x7a16,0x0af1,0x1ad0,0x2ab3,0x3a92,
                        0xfd2e,0xed0f,0xdd6c,0xcd4d,0xbdaa,0xad8b,0x9de8,0x8dc9,
                        0x7c26,0x6c07,0x5c64,0x4c45,0x3ca2,0x2c83,0x1ce0,0x0cc1,
                        0xef1f,0xff3e,0xcf5d,0xdf7c,0xaf9b,0xbfba,0x8fd9,0x9ff8,
                        0x6e17,0x7e36,0x4e55,0x5e74,0x2e93,0x3eb2,0x0ed1,0x1ef0,
                        0x6944
                        };
            #endregion
            ulong j;
            UInt16 crc = initval;
            // length must not exceed data.Length or indexing throws; a length of 0 returns initval
            // unchanged.
            for (j = 0; j < length; j++)
            {

                // Each byte is XORed with the high byte of the CRC to pick a table entry, which is
                // then XORed with the CRC shifted left by 8 and cut to 16 bits.
                crc = (UInt16)(crc16tab[(((crc >> 8) ^ data[j]) & 0xff)] ^ (crc << 8));
                Logger.Log(Logger.Info, "Count: " + j + ", \tcurrent CRC: " + crc, 2);
            }
            Logger.Log(Logger.Info, "CRC16 = " + crc, 0);
            return crc;
        }

        /// <summary>
        /// ConvertOneByteBitstringToHex.
        ///  
        /// </summary>
        /// <param name="bitstring"></param>
        /// <returns></returns>
        public static string ConvertOneByteBitstringToHex(string bitstring)
        {
            byte hex = 0;

            // Return if the bit length is greater than byte value
            // else perform bit shifting.
            if (bitstring.Length > NumOfBitsInAByte)
            {
                return null;
            }
            else if (bitstring.Length <= NumOfBitsInAByte)
            {
                for (int cnt = 0; cnt < bitstring.Length; ++cnt)
                {
                    // Only the low bit of each character is used, so '1' sets a bit and '0' clears
                    // it; a shorter string yields a smaller value, for example "101" gives 0x5.
                    hex = (byte)(hex << 1 | (bitstring[cnt] & 1));
                }
            }
            // The result has no leading zero, for example 0x5 rather than 0x05.
            return ("0x" + ConvertDecimalToHex("" + hex));
        }

        /// <summary>
        /// ConvertOneByteHexToBitString.
        /// Converts a one byte hex value (e.g. 0xAC) to its 8 bit string (10101100).
        /// </summary>
        /// <param name="oneByteHex"></param>
        /// <returns></returns>
        public static string ConvertOneByteHexToBitString(string oneByteHex)
        {
            // Remove first two chars of the string;
            if (oneByteHex.StartsWith("0x"))
            {
                // Only a lowercase "0x" prefix is removed.
                oneByteHex = oneByteHex.Substring(2, oneByteHex.Length - 2);
            }
            // A single hex digit is padded with a leading zero to form a full byte.
            if (oneByteHex.Length == 1)
            {
                oneByteHex = "0" + oneByteHex;
            }
            // Check if the string is empty or greater than byte value
            // It is useless to continue to do conversion since the hex is greater than one byte.
            if (oneByteHex.Length == 0 || oneByteHex.Length > 2)
            {
                return null;
            }
            // Perform bit pattern;
            byte value = (byte)(oneByteHex[0] & 0xF);


            value = (byte)(value << 4); // shift four bits;
            value = (byte)(value | (byte)(oneByteHex[1] & 0xF));

            // For a letter digit the nibble is off by 9 ('A' gives 1, wanted 10), so 0x09 is added
            // per letter position; for example "AC" gives 0x13 + 0x99 = 0xAC.
            if (oneByteHex[0] >= 'A' || oneByteHex[1] >= 'A')
            {
                if (oneByteHex[0] >= 'A' && oneByteHex[1] >= 'A')
                {
                    value += 0x99;
                }
                else if (oneByteHex[0] >= 'A')
                {
                    value += 0x90;
                }
                else
                {
                    value += 0x09;
                }
            }

            return HexToBitstring(value);
        }

        /// <summary>
        /// HexToBitstring.
        ///  
        /// </summary>
        /// <param name="dec">Bytes</param>
        /// <returns></returns>
        public static string HexToBitstring(byte dec)
       {

           string bitstring = "";
           int cnt = 7;

           char[] array = {'0', '0', '0', '0','0', '0', '0', '0'};

           // Fills bits from the right, least significant first; untouched positions stay '0', so
           // the result is always 8 characters.
           while (dec != 0)
           {
               array[cnt] = (char)((int)(dec % 2) | 0x30);
               dec = (byte)(dec / 2);
               cnt--;
           }
           for (int nCnt = 0; nCnt < NumOfBitsInAByte; ++nCnt)
           {
               bitstring = bitstring + array[nCnt];
           }
           return bitstring;
       }

        /// <summary>
        /// Convert the byte array to a hexadecimal string
        /// </summary>
        /// <param name="rawBytes">bytes to convert</param>
        /// <returns>hexadecimal string</returns>
        public static string ConvertByteArrayToHexString(byte[] rawBytes)
        {
            // Initialize variables.
            const string hexDigits = "0123456789ABCDEF";
            // Two characters per byte plus two for the "0x" prefix; an empty array gives "0x".
            System.Text.StringBuilder hex = new System.Text.StringBuilder((rawBytes.Length + 1) * 2);            

            // Compute hexadecimal string based from rawByte to be converted.
            hex.Append("0x");
            for (int byteCnt = 0; byteCnt < rawBytes.Length; ++byteCnt)
            {
                int currDigit = (rawBytes[byteCnt] >> 4) & 0xF;
                hex.Append(hexDigits[currDigit]);
                currDigit = rawBytes[byteCnt] & 0xF;
                hex.Append(hexDigits[currDigit]);
            }
            // Return the Hexadecimal string.
            return hex.ToString();
        }      

        /// <summary>
        /// This method will perform Win32 search, and form a list of logical drives.
        /// Note: this only handles flash drives (removable for now).
        /// </summary>
        /// <returns>List of file paths/drives to be scanned for .FENVIVIA files</returns>
        public static List<string> SearchWin32LogicalDrives()
        {
            Logger.WriteProcessDivider("Getting Win32 Logical Disk");
            Logger.Log(Logger.Info, "Creating Generic String Drive List.", 0);
            List<string> driveList = new List<string>();

            Logger.Log(Logger.Info, "Initializing Management Object Searcher...", 0);
            // The query already keeps only removable drives, so the other switch cases are only
            // for logging.
            ManagementObjectSearcher moSearcher = new System.Management.ManagementObjectSearcher("SELECT * From Win32_LogicalDisk WHERE DriveType=" + (Int16)DriveType.RemovableDrive);
            Logger.Log(Logger.Info, "Object Searcher query - SELECT * From Win32_LogicalDisk WHERE DriveType=" + (Int16)DriveType.RemovableDrive, 0);

            Logger.Log(Logger.Info, "Getting query selection...", 0);
            ManagementObjectCollection driveRemCollection = moSearcher.Get();
            Logger.Log(Logger.Info, "Getting drive information...", 0);

            foreach (ManagementObject drive in driveRemCollection)
            {
                // Step 1 - Assume that the file scanned are on drives.  Hence, this removable drive.
                int driveType = Int32.Parse(drive["DriveType"].ToString());
                Logger.Log(Logger.Info, "Getting info from collection...", 0);
                switch ((DriveType)driveType)
                {
                    case DriveType.Unknown:
                        Logger.Log(Logger.Info, driveType + ": Unknown Drive Type");
                        break;

                    case DriveType.InvalidRootPath:
                        Logger.Log(Logger.Info, driveType + ": Invalid Root Path Drive Type");
                        break;

                    case DriveType.RemovableDrive:
                        string driveName = drive["Name"].ToString().ToUpper();
                        // Drives A: and B: are taken to be floppies and are skipped.
                        if (driveName.Equals(FloppyDriveA) || driveName.Equals(FloppyDriveB))
                        {
                            Logger.Log(Logger.Info, "Drive " + driveName + " is a Floppy Disk [Removable Drive Type]");
                            break;
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "Drive " + driveName + " [Removable Drive Type]");
                            string vol = GetVolumeInformation(driveName);
                            // Each entry is the drive name, the path separator, then the volume label,
                            // for example E:\LABEL, or E:\ when the drive has no label.
                            string fullpath_filename = driveName + System.IO.Path.DirectorySeparatorChar + vol;

                            driveList.Add(fullpath_filename);
                            Logger.Log(Logger.Info, "Adding drive [ " + fullpath_filename + " ] to list.");
                            break;
                        }

                    case DriveType.FixedDrive:
                        Logger.Log(Logger.Info, driveType + ": Fixed Drive Type");
                        break;

                    case DriveType.NetworkDrive:
                        Logger.Log(Logger.Info, driveType + ": Network Drive Type");
                        break;

                    case DriveType.CdRomDrive:
                        Logger.Log(Logger.Info, driveType + ": CDROM Drive Type");
                        break;

                    case DriveType.RamDrive:
                        Logger.Log(Logger.Info, driveType + ": RAM Drive Type");
                        break;

                    default:
                        break;
                }
                drive.Dispose();
            }
            driveRemCollection.Dispose();
            moSearcher.Dispose();

            return driveList;
        }

        /// <summary>
        /// This method will perform Win32 search, and form a list of logical drives.
        /// Note: this only handles flash drives (removable for now).
        /// </summary>
        /// <returns>List of file paths/drives to be scanned for .FENVIVIA files</returns>
        public static List<string> SearchWin32LogicalDrives(string appDir)
        {
            // This overload opens the log first; the overload above expects it already open.
            Logger.OpenConfigFile(appDir);
            Logger.WriteProcessDivider("Getting Win32 Logical Disk");
            Logger.Log(Logger.Info, "Creating Generic String Drive List.", 0);
            List<string> driveList = new List<string>();

            Logger.Log(Logger.Info, "Initializing Management Object Searcher...", 0);
            ManagementObjectSearcher moSearcher = new System.Management.ManagementObjectSearcher("SELECT * From Win32_LogicalDisk WHERE DriveType=" + (Int16)DriveType.RemovableDrive);
            Logger.Log(Logger.Info, "Object Searcher query - SELECT * From Win32_LogicalDisk WHERE DriveType=" + (Int16)DriveType.RemovableDrive, 0);

            Logger.Log(Logger.Info, "Getting query selection...", 0);
            ManagementObjectCollection driveRemCollection = moSearcher.Get();
            Logger.Log(Logger.Info, "Getting drive information...", 0);

            foreach (ManagementObject drive in driveRemCollection)
            {
                // Step 1 - Assume that the file scanned are on drives.  Hence, this removable drive.
                Logger.Log(Logger.Info, "Getting info from collection...", 0);
                int driveType = Int32.Parse(drive["DriveType"].ToString());
                switch ((DriveType)driveType)
                {
                    case DriveType.Unknown:
                        Logger.Log(Logger.Info, driveType + ": Unknown Drive Type");
                        break;

                    case DriveType.InvalidRootPath:
                        Logger.Log(Logger.Info, driveType + ": Invalid Root Path Drive Type");
                        break;

                    case DriveType.RemovableDrive:
                        string driveName = drive["Name"].ToString().ToUpper();
                        if (driveName.Equals(FloppyDriveA) || driveName.Equals(FloppyDriveB))
                        {
                            Logger.Log(Logger.Info, "Drive " + driveName + " is a Floppy Disk [Removable Drive Type]");
                            break;
                        }
                        else
                        {
                            Logger.Log(Logger.Info, "Drive " + driveName + " [Removable Drive Type]");
                            string vol = GetVolumeInformation(driveName);
                            string fullpath_filename = driveName + System.IO.Path.DirectorySeparatorChar + vol;

                            driveList.Add(fullpath_filename);
                            Logger.Log(Logger.Info, "Adding drive [ " + fullpath_filename + " ] to list.");
                            break;
                        }

                    case DriveType.FixedDrive:
                        Logger.Log(Logger.Info, driveType + ": Fixed Drive Type");
                        break;

                    case DriveType.NetworkDrive:
                        Logger.Log(Logger.Info, driveType + ": Network Drive Type");
                        break;

                    case DriveType.CdRomDrive:
                        Logger.Log(Logger.Info, driveType + ": CDROM Drive Type");
                        break;

                    case DriveType.RamDrive:
                        Logger.Log(Logger.Info, driveType + ": RAM Drive Type");
                        break;

                    default:
                        break;
                }
                drive.Dispose();
            }
            driveRemCollection.Dispose();
            moSearcher.Dispose();

            return driveList;
        }

        /// <summary>
        /// This method will get the volume information or the drive name.
        /// </summary>
        /// <param name="driveSelected">A drive selected e.g. D:</param>
        /// <returns></returns>
        public static string GetVolumeInformation(string driveSelected)
       { 
          // The buffers can hold 255 characters, which matches the sizes passed to the API.
          StringBuilder volumeName = new StringBuilder(255);
          StringBuilder fileSystemName = new StringBuilder (255);
          Int32 serialNumber = 255;
          Int32 maxFileNameLen = 255;
          Int32 fileSystemFlags = 0;
          Int32 volumeNameBuff = 255;
          Int32 fileSystemNameBuff = 255;          
  
          // The API asks for the root with its trailing separator, e.g. D:\
          GetVolumeInformation(driveSelected.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar, volumeName, 
             volumeNameBuff, ref serialNumber, ref maxFileNameLen, 
             ref fileSystemFlags, fileSystemName, fileSystemNameBuff); 

          return volumeName.ToString();
       }
     }
}
