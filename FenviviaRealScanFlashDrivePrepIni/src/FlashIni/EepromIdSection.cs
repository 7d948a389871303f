/*
 * Base class for the EepromIdRealScan types. It holds three strings: push and pull entries, each
 * named as a filename joined with a flag, and an eeuser definition file. The properties store and
 * return values exactly as given, and nothing here splits the filename from its flag or checks
 * either part.
 */
namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    public class EepromIdSection
    {
        #region Data Members

        protected string pushFilenameAndFlag;
        protected string pullFilenameAndFlag;
        protected string eeuserDefinitionFile;

        #endregion

        #region Constructor

        public EepromIdSection() { }

        #endregion

        #region Properties

        public string PushFilenameAndFlag
        {
            get { return pushFilenameAndFlag; }
            set { pushFilenameAndFlag = value; }
        }

        public string PullFilenameAndFlag
        {
            get { return pullFilenameAndFlag; }
            set { pullFilenameAndFlag = value; }
        }

        public string EeuserDefinitionFile
        {
            get { return eeuserDefinitionFile; }
            set { eeuserDefinitionFile = value; }
        }

        #endregion
    }
}
