using System.Windows.Forms;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class ProgressFeedbackForm : Form
    {
        private string processMessage;
        private string processTitle;
        private bool closeRequested;

        public ProgressFeedbackForm()
        {
            InitializeComponent();
        }

        public void CloseForm()
        {
            closeRequested = true;
            this.Close();
        }

        /// <summary>
        /// Hides the window without closing it.
        /// </summary>
        public void HideForm()
        {
            this.Visible = false;
        }

        public void ShowForm()
        {
            this.Visible = true;
        }

        public string ProcessTitle
        {
            get { return processTitle; }
            set { processTitle = value; }
        }

        public string ProcessMessage
        {
            get { return processMessage; }
            set { processMessage = value; }
        }

        /// <summary>
        /// Cancels a close by the user, so the window stays up while the work runs; CloseForm and
        /// an application or Windows exit close it.
        /// </summary>
        private void ProgressFeedbackForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !closeRequested && e.CloseReason == CloseReason.UserClosing;
        }
    }
}
