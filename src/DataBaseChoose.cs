/*
 * Shows a modal window for picking the SQLite database path and hands that path back to the
 * caller. On load, the read-only text box takes the saved path from the settings. Two radio
 * buttons replace it with a fixed file under the common application data folder when that file
 * exists, and the third opens a file dialog. The static Show returns the text box contents only
 * when the OK button closed the window, and an empty string otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalviNor.Properties;

namespace TalviNor
{
    public class DataBaseChoose : Form
    {
        private IContainer components = null;
        private RadioButton rb_kwt;
        private RadioButton rb_cfit;
        private RadioButton rb_specific;
        private TextBox tb_dbpath;
        private Button bt_ok;

        private DataBaseChoose()
        {
            InitializeComponent();
        }

        private string AppDataPath => Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>
        /// Both file properties build a new FileInfo on every access, so each Exists check reads
        /// the disk at the moment the button is chosen.
        /// </summary>
        private FileInfo KWTDbFile =>
            new FileInfo(AppDataPath + @"\ELNERIO\TourConcept\ElnerioUsers.db");

        private FileInfo CFITDbFile =>
            new FileInfo(AppDataPath + @"\ELNERIO\ConnectFit\ElnerioUsers.db");

        private void DataBaseChoose_Load(object sender, EventArgs e)
        {
            tb_dbpath.Text = Settings.Default.DataBasePath;
        }

        private void rb_kwt_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when a button is unchecked, so only the newly checked
            // button acts. If the file is missing, the message shows and the text box keeps its
            // previous path.
            if (rb_kwt.Checked)
            {
                if (!KWTDbFile.Exists)
                {
                    MessageBox.Show("Unable to found Elnerio World Tour database!");
                    return;
                }
                tb_dbpath.Text = KWTDbFile.FullName;
            }
        }

        private void rb_cfit_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_cfit.Checked)
            {
                if (!CFITDbFile.Exists)
                {
                    MessageBox.Show("Unable to found Connect-Fit database!");
                    return;
                }
                tb_dbpath.Text = CFITDbFile.FullName;
            }
        }

        /// <summary>
        /// Wired to Click alone, which fires on the first selection and again when an already
        /// checked button is clicked, so the file dialog opens once each time.
        /// </summary>
        private void rb_specific_Click(object sender, EventArgs e)
        {
            if (rb_specific.Checked)
            {
                OpenFileDialog d = new OpenFileDialog();
                d.InitialDirectory = AppDataPath;
                d.DefaultExt = "db";
                d.Filter = "SQL Lite (*.db)|*.db";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    tb_dbpath.Text = d.FileName;
                }
                else
                {
                    // Cancelling clears the path, so pressing OK afterwards makes Show return an
                    // empty string.
                    tb_dbpath.Clear();
                }
                d.Dispose();
            }
        }

        public static string Show()
        {
            using (var f = new DataBaseChoose())
            {
                f.ShowDialog();

                // The text box is read before the form is disposed at the end of this block.
                if (f.valid)
                {
                    return f.tb_dbpath.Text;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Set only by the OK button; closing the window any other way leaves it false, and Show
        /// then returns an empty string.
        /// </summary>
        private bool valid = false;

        private void bt_ok_Click(object sender, EventArgs e)
        {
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
            this.rb_kwt = new RadioButton();
            this.rb_cfit = new RadioButton();
            this.rb_specific = new RadioButton();
            this.tb_dbpath = new TextBox();
            this.bt_ok = new Button();
            this.SuspendLayout();
            // 
            // rb_kwt
            // 
            this.rb_kwt.AutoSize = true;
            this.rb_kwt.Location = new Point(47, 21);
            this.rb_kwt.Name = "rb_kwt";
            this.rb_kwt.Size = new Size(111, 17);
            this.rb_kwt.TabIndex = 0;
            this.rb_kwt.TabStop = true;
            this.rb_kwt.Text = "Elnerio World Tour";
            this.rb_kwt.UseVisualStyleBackColor = true;
            this.rb_kwt.CheckedChanged += new EventHandler(this.rb_kwt_CheckedChanged);
            // 
            // rb_cfit
            // 
            this.rb_cfit.AutoSize = true;
            this.rb_cfit.Location = new Point(47, 52);
            this.rb_cfit.Name = "rb_cfit";
            this.rb_cfit.Size = new Size(79, 17);
            this.rb_cfit.TabIndex = 1;
            this.rb_cfit.TabStop = true;
            this.rb_cfit.Text = "Connect-Fit";
            this.rb_cfit.UseVisualStyleBackColor = true;
            this.rb_cfit.CheckedChanged += new EventHandler(this.rb_cfit_CheckedChanged);
            // 
            // rb_specific
            // 
            this.rb_specific.AutoSize = true;
            this.rb_specific.Location = new Point(47, 98);
            this.rb_specific.Name = "rb_specific";
            this.rb_specific.Size = new Size(143, 17);
            this.rb_specific.TabIndex = 2;
            this.rb_specific.TabStop = true;
            this.rb_specific.Text = "Specific Elnerio database";
            this.rb_specific.UseVisualStyleBackColor = true;
            this.rb_specific.Click += new EventHandler(this.rb_specific_Click);
            // 
            // tb_dbpath
            // 
            this.tb_dbpath.Location = new Point(26, 135);
            this.tb_dbpath.Name = "tb_dbpath";
            this.tb_dbpath.ReadOnly = true;
            this.tb_dbpath.Size = new Size(318, 20);
            this.tb_dbpath.TabIndex = 3;
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new Point(147, 172);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new Size(75, 23);
            this.bt_ok.TabIndex = 4;
            this.bt_ok.Text = "OK";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new EventHandler(this.bt_ok_Click);
            // 
            // DataBaseChoose
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(366, 207);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.tb_dbpath);
            this.Controls.Add(this.rb_specific);
            this.Controls.Add(this.rb_cfit);
            this.Controls.Add(this.rb_kwt);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "DataBaseChoose";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Choose database";
            this.Load += new EventHandler(this.DataBaseChoose_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
