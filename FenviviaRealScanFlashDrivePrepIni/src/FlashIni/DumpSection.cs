/*
 * Holds a dump section's name and its resetTallies flag, which starts false. Each property reads
 * or writes its field directly, with no parsing or validation.
 */
namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    public class DumpSection
    {
        #region Data Members

        protected string name;
        protected bool resetTallies;

        #endregion

        #region Constructor

        public DumpSection() { }

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool ResetTallies
        {
            get { return resetTallies; }
            set { resetTallies = value; }
        }

        #endregion
    }
}
