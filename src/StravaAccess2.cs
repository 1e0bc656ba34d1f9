/*
 * Collects a Strava authorization code by hand: the link opens the configured token URL in the
 * default browser, and the user copies the code from there into the text box. Show opens the form
 * modally and, once it closes, checks the valid flag, which only the OK handler sets.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TalviNor.Properties;

namespace TalviNor
{
    /// <summary>
    /// Modal dialog that takes the Strava authorization code shown by the token helper page;
    /// callers go through the static Show, since the constructor is private.
    /// </summary>
    public class StravaAccess2 : Form
    {
        private IContainer components = null;
        private LinkLabel ll_authorize;
        private TextBox tb_code;
        private Button bt_ok;

        private StravaAccess2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The helper page with no parameter starts the authorization and shows the code.
        /// </summary>
        private void ll_authorize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Settings.Default.StravaTokenUrl);
        }

        /// <summary>
        /// Returns the trimmed code only when OK closed the form; closing by the window button
        /// returns an empty string.
        /// </summary>
        public static new string Show()
        {
            using (var f = new StravaAccess2())
            {
                f.ShowDialog();

                if (f.valid)
                {
                    // Read inside the using block, while the form and its text box still exist.
                    return f.tb_code.Text.Trim();
                }
            }

            return string.Empty;
        }

        private bool valid = false;

        private void bt_ok_Click(object sender, EventArgs e)
        {
            // Set before Close so that Show sees it after ShowDialog returns; AcceptButton makes
            // Enter do the same.
            valid = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ll_authorize = new LinkLabel();
            this.tb_code = new TextBox();
            this.bt_ok = new Button();
            this.SuspendLayout();
            // 
            // ll_authorize
            // 
            this.ll_authorize.AutoSize = true;
            this.ll_authorize.Location = new Point(23, 21);
            this.ll_authorize.Name = "ll_authorize";
            this.ll_authorize.Size = new Size(292, 13);
            this.ll_authorize.TabIndex = 0;
            this.ll_authorize.TabStop = true;
            this.ll_authorize.Text = "Authorize TalviNor on Strava, then paste the code below";
            this.ll_authorize.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ll_authorize_LinkClicked);
            // 
            // tb_code
            // 
            this.tb_code.Location = new Point(26, 52);
            this.tb_code.Name = "tb_code";
            this.tb_code.Size = new Size(318, 20);
            this.tb_code.TabIndex = 1;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new Point(147, 89);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new Size(75, 23);
            this.bt_ok.TabIndex = 2;
            this.bt_ok.Text = "OK";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new EventHandler(this.bt_ok_Click);
            // 
            // StravaAccess2
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(366, 124);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.tb_code);
            this.Controls.Add(this.ll_authorize);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "StravaAccess2";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Strava access";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
