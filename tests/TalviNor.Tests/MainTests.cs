/*
 * UI tests of Main run against the Session database. They cover settings surviving exit, the path
 * taken when the stored database is missing, and how the user, training and record views follow
 * the selection.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalviNor.Classes;
using Xunit;

namespace TalviNor.Tests
{
    public class MainTests
    {
        [Fact]
        public void Start_opens_the_stored_database_and_exit_keeps_the_settings_for_the_next_run()
        {
            using (var s = new Session())
            {
                Assert.Equal(s.DbPath, s.Find<Label>("l_dataBasePath").Text);
                s.Find<ComboBox>("tb_activityName").Text = "Evening ride";
                Global.Settings.UploadedTrains.Add("KS-A1");

                s.Menu("exitToolStripMenuItem");

                Assert.True(s.Main.IsDisposed);
                // Reload re-reads the stored settings, so the checks below see what exit saved
                // rather than values still in memory.
                Global.Settings.Reload();
                Assert.Equal(s.DbPath, Global.Settings.DataBasePath);
                Assert.Equal("Evening ride", Global.Settings.LastActivityName);
                Assert.Equal(new[] { "KS-A1" }, Global.Settings.UploadedTrains.Cast<string>());
            }
        }

        [Fact]
        public void Without_a_chosen_database_the_program_says_so_and_closes()
        {
            using (var s = new Session(show: false))
            {
                // Points the settings at a file that does not exist, so opening Main has to ask
                // for a database.
                Global.Settings.DataBasePath = s.DbPath + ".missing";

                var fileDialogs = 0;
                var messages = Session.Run(s.Open, dialog: f =>
                {
                    // BeginInvoke queues the clicks to run after the timer handler returns, inside
                    // the chooser's own modal loop. Picking a specific file opens a file dialog,
                    // which the other branch closes without a choice.
                    if (f is DataBaseChoose)
                        f.BeginInvoke((MethodInvoker)(() =>
                        {
                            ((RadioButton)f.Controls["rb_specific"]).PerformClick();
                            ((Button)f.Controls["bt_ok"]).PerformClick();
                        }));
                    else
                    {
                        fileDialogs++;
                        f.Close();
                    }
                });

                Assert.Equal(1, fileDialogs);
                Assert.Contains("Program can't continue without database...", messages);
                Assert.True(s.Main.IsDisposed);
                Assert.Equal("", Global.Settings.DataBasePath);
            }
        }

        [Fact]
        public void Users_trainings_records_and_stats_follow_the_selection_and_reload_rereads_the_file()
        {
            using (var s = new Session())
            {
                var users = s.Find<ComboBox>("users");
                var trainings = s.Find<DataGridView>("dataGridView2");
                Assert.Equal(new[] { "Alice", "Bob" }, users.Items.Cast<object>().Select(u => u.ToString()));

                // Bob has only the Recovery training.
                users.SelectedIndex = 1;
                Assert.Equal(new[] { "Recovery" }, trainings.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

                users.SelectedIndex = 0;
                Assert.Equal(3, s.Find<DataGridView>("dataGridView1").Rows.Count);
                var stats = (Stats)s.Find<PropertyGrid>("pg_stats").SelectedObject;
                // The pairs are (100, 20), (120, 30) and (140, 31). Pulse averages 120 with a
                // maximum of 140; speed averages (20 + 30 + 31) / 3 = 27 with a maximum of 31.
                Assert.Equal(new object[] { 120, 140, 27.0, 31.0 }, new object[] { stats.Pulse_Avg, stats.Pulse_Max, stats.Speed_Avg, stats.Speed_Max });

                // This is written straight to the file after Main loaded it, so it only shows up
                // through the reload, and its later start puts it first.
                s.AddTraining("KS-A2", 1, "Hill climb", "2026-12-05 18:30:00", 150, 12);
                s.Menu("reloadInfosToolStripMenuItem");

                Assert.Equal(new[] { "Hill climb", "Morning ride" }, trainings.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            }
        }
    }
}
