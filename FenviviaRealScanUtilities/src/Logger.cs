/*
 * Writes timestamped lines to a dated log file through one static StreamWriter that every caller
 * shares. OpenConfigFile must run first, because the writer stays null until it runs. It moves
 * into the application directory, opens the day's file for appending and writes a separator and
 * header lines describing the entry assembly, then reads TraceLevel from the app settings. Each
 * Log overload builds "timestamp, spaces, level, spaces, message" and passes it to
 * ValidateTraceLevel, which writes and flushes only messages whose trace number does not exceed
 * TraceLevel. Two assembly-level attributes carry build-number and build-date strings that the
 * logger reads back by reflection.
 */
using System;
using System.IO;
using System.Configuration;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Fenvivia.RealScan.Utilities
{
    /// <summary>
    /// Applied once to an assembly to record a build number as a string; GetProductBuildNo and
    /// LoadAssemblyInfo read it from the entry assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    [ComVisible(true)]
    public class AssemblyBuildNoAttribute : Attribute
    {
        private string buildNo;
        public AssemblyBuildNoAttribute(string buildno)
        {
            this.buildNo = buildno;
        }
        public string BuildNo
        {
            get
            {
                return this.buildNo;
            }
        }
    }

    /// <summary>
    /// Records a build date as a plain string, with no parsing; LoadAssemblyInfo reads it back for
    /// the log header.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    [ComVisible(true)]
    public class AssemblyBuildDateAttribute : Attribute
    {
        private string buildDate;
        public AssemblyBuildDateAttribute(string buildDate)
        {
            this.buildDate = buildDate;
        }
        public virtual string BuildDate
        {
            get { return buildDate; }
        }
    }


    public class Logger
    {
        #region Protected Constants
        protected const string LogFilePrefix = "FENVIVIAFlashDrivePrep";
        protected const string LogFileExt = ".log";
        protected const string LogFileFormat = "dd MMMM yyyy HH:mm:ss";
        protected const string LogFileSpaces = "    ";
        #endregion

        #region Protected Variables
        protected static StreamWriter logStreamWriter = null;
        protected static string logFileName;
        /// <summary>
        /// Backing field for TraceLevel. It is 0 until OpenConfigFile sets it, so before then only
        /// trace-0 messages pass the filter.
        /// </summary>
        protected static int checkTraceLevel;
        protected Month months;
        #endregion

        #region Protected Enum
        /// <summary>
        /// Invalid takes the value 0 so that Jan through Dec get 1 through 12, which lets
        /// DateTime.Month be cast directly to the matching member.
        /// </summary>
        protected enum Month { Invalid, Jan, Feb, Mar, Apr, May, Jun, Jul, Aug, Sep, Oct, Nov, Dec};
        #endregion

        #region Constructor
        public Logger()
        {
        }
        #endregion

        #region Destructor
        /// <summary>
        /// The writer is static and shared, so finalizing one Logger instance only flushes it and
        /// leaves the log open for all callers.
        /// </summary>
        ~Logger()
        {
            if (logStreamWriter != null)
            {
                logStreamWriter.Flush();
            }            
        }
        #endregion

        #region Private Static Methods
        private static void LoadAssemblyInfo()
        {
            string[] info = new string[5];

            try
            {
                Assembly asm = Assembly.Load(Assembly.GetEntryAssembly().FullName);

                foreach (Attribute attr in asm.GetCustomAttributes(true))
                {
                    if (attr is AssemblyProductAttribute)
                        info[0] = (attr as AssemblyProductAttribute).Product;

                    if (attr is AssemblyCopyrightAttribute)
                        info[1] = (attr as AssemblyCopyrightAttribute).Copyright;

                    if (attr is AssemblyFileVersionAttribute)
                        info[2] = "Version\t: " + (attr as AssemblyFileVersionAttribute).Version;

                    if (attr is AssemblyBuildDateAttribute)
                        info[3] = "Build Date\t: " + (attr as AssemblyBuildDateAttribute).BuildDate;

                    if (attr is AssemblyBuildNoAttribute)
                        info[4] = "Build No\t: " + (attr as AssemblyBuildNoAttribute).BuildNo;
                }

                // A slot whose attribute is absent is null and is logged as "Empty".
                foreach (string s in info)
                {
                    if (string.IsNullOrEmpty(s))
                        Log(Logger.Info, "Empty");
                    else
                        Log(Logger.Info, s);
                }
            }
            catch (Exception)
            {
                Log(Logger.Error, "An Attribute did not exist in AssemblyInfo.cs");
            }
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// These getters return an empty string when the entry assembly lacks the attribute, and
        /// the first instance when there are several.
        /// </summary>
        public static string GetProductName()
        {
            object[] attributes  = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (attributes.Length == 0)
                return "";
            else
                return ((AssemblyProductAttribute)attributes[0]).Product;
        }

        public static string GetProductVersion()
        {
            object[] attributes  = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            if (attributes.Length == 0)
                return "";
            else
                return ((AssemblyFileVersionAttribute)attributes[0]).Version;
        }

        public static string GetProductBuildNo()
        {
            object[] attributes  = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyBuildNoAttribute), false);
            if (attributes.Length == 0)
                return "";
            else
                return ((AssemblyBuildNoAttribute)attributes[0]).BuildNo;
        }

        /// <summary>
        /// appDir must name an existing directory. SetCurrentDirectory changes the directory for
        /// the whole process, so the relative log name lands in appDir, and later relative paths
        /// elsewhere in the process resolve there too.
        /// </summary>
        public static void OpenConfigFile(string appDir)
        {
            Directory.SetCurrentDirectory(appDir);
            DateTime currentDate = DateTime.Now;

            // Builds a name like FENVIVIAFlashDrivePrep5Mar2024.log: the day has no leading zero
            // and the month is a three-letter name.
            logFileName = LogFilePrefix;
            logFileName += Convert.ToString(currentDate.Day);
            logFileName += ConvertMonth((Month)currentDate.Month);
            logFileName += Convert.ToString(currentDate.Year);
            logFileName += LogFileExt;

            // FileMode.Append creates the file if it is absent and otherwise writes after the
            // existing content, so a second run on the same day adds to the same file.
            // FileShare.Read lets other processes read the log, but a second open for writing
            // fails while this writer holds the file.
            logStreamWriter = new StreamWriter(  File.Open(  logFileName, FileMode.Append, FileAccess.Write,    FileShare.Read  )   );

            logStreamWriter.WriteLine("**************************************************************************");
 
            // The header lines are logged at trace 0, which passes at every TraceLevel, so they
            // are written even though the configured level has not been read yet.
            LoadAssemblyInfo();

            // Read config file 
            try
            {
                AppSettingsReader appSetting = new AppSettingsReader();
                // A missing or non-numeric value falls back to trace level 0 in the catch below;
                // out-of-range numbers are clamped by the TraceLevel setter.
                TraceLevel = Convert.ToInt32(appSetting.GetValue("TraceLevel", typeof(System.String)).ToString());

            }
            catch(System.Exception e)
            {
                // The error is logged at trace 0 before TraceLevel is reset, so it reaches the
                // file whatever level was set before.
                Log(Logger.Error, e.Message + " or config file does not exist.");                
                TraceLevel = 0;
            }           
        }

        /// <summary>
        /// Uses trace 0, so the message is written at every TraceLevel.
        /// </summary>
        public static void Log(string level, string message)
        {
            DateTime currentDate = DateTime.Now;
            string fullMessage = currentDate.ToString(Logger.LogFileFormat, DateTimeFormatInfo.InvariantInfo);
            fullMessage += Logger.LogFileSpaces + level + Logger.LogFileSpaces + message;
            ValidateTraceLevel(0, fullMessage);
        }

        /// <summary>
        /// The trace argument decides visibility. Trace 0 is always written, trace 1 when
        /// TraceLevel is 1 or 2, and trace 2 only at level 2, as with the per-byte lines from
        /// ComputeCrc16. Values above 2 are never written.
        /// </summary>
        public static void Log(string level, string message, int trace)
        {
            DateTime currentDate = DateTime.Now;
            string fullMessage = currentDate.ToString(Logger.LogFileFormat, DateTimeFormatInfo.InvariantInfo);
            fullMessage += Logger.LogFileSpaces + level + Logger.LogFileSpaces + message;
            ValidateTraceLevel(trace, fullMessage);
        }

        /// <summary>
        /// Logs at trace 0. With sameLineAsNextMsg true the line is left open, so the next message
        /// continues it; false ends the line.
        /// </summary>
        public static void Log(string level, string message, bool sameLineAsNextMsg)
        {
            DateTime currentDate = DateTime.Now;
            string fullMessage = currentDate.ToString(Logger.LogFileFormat, DateTimeFormatInfo.InvariantInfo);
            fullMessage += Logger.LogFileSpaces + level + Logger.LogFileSpaces + message;
            if (sameLineAsNextMsg)
            {
                // This branch skips the TraceLevel check. It writes the text and a spacer without
                // a newline, so the next message's timestamp follows on the same line.
                logStreamWriter.Write(fullMessage + Logger.LogFileSpaces);
                logStreamWriter.Flush();
            }
            else
                ValidateTraceLevel(0, fullMessage);
        }

        /// <summary>
        /// Flushing after every line puts each message in the file at once, so the log stays
        /// complete up to the last message even if the process stops abruptly.
        /// </summary>
        private static void ValidateTraceLevel(int checktrace, string fullmessage)
        {
            if (checktrace <= TraceLevel)
            {
                logStreamWriter.WriteLine(fullmessage);
                logStreamWriter.Flush();
            }
        }

        /// <summary>
        /// The divider is not filtered by TraceLevel and is not flushed here, so it reaches the
        /// file with the next flush from Log or the finalizer.
        /// </summary>
        public static void WriteProcessDivider(string str)
        {
            logStreamWriter.WriteLine("-- " + str + " --");
        }

        public static string GetLogFileName()
        {
            return logFileName;
        }
        #endregion

        #region Public Static Properties
        public static int TraceLevel
        {
            get { return checkTraceLevel; }
            // Only 0, 1 and 2 are kept. Any other value becomes 0, not the nearest bound: 5 gives
            // 0 and -1 gives 0.
            set { checkTraceLevel = (value >= 0 && value < 3) ? value : 0; }
        }
        #endregion

        #region Info, Warn, Error Constants
        /// <summary>
        /// These strings fill the level column of every line. They are non-readonly static fields,
        /// so a derived class could change them for all callers.
        /// </summary>
        protected static string info = "INFO";
        public static string Info
        {
            get { return info; }
        }
        protected static string warn = "WARN";
        public static string Warn
        {
            get { return warn; }
        }
        protected static string error = "ERROR";
        public static string Error
        {
            get { return error; }
        }
        #endregion

        #region Month
        /// <summary>
        /// Returns null for Invalid or any value outside 1 to 12. From OpenConfigFile the month
        /// always comes from DateTime.Month, so it is always in range there.
        /// </summary>
        protected static string ConvertMonth(Month monthShort)
        {
            switch(monthShort)
            {
                case Month.Jan:
                    return "Jan";
                case Month.Feb:
                    return "Feb";
                case Month.Mar:
                    return "Mar";
                case Month.Apr:
                    return "Apr";
                case Month.May:
                    return "May";
                case Month.Jun:
                    return "Jun";
                case Month.Jul:
                    return "Jul";
                case Month.Aug:
                    return "Aug";
                case Month.Sep:
                    return "Sep";
                case Month.Oct:
                    return "Oct";
                case Month.Nov:
                    return "Nov";
                case Month.Dec:
                    return "Dec";
                default:
                    return null;
            }  
        }
        #endregion
    }
}
