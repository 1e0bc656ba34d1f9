/*
 * Drives the Strava features of Main against a local server that answers as both the token helper
 * and Strava and logs what it receives. Each test gets its own instance, so the constructor points
 * the token URL setting at that server and starts it, and Dispose stops it. Tests take a code from
 * the helper page and enter it through the access dialog. They then check the status label, token
 * renewal, uploads and the kept activity names.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace TalviNor.Tests
{
    /// <summary>
    /// Against the stand-in of the token helper and of Strava, at the address of the test config.
    /// </summary>
    public class StravaTests : IDisposable
    {
        const string TokenUrl = "http://127.0.0.1:18765/talvinor/StravaToken.php";
        readonly StringWriter log = new StringWriter();
        readonly StravaStandIn.Server server;

        public StravaTests()
        {
            // Set before any Session opens Main.
            Global.Settings["StravaTokenUrl"] = TokenUrl;
            server = new StravaStandIn.Server(18765, log);
            server.Start();
        }

        public void Dispose()
        {
            server.Dispose();
        }

        static string IssuedCode()
        {
            // Takes the text between the first code tags on the helper page.
            return Regex.Match(new WebClient().DownloadString(TokenUrl), "<code>(.*)</code>").Groups[1].Value;
        }

        static void GetAccess(Session s, string code)
        {
            Session.Run(s.Find<Button>("btn_getStravaToken").PerformClick, dialog: f =>
            {
                // The code is padded with spaces, so the passing access checks show that
                // surrounding blanks are accepted.
                f.Controls.Find("tb_code", true)[0].Text = " " + code + " ";
                ((Button)f.Controls.Find("bt_ok", true)[0]).PerformClick();
            });
        }

        static void AssertAccess(Session s, bool available, string status)
        {
            Assert.Equal(status, s.Find<Label>("l_stravastatus").Text);
            Assert.Equal(available, s.Find<GroupBox>("gb_strava").Enabled);
        }

        [Fact]
        public void An_issued_code_gives_access_and_a_token_near_its_expiry_is_renewed()
        {
            using (var s = new Session())
            {
                GetAccess(s, IssuedCode());

                AssertAccess(s, true, "Strava access available");
                Assert.Equal(Color.DarkGreen, s.Find<Label>("l_stravastatus").ForeColor);

                var token = Global.Settings.NewToken;
                // Ten minutes ahead counts as near expiry, so the reload must renew the token.
                Global.Settings.TokenExpiration = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 600).ToString();
                s.Menu("reloadInfosToolStripMenuItem");

                // The server log shows that the renewal request carried the refresh token.
                Assert.Contains("?token=" + Global.Settings.RefreshToken, log.ToString());
                Assert.NotEqual(token, Global.Settings.NewToken);
                AssertAccess(s, true, "Strava access available");
            }
        }

        [Fact]
        public void An_unknown_code_or_an_unreachable_helper_leaves_access_unavailable()
        {
            using (var s = new Session())
            {
                // A code the helper never issued.
                GetAccess(s, "0123456789");
                AssertAccess(s, false, "no access");

                GetAccess(s, IssuedCode());
                // Zero marks the token as long expired, forcing a renewal that then fails with the
                // server stopped.
                Global.Settings.TokenExpiration = "0";
                server.Stop();
                s.Menu("reloadInfosToolStripMenuItem");

                AssertAccess(s, false, "Strava access unavailable");
            }
        }

        [Fact]
        public void Upload_sends_the_training_with_its_values_and_marks_it_uploaded_then_asks_before_a_second()
        {
            using (var s = new Session())
            {
                GetAccess(s, IssuedCode());
                s.Find<ComboBox>("tb_activityName").Text = "%trainingName% %avgPulse%";
                s.Find<ComboBox>("tb_activityDesc").Text = "Indoor %maxSpeed%";
                var upload = s.Find<Button>("btn_fit");

                // Placeholders are filled from the training: %avgPulse% becomes 120 and %maxSpeed%
                // becomes 31.
                Assert.Equal(new[] { "Upload success ! Status : Your activity is still being processed." }, Session.Run(upload.PerformClick));
                foreach (var field in new[] { "name = Morning ride 120", "description = Indoor 31", "external_id = KS-A1", "file = toStrava.fit" })
                    Assert.Contains(field, log.ToString());
                Assert.Contains("KS-A1", Global.Settings.UploadedTrains.Cast<string>());
                Assert.Equal(true, s.Find<DataGridView>("dataGridView2").Rows[0].Cells["Uploaded"].Value);

                // Answering No to the already-uploaded question stops there, so only that question
                // appears.
                Assert.Single(Session.Run(upload.PerformClick, DialogResult.No));
                var again = Session.Run(upload.PerformClick, DialogResult.Yes);
                Assert.Equal("This training seem to have been already uploaded, do it anyway?", again[0]);
                // The local server rejects the second copy of the same training as a duplicate.
                Assert.Equal("Upload error : toStrava.fit duplicate of activity 5001", again[1]);

                server.Stop();
                Assert.StartsWith("Upload error : ", Session.Run(upload.PerformClick, DialogResult.Yes).Last());
                // A failed upload leaves the Strava controls enabled.
                Assert.True(s.Find<GroupBox>("gb_strava").Enabled);
            }
        }

        [Fact]
        public void Names_need_a_value_and_the_last_ten_are_kept_and_variables_are_listed()
        {
            using (var s = new Session())
            {
                GetAccess(s, IssuedCode());
                var name = s.Find<ComboBox>("tb_activityName");
                name.Text = "";
                // An empty name is refused before any upload reaches the server.
                Assert.Equal(new[] { "Insert a valid name before !" }, Session.Run(s.Find<Button>("btn_fit").PerformClick));
                Assert.DoesNotContain("name =", log.ToString());

                // Inserting from 9 down to 0 at the front leaves Ride 0 to Ride 9 in order.
                for (int i = 9; i >= 0; i--)
                    Global.Settings.UsedActivityNames.Insert(0, "Ride " + i);
                name.Text = "Ride %trainingDate%";
                Session.Run(s.Find<Button>("btn_fit").PerformClick);
                name.DroppedDown = true;

                // The used name goes to the front and the list stays at ten, so the oldest, Ride
                // 9, is dropped.
                Assert.Equal(new[] { "Ride %trainingDate%", "Ride 0" }, name.Items.Cast<string>().Take(2));
                Assert.Equal(10, name.Items.Count);
                Assert.DoesNotContain("Ride 9", Global.Settings.UsedActivityNames.Cast<string>());

                // The variables button shows one message box listing all the placeholders.
                var variables = Session.Run(s.Find<Button>("btn_vars").PerformClick).Single();
                foreach (var v in new[] { "%trainingName%", "%trainingDate%", "%avgPulse%", "%avgSpeed%", "%maxPulse%", "%maxSpeed%" })
                    Assert.Contains(v, variables);
            }
        }
    }
}
