using System;
using System.Windows.Forms;
using Fenvivia.RealScan.Utilities;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    /// <summary>
    /// Shows the product name, version and build number read from the program's assembly.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            this.Text = "About " + Logger.GetProductName();
            this.productNameLabel.Text = Logger.GetProductName();
            this.versionLabel.Text = "Version: " + Logger.GetProductVersion() + " Build: " + Logger.GetProductBuildNo();
        }
    }
}
