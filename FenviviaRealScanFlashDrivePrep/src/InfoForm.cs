using System;
using System.Windows.Forms;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    /// <summary>
    /// Tells where firmware images come from; opened by the link icon beside FIRMWARE.
    /// </summary>
    public partial class InfoForm : Form
    {
        public InfoForm()
        {
            InitializeComponent();
        }
    }
}
