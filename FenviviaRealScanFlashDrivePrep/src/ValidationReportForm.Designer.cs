namespace Fenvivia.RealScan.FlashDrivePrep
{
    partial class ValidationReportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationReportForm));
            this.validationErrorsTextBox = new System.Windows.Forms.TextBox();
            this.quitButton = new System.Windows.Forms.Button();
            this.userMessageTextBox = new System.Windows.Forms.TextBox();
            this.createNew = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // validationErrorsTextBox
            // 
            this.validationErrorsTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.validationErrorsTextBox.Location = new System.Drawing.Point(12, 75);
            this.validationErrorsTextBox.Multiline = true;
            this.validationErrorsTextBox.Name = "validationErrorsTextBox";
            this.validationErrorsTextBox.ReadOnly = true;
            this.validationErrorsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.validationErrorsTextBox.Size = new System.Drawing.Size(437, 246);
            this.validationErrorsTextBox.TabIndex = 0;
            this.validationErrorsTextBox.TabStop = false;
            this.validationErrorsTextBox.Text = "errors here...";
            // 
            // quitButton
            // 
            this.quitButton.Location = new System.Drawing.Point(374, 327);
            this.quitButton.Name = "quitButton";
            this.quitButton.Size = new System.Drawing.Size(75, 23);
            this.quitButton.TabIndex = 1;
            this.quitButton.Text = "&Quit";
            this.quitButton.UseVisualStyleBackColor = true;
            this.quitButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // userMessageTextBox
            // 
            this.userMessageTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.userMessageTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userMessageTextBox.ForeColor = System.Drawing.Color.Peru;
            this.userMessageTextBox.Location = new System.Drawing.Point(12, 12);
            this.userMessageTextBox.Multiline = true;
            this.userMessageTextBox.Name = "userMessageTextBox";
            this.userMessageTextBox.ReadOnly = true;
            this.userMessageTextBox.Size = new System.Drawing.Size(437, 57);
            this.userMessageTextBox.TabIndex = 2;
            this.userMessageTextBox.Text = "message here...";
            // 
            // createNew
            // 
            this.createNew.Location = new System.Drawing.Point(293, 327);
            this.createNew.Name = "createNew";
            this.createNew.Size = new System.Drawing.Size(75, 23);
            this.createNew.TabIndex = 1;
            this.createNew.Text = "Create &New";
            this.createNew.UseVisualStyleBackColor = true;
            this.createNew.Click += new System.EventHandler(this.createNewButton_Click);
            // 
            // ValidationReportForm
            // 
            this.AcceptButton = this.createNew;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(461, 354);
            this.ControlBox = false;
            this.Controls.Add(this.userMessageTextBox);
            this.Controls.Add(this.createNew);
            this.Controls.Add(this.quitButton);
            this.Controls.Add(this.validationErrorsTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ValidationReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration Validation Report";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox validationErrorsTextBox;
        private System.Windows.Forms.Button quitButton;
        private System.Windows.Forms.TextBox userMessageTextBox;
        private System.Windows.Forms.Button createNew;

    }
}
