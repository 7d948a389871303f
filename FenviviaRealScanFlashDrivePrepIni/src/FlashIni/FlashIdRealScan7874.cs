namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    /// <summary>
    /// Model for one firmware section. It adds a Name to the shared push, pull and override fields.
    /// </summary>
    public class FlashIdRealScan7874 : FlashIdSection
    {
        #region Data Members

        protected string name;

        #endregion

        #region Constructor

        public FlashIdRealScan7874() { }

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
