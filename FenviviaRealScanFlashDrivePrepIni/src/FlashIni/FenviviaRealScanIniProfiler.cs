/*
 * Builds, reads, compares and rewrites the INI files that list the pushfilename and pullfilename
 * values, override flags, port type, clone flags and tally reset for each FlashID and EEPROMID
 * section. The CreateDefault methods stream a whole file from the instance's default fields
 * through the shared static writer. ParseFlashDriveConfiguration turns an existing file into a
 * FlashDriveIni object: it checks for each section's header text, then reads that section's keys
 * through the kernel32 profile calls. CleanAndCopyConfiguration and CompareConfiguration work on
 * two such objects. ConvertToCleanIni then writes an object out by replacing the file, while
 * ModifyIni updates keys in the existing file. The remaining helpers take apart values of the form
 * filename,flag.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using Fenvivia.RealScan.FlashDrivePrep.Utilities;
using System.Diagnostics;

namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    /// <summary>
    /// Instance state is only the default settings used by the builders plus one validator; the
    /// profile and text-file calls read and write the named file directly, so any number of
    /// instances can work on the same file.
    /// </summary>
    public class FenviviaRealScanIniProfiler
    {
        #region Constants

        /// <summary>
        /// Section names without brackets, as the profile calls expect them; the parser and
        /// ConvertToCleanIni use the bracketed forms held in the section objects' Name values
        /// instead.
        /// </summary>
        protected const string FlashIdSuperAsicSection = "FlashID00";
        protected const string FlashId7878Section = "FlashID01";
        protected const string FlashId7884Section = "FlashID02";
        protected const string FlashId7874Section = "FlashID03";
        protected const string EepromIdSuperAsicSection = "EEPROMID00";
        protected const string EepromId7878Section = "EEPROMID01";
        protected const string EepromId7884Section = "EEPROMID02";
        protected const string EepromId7874Section = "EEPROMID03";
        protected const string CurrentComSection = "CURRENT COM";
        protected const string DumpSection = "DUMP";
        protected const string LogSection = "LOG";
        protected const string CloneSection = "CLONE";

        /// <summary>
        /// Keys shared by every FlashID section (push, pull and both overrides) and by every
        /// EEPROMID section (push, pull and definition file), so one constant serves all four
        /// numbered sections of each kind.
        /// </summary>
        protected const string PushFileNameKey = "pushfilename";
        protected const string PullFileNameKey = "pullfilename";
        protected const string FlashOverrideKey = "flashoverride";
        protected const string SectionOverrideKey = "sectionoverride";
        protected const string EeuserDefinitionFileKey = "eeuserdefinitionfile";

        /// <summary>
        /// Keys that the scanner builders write under [CURRENT COM]; of these,
        /// ParseFlashDriveConfiguration and ModifyIni only touch porttype.
        /// </summary>
        protected const string ComPortKey = "comport";
        protected const string PortTypeKey = "porttype";
        protected const string BaudRateKey = "baud";
        protected const string StopBitsKey = "stopbits";
        protected const string DataBitsKey = "databits";
        protected const string ParityKey = "parity";
        protected const string SwFlowKey = "swflow";
        protected const string PrefixByteKey = "prefixbyte";
        protected const string TerminatorByteKey = "terminatorbyte";
        protected const string BccKey = "bcc";
        protected const string IrqKey = "irq";
        protected const string PhysicalAddressKey = "physicaladdress";

        /// <summary>
        /// Keys for the [CLONE] and [DUMP] sections; ParseFlashDriveConfiguration and ModifyIni use
        /// the two clone keys through the profile calls, while the tally key is matched as literal
        /// text instead.
        /// </summary>
        protected const string FilenameKey = "filename";
        protected const string FirmwareCloneKey = "fw_clone";
        protected const string EepromCloneKey = "eeuser_clone";
        protected const string ResetTalliesKey = "reset_tallies";

        /// <summary>
        /// Definition file name written only by CreateDefaultForSuperAsicScanners, for its single
        /// EEPROMID00 section.
        /// </summary>
        protected readonly string eeuserDefinitionFile1 = "0443331.bin";

        /// <summary>
        /// Definition file name written by every other builder into every EEPROMID section, and
        /// forced into each EEPROM object by ParseFlashDriveConfiguration whatever the file says.
        /// </summary>
        protected readonly string eeuserDefinitionFile2 = "0460010.bin";
        #endregion

        #region Data Properties
        /// <summary>
        /// Defaults copied verbatim into the files by the CreateDefault builders; all are strings
        /// so they go out exactly as set, and nothing here checks their format.
        /// </summary>
        protected string language;
        protected string logPath;
        protected string traceLevel;
        protected string model;
        protected string baudRate;
        protected string bcc;
        protected string comPort;
        protected string dataBits;
        protected string eepromPullFilename00;
        protected string eepromPullFilename01;
        protected string eepromPullFilename02;
        protected string eepromPullFilename03;
        protected string eepromPushFilename00;
        protected string eepromPushFilename01;
        protected string eepromPushFilename02;
        protected string eepromPushFilename03;
        protected string flashPullFilename00;
        protected string flashPullFilename01;
        protected string flashPullFilename02;
        protected string flashPullFilename03;
        protected string flashPushFilename00;
        protected string flashPushFilename01;
        protected string flashPushFilename02;
        protected string flashPushFilename03;
        protected string irq;
        protected string parity;
        protected string physicalAddress;
        protected string portType;
        protected string sectionOverride;
        protected string flashOverride;
        protected string stopBits;
        protected string softwareFlow;
        protected string prefixByte;
        protected string terminatorByte;
        protected string flashDrivePortType;
        protected string cloneFirmwareFlag;
        protected string cloneEepromFlag;
        protected string resetTalliesFlag;

        #endregion

        #region Member Variables
        /// <summary>
        /// Shared trimmer used by CompareConfiguration; CleanAndCopyConfiguration creates its own
        /// validator per call instead.
        /// </summary>
        FenviviaRealScanIniValidator iniValidator;
        /// <summary>
        /// Separator between the filename and the flag in push and pull values; the flag helpers
        /// split on it and ChangeFlagToNo and ChangeFlagToYes put it back.
        /// </summary>
        protected readonly string comma = ",";
        #endregion

        #region File Descriptor Variables
        /// <summary>
        /// This single static writer is shared by every builder and by ConvertToCleanIni. Each of
        /// those methods opens it and closes it before returning, so only one file is written
        /// through it at a time. It is still null when the first file of this process could not
        /// be opened, so their finally blocks close it with ?.
        /// </summary>
        protected static StreamWriter ini;
        #endregion

        #region DLL Declarations

        /// <summary>
        /// Sets one key in one section, creating the file, section or key as needed; a zero result
        /// is the failure case that IniWriteValue turns into an exception.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Replaces the whole body of a section with the given text; IniWriteValueSectionOnly
        /// passes its key argument as that body.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileSection")]
        private static extern long WritePrivateProfileSection(string section, string key, string filePath);

        /// <summary>
        /// Copies the value into the caller's buffer, up to the given size less one character for
        /// the terminator, and falls back to the def argument when the key or section is missing.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion

        #region Constructor
        // Default Constructor initializes all class and data members that will be used
        public FenviviaRealScanIniProfiler()
        {
            // Miscellaneous Settings
            this.model = "7876";
            // MISC defaults; the model field just above is set directly because the Model property
            // has no setter.
            this.Language = "EN";
            this.LogPath = "";
            this.TraceLevel = "0";

            // FlashID00
            this.FlashPushFilename00 = ",N";
            // A push or pull default of ",N" splits into two parts, so GetFlagValue gives 1 and
            // GetFlagStringValue gives "N" for it.
            this.FlashPullFilename00 = ",N";

            // FlashID01
            this.FlashPushFilename01 = ",N";
            this.FlashPullFilename01 = ",N";

            // FlashID02
            this.FlashPushFilename02 = ",N";
            this.FlashPullFilename02 = ",N";

            // FlashID03
            this.FlashPushFilename03 = ",N";
            this.FlashPullFilename03 = ",N";

            // A single pair of override values is shared by every FlashID section that the
            // builders write.
            this.FlashOverride = "Y";
            this.SectionOverride = "Y";

            // EEPROMID00
            this.EepromPushFilename00 = ",N";
            this.EepromPullFilename00 = ",N";

            // EEPROMID01
            this.EepromPushFilename01 = ",N";
            this.EepromPullFilename01 = ",N";

            // EEPROMID02
            this.EepromPushFilename02 = ",N";
            this.EepromPullFilename02 = ",N";

            // EEPROMID03
            this.EepromPushFilename03 = ",N";
            this.EepromPullFilename03 = ",N";

            // CURRENT COM
            this.ComPort = "1";
            // These port settings are written into the scanner files only; the flash drive
            // builders write FlashDrivePortType instead.
            this.PortType = "RS-232";

            // COM
            this.BaudRate = "9600";
            this.StopBits = "1";
            this.DataBits = "7";
            this.Parity = "ODD";
            this.SoftwareFlow = "HARDWARE";

            // PROTOCOL
            this.PrefixByte = "0x00";
            // Both values are stored as hex text and are written out exactly as given, without any
            // conversion.
            this.TerminatorByte = "0x03";
            this.Bcc = "ON";

            // GLOBAL
            this.Irq = "4";
            this.PhysicalAddress = "0x3F8";

            // Flash Drive Settings
            this.FlashDrivePortType = "flashdrive";

            // Clone Section
            this.CloneFirmwareFlag = "N";
            // CreateDefaultFlashDriveConfigurationFor7878Only and
            // CreateDefaultFlashDriveConfiguration write these two flags;
            // CreateDefaultScannerCloningConfiguration writes N regardless of them.
            this.CloneEepromFlag = "N";

            // Stored as the text "N" to match the Y/N convention used by the other flags.
            this.ResetTalliesFlag = "N";

            // Reference to the FenviviaRealScanIniValidator class object;
            this.iniValidator = new FenviviaRealScanIniValidator();
        }
        #endregion

        #region Initialization Methods

        /// <summary>
        /// Writes [MISC], FlashID00, EEPROMID00, [CURRENT COM] and [USB] from the instance fields,
        /// so setting properties before the call changes what is written. Any exception from
        /// opening or writing propagates to the caller, and the writer is closed either way.
        /// </summary>
        public void CreateDefaultForSuperAsicScanners(string filename)
        {
            try
            {
                // FileMode.Create truncates an existing file, so any earlier content is lost.
                // FileShare.Read lets other readers open the file while it is being written.
                ini = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read));
                ini.WriteLine("[MISC]");
                ini.WriteLine("language=" + this.Language);
                ini.WriteLine("logpath=" + this.LogPath);
                ini.WriteLine("tracelevel=" + this.TraceLevel);
                ini.WriteLine("");

                ini.WriteLine("[FlashID00]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename00);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename00);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");

                ini.WriteLine("[EEPROMID00]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename00);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename00);
                // Only this builder writes the first definition file; the combined builder writes
                // the second one even for EEPROMID00.
                ini.WriteLine("eeuserdefinitionfile=" + this.eeuserDefinitionFile1);
                ini.WriteLine("");

                // A blank line does not end a section, so every key written up to the [USB]
                // header, including prefixbyte, bcc, irq and physicaladdress, belongs to [CURRENT
                // COM].
                ini.WriteLine("[CURRENT COM]");
                ini.WriteLine("comport=" + this.ComPort);
                ini.WriteLine("porttype=" + this.PortType);
                ini.WriteLine("baud=" + this.BaudRate);
                ini.WriteLine("stopbits=" + this.StopBits);
                ini.WriteLine("databits=" + this.DataBits);
                ini.WriteLine("parity=" + this.Parity);
                ini.WriteLine("swflow=" + this.SoftwareFlow);
                ini.WriteLine("");

                // These keys are still part of [CURRENT COM]; a reader looking them up under
                // another section name would get its default instead.
                ini.WriteLine("prefixbyte=" + this.PrefixByte);
                ini.WriteLine("terminatorbyte=" + this.TerminatorByte);
                ini.WriteLine("bcc=" + this.Bcc);
                ini.WriteLine("");

                ini.WriteLine("irq=" + this.Irq);
                ini.WriteLine("physicaladdress=" + this.PhysicalAddress);
                ini.WriteLine("");

                // Model comes from the read-only property, so every file carries the value set in
                // the constructor.
                ini.WriteLine("[USB]");
                ini.WriteLine("model=" + this.Model);
            }
            catch (Exception e)
            {
                // Rethrows the same exception object to the caller; the finally block still runs
                // first.
                throw (e);
            }
            finally
            {
                // Closing flushes the buffered lines to disk. When File.Open throws, ini may still
                // hold the previous, already closed writer, and closing that writer again has no
                // effect.
                ini?.Close();
            }
        }

        /// <summary>
        /// Same layout as the SuperAsic builder, but with FlashID01 to FlashID03 and EEPROMID01 to
        /// EEPROMID03 in place of the 00 pair, each EEPROMID using the second definition file.
        /// </summary>
        public void CreateDefaultForPxaScanners(string filename)
        {
            try
            {
                ini = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read));
                ini.WriteLine("[MISC]");
                ini.WriteLine("language=" + this.Language);
                ini.WriteLine("logpath=" + this.LogPath);
                ini.WriteLine("tracelevel=" + this.TraceLevel);
                ini.WriteLine("");

                // Each numbered pair reads its own push and pull fields but the shared override
                // values, so two FlashID sections can only differ in their filenames and flags.
                ini.WriteLine("[FlashID01]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename01);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename01);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");

                ini.WriteLine("[EEPROMID01]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename01);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename01);
                // The second definition file is repeated for all three EEPROM sections of this
                // builder.
                ini.WriteLine("eeuserdefinitionfile=" + this.eeuserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[FlashID02]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename02);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename02);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");

                ini.WriteLine("[EEPROMID02]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename02);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename02);
                ini.WriteLine("eeuserdefinitionfile=" + this.eeuserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[FlashID03]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename03);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename03);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID03]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename03);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename03);
                ini.WriteLine("eeuserdefinitionfile=" + this.eeuserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[CURRENT COM]");
                ini.WriteLine("comport=" + this.ComPort);
                ini.WriteLine("porttype=" + this.PortType);
                ini.WriteLine("baud=" + this.BaudRate);
                ini.WriteLine("stopbits=" + this.StopBits);
                ini.WriteLine("databits=" + this.DataBits);
                ini.WriteLine("parity=" + this.Parity);
                ini.WriteLine("swflow=" + this.SoftwareFlow);
                ini.WriteLine("");

                ini.WriteLine("prefixbyte=" + this.PrefixByte);
                ini.WriteLine("terminatorbyte=" + this.TerminatorByte);
                ini.WriteLine("bcc=" + this.Bcc);
                ini.WriteLine("");

                ini.WriteLine("irq=" + this.Irq);
                ini.WriteLine("physicaladdress=" + this.PhysicalAddress);
                ini.WriteLine("");

                ini.WriteLine("[USB]");
                ini.WriteLine("model=" + this.Model);
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                ini?.Close();
            }
        }

        /// <summary>
        /// Writes all four FlashID/EEPROMID pairs, 00 through 03, plus the same MISC, CURRENT COM
        /// and USB content as the other two scanner builders.
        /// </summary>
        public void CreateDefaultForSuperAsicAndPxaScanners(string filename)
        {
            try
            {
                ini = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read));
                ini.WriteLine("[MISC]");
                ini.WriteLine("language=" + this.Language);
                ini.WriteLine("logpath=" + this.LogPath);
                ini.WriteLine("tracelevel=" + this.TraceLevel);
                ini.WriteLine("");

                ini.WriteLine("[FlashID00]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename00);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename00);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");

                ini.WriteLine("[EEPROMID00]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename00);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename00);
                // Unlike CreateDefaultForSuperAsicScanners, EEPROMID00 here gets the second
                // definition file.
                ini.WriteLine("eeuserdefinitionfile=" + this.eeuserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[FlashID01]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename01);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename01);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");

                ini.WriteLine("[EEPROMID01]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename01);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename01);
                ini.WriteLine("eeuserdefinitionfile=" + this.eeuserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[FlashID02]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename02);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename02);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");

                ini.WriteLine("[EEPROMID02]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename02);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename02);
                ini.WriteLine("eeuserdefinitionfile=" + this.eeuserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[FlashID03]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename03);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename03);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID03]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename03);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename03);
                ini.WriteLine("eeuserdefinitionfile=" + this.eeuserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[CURRENT COM]");
                ini.WriteLine("comport=" + this.ComPort);
                ini.WriteLine("porttype=" + this.PortType);
                ini.WriteLine("baud=" + this.BaudRate);
                ini.WriteLine("stopbits=" + this.StopBits);
                ini.WriteLine("databits=" + this.DataBits);
                ini.WriteLine("parity=" + this.Parity);
                ini.WriteLine("swflow=" + this.SoftwareFlow);
                ini.WriteLine("");

                ini.WriteLine("prefixbyte=" + this.PrefixByte);
                ini.WriteLine("terminatorbyte=" + this.TerminatorByte);
                ini.WriteLine("bcc=" + this.Bcc);
                ini.WriteLine("");

                ini.WriteLine("irq=" + this.Irq);
                ini.WriteLine("physicaladdress=" + this.PhysicalAddress);
                ini.WriteLine("");

                ini.WriteLine("[USB]");
                ini.WriteLine("model=" + this.Model);

            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                ini?.Close();
            }
        }

        /// <summary>
        /// Writes only the FlashID01 and EEPROMID01 pair, then a [CURRENT COM] holding porttype
        /// alone and a [CLONE] section built from the clone flag properties. It writes no MISC or
        /// USB section.
        /// </summary>
        public void CreateDefaultFlashDriveConfigurationFor7878Only(string filename)
        {
            try
            {                
                ini = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read));
                ini.WriteLine("[FlashID01]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename01);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename01);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID01]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename01);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename01);
                ini.WriteLine("eeuserdefinitionfile=" + this.EeUserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[CURRENT COM]");
                // Only the port type goes under [CURRENT COM]; none of the serial settings are
                // written for a flash drive file.
                ini.WriteLine("porttype=" + this.FlashDrivePortType);
                ini.WriteLine("");

                ini.WriteLine("[CLONE]");
                ini.WriteLine("fw_clone=" + this.CloneFirmwareFlag);
                ini.WriteLine("eeuser_clone=" + this.CloneEepromFlag);
                ini.WriteLine("");

            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                ini?.Close();
            }
        }

        /// <summary>
        /// Same three FlashID/EEPROMID pairs as CreateDefaultFlashDriveConfiguration, but the clone
        /// flags are fixed at N rather than taken from the properties.
        /// </summary>
        public void CreateDefaultScannerCloningConfiguration(string filename)
        {
            try
            {
                ini = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read));
                ini.WriteLine("[FlashID01]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename01);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename01);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID01]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename01);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename01);
                ini.WriteLine("eeuserdefinitionfile=" + this.EeUserDefinitionFile2);
                ini.WriteLine("");
                ini.WriteLine("[FlashID02]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename02);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename02);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID02]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename02);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename02);
                ini.WriteLine("eeuserdefinitionfile=" + this.EeUserDefinitionFile2);
                ini.WriteLine("");
                ini.WriteLine("[FlashID03]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename03);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename03);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID03]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename03);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename03);
                ini.WriteLine("eeuserdefinitionfile=" + this.EeUserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[CURRENT COM]");
                ini.WriteLine("porttype=" + this.FlashDrivePortType);
                ini.WriteLine("");
                ini.WriteLine("[CLONE]");
                // Literal values, so CloneFirmwareFlag and CloneEepromFlag have no effect on this
                // file.
                ini.WriteLine("fw_clone=N");
                ini.WriteLine("eeuser_clone=N");
                ini.WriteLine("");

            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                ini?.Close();
            }
        }

        /// <summary>
        /// Writes the 01 to 03 pairs, [CURRENT COM] with the flash drive port type, and [CLONE]
        /// from the flag properties; this is the layout that ParseFlashDriveConfiguration and
        /// ConvertToCleanIni read and write.
        /// </summary>
        public void CreateDefaultFlashDriveConfiguration(string filename)
        {
            try
            {
                ini = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read));
                ini.WriteLine("[FlashID01]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename01);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename01);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID01]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename01);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename01);
                ini.WriteLine("eeuserdefinitionfile=" + this.EeUserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[FlashID02]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename02);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename02);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID02]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename02);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename02);
                ini.WriteLine("eeuserdefinitionfile=" + this.EeUserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[FlashID03]");
                ini.WriteLine("pushfilename=" + this.FlashPushFilename03);
                ini.WriteLine("pullfilename=" + this.FlashPullFilename03);
                ini.WriteLine("flashoverride=" + this.FlashOverride);
                ini.WriteLine("sectionoverride=" + this.SectionOverride);
                ini.WriteLine("");
                ini.WriteLine("[EEPROMID03]");
                ini.WriteLine("pushfilename=" + this.EepromPushFilename03);
                ini.WriteLine("pullfilename=" + this.EepromPullFilename03);
                ini.WriteLine("eeuserdefinitionfile=" + this.EeUserDefinitionFile2);
                ini.WriteLine("");

                ini.WriteLine("[CURRENT COM]");
                ini.WriteLine("porttype=" + this.FlashDrivePortType);
                ini.WriteLine("");
                ini.WriteLine("[CLONE]");
                ini.WriteLine("fw_clone=" + this.CloneFirmwareFlag);
                ini.WriteLine("eeuser_clone=" + this.CloneEepromFlag);
                ini.WriteLine("");

            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                ini?.Close();
            }
        }

        #endregion

        /// <summary>
        /// Builds a FlashDriveIni with one object per section whose header text is found. Sections
        /// not found leave their property at whatever the new FlashDriveIni has, so
        /// ConvertToCleanIni and ModifyIni skip them when those properties are null. Values are
        /// read through GetPrivateProfileString, so a missing key becomes an empty string.
        /// </summary>
        public FlashDriveIni ParseFlashDriveConfiguration(string iniFilename)
        {
            // A missing file is reported with its own message before any read is tried.
            if (File.Exists(iniFilename))
            {
                try
                {
                    TextFileUtilities tfu = new TextFileUtilities();
                    FlashDriveIni flashDriveIni = new FlashDriveIni();
                    // Fixed name stored on the result whatever file name was passed in.
                    flashDriveIni.Name = "FlashDrive.ini";


                    // Each section is read only when its header text is found; the bracketed form
                    // is stored as Name so that ConvertToCleanIni can write it back as the header
                    // line.
                    if (tfu.SearchLine(iniFilename, "[FlashID01]"))
                    {
                        FlashIdRealScan7878 fid7878 = new FlashIdRealScan7878();
                        fid7878.Name = "[FlashID01]";

                        fid7878.PushFilenameAndFlag = IniReadValue(FlashId7878Section, PushFileNameKey, iniFilename);
                        fid7878.PullFilenameAndFlag = IniReadValue(FlashId7878Section, PullFileNameKey, iniFilename);
                        // Only a value equal to "Y" in any case becomes true; "N", "Yes" or an
                        // empty value from a missing key all become false.
                        fid7878.FlashOverride = ConvertYesAndNoToBool(IniReadValue(FlashId7878Section, FlashOverrideKey, iniFilename));
                        fid7878.SectionOverride = ConvertYesAndNoToBool(IniReadValue(FlashId7878Section, SectionOverrideKey, iniFilename));
                        flashDriveIni.FlashIdRealScan7878 = fid7878;
                    }


                    if (tfu.SearchLine(iniFilename, "[EEPROMID01]"))
                    {
                        EepromIdRealScan7878 eid7878 = new EepromIdRealScan7878();
                        eid7878.Name = "[EEPROMID01]";

                        eid7878.PushFilenameAndFlag = IniReadValue(EepromId7878Section, PushFileNameKey, iniFilename);
                        eid7878.PullFilenameAndFlag = IniReadValue(EepromId7878Section, PullFileNameKey, iniFilename);
                        // The definition file is taken from the constant, not read from the file,
                        // so a different name in the file is replaced by the second definition
                        // file in the object.
                        eid7878.EeuserDefinitionFile = EeUserDefinitionFile2;
                        flashDriveIni.EepromIdRealScan7878 = eid7878;
                    }


                    if (tfu.SearchLine(iniFilename, "[FlashID02]"))
                    {
                        FlashIdRealScan7884 fid7884 = new FlashIdRealScan7884();
                        fid7884.Name = "[FlashID02]";

                        fid7884.PushFilenameAndFlag = IniReadValue(FlashId7884Section, PushFileNameKey, iniFilename);
                        fid7884.PullFilenameAndFlag = IniReadValue(FlashId7884Section, PullFileNameKey, iniFilename);
                        fid7884.FlashOverride = ConvertYesAndNoToBool(IniReadValue(FlashId7884Section, FlashOverrideKey, iniFilename));
                        fid7884.SectionOverride = ConvertYesAndNoToBool(IniReadValue(FlashId7884Section, SectionOverrideKey, iniFilename));
                        flashDriveIni.FlashIdRealScan7884 = fid7884;
                    }

                    if (tfu.SearchLine(iniFilename, "[EEPROMID02]"))
                    {
                        EepromIdRealScan7884 eid7884 = new EepromIdRealScan7884();
                        eid7884.Name = "[EEPROMID02]";

                        eid7884.PushFilenameAndFlag = IniReadValue(EepromId7884Section, PushFileNameKey, iniFilename);
                        eid7884.PullFilenameAndFlag = IniReadValue(EepromId7884Section, PullFileNameKey, iniFilename);
                        eid7884.EeuserDefinitionFile = EeUserDefinitionFile2;
                        flashDriveIni.EepromIdRealScan7884 = eid7884;

                    }

                    if (tfu.SearchLine(iniFilename, "[FlashID03]"))
                    {
                        FlashIdRealScan7874 fid7874 = new FlashIdRealScan7874();
                        fid7874.Name = "[FlashID03]";

                        fid7874.PushFilenameAndFlag = IniReadValue(FlashId7874Section, PushFileNameKey, iniFilename);
                        fid7874.PullFilenameAndFlag = IniReadValue(FlashId7874Section, PullFileNameKey, iniFilename);
                        fid7874.FlashOverride = ConvertYesAndNoToBool(IniReadValue(FlashId7874Section, FlashOverrideKey, iniFilename));
                        fid7874.SectionOverride = ConvertYesAndNoToBool(IniReadValue(FlashId7874Section, SectionOverrideKey, iniFilename));
                        flashDriveIni.FlashIdRealScan7874 = fid7874;

                    }

                    if (tfu.SearchLine(iniFilename, "[EEPROMID03]"))
                    {
                        EepromIdRealScan7874 eid7874 = new EepromIdRealScan7874();
                        eid7874.Name = "[EEPROMID03]";

                        eid7874.PushFilenameAndFlag = IniReadValue(EepromId7874Section, PushFileNameKey, iniFilename);
                        eid7874.PullFilenameAndFlag = IniReadValue(EepromId7874Section, PullFileNameKey, iniFilename);
                        eid7874.EeuserDefinitionFile = EeUserDefinitionFile2;
                        flashDriveIni.EepromIdRealScan7874 = eid7874;
                    }

                    if (tfu.SearchLine(iniFilename, "[CURRENT COM]"))
                    {
                        CurrentComSection ccs = new CurrentComSection();
                        ccs.Name = "[CURRENT COM]";

                        // The class name qualifies the constant, because a type called
                        // CurrentComSection is also in use in this method.
                        ccs.PortType = IniReadValue(FenviviaRealScanIniProfiler.CurrentComSection, PortTypeKey, iniFilename);
                        flashDriveIni.CurrentComSection = ccs;
                    }

                    if (tfu.SearchLine(iniFilename, "[CLONE]"))
                    {
                        CloneSection cs = new CloneSection();
                        cs.Name = "[CLONE]";
                        cs.FirmwareClone = ConvertYesAndNoToBool(IniReadValue(FenviviaRealScanIniProfiler.CloneSection, FirmwareCloneKey, iniFilename));
                        cs.EepromClone = ConvertYesAndNoToBool(IniReadValue(FenviviaRealScanIniProfiler.CloneSection, EepromCloneKey, iniFilename));
                        flashDriveIni.CloneSection = cs;
                    }
                    // [DUMP] is detected and read by text search rather than through the profile
                    // call, unlike every other section here.
                    if (tfu.SearchLine(iniFilename, "[DUMP]"))
                    {
                        DumpSection ds = new DumpSection();
                        ds.Name = "[DUMP]";

                        flashDriveIni.DumpSection = ds;

                        // Y is tested first, so if both tally lines are present, ResetTallies
                        // becomes true. If neither is present, the value stays as the new
                        // DumpSection had it.
                        if (tfu.SearchLine(iniFilename, "reset_tallies=Y"))
                        {
                            ds.ResetTallies = true;
                        }
                        else if (tfu.SearchLine(iniFilename, "reset_tallies=N"))
                        {
                            ds.ResetTallies = false;
                        }
                    }
                    // Returned with only the sections found; callers must check each section
                    // property for null before use.
                    return flashDriveIni;
                }
                catch (Exception e)
                {
                    // Callers receive a plain Exception carrying only the message, so the original
                    // exception type and stack trace do not reach them.
                    throw new Exception(e.Message);
                }

            }
            else
            {
                // Thrown outside the try, so this message reaches the caller unchanged.
                throw new Exception("INI file does not exist.");
            }
        }


        /// <summary>
        /// Maps true to "Y" and false to "N", giving the same results as ConvertBoolToYesAndNo.
        /// </summary>
        protected string ConvertBoolToYesOrNo(bool status)
        {
            if (status)
            {
                return "Y";
            }
            else
            {
                return "N";
            }
        }

        /// <summary>
        /// Copies each section of orig into the matching object already inside mod, field by field,
        /// and sets mod's section to null where orig has none. For any section orig has, mod must
        /// already hold an object for that section or the assignment throws NullReferenceException.
        /// Once a mod section has been set to null, it stays null on later calls until the caller
        /// replaces it.
        /// </summary>
        public void CleanAndCopyConfiguration(FlashDriveIni orig, ref FlashDriveIni mod)
        {
            FenviviaRealScanIniValidator validator = new FenviviaRealScanIniValidator();
            if (orig.FlashIdRealScan7878 != null)
            {
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7878.Name);
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7878.PushFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7878.PullFilenameAndFlag);

                // The object inside mod is changed in place rather than replaced, so other
                // references to that object see the new values too.
                mod.FlashIdRealScan7878.Name = orig.FlashIdRealScan7878.Name;
                mod.FlashIdRealScan7878.PushFilenameAndFlag = orig.FlashIdRealScan7878.PushFilenameAndFlag;
                mod.FlashIdRealScan7878.PullFilenameAndFlag = orig.FlashIdRealScan7878.PullFilenameAndFlag;
                mod.FlashIdRealScan7878.FlashOverride = orig.FlashIdRealScan7878.FlashOverride;
                mod.FlashIdRealScan7878.SectionOverride = orig.FlashIdRealScan7878.SectionOverride;
            }
            else
            {
                // A section absent from orig is removed from mod, so mod ends up with the same set
                // of sections as orig.
                mod.FlashIdRealScan7878 = null;
            }

            if (orig.FlashIdRealScan7884 != null)
            {
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7884.Name);
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7884.PushFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7884.PullFilenameAndFlag);

                mod.FlashIdRealScan7884.Name = orig.FlashIdRealScan7884.Name;
                mod.FlashIdRealScan7884.PushFilenameAndFlag = orig.FlashIdRealScan7884.PushFilenameAndFlag;
                mod.FlashIdRealScan7884.PullFilenameAndFlag = orig.FlashIdRealScan7884.PullFilenameAndFlag;
                mod.FlashIdRealScan7884.FlashOverride = orig.FlashIdRealScan7884.FlashOverride;
                mod.FlashIdRealScan7884.SectionOverride = orig.FlashIdRealScan7884.SectionOverride;
            }
            else
            {
                mod.FlashIdRealScan7884 = null;
            }

            if (orig.FlashIdRealScan7874 != null)
            {
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7874.Name);
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7874.PushFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.FlashIdRealScan7874.PullFilenameAndFlag);

                mod.FlashIdRealScan7874.Name = orig.FlashIdRealScan7874.Name;
                mod.FlashIdRealScan7874.PushFilenameAndFlag = orig.FlashIdRealScan7874.PushFilenameAndFlag;
                mod.FlashIdRealScan7874.PullFilenameAndFlag = orig.FlashIdRealScan7874.PullFilenameAndFlag;
                mod.FlashIdRealScan7874.FlashOverride = orig.FlashIdRealScan7874.FlashOverride;
                mod.FlashIdRealScan7874.SectionOverride = orig.FlashIdRealScan7874.SectionOverride;
            }
            else
            {
                mod.FlashIdRealScan7874 = null;
            }

            if (orig.EepromIdRealScan7878 != null)
            {
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7878.Name);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7878.PushFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7878.PullFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7878.EeuserDefinitionFile);

                mod.EepromIdRealScan7878.Name = orig.EepromIdRealScan7878.Name;
                mod.EepromIdRealScan7878.PushFilenameAndFlag = orig.EepromIdRealScan7878.PushFilenameAndFlag;
                mod.EepromIdRealScan7878.PullFilenameAndFlag = orig.EepromIdRealScan7878.PullFilenameAndFlag;
                mod.EepromIdRealScan7878.EeuserDefinitionFile = orig.EepromIdRealScan7878.EeuserDefinitionFile;
            }
            else
            {
                mod.EepromIdRealScan7878 = null;
            }

            if (orig.EepromIdRealScan7884 != null)
            {
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7884.Name);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7884.PushFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7884.PullFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7884.EeuserDefinitionFile);

                mod.EepromIdRealScan7884.Name = orig.EepromIdRealScan7884.Name;
                mod.EepromIdRealScan7884.PushFilenameAndFlag = orig.EepromIdRealScan7884.PushFilenameAndFlag;
                mod.EepromIdRealScan7884.PullFilenameAndFlag = orig.EepromIdRealScan7884.PullFilenameAndFlag;
                mod.EepromIdRealScan7884.EeuserDefinitionFile = orig.EepromIdRealScan7884.EeuserDefinitionFile;
            }
            else
            {
                mod.EepromIdRealScan7884 = null;
            }

            if (orig.EepromIdRealScan7874 != null)
            {
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7874.Name);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7874.PushFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7874.PullFilenameAndFlag);
                validator.TrimFilenameAndFlag(orig.EepromIdRealScan7874.EeuserDefinitionFile);

                mod.EepromIdRealScan7874.Name = orig.EepromIdRealScan7874.Name;
                mod.EepromIdRealScan7874.PushFilenameAndFlag = orig.EepromIdRealScan7874.PushFilenameAndFlag;
                mod.EepromIdRealScan7874.PullFilenameAndFlag = orig.EepromIdRealScan7874.PullFilenameAndFlag;
                mod.EepromIdRealScan7874.EeuserDefinitionFile = orig.EepromIdRealScan7874.EeuserDefinitionFile;
            }
            else
            {
                mod.EepromIdRealScan7874 = null;
            }

            if (orig.CurrentComSection != null)
            {
                validator.TrimFilenameAndFlag(orig.CurrentComSection.Name);
                validator.TrimFilenameAndFlag(orig.CurrentComSection.PortType.ToLower());

                mod.CurrentComSection.Name = orig.CurrentComSection.Name;
                // Port type is stored lowercased; "FlashDrive" becomes "flashdrive". A null
                // PortType throws here.
                mod.CurrentComSection.PortType = orig.CurrentComSection.PortType.ToLower();
            }
            else
            {
                mod.CurrentComSection = null;
            }

            if (orig.CloneSection != null)
            {
                validator.TrimFilenameAndFlag(orig.CloneSection.Name);

                mod.CloneSection.Name = orig.CloneSection.Name;
                mod.CloneSection.FirmwareClone = orig.CloneSection.FirmwareClone;
                mod.CloneSection.EepromClone = orig.CloneSection.EepromClone;
            }
            else
            {
                mod.CloneSection = null;
            }

            if (orig.DumpSection != null)
            {
                validator.TrimFilenameAndFlag(orig.DumpSection.Name);

                mod.DumpSection.Name = orig.DumpSection.Name;
                mod.DumpSection.ResetTallies = orig.DumpSection.ResetTallies;
            }
            else
            {
                mod.DumpSection = null;
            }
        }

        /// <summary>
        /// Returns true at the first difference found and false otherwise. Sections are checked in
        /// this order: the three FlashID sections, the three EEPROMID sections, CURRENT COM, CLONE
        /// and DUMP. A section is compared only when both objects have it, so a section present on
        /// one side alone does not count as a difference.
        /// </summary>
        public bool CompareConfiguration(FlashDriveIni prev, FlashDriveIni recent)
        {
            // Both sides must be non-null to compare; for example, prev with FlashID01 and recent
            // without it skips straight to the next section.
            if (prev.FlashIdRealScan7878 != null && recent.FlashIdRealScan7878 != null)
            {
                // The trimmed results are written back into both objects, so calling this method
                // changes prev and recent even when it returns false.
                prev.FlashIdRealScan7878.Name = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7878.Name);
                recent.FlashIdRealScan7878.Name = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7878.Name);
                prev.FlashIdRealScan7878.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7878.PushFilenameAndFlag);
                recent.FlashIdRealScan7878.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7878.PushFilenameAndFlag);
                prev.FlashIdRealScan7878.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7878.PullFilenameAndFlag);
                recent.FlashIdRealScan7878.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7878.PullFilenameAndFlag);

                // string.Compare is case sensitive, so "fw.bin,Y" against "fw.bin,y" gives a
                // nonzero result and returns true.
                if (string.Compare(prev.FlashIdRealScan7878.Name, recent.FlashIdRealScan7878.Name) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.FlashIdRealScan7878.PushFilenameAndFlag, recent.FlashIdRealScan7878.PushFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.FlashIdRealScan7878.PullFilenameAndFlag, recent.FlashIdRealScan7878.PullFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (prev.FlashIdRealScan7878.FlashOverride != recent.FlashIdRealScan7878.FlashOverride)
                {
                    return true;
                }
                if (prev.FlashIdRealScan7878.SectionOverride != recent.FlashIdRealScan7878.SectionOverride)
                {
                    return true;
                }
            }

            if (prev.FlashIdRealScan7884 != null && recent.FlashIdRealScan7884 != null)
            {
                prev.FlashIdRealScan7884.Name = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7884.Name);
                recent.FlashIdRealScan7884.Name = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7884.Name);
                prev.FlashIdRealScan7884.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7884.PushFilenameAndFlag);
                recent.FlashIdRealScan7884.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7884.PushFilenameAndFlag);
                prev.FlashIdRealScan7884.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7884.PullFilenameAndFlag);
                recent.FlashIdRealScan7884.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7884.PullFilenameAndFlag);

                if (string.Compare(prev.FlashIdRealScan7884.Name, recent.FlashIdRealScan7884.Name) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.FlashIdRealScan7884.PushFilenameAndFlag, recent.FlashIdRealScan7884.PushFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.FlashIdRealScan7884.PullFilenameAndFlag, recent.FlashIdRealScan7884.PullFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (prev.FlashIdRealScan7884.FlashOverride != recent.FlashIdRealScan7884.FlashOverride)
                {
                    return true;
                }
                if (prev.FlashIdRealScan7884.SectionOverride != recent.FlashIdRealScan7884.SectionOverride)
                {
                    return true;
                }
            }

            if (prev.FlashIdRealScan7874 != null && recent.FlashIdRealScan7874 != null)
            {
                prev.FlashIdRealScan7874.Name = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7874.Name);
                recent.FlashIdRealScan7874.Name = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7874.Name);
                prev.FlashIdRealScan7874.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7874.PushFilenameAndFlag);
                recent.FlashIdRealScan7874.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7874.PushFilenameAndFlag);
                prev.FlashIdRealScan7874.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.FlashIdRealScan7874.PullFilenameAndFlag);
                recent.FlashIdRealScan7874.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.FlashIdRealScan7874.PullFilenameAndFlag);

                if (string.Compare(prev.FlashIdRealScan7874.Name, recent.FlashIdRealScan7874.Name) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.FlashIdRealScan7874.PushFilenameAndFlag, recent.FlashIdRealScan7874.PushFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.FlashIdRealScan7874.PullFilenameAndFlag, recent.FlashIdRealScan7874.PullFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (prev.FlashIdRealScan7874.FlashOverride != recent.FlashIdRealScan7874.FlashOverride)
                {
                    return true;
                }
                if (prev.FlashIdRealScan7874.SectionOverride != recent.FlashIdRealScan7874.SectionOverride)
                {
                    return true;
                }
            }

            if (prev.EepromIdRealScan7878 != null && recent.EepromIdRealScan7878 != null)
            {
                prev.EepromIdRealScan7878.Name = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7878.Name);
                recent.EepromIdRealScan7878.Name = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7878.Name);
                prev.EepromIdRealScan7878.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7878.PushFilenameAndFlag);
                recent.EepromIdRealScan7878.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7878.PushFilenameAndFlag);
                prev.EepromIdRealScan7878.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7878.PullFilenameAndFlag);
                recent.EepromIdRealScan7878.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7878.PullFilenameAndFlag);
                prev.EepromIdRealScan7878.EeuserDefinitionFile = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7878.EeuserDefinitionFile);
                recent.EepromIdRealScan7878.EeuserDefinitionFile = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7878.EeuserDefinitionFile);

                if (string.Compare(prev.EepromIdRealScan7878.Name, recent.EepromIdRealScan7878.Name) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7878.PushFilenameAndFlag, recent.EepromIdRealScan7878.PushFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7878.PullFilenameAndFlag, recent.EepromIdRealScan7878.PullFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7878.EeuserDefinitionFile, recent.EepromIdRealScan7878.EeuserDefinitionFile) != 0)
                {
                    return true;
                }
            }

            if (prev.EepromIdRealScan7884 != null && recent.EepromIdRealScan7884 != null)
            {
                prev.EepromIdRealScan7884.Name = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7884.Name);
                recent.EepromIdRealScan7884.Name = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7884.Name);
                prev.EepromIdRealScan7884.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7884.PushFilenameAndFlag);
                recent.EepromIdRealScan7884.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7884.PushFilenameAndFlag);
                prev.EepromIdRealScan7884.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7884.PullFilenameAndFlag);
                recent.EepromIdRealScan7884.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7884.PullFilenameAndFlag);
                prev.EepromIdRealScan7884.EeuserDefinitionFile = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7884.EeuserDefinitionFile);
                recent.EepromIdRealScan7884.EeuserDefinitionFile = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7884.EeuserDefinitionFile);

                if (string.Compare(prev.EepromIdRealScan7884.Name, recent.EepromIdRealScan7884.Name) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7884.PushFilenameAndFlag, recent.EepromIdRealScan7884.PushFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7884.PullFilenameAndFlag, recent.EepromIdRealScan7884.PullFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7884.EeuserDefinitionFile, recent.EepromIdRealScan7884.EeuserDefinitionFile) != 0)
                {
                    return true;
                }
            }

            if (prev.EepromIdRealScan7874 != null && recent.EepromIdRealScan7874 != null)
            {
                prev.EepromIdRealScan7874.Name = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7874.Name);
                recent.EepromIdRealScan7874.Name = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7874.Name);
                prev.EepromIdRealScan7874.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7874.PushFilenameAndFlag);
                recent.EepromIdRealScan7874.PushFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7874.PushFilenameAndFlag);
                prev.EepromIdRealScan7874.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7874.PullFilenameAndFlag);
                recent.EepromIdRealScan7874.PullFilenameAndFlag = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7874.PullFilenameAndFlag);
                prev.EepromIdRealScan7874.EeuserDefinitionFile = iniValidator.TrimFilenameAndFlag(prev.EepromIdRealScan7874.EeuserDefinitionFile);
                recent.EepromIdRealScan7874.EeuserDefinitionFile = iniValidator.TrimFilenameAndFlag(recent.EepromIdRealScan7874.EeuserDefinitionFile);

                if (string.Compare(prev.EepromIdRealScan7874.Name, recent.EepromIdRealScan7874.Name) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7874.PushFilenameAndFlag, recent.EepromIdRealScan7874.PushFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7874.PullFilenameAndFlag, recent.EepromIdRealScan7874.PullFilenameAndFlag) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.EepromIdRealScan7874.EeuserDefinitionFile, recent.EepromIdRealScan7874.EeuserDefinitionFile) != 0)
                {
                    return true;
                }
            }

            // Port type is compared as stored, case included; CleanAndCopyConfiguration lowercases
            // it, so a copied object and an unlowered original can differ here.
            if (prev.CurrentComSection != null && recent.CurrentComSection != null)
            {
                prev.CurrentComSection.Name = iniValidator.TrimFilenameAndFlag(prev.CurrentComSection.Name);
                recent.CurrentComSection.Name = iniValidator.TrimFilenameAndFlag(recent.CurrentComSection.Name);
                prev.CurrentComSection.PortType = iniValidator.TrimFilenameAndFlag(prev.CurrentComSection.PortType);
                recent.CurrentComSection.PortType = iniValidator.TrimFilenameAndFlag(recent.CurrentComSection.PortType);

                if (string.Compare(prev.CurrentComSection.Name, recent.CurrentComSection.Name) != 0)
                {
                    return true;
                }
                if (string.Compare(prev.CurrentComSection.PortType, recent.CurrentComSection.PortType) != 0)
                {
                    return true;
                }
            }

            if (prev.CloneSection != null && recent.CloneSection != null)
            {
                prev.CloneSection.Name = iniValidator.TrimFilenameAndFlag(prev.CloneSection.Name);
                recent.CloneSection.Name = iniValidator.TrimFilenameAndFlag(recent.CloneSection.Name);

                if (string.Compare(prev.CloneSection.Name, recent.CloneSection.Name) != 0)
                {
                    return true;
                }
                if (prev.CloneSection.FirmwareClone != recent.CloneSection.FirmwareClone)
                {
                    return true;
                }
                if (prev.CloneSection.EepromClone != recent.CloneSection.EepromClone)
                {
                    return true;
                }
            }

            // The dump section is the last one checked, so a tally change is found only if no
            // earlier section differs.
            if (prev.DumpSection != null && recent.DumpSection != null)
            {
                prev.DumpSection.Name = iniValidator.TrimFilenameAndFlag(prev.DumpSection.Name);
                recent.DumpSection.Name = iniValidator.TrimFilenameAndFlag(recent.DumpSection.Name);

                if (string.Compare(prev.DumpSection.Name, recent.DumpSection.Name) != 0)
                {
                    return true;
                }

                if (prev.DumpSection.ResetTallies != recent.DumpSection.ResetTallies)
                {
                    return true;
                }
            }
            else
            {
                // Returning here or falling through to the final return both give false; all
                // differences have already returned true above.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Rewrites the whole file from the object, writing only the sections that are present, in
        /// the order 7878, 7884 and 7874 pairs, then CURRENT COM, CLONE and DUMP. Any key the
        /// object does not model is dropped from the file. It shares the static writer and its
        /// close-in-finally handling with the builders.
        /// </summary>
        public void ConvertToCleanIni(string filename, FlashDriveIni flashDriveIni)
        {
            try
            {
                ini = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read));

                if (flashDriveIni.FlashIdRealScan7878 != null)
                {
                    // Name is written as the header line itself, so it has to carry its brackets,
                    // as ParseFlashDriveConfiguration sets it, for example "[FlashID01]".
                    ini.WriteLine(flashDriveIni.FlashIdRealScan7878.Name);
                    ini.WriteLine("pushfilename=" + flashDriveIni.FlashIdRealScan7878.PushFilenameAndFlag);
                    ini.WriteLine("pullfilename=" + flashDriveIni.FlashIdRealScan7878.PullFilenameAndFlag);
                    ini.WriteLine("flashoverride=" + ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7878.FlashOverride));
                    ini.WriteLine("sectionoverride=" + ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7878.SectionOverride));
                    ini.WriteLine("");
                }

                if (flashDriveIni.EepromIdRealScan7878 != null)
                {
                    ini.WriteLine(flashDriveIni.EepromIdRealScan7878.Name);
                    ini.WriteLine("pushfilename=" + flashDriveIni.EepromIdRealScan7878.PushFilenameAndFlag);
                    ini.WriteLine("pullfilename=" + flashDriveIni.EepromIdRealScan7878.PullFilenameAndFlag);
                    ini.WriteLine("eeuserdefinitionfile=" + flashDriveIni.EepromIdRealScan7878.EeuserDefinitionFile);
                    ini.WriteLine("");
                }
                
                if (flashDriveIni.FlashIdRealScan7884 != null)
                {
                    ini.WriteLine(flashDriveIni.FlashIdRealScan7884.Name);
                    ini.WriteLine("pushfilename=" + flashDriveIni.FlashIdRealScan7884.PushFilenameAndFlag);
                    ini.WriteLine("pullfilename=" + flashDriveIni.FlashIdRealScan7884.PullFilenameAndFlag);
                    ini.WriteLine("flashoverride=" + ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7884.FlashOverride));
                    ini.WriteLine("sectionoverride=" + ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7884.SectionOverride));
                    ini.WriteLine("");
                }

                if (flashDriveIni.EepromIdRealScan7884 != null)
                {
                    ini.WriteLine(flashDriveIni.EepromIdRealScan7884.Name);
                    ini.WriteLine("pushfilename=" + flashDriveIni.EepromIdRealScan7884.PushFilenameAndFlag);
                    ini.WriteLine("pullfilename=" + flashDriveIni.EepromIdRealScan7884.PullFilenameAndFlag);
                    ini.WriteLine("eeuserdefinitionfile=" + flashDriveIni.EepromIdRealScan7884.EeuserDefinitionFile);
                    ini.WriteLine("");
                }

                if (flashDriveIni.FlashIdRealScan7874 != null)
                {
                    ini.WriteLine(flashDriveIni.FlashIdRealScan7874.Name);
                    ini.WriteLine("pushfilename=" + flashDriveIni.FlashIdRealScan7874.PushFilenameAndFlag);
                    ini.WriteLine("pullfilename=" + flashDriveIni.FlashIdRealScan7874.PullFilenameAndFlag);
                    ini.WriteLine("flashoverride=" + ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7874.FlashOverride));
                    ini.WriteLine("sectionoverride=" + ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7874.SectionOverride));
                    ini.WriteLine("");
                }

                if (flashDriveIni.EepromIdRealScan7874 != null)
                {
                    ini.WriteLine(flashDriveIni.EepromIdRealScan7874.Name);
                    ini.WriteLine("pushfilename=" + flashDriveIni.EepromIdRealScan7874.PushFilenameAndFlag);
                    ini.WriteLine("pullfilename=" + flashDriveIni.EepromIdRealScan7874.PullFilenameAndFlag);
                    ini.WriteLine("eeuserdefinitionfile=" + flashDriveIni.EepromIdRealScan7874.EeuserDefinitionFile);
                    ini.WriteLine("");
                }

                if (flashDriveIni.CurrentComSection != null)
                {
                    ini.WriteLine(flashDriveIni.CurrentComSection.Name);
                    ini.WriteLine("porttype=" + flashDriveIni.CurrentComSection.PortType);
                    ini.WriteLine("");
                }

                // Unlike the other sections, CLONE is not followed by a blank line; the DUMP block
                // writes its own leading blank line instead, so the file does not end with an
                // empty line after CLONE.
                if (flashDriveIni.CloneSection != null)
                {
                    ini.WriteLine(flashDriveIni.CloneSection.Name);
                    ini.WriteLine("fw_clone=" + ConvertBoolToYesAndNo(flashDriveIni.CloneSection.FirmwareClone));
                    ini.WriteLine("eeuser_clone=" + ConvertBoolToYesAndNo(flashDriveIni.CloneSection.EepromClone));
                }

                // The tally flag is written back as Y or N, the same two text forms that
                // ParseFlashDriveConfiguration searches for.
                if (flashDriveIni.DumpSection != null)
                {
                    ini.WriteLine("");
                    ini.WriteLine(flashDriveIni.DumpSection.Name);
                    ini.WriteLine("reset_tallies=" + ConvertBoolToYesAndNo(flashDriveIni.DumpSection.ResetTallies));
                }


            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                ini?.Close();
            }
        }

        /// <summary>
        /// Updates the existing file key by key for each non-null section, keeping lines this
        /// method does not touch. It writes no section Name values except for DUMP. Each profile
        /// write that fails raises an IOException and stops the remaining writes, so the file can
        /// be left partly updated.
        /// </summary>
        public void ModifyIni(string iniFilename, FlashDriveIni flashDriveIni)
        {
            try
            {
                if (flashDriveIni.FlashIdRealScan7878 != null)
                {
                    // A null PushFilenameAndFlag passed as the value makes the profile call delete
                    // the key instead of writing it.
                    IniWriteValue(FlashId7878Section, PushFileNameKey, flashDriveIni.FlashIdRealScan7878.PushFilenameAndFlag, iniFilename);
                    IniWriteValue(FlashId7878Section, PullFileNameKey, flashDriveIni.FlashIdRealScan7878.PullFilenameAndFlag, iniFilename);
                    IniWriteValue(FlashId7878Section, FlashOverrideKey, ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7878.FlashOverride), iniFilename);
                    IniWriteValue(FlashId7878Section, SectionOverrideKey, ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7878.SectionOverride), iniFilename);
                }

                if (flashDriveIni.EepromIdRealScan7878 != null)
                {
                    IniWriteValue(EepromId7878Section, PushFileNameKey, flashDriveIni.EepromIdRealScan7878.PushFilenameAndFlag, iniFilename);
                    IniWriteValue(EepromId7878Section, PullFileNameKey, flashDriveIni.EepromIdRealScan7878.PullFilenameAndFlag, iniFilename);
                    IniWriteValue(EepromId7878Section, EeuserDefinitionFileKey, flashDriveIni.EepromIdRealScan7878.EeuserDefinitionFile, iniFilename);
                }

                if (flashDriveIni.FlashIdRealScan7884 != null)
                {
                    IniWriteValue(FlashId7884Section, PushFileNameKey, flashDriveIni.FlashIdRealScan7884.PushFilenameAndFlag, iniFilename);
                    IniWriteValue(FlashId7884Section, PullFileNameKey, flashDriveIni.FlashIdRealScan7884.PullFilenameAndFlag, iniFilename);
                    IniWriteValue(FlashId7884Section, FlashOverrideKey, ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7884.FlashOverride), iniFilename);
                    IniWriteValue(FlashId7884Section, SectionOverrideKey, ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7884.SectionOverride), iniFilename);
                }

                if (flashDriveIni.EepromIdRealScan7884 != null)
                {
                    IniWriteValue(EepromId7884Section, PushFileNameKey, flashDriveIni.EepromIdRealScan7884.PushFilenameAndFlag, iniFilename);
                    IniWriteValue(EepromId7884Section, PullFileNameKey, flashDriveIni.EepromIdRealScan7884.PullFilenameAndFlag, iniFilename);
                    IniWriteValue(EepromId7884Section, EeuserDefinitionFileKey, flashDriveIni.EepromIdRealScan7884.EeuserDefinitionFile, iniFilename);
                }

                if (flashDriveIni.FlashIdRealScan7874 != null)
                {
                    IniWriteValue(FlashId7874Section, PushFileNameKey, flashDriveIni.FlashIdRealScan7874.PushFilenameAndFlag, iniFilename);
                    IniWriteValue(FlashId7874Section, PullFileNameKey, flashDriveIni.FlashIdRealScan7874.PullFilenameAndFlag, iniFilename);
                    IniWriteValue(FlashId7874Section, FlashOverrideKey, ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7874.FlashOverride), iniFilename);
                    IniWriteValue(FlashId7874Section, SectionOverrideKey, ConvertBoolToYesAndNo(flashDriveIni.FlashIdRealScan7874.SectionOverride), iniFilename);
                }

                if (flashDriveIni.EepromIdRealScan7874 != null)
                {
                    IniWriteValue(EepromId7874Section, PushFileNameKey, flashDriveIni.EepromIdRealScan7874.PushFilenameAndFlag, iniFilename);
                    IniWriteValue(EepromId7874Section, PullFileNameKey, flashDriveIni.EepromIdRealScan7874.PullFilenameAndFlag, iniFilename);
                    IniWriteValue(EepromId7874Section, EeuserDefinitionFileKey, flashDriveIni.EepromIdRealScan7874.EeuserDefinitionFile, iniFilename);
                }

                if (flashDriveIni.CurrentComSection != null)
                {
                    // Only porttype is updated; the serial keys of a scanner file in the same
                    // section stay as they were.
                    IniWriteValue(FenviviaRealScanIniProfiler.CurrentComSection, PortTypeKey, flashDriveIni.CurrentComSection.PortType, iniFilename);
                }

                if (flashDriveIni.CloneSection != null)
                {
                    IniWriteValue(FenviviaRealScanIniProfiler.CloneSection, FirmwareCloneKey, ConvertBoolToYesAndNo(flashDriveIni.CloneSection.FirmwareClone), iniFilename);
                    IniWriteValue(FenviviaRealScanIniProfiler.CloneSection, EepromCloneKey, ConvertBoolToYesAndNo(flashDriveIni.CloneSection.EepromClone), iniFilename);
                }

                if (flashDriveIni.DumpSection != null)
                {
                    // DUMP is edited by whole lines, not through the profile calls; the section's
                    // Name is added as its header line.
                    TextFileUtilities tfu = new TextFileUtilities();
                    // A tally line of the other value, left by an earlier write, is removed first;
                    // AddLine itself drops the old copies of the header and of its tally line.
                    tfu.RemoveLine(iniFilename, "reset_tallies=" + ConvertBoolToYesAndNo(!flashDriveIni.DumpSection.ResetTallies));
                    tfu.AddLine(iniFilename, flashDriveIni.DumpSection.Name);
                    tfu.AddLine(iniFilename, "reset_tallies=" + ConvertBoolToYesAndNo(flashDriveIni.DumpSection.ResetTallies));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #region Custom Methods that help validate INI file
        /// <summary>
        /// Returns the filename part of a value that holds exactly one comma, after trimming the
        /// whole value; for example " fw.bin,Y " gives "fw.bin". Null input or any other comma
        /// count, such as "a,b,c", gives null.
        /// </summary>
        public string GetParameterStringValue(string binAndFlag)
        {
            if (binAndFlag != null)
            {
                binAndFlag = binAndFlag.Trim();
                // Split on the single comma character keeps empty parts, so a value with a leading
                // comma still yields two parts.
                string[] values = binAndFlag.Split(comma.ToCharArray());

                // Exactly two parts are accepted; the check is the same as values.Length != 2.
                if ((values.Length > 2) || (values.Length < 2))
                {
                    return null; // invalid
                }
                else
                {
                    string fileName = values[0];
                    return fileName;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Encodes the flag as 2 for Y, 1 for N and 0 for null, a wrong comma count or any other
        /// flag. The flag is trimmed and compared case-insensitively, so "fw.bin, y" gives 2, while
        /// "fw.bin,yes" gives 0.
        /// </summary>
        public int GetFlagValue(string binAndFlag)
        {
            if (binAndFlag != null)
            {
                string[] values = binAndFlag.Split(comma.ToCharArray());

                if ((values.Length > 2) || (values.Length < 2))
                {
                    return 0;
                }
                else
                {
                    // Only the flag part is trimmed here; the whole value is not trimmed first,
                    // unlike in GetParameterStringValue.
                    if (values[1].Trim().ToUpper().Equals("Y"))
                    {
                        return 2;
                    }
                    else if (values[1].Trim().ToUpper().Equals("N"))
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same checks as GetFlagValue, but returns "Y", "N" or null, normalizing the case:
        /// "fw.bin,n" gives "N".
        /// </summary>
        public string GetFlagStringValue(string binAndFlag)
        {
            if (binAndFlag != null)
            {
                string[] values = binAndFlag.Split(comma.ToCharArray());

                if ((values.Length > 2) || (values.Length < 2))
                {
                    return null;
                }
                else
                {
                    if (values[1].Trim().ToUpper().Equals("Y"))
                    {
                        return "Y";
                    }
                    else if (values[1].Trim().ToUpper().Equals("N"))
                    {
                        return "N";
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gives true only for a Y flag; a value with no comma, a null value or an unknown flag all
        /// give false, the same as N, so false cannot tell N from a bad value.
        /// </summary>
        public bool GetFlagBoolValue(string binAndFlag)
        {
            if (binAndFlag != null)
            {
                string[] values = binAndFlag.Split(comma.ToCharArray());

                if ((values.Length > 2) || (values.Length <= 1))
                {
                    return false;
                }
                else
                {
                    if (values[1].Trim().ToUpper().Equals("Y"))
                    {
                        return true;
                    }
                    else if (values[1].Trim().ToUpper().Equals("N"))
                    {
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gives the Y/N text used for every boolean written by ConvertToCleanIni and ModifyIni.
        /// </summary>
        protected string ConvertBoolToYesAndNo(bool status)
        {
            if (status)
            {
                return "Y";
            }
            else
            {
                return "N";
            }
        }

        /// <summary>
        /// Case-insensitive: "y" and "Y" give true, and anything else gives false. A null argument
        /// throws, but IniReadValue always returns a string.
        /// </summary>
        protected bool ConvertYesAndNoToBool(string str)
        {
            if (str.ToUpper().Equals("Y"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Turns a Y flag into a lowercase n and returns filename,flag; "fw.bin,Y" becomes
        /// "fw.bin,n". The value needs at least one comma, since values[1] throws
        /// IndexOutOfRangeException otherwise.
        /// </summary>
        protected string ChangeFlagToNo(string binAndFlag)
        {
            if (binAndFlag != null)
            {
                string[] values = binAndFlag.Split(comma.ToCharArray());

                // A flag that is not y, for example "N" or "x", is kept exactly as written,
                // spacing included.
                if (values[1].Trim().ToLower().Equals("y"))
                {
                    values[1] = "n";
                }
                // Only the first two parts are rejoined, so "a,y,z" becomes "a,n" and anything
                // after a second comma is dropped. The result also goes to the Trace listeners.
                string tempStr = values[0] + comma + values[1];
                Trace.WriteLine(tempStr);
                return tempStr;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Mirrors ChangeFlagToNo: an n flag becomes a lowercase y, so "fw.bin, N" becomes
        /// "fw.bin,y". Other flags are kept as written, and a value without a comma throws.
        /// </summary>
        protected string ChangeFlagToYes(string binAndFlag)
        {
            if (binAndFlag != null)
            {
                string[] values = binAndFlag.Split(comma.ToCharArray());

                if (values[1].Trim().ToLower().Equals("n"))
                {
                    values[1] = "y";
                }
                string tempStr = values[0] + comma + values[1];
                Trace.WriteLine(tempStr);
                return tempStr;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region DLL Method Wrappers

        /// <summary>
        /// A failed write raises an IOException, so the caller does not take it as done.
        /// </summary>
        public void IniWriteValue(string section, string key, string val, string filename)
        {
            // When the key, section or file does not exist, the call creates it; an existing key
            // has its value replaced in place.
            if (WritePrivateProfileString(section, key, val, filename) == 0)
            {
                throw new IOException("Cannot write " + key + " of [" + section + "] to " + filename);
            }
        }

        /// <summary>
        /// The key argument becomes the whole new content of the section, replacing every key the
        /// section held before; a zero result raises an IOException.
        /// </summary>
        public void IniWriteValueSectionOnly(string section, string key, string filename)
        {
            if (WritePrivateProfileSection(section, key, filename) == 0)
            {
                throw new IOException("Cannot write [" + section + "] to " + filename);
            }
        }

        /// <summary>
        /// Reads one value, returning an empty string when the section or key is missing. At most
        /// 254 characters come back, because the buffer holds 255 including the terminator.
        /// </summary>
        public string IniReadValue(string section, string key, string filename)
        {
            StringBuilder buffer = new StringBuilder(255);
            // The return count is not checked: a missing key and a key with an empty value give
            // the same result.
            GetPrivateProfileString(section, key, "", buffer, 255, filename);

            // The buffer was just created, so this branch always returns its text and the method
            // does not return null.
            if (buffer != null)
            {
                return buffer.ToString();
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region Accessors and Mutators

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string LogPath
        {
            get { return logPath; }
            set { logPath = value; }
        }

        public string TraceLevel
        {
            get { return traceLevel; }
            set { traceLevel = value; }
        }

        #region FlashID00
        /// <summary>
        /// Plain field wrappers. The numeric suffix picks the FlashID or EEPROMID section that a
        /// builder writes the value into, for example 02 goes to [FlashID02] and [EEPROMID02].
        /// </summary>
        public string FlashPushFilename00
        {
            get { return flashPushFilename00; }
            set { flashPushFilename00 = value; }
        }

        public string FlashPushFilename01
        {
            get { return flashPushFilename01; }
            set { flashPushFilename01 = value; }
        }

        public string FlashPushFilename02
        {
            get { return flashPushFilename02; }
            set { flashPushFilename02 = value; }
        }

        public string FlashPushFilename03
        {
            get { return flashPushFilename03; }
            set { flashPushFilename03 = value; }
        }
        #endregion

        #region FlashID01

        public string FlashPullFilename00
        {
            get { return flashPullFilename00; }
            set { flashPullFilename00 = value; }
        }

        public string FlashPullFilename01
        {
            get { return flashPullFilename01; }
            set { flashPullFilename01 = value; }
        }
        #endregion

        #region FlashID02

        public string FlashPullFilename02
        {
            get { return flashPullFilename02; }
            set { flashPullFilename02 = value; }
        }
        #endregion

        #region FlashID03
        public string FlashPullFilename03
        {
            get { return flashPullFilename03; }
            set { flashPullFilename03 = value; }
        }
        #endregion


        #region EEPROMID00
        public string EepromPushFilename00
        {
            get { return eepromPushFilename00; }
            set { eepromPushFilename00 = value; }
        }

        public string EepromPushFilename01
        {
            get { return eepromPushFilename01; }
            set { eepromPushFilename01 = value; }
        }

        public string EepromPushFilename02
        {
            get { return eepromPushFilename02; }
            set { eepromPushFilename02 = value; }
        }

        public string EepromPushFilename03
        {
            get { return eepromPushFilename03; }
            set { eepromPushFilename03 = value; }
        }
        #endregion

        #region EEPROMID01
        public string EepromPullFilename00
        {
            get { return eepromPullFilename00; }
            set { eepromPullFilename00 = value; }
        }

        public string EepromPullFilename01
        {
            get { return eepromPullFilename01; }
            set { eepromPullFilename01 = value; }
        }

        #endregion

        #region EEPROMID02
        public string EepromPullFilename02
        {
            get { return eepromPullFilename02; }
            set { eepromPullFilename02 = value; }
        }


        #endregion

        #region EEPROMID03
        public string EepromPullFilename03
        {
            get { return eepromPullFilename03; }
            set { eepromPullFilename03 = value; }
        }


        #endregion

        /// <summary>
        /// Used for every FlashID section that the builders write, as described at the constructor.
        /// </summary>
        public string FlashOverride
        {
            get { return flashOverride; }
            set { flashOverride = value; }
        }

        public string SectionOverride
        {
            get { return sectionOverride; }
            set { sectionOverride = value; }
        }

        public string ResetTalliesFlag
        {
            get { return resetTalliesFlag; }
            set { resetTalliesFlag = value; }
        }

        /// <summary>
        /// Read-only, because both definition file names are fixed readonly fields.
        /// </summary>
        public string EeUserDefinitionFile1
        {
            get { return eeuserDefinitionFile1; }
        }

        public string EeUserDefinitionFile2
        {
            get { return eeuserDefinitionFile2; }
        }

        public string ComPort
        {
            get { return comPort; }
            set { comPort = value; }
        }

        public string PortType
        {
            get { return portType; }
            set { portType = value; }
        }

        public string BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public string StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }

        public string DataBits
        {
            get { return dataBits; }
            set { dataBits = value; }
        }

        public string Parity
        {
            get { return parity; }
            set { parity = value; }
        }

        public string SoftwareFlow
        {
            get { return softwareFlow; }
            set { softwareFlow = value; }
        }

        public string PrefixByte
        {
            get { return prefixByte; }
            set { prefixByte = value; }
        }

        public string TerminatorByte
        {
            get { return terminatorByte; }
            set { terminatorByte = value; }
        }

        public string Bcc
        {
            get { return bcc; }
            set { bcc = value; }
        }

        public string Irq
        {
            get { return irq; }
            set { irq = value; }
        }

        public string PhysicalAddress
        {
            get { return physicalAddress; }
            set { physicalAddress = value; }
        }

        /// <summary>
        /// Read-only; the only value it can return is the one the constructor stores in the field.
        /// </summary>
        public string Model
        {
            get { return model; }
        }

        /// <summary>
        /// Written as porttype by the flash drive builders; the scanner builders use PortType
        /// instead.
        /// </summary>
        public string FlashDrivePortType
        {
            get { return flashDrivePortType; }
            set { flashDrivePortType = value; }
        }

        /// <summary>
        /// Written verbatim as fw_clone, so values other than Y or N go into the file as they are.
        /// </summary>
        public string CloneFirmwareFlag
        {
            get { return cloneFirmwareFlag; }
            set { cloneFirmwareFlag = value; }
        }

        public string CloneEepromFlag
        {
            get { return cloneEepromFlag; }
            set { cloneEepromFlag = value; }
        }
        #endregion

    }
}
