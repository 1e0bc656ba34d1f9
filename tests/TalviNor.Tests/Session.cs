/*
 * Builds a fresh SQLite test database from the schema script with two users and their trainings,
 * resets the persisted settings and can open Main on it. Tests drive the form through Find and
 * Menu, and Run answers the modal boxes an action opens from a timer. Settings and open forms are
 * process-wide, so test parallelization is switched off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalviNor.Tests
{
    /// <summary>
    /// A database made from the shipped schema, with Main opened on it as Program opens it, and
    /// the modal boxes that the jobs open answered from a timer.
    /// </summary>
    sealed class Session : IDisposable
    {
        /// <summary>
        /// A new file name per session keeps one test's data from reaching another.
        /// </summary>
        public readonly string DbPath = Path.Combine(Path.GetTempPath(), "talvinor-" + Guid.NewGuid().ToString("N") + ".db");
        public Main Main;

        public Session(bool show = true)
        {
            Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Classes", "ElnerioUsers.sql")));
            Exec("INSERT INTO Users (Id, Name) VALUES (1, 'Alice'), (2, 'Bob')");
            AddTraining("KS-A1", 1, "Morning ride", "2026-12-01 08:00:00", 100, 20, 120, 30, 140, 31);
            AddTraining("KS-B1", 2, "Recovery", "2026-12-03 07:15:00", 90, 15, 95, 18);

            Global.Settings.DataBasePath = DbPath;
            // Clears tokens and lists left in the shared settings by earlier runs.
            Global.Settings.NewToken = "";
            Global.Settings.RefreshToken = "";
            Global.Settings.TokenExpiration = "";
            Global.Settings.UploadedTrains.Clear();
            Global.Settings.UsedActivityNames = null;
            Global.Settings.UsedActivityDescs = null;
            // As Main does before it reads a database.
            Global.Connection.Close();
            // With show false, a test can call Open itself, for example inside Run.
            if (show)
                Open();
        }

        public void Open()
        {
            Main = new Main();
            Program.MainForm = Main;
            Main.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Records sampled every 10 seconds, given as pulse and speed pairs.
        /// </summary>
        public void AddTraining(string ksid, int user, string name, string start, params int[] pulseSpeed)
        {
            // An odd trailing value is ignored. Three pairs give three samples, so the training
            // row gets 150.0 and a 30-second length from samples * 10.
            int samples = pulseSpeed.Length / 2;
            Exec("INSERT INTO Trainings VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", ksid, user, name, start, samples * 50.0, samples * 10);
            for (int i = 0; i < samples; i++)
                Exec("INSERT INTO Records VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                    ksid, i * 10, i * 50.0, pulseSpeed[2 * i + 1], 150 + i, 80 + i, pulseSpeed[2 * i], i * 50.0, i * 1.5);
        }

        public void Exec(string sql, params object[] values)
        {
            // Each call opens and disposes its own connection, and the values bind to @p0, @p1 and
            // so on in order.
            using (var connection = new SQLiteConnection("Data Source=" + DbPath))
            {
                connection.Open();
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public T Find<T>(string name) where T : class
        {
            // Searches all nested controls; Single throws unless exactly one control has the name.
            return Main.Controls.Find(name, true).Single() as T;
        }

        public void Menu(string item)
        {
            // Expects exactly one top-level menu and clicks the named item in its drop-down.
            Main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single().DropDownItems[item].PerformClick();
        }

        /// <summary>
        /// Runs the action; each message box that it opens is answered with the given result and its
        /// text returned, and each other dialog is handed to the given answer.
        /// </summary>
        public static List<string> Run(Action action, DialogResult answer = DialogResult.OK, Action<Form> dialog = null)
        {
            var texts = new List<string>();
            var handled = new HashSet<Form>();
            // A Windows Forms timer ticks every 50 ms on the UI thread from whatever message loop
            // is running, including the loop of a modal box the action opens.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && !handled.Contains(f)).ToList();
                var boxes = open.Where(f => f.GetType().Name == "MessageBoxForm").ToList();
                // When any message box is open, only boxes are handled on that tick; other dialogs
                // wait for a later tick.
                foreach (var form in boxes.Count > 0 ? boxes : open)
                {
                    // Remembered so that a form still closing is not answered twice.
                    handled.Add(form);
                    if (boxes.Count > 0)
                    {
                        texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        // Setting DialogResult on a modal form closes it.
                        form.DialogResult = answer;
                    }
                    else if (dialog != null)
                        dialog(form);
                    else
                        form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposed even when the action throws, so no ticks reach later tests.
                timer.Dispose();
            }
            return texts;
        }

        public void Dispose()
        {
            if (Main != null && !Main.IsDisposed)
                Main.Close();
            File.Delete(DbPath);
        }
    }
}
