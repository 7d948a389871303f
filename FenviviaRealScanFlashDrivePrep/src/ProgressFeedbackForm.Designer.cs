namespace Fenvivia.RealScan.FlashDrivePrep
{
    partial class ProgressFeedbackForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressFeedbackForm));
            this.processMessageTextBox = new System.Windows.Forms.TextBox();
            this.progressPicBox1 = new System.Windows.Forms.PictureBox();
            this.progressPicBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.progressPicBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressPicBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // processMessageTextBox
            // 
            this.processMessageTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.processMessageTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.processMessageTextBox.Location = new System.Drawing.Point(12, 12);
            this.processMessageTextBox.Name = "processMessageTextBox";
            this.processMessageTextBox.ReadOnly = true;
            this.processMessageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.processMessageTextBox.Size = new System.Drawing.Size(377, 22);
            this.processMessageTextBox.TabIndex = 0;
            this.processMessageTextBox.TabStop = false;
            this.processMessageTextBox.Text = "Please do not unplug Flash Drive.";
            this.processMessageTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // progressPicBox1
            // 
            this.progressPicBox1.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.LoaderBlueStripe;
            this.progressPicBox1.Location = new System.Drawing.Point(10, 40);
            this.progressPicBox1.Name = "progressPicBox1";
            this.progressPicBox1.Size = new System.Drawing.Size(208, 26);
            this.progressPicBox1.TabIndex = 1;
            this.progressPicBox1.TabStop = false;
            // 
            // progressPicBox2
            // 
            this.progressPicBox2.Image = global::Fenvivia.RealScan.FlashDrivePrep.Properties.Resources.LoaderBlueStripe;
            this.progressPicBox2.Location = new System.Drawing.Point(172, 40);
            this.progressPicBox2.Name = "progressPicBox2";
            this.progressPicBox2.Size = new System.Drawing.Size(218, 26);
            this.progressPicBox2.TabIndex = 1;
            this.progressPicBox2.TabStop = false;
            // 
            // ProgressFeedbackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(401, 62);
            this.ControlBox = false;
            this.Controls.Add(this.progressPicBox1);
            this.Controls.Add(this.progressPicBox2);
            this.Controls.Add(this.processMessageTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressFeedbackForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Processing. . . ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressFeedbackForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressPicBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressPicBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox processMessageTextBox;
        private System.Windows.Forms.PictureBox progressPicBox1;
        private System.Windows.Forms.PictureBox progressPicBox2;
    }
}
