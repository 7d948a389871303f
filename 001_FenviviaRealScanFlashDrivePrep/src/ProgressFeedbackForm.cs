using System.Windows.Forms;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class ProgressFeedbackForm : Form
    {
        private string processMessage;
        private string processTitle;

        public ProgressFeedbackForm()
        {
            InitializeComponent();
        }

        public void CloseForm()
        {
            this.Close();
        }

        /// <summary>
        /// Hides the window rather than closing it, because the form cancels every close request.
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
        /// Cancels every close, whether from CloseForm or the user, so the window stays alive and
        /// is only ever hidden.
        /// </summary>
        private void ProgressFeedbackForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
