/*
 * Gathers the parts of one flash-drive INI into a single object. It holds a name, three FlashId
 * sections and three EepromId sections, each field typed by the number in its type name, plus the
 * current-com, clone and dump sections. Every field starts null, and the class never creates,
 * fills or checks a section, so each property must be assigned before code reads through it. Each
 * property passes straight through to its field with no other logic.
 */
namespace Fenvivia.RealScan.FlashDrivePrep.FlashIni
{
    public class FlashDriveIni
    {
        #region Data Members

        protected string name;
        protected FlashIdRealScan7878 flashIdRealScan7878;
        protected FlashIdRealScan7884 flashIdRealScan7884;
        protected FlashIdRealScan7874 flashIdRealScan7874;
        protected EepromIdRealScan7878 eepromIdRealScan7878;
        protected EepromIdRealScan7884 eepromIdRealScan7884;
        protected EepromIdRealScan7874 eepromIdRealScan7874;
        protected CurrentComSection currentComSection;
        protected CloneSection cloneSection;
        protected DumpSection dumpSection;

        #endregion

        #region Constructor

        public FlashDriveIni() { }

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public FlashIdRealScan7878 FlashIdRealScan7878
        {
            get { return flashIdRealScan7878; }
            set { flashIdRealScan7878 = value; }
        }

        public FlashIdRealScan7884 FlashIdRealScan7884
        {
            get { return flashIdRealScan7884; }
            set { flashIdRealScan7884 = value; }
        }

        public FlashIdRealScan7874 FlashIdRealScan7874
        {
            get { return flashIdRealScan7874; }
            set { flashIdRealScan7874 = value; }
        }

        /// <summary>
        /// The EepromId fields line up with the FlashId fields only through the number in the type
        /// name; nothing here links a FlashId object to its EepromId counterpart.
        /// </summary>
        public EepromIdRealScan7878 EepromIdRealScan7878
        {
            get { return eepromIdRealScan7878; }
            set { eepromIdRealScan7878 = value; }
        }

        public EepromIdRealScan7884 EepromIdRealScan7884
        {
            get { return eepromIdRealScan7884; }
            set { eepromIdRealScan7884 = value; }
        }

        public EepromIdRealScan7874 EepromIdRealScan7874
        {
            get { return eepromIdRealScan7874; }
            set { eepromIdRealScan7874 = value; }
        }

        public CurrentComSection CurrentComSection
        {
            get { return currentComSection; }
            set { currentComSection = value; }
        }

        public CloneSection CloneSection
        {
            get { return cloneSection; }
            set { cloneSection = value; }
        }

        public DumpSection DumpSection
        {
            get { return dumpSection; }
            set { dumpSection = value; }
        }

        #endregion
    }
}
