/*
 * Empty dialog: the constructor only builds the designer's blank 318 by 266 layout.
 */
using System.Windows.Forms;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class ConfirmFileReplaceForm : Form
    {
        public ConfirmFileReplaceForm()
        {
            InitializeComponent();
        }
    }
}
