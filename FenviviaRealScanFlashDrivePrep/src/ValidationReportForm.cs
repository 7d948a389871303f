/*
 * Shows validation errors and a user message in a dialog whose two buttons close it, leaving the
 * choice in the static userHasQuit flag. Quit asks for confirmation, logs and sets the flag true.
 * Create New sets it false.
 */
using System;
using System.Windows.Forms;

namespace Fenvivia.RealScan.FlashDrivePrep
{
    public partial class ValidationReportForm : Form
    {
        /// <summary>
        /// Static, so one value is shared by every instance and stays readable after the form
        /// closes; it starts false.
        /// </summary>
        public static bool userHasQuit;
        private string validationErrors;

        public ValidationReportForm(string validationErrors, string validationTitle, string userMessage)
        {
            this.validationErrors = validationErrors;
            // Must run before the setter below, which writes to validationErrorsTextBox, null
            // until now.
            InitializeComponent();
            this.Text = validationTitle;
            this.ValidationErrors = this.validationErrors;
            this.userMessageTextBox.Text = userMessage;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            DialogResult result1 = MessageBox.Show("Are you sure you want to quit?", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result1 == DialogResult.Yes)
            {
                Fenvivia.RealScan.Utilities.Logger.Log(Fenvivia.RealScan.Utilities.Logger.Info, "Application closed.");
                ValidationReportForm.userHasQuit = true;
                this.Close();
            }
            else
            {
                // Answering No leaves the dialog open with the flag false.
                ValidationReportForm.userHasQuit = false;
            }
        }

        public string ValidationErrors
        {
            get { return this.validationErrors; }
            set
            {
                this.validationErrors = value;
                this.validationErrorsTextBox.Text = this.validationErrors;
            }
        }

        private void createNewButton_Click(object sender, EventArgs e)
        {
            userHasQuit = false;
            this.Close();
        }
    }
}
