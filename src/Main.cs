/*
 * Drives the main window: it makes sure a database file is chosen, builds an ElnerioBase from it
 * and fills the user list. Choosing a user binds that user's trainings, and choosing a training
 * binds its records and stats. Strava access comes from a code the user obtains through
 * StravaAccess2. That code is exchanged at the configured token URL, the tokens are kept in the
 * settings, and they are renewed once they are within an hour of expiring. The upload group is
 * enabled only while the token is usable. An upload writes the training to a FIT file, expands
 * placeholders in the chosen name and description, and sends it with a bearer header, and the
 * settings are saved when the form closes.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using TalviNor.Classes;
using TalviNor.Properties;
using Newtonsoft.Json.Converters;

namespace TalviNor
{
    public partial class Main : Form
    {
        /// <summary>
        /// Rebuilt on every RefreshDataBase call; its Users fill the user combo box.
        /// </summary>
        private ElnerioBase kbase;

        /// <summary>
        /// Placeholders that ParseActivityText replaces and btn_vars_Click lists; e.g. "Ride
        /// %trainingName%" for a training named "Morning" becomes "Ride Morning".
        /// </summary>
        private const string vTrainingName = "%trainingName%";
        private const string vTrainingDate = "%trainingDate%";
        private const string vAvgPulse = "%avgPulse%";
        private const string vAvgSpeed = "%avgSpeed%";
        private const string vMaxPulse = "%maxPulse%";
        private const string vMaxSpeed = "%maxSpeed%";

        /// <summary>
        /// The two history collections may come back null from the settings, so they are created
        /// here; UploadActivity and the dropdown handlers then use them without null checks.
        /// </summary>
        public Main()
        {
            InitializeComponent();

            if (Global.Settings.UsedActivityNames == null)
                Global.Settings.UsedActivityNames = new StringCollection();

            if (Global.Settings.UsedActivityDescs == null)
                Global.Settings.UsedActivityDescs = new StringCollection();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            RefreshDataBase();
        }

        /// <summary>
        /// If the file is still missing after the user is asked, the form closes and nothing else
        /// runs. A stored token longer than 30 characters counts as present and is refreshed; any
        /// shorter value is cleared, so UploadActivity later rejects uploads. The user list is then
        /// rebuilt, and selecting index 0 raises SelectedValueChanged, which binds the trainings.
        /// </summary>
        private void RefreshDataBase()
        {
            if (!File.Exists(Global.Settings.DataBasePath))
            {
                Global.Settings.DataBasePath = DataBaseChoose.Show();
                if (!File.Exists(Global.Settings.DataBasePath))
                {
                    MessageBox.Show("Program can't continue without database...");
                    Close();
                    return;
                }
            }

            // Check the strava link 
            if( Global.Settings.NewToken.Length > 30 )
                refreshStravaAccess();
            else
                Global.Settings.NewToken = string.Empty;

            l_dataBasePath.Text = Global.Settings.DataBasePath;

            // The shared connection is closed before a new ElnerioBase is built, so the new
            // instance does not reuse the previous database's connection.
            Global.Connection.Close();
            kbase = new ElnerioBase();

            users.Items.Clear();

            foreach( var user in kbase.Users )
            {
                users.Items.Add(user);
            }

            if (users.Items.Count > 0)
                users.SelectedIndex = 0;
        }

        
        /// <summary>
        /// Each replacement is an exact, case-sensitive swap of every occurrence. The date is
        /// re-parsed from StartTimeString and printed in the current culture's default format, so
        /// an unparsable string makes DateTime.Parse throw, and btn_fit_Click reports that as an
        /// upload error.
        /// </summary>
        private string ParseActivityText(string text, Training training)
        {
            text = text.Replace(vTrainingName, training.Name);
            text = text.Replace(vTrainingDate, DateTime.Parse(training.StartTimeString).ToString());

            text = text.Replace(vAvgPulse, training.Stats.Pulse_Avg.ToString());
            text = text.Replace(vAvgSpeed, training.Stats.Speed_Avg.ToString());

            text = text.Replace(vMaxPulse, training.Stats.Pulse_Max.ToString());
            text = text.Replace(vMaxSpeed, training.Stats.Speed_Max.ToString());

            return text;
        }

        private void btn_vars_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                "Available variables for activity name/description" + Environment.NewLine
                + vTrainingName + Environment.NewLine
                + vTrainingDate + Environment.NewLine

                + vAvgPulse + Environment.NewLine
                + vAvgSpeed + Environment.NewLine
                + vMaxPulse + Environment.NewLine
                + vMaxSpeed + Environment.NewLine);
        }

        /// <summary>
        /// Checks run in order and each one stops the upload: a token must exist, an already
        /// uploaded training needs the user's confirmation, and the name must be non-empty. Both
        /// histories are kept newest first and capped at 10. With 10 names stored, a new name drops
        /// the last entry and goes in at index 0, so the count stays 10. A name already in the list
        /// is not moved, and an empty description is never recorded.
        /// </summary>
        private void UploadActivity(Training training, string fitpath)
        {
            if (Global.Settings.NewToken.Length == 0)
            {
                Functions.Message("Impossible! Get a token before.");
                return;
            }

            if (training.Uploaded && Functions.ConfirmDialog("This training seem to have been already uploaded, do it anyway?") == false)
                return;

            if (tb_activityName.Text.Length == 0)
            {
                Functions.Message("Insert a valid name before !");
                return;
            }

            if (!Global.Settings.UsedActivityNames.Contains(tb_activityName.Text))
            {
                if (Global.Settings.UsedActivityNames.Count >= 10)
                    Global.Settings.UsedActivityNames.RemoveAt(Global.Settings.UsedActivityNames.Count -1);

                Global.Settings.UsedActivityNames.Insert(0, tb_activityName.Text);
            }

            if (tb_activityDesc.Text.Length > 0 && !Global.Settings.UsedActivityDescs.Contains(tb_activityDesc.Text))
            {
                if (Global.Settings.UsedActivityDescs.Count >= 10)
                    Global.Settings.UsedActivityDescs.RemoveAt(Global.Settings.UsedActivityDescs.Count - 1);

                Global.Settings.UsedActivityDescs.Insert(0, tb_activityDesc.Text);
            }

            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("activity_type", "workout");
            parameters.Add("name", ParseActivityText(tb_activityName.Text, training));
            parameters.Add("description", ParseActivityText(tb_activityDesc.Text, training));
            parameters.Add("trainer", "1");
            parameters.Add("data_type", "fit");
            parameters.Add("external_id", training.KSID);
            if (activityPrivate.Checked)
                parameters.Add("private", "1");

            // Now, upload it !

            Configuration.DefaultApiClient.DefaultHeader.Clear();
            // The header is cleared and set again on each upload so that it carries the current
            // token, which refreshStravaAccess may have replaced since the last call.
            Configuration.DefaultApiClient.DefaultHeader.Add("Authorization", "Bearer " + Global.Settings.NewToken);

            var apiInstance = new UploadsApi();

            var name = ParseActivityText(tb_activityName.Text, training);
            var desc = ParseActivityText(tb_activityDesc.Text, training);

            Upload resultUpload;
            // The stream is open only for the duration of CreateUpload. The arguments pass "1" as
            // the trainer flag, "fit" as the data type and KSID as the external id; "1" marks the
            // activity private when the box is checked, and null is sent otherwise.
            using (var fitStream = new FileInfo(fitpath).OpenRead())
                resultUpload = apiInstance.CreateUpload(fitStream, name, desc, "1", "", "fit", training.KSID, (activityPrivate.Checked ? "1" : null));
            // A null result shows no message at all. On success the KSID is added to
            // UploadedTrains only once. ResetBindings makes the trainings grid read its values
            // again, including the Uploaded column.
            if (resultUpload != null)
            {
                if (string.IsNullOrEmpty(resultUpload.Error))
                {
                    Functions.Message("Upload success ! Status : " + resultUpload.Status);

                    if (Global.Settings.UploadedTrains.Contains(training.KSID) == false)
                        Global.Settings.UploadedTrains.Add(training.KSID);

                    trainingBindingSource.ResetBindings(false);
                }
                else
                    Functions.Message("Upload error : " + resultUpload.Error);
            }
        }

        private async Task UploadActivity2(Training training, string fitpath)
        {
           
        }

        /// <summary>
        /// Saving here keeps the token fields and both history lists for the next run.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono writes a setting only when it was assigned, so each is assigned again first: the
            // collections that the uploads change in place and those still at their default.
            foreach (System.Configuration.SettingsPropertyValue value in Global.Settings.PropertyValues)
                value.PropertyValue = value.PropertyValue;
            Global.Settings.Save();
        }


        private void users_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the trainings source moves the binding's current item, which raises
        /// trainingBindingSource_CurrentChanged and refreshes the records and stats.
        /// </summary>
        private void users_SelectedValueChanged(object sender, EventArgs e)
        {
            if (CurrentUser == null)
            {
                trainingBindingSource.DataSource = null;
                return;
            }

            trainingBindingSource.DataSource = CurrentUser.Trainings;
        }

        /// <summary>
        /// Null when no user is selected, for example after the list is cleared.
        /// </summary>
        private User CurrentUser
        {
            get { return users.SelectedItem as User; }
        }

        private Training CurrentTraining
        {
            get { return trainingBindingSource.Current as Training; }
        }

        /// <summary>
        /// The group is disabled during the upload so it cannot be started twice, and finally
        /// enables it again even when writing or uploading throws. The FIT file is written to the
        /// fixed relative name "toStrava.fit" and overwritten on every upload.
        /// </summary>
        private async void btn_fit_Click(object sender, EventArgs e)
        {
            if (CurrentTraining != null)
            {
                gb_strava.Enabled = false;

                try
                {
                    var fitname = CurrentTraining.CreateFit("toStrava.fit");
                    UploadActivity(CurrentTraining, fitname);
                }
                catch (Exception ex)
                {
                    Functions.Message("Upload error : " + ex.Message);
                }
                finally
                {
                    gb_strava.Enabled = true;
                }
            }
        }

        /// <summary>
        /// With no current training, both views are emptied; otherwise they show that training's
        /// records and its stats object.
        /// </summary>
        private void trainingBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            if (CurrentTraining == null)
            {
                recordBindingSource.DataSource = null;
                pg_stats.SelectedObject = null;
                return;
            }

            recordBindingSource.DataSource = CurrentTraining.Records;
            pg_stats.SelectedObject = CurrentTraining.Stats;
        }

        /// <summary>
        /// Writes the selected training to the path the user picks; nothing happens when the dialog
        /// is cancelled.
        /// </summary>
        private void btn_expfit_Click(object sender, EventArgs e)
        {
            if (CurrentTraining != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "fit";
                saveFileDialog.Filter = "Fit file (*.fit)|*.fit";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    CurrentTraining.CreateFit(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Returns true when the stored expiry is empty, not an integer, or less than 3600 seconds
        /// away. For example, an expiry of 10000 with TimeStamp at 7000 leaves 3000 seconds, so it
        /// returns true.
        /// </summary>
        public bool TokenNeedRefresh
        {
            get
            {
                if (string.IsNullOrEmpty(Global.Settings.TokenExpiration))
                    return true;

                int expireVal;
                if (!int.TryParse(Global.Settings.TokenExpiration, out expireVal))
                    return true;

                if (expireVal - this.TimeStamp < 3600)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Sends the code as a query parameter to the token URL. If the reply carries no refresh
        /// token, the access token is stored as the refresh token so that refreshStravaAccess still
        /// has something to send. The refresh call afterwards also updates the status label.
        /// </summary>
        private void validStravaAccess(string code)
        {
            var task = new TokenRequest(Functions.GetWebPage(Global.Settings.StravaTokenUrl + "?code=" + code));

            if (task.IsValid)
            {
                task.SetInSettings();

                if (string.IsNullOrEmpty(Global.Settings.RefreshToken))
                    Global.Settings.RefreshToken = Global.Settings.NewToken;

                refreshStravaAccess();
            }
        }

        /// <summary>
        /// A request is made only when the token is near expiry, using the refresh token when there
        /// is one and the access token otherwise. The expiry is checked again after the request, so
        /// a failed or invalid reply leaves the label red and the upload group disabled.
        /// </summary>
        private void refreshStravaAccess()
        {
            if (TokenNeedRefresh)
            {
                string token = Global.Settings.RefreshToken;

                if (string.IsNullOrEmpty(token))
                    token = Global.Settings.NewToken;

                if (!string.IsNullOrEmpty(token ))
                {
                    var task = new TokenRequest(Functions.GetWebPage(Global.Settings.StravaTokenUrl + "?token=" + token));
                    if (task.IsValid)
                        task.SetInSettings();
                }
            }

            if( TokenNeedRefresh)
            {
                l_stravastatus.Text = "Strava access unavailable";
                l_stravastatus.ForeColor = Color.DarkRed;

                gb_strava.Enabled = false;
            }
            else
            {
                l_stravastatus.Text = "Strava access available";
                l_stravastatus.ForeColor = Color.DarkGreen;

                gb_strava.Enabled = true;
            }
        }

        /// <summary>
        /// Whole seconds elapsed since 1970-01-01 in UTC, compared against the stored expiry value.
        /// </summary>
        int TimeStamp
        {
            get
            {
                DateTime date = DateTime.UtcNow;
                DateTime baseDate = new DateTime(1970, 1, 1);
                // get the timespan
                TimeSpan timeSpan = date.Subtract(baseDate);
                return (int)timeSpan.TotalSeconds;
            }
        }


        /// <summary>
        /// An empty result means no code was obtained, and nothing changes.
        /// </summary>
        private void btn_getStravaToken_Click(object sender, EventArgs e)
        {
            var retid = StravaAccess2.Show();

            if (retid.Length > 0)
                validStravaAccess(retid);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clearing the path makes RefreshDataBase ask the user for a new database file.
        /// </summary>
        private void changeDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Global.Settings.DataBasePath = string.Empty;
            RefreshDataBase();
        }

        private void reloadInfosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshDataBase();
        }

        /// <summary>
        /// The items are rebuilt each time the list opens, so they follow the newest-first order
        /// kept by UploadActivity.
        /// </summary>
        private void tb_activityName_DropDown(object sender, EventArgs e)
        {
            tb_activityName.Items.Clear();

            foreach (var actname in Global.Settings.UsedActivityNames)
            {
                tb_activityName.Items.Add(actname);
            }
        }

        private void tb_activityDesc_DropDown(object sender, EventArgs e)
        {
            tb_activityDesc.Items.Clear();

            foreach (var actname in Global.Settings.UsedActivityDescs)
            {
                tb_activityDesc.Items.Add(actname);
            }
        }

        /// <summary>
        /// Parses a reply of the form "type;access;refresh;expiresAt", e.g. "Bearer;abc;def;12345".
        /// Text with no ';', or with a first field other than exactly "Bearer", leaves every field
        /// after TokenType empty. Trailing fields that are missing stay empty as well.
        /// </summary>
        class TokenRequest
        {
            public string TokenType { get; private set; }
            public string AccessToken { get; private set; }
            public string RefreshToken { get; private set; }
            public string ExpireAt { get; private set; }
            public bool IsValid { get { return TokenType == "Bearer"; } }

            public TokenRequest(string txt)
            {
                TokenType = string.Empty;
                AccessToken = string.Empty;
                RefreshToken = string.Empty;
                ExpireAt = string.Empty;

                if (txt.Contains(';'))
                {
                    var spl = txt.Split(';');
                    if (spl.Count() > 0)
                        TokenType = spl[0];

                    if (!IsValid)
                        return;

                    if (spl.Count() > 1)
                        AccessToken = spl[1];

                    if (spl.Count() > 2)
                        RefreshToken = spl[2];

                    if (spl.Count() > 3)
                        ExpireAt = spl[3];
                }
            }

            /// <summary>
            /// All three settings are overwritten, even with empty values, so a reply without a
            /// refresh field clears RefreshToken.
            /// </summary>
            public void SetInSettings()
            {
                Global.Settings.NewToken = AccessToken;
                Global.Settings.RefreshToken = RefreshToken;
                Global.Settings.TokenExpiration = ExpireAt;
            }

            /// <summary>
            /// Rebuilds the same semicolon-separated form that the constructor parses.
            /// </summary>
            public override string ToString()
            {
                return TokenType + ";" + AccessToken + ";" + RefreshToken + ";" + ExpireAt;
            }
        }
    }
}
