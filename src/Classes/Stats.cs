using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNor.Classes
{
    /// <summary>
    /// Averages and maxima of a training's records; all zero for a training with none.
    /// </summary>
    public class Stats
    {
        public int Pulse_Avg { get; }
        public int Pulse_Max { get; }
        public double Speed_Avg { get; }
        public double Speed_Max { get; }

        public Stats(List<Training.Record> records)
        {
            if (records.Count == 0)
                return;

            Pulse_Avg = (int)Math.Round(records.Average(r => r.Pulse));
            Pulse_Max = records.Max(r => r.Pulse);
            Speed_Avg = Math.Round(records.Average(r => r.Speed), 1);
            Speed_Max = records.Max(r => r.Speed);
        }
    }
}
