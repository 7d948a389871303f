/*
 * Base class for the FlashIdRealScan types. It holds two strings for the push and pull entries,
 * each named as a filename joined with a flag, and two override flags that start false. Values are
 * stored exactly as set, and nothing here splits or checks a "name,flag" entry.
 */
namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    public class FlashIdSection
    {
        #region Data Members

        protected string pushFilenameAndFlag;
        protected string pullFilenameAndFlag;
        protected bool flashOverride;
        protected bool sectionOverride;

        #endregion

        #region Constructor

        public FlashIdSection() { }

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

        public bool FlashOverride
        {
            get { return flashOverride; }
            set { flashOverride = value; }
        }

        public bool SectionOverride
        {
            get { return sectionOverride; }
            set { sectionOverride = value; }
        }

        #endregion
    }
}
