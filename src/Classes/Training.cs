/*
 * Holds one training's summary, filled from the Trainings row that ElnerioBase reads, and loads
 * its samples from the Records table when Records is first read. Stats is rebuilt from those
 * samples on every read. CreateFit hands the training to FitFile, which reads both Records and
 * Stats, so writing a file also runs the records query.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TalviNor.Classes
{
    public class Training
    {
        /// <summary>
        /// One sample of the ride, as the home-trainer program recorded it.
        /// </summary>
        public class Record
        {
            public int PointInTime { get; set; }
            public double Distance { get; set; }
            public double Speed { get; set; }
            public int Power { get; set; }
            public int RPM { get; set; }
            public int Pulse { get; set; }
            public double MDistance { get; set; }
            public double Energy { get; set; }
        }

        public string KSID { get; }
        public string Name { get; }
        public double Distance { get; }
        public TimeSpan Duration { get; }
        public string StartTimeString { get; }

        /// <summary>
        /// Read from the settings each time, so the grid shows an upload once its bindings reset.
        /// </summary>
        public bool Uploaded
        {
            get { return Global.Settings.UploadedTrains.Contains(KSID); }
        }

        public Training(string ksid, string name, string startTime, double distance, int durationSeconds)
        {
            KSID = ksid;
            Name = name;
            StartTimeString = startTime;
            Distance = distance;
            // Duration keeps the whole seconds from the database; FitFile turns it into the end
            // time and into the timer time in milliseconds.
            Duration = TimeSpan.FromSeconds(durationSeconds);
        }

        /// <summary>
        /// Stays null until Records is first read; once filled, the list is kept, so later changes
        /// to this training's rows in the database are not seen.
        /// </summary>
        private List<Record> _records;
        /// <summary>
        /// Read from the database on first use.
        /// </summary>
        public List<Record> Records
        {
            get
            {
                if (_records == null)
                {
                    _records = new List<Record>();
                    using (var cmd = Global.Connection.CreateCommand())
                    {
                        cmd.CommandText = "SELECT PointInTime, Distance, Speed, Power, RPM, Pulse, MDistance, Energy " +
                                          "FROM Records WHERE KSID = @ksid ORDER BY PointInTime";
                        // The KSID goes in as a parameter, and the ORDER BY gives the samples in
                        // time order, which FitFile writes as they come.
                        cmd.Parameters.AddWithValue("@ksid", KSID);
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                _records.Add(new Record
                                {
                                    PointInTime = reader.GetInt32(0),
                                    Distance = reader.GetDouble(1),
                                    Speed = reader.GetDouble(2),
                                    Power = reader.GetInt32(3),
                                    RPM = reader.GetInt32(4),
                                    Pulse = reader.GetInt32(5),
                                    MDistance = reader.GetDouble(6),
                                    Energy = reader.GetDouble(7)
                                });
                            }
                        }
                    }
                }
                return _records;
            }
        }

        public Stats Stats
        {
            // Each read builds a new Stats over the whole Records list; with no samples, every
            // value is zero.
            get { return new Stats(Records); }
        }

        /// <summary>
        /// Writes the training as a FIT activity file and returns the full path written.
        /// </summary>
        public string CreateFit(string path)
        {
            // The path is resolved first, against the current directory when it is relative, so
            // the caller always gets back an absolute path.
            var fullPath = Path.GetFullPath(path);
            FitFile.Write(fullPath, this);
            return fullPath;
        }
    }
}
