/*
 * Holds one clone section's settings in plain fields: a name and the firmwareClone and eepromClone
 * flags. Each property reads or writes its field without parsing or checks, and both flags start
 * false.
 */
namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    public class CloneSection
    {
        #region Data Members

        protected string name;
        protected bool firmwareClone;
        protected bool eepromClone;

        #endregion

        #region Constructor

        public CloneSection() { }

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool FirmwareClone
        {
            get { return firmwareClone; }
            set { firmwareClone = value; }
        }

        public bool EepromClone
        {
            get { return eepromClone; }
            set { eepromClone = value; }
        }

        #endregion
    }
}
