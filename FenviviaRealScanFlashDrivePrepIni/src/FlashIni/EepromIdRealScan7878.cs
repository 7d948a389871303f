/*
 * Extends EepromIdSection with its own Name string, which starts null; every other value comes
 * unchanged from the base class.
 */
namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    public class EepromIdRealScan7878: EepromIdSection
    {
        #region Data Members

        protected string name;

        #endregion

        #region Constructor

        public EepromIdRealScan7878() { }

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        #endregion
    }
}
