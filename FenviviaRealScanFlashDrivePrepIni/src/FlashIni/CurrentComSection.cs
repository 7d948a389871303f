/*
 * Holds a current-com section's name and port type as two strings. Each property reads or writes
 * its field unchanged, and both start null until set.
 */
namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    public class CurrentComSection
    {
        #region Data Members

        protected string name;
        protected string portType;

        #endregion

        #region Constructor

        public CurrentComSection() { }

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string PortType
        {
            get { return portType; }
            set { portType = value; }
        }

        #endregion
    }
}
