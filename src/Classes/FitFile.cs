using System;
using System.Collections.Generic;
using System.IO;

namespace TalviNor.Classes
{
    /// <summary>
    /// Writes a training as a FIT activity file: file_id, one record for each sample, then lap,
    /// session and activity, all little-endian, between the 14-byte header and the closing CRC.
    /// </summary>
    class FitFile
    {
        // FIT times count seconds from this moment.
        static readonly DateTime FitEpoch = new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc);

        static readonly ushort[] CrcTable =
        {
            0x0000, 0xCC01, 0xD801, 0x1400, 0xF001, 0x3C00, 0x2800, 0xE401,
            0xA001, 0x6C00, 0x7800, 0xB401, 0x5000, 0x9C01, 0x8801, 0x4400
        };

        // Base types of the FIT profile.
        const byte Enum = 0x00, UInt8 = 0x02, UInt16 = 0x84, UInt32 = 0x86;

        // Global message numbers.
        const ushort FileIdMesg = 0, SessionMesg = 18, LapMesg = 19, RecordMesg = 20, ActivityMesg = 34;

        // Enum values: file type activity, manufacturer development, sport cycling, sub sport
        // indoor cycling, events lap, session and activity, event type stop, activity manual.
        const uint FileActivity = 4, ManufacturerDevelopment = 255, SportCycling = 2, SubSportIndoorCycling = 6,
            EventLap = 9, EventSession = 8, EventActivity = 26, EventTypeStop = 1, ActivityManual = 0;

        readonly MemoryStream data = new MemoryStream();
        readonly Dictionary<byte, byte[]> definitions = new Dictionary<byte, byte[]>();

        public static void Write(string path, Training training)
        {
            var start = DateTime.Parse(training.StartTimeString).ToUniversalTime();
            uint startTime = (uint)(start - FitEpoch).TotalSeconds;
            uint endTime = startTime + (uint)training.Duration.TotalSeconds;
            uint timerTime = (uint)(training.Duration.TotalSeconds * 1000);
            uint distance = (uint)Math.Round(training.Distance * 100);
            var stats = training.Stats;
            uint avgSpeed = Speed(stats.Speed_Avg), maxSpeed = Speed(stats.Speed_Max);
            uint avgPulse = (uint)stats.Pulse_Avg, maxPulse = (uint)stats.Pulse_Max;

            var fit = new FitFile();

            fit.Define(0, FileIdMesg, 0, 1, Enum, 1, 2, UInt16, 2, 2, UInt16, 4, 4, UInt32);
            fit.Data(0, FileActivity, ManufacturerDevelopment, 0, startTime);

            // timestamp, distance (cm), speed (mm/s), power (W), heart rate, cadence
            fit.Define(1, RecordMesg, 253, 4, UInt32, 5, 4, UInt32, 6, 2, UInt16, 7, 2, UInt16, 3, 1, UInt8, 4, 1, UInt8);
            foreach (var record in training.Records)
            {
                fit.Data(1, startTime + (uint)record.PointInTime, (uint)Math.Round(record.Distance * 100),
                    Speed(record.Speed), (uint)record.Power, (uint)record.Pulse, (uint)record.RPM);
            }

            // timestamp, start time, elapsed and timer time (ms), distance (cm), average and
            // maximum speed and heart rate, event, event type, sport
            fit.Define(2, LapMesg, 253, 4, UInt32, 2, 4, UInt32, 7, 4, UInt32, 8, 4, UInt32, 9, 4, UInt32,
                13, 2, UInt16, 14, 2, UInt16, 15, 1, UInt8, 16, 1, UInt8, 0, 1, Enum, 1, 1, Enum, 25, 1, Enum);
            fit.Data(2, endTime, startTime, timerTime, timerTime, distance,
                avgSpeed, maxSpeed, avgPulse, maxPulse, EventLap, EventTypeStop, SportCycling);

            // as the lap, then first lap index, number of laps and sub sport
            fit.Define(3, SessionMesg, 253, 4, UInt32, 2, 4, UInt32, 7, 4, UInt32, 8, 4, UInt32, 9, 4, UInt32,
                14, 2, UInt16, 15, 2, UInt16, 16, 1, UInt8, 17, 1, UInt8, 0, 1, Enum, 1, 1, Enum, 5, 1, Enum,
                25, 2, UInt16, 26, 2, UInt16, 6, 1, Enum);
            fit.Data(3, endTime, startTime, timerTime, timerTime, distance, avgSpeed, maxSpeed, avgPulse, maxPulse,
                EventSession, EventTypeStop, SportCycling, 0, 1, SubSportIndoorCycling);

            // timestamp, timer time, local timestamp, number of sessions, type, event, event type
            fit.Define(4, ActivityMesg, 253, 4, UInt32, 0, 4, UInt32, 5, 4, UInt32, 1, 2, UInt16, 2, 1, Enum,
                3, 1, Enum, 4, 1, Enum);
            uint localEnd = endTime + (uint)TimeZoneInfo.Local.GetUtcOffset(start).TotalSeconds;
            fit.Data(4, endTime, timerTime, localEnd, 1, ActivityManual, EventActivity, EventTypeStop);

            File.WriteAllBytes(path, fit.ToBytes());
        }

        // km/h to the FIT speed in mm/s
        static uint Speed(double kmh)
        {
            return (uint)Math.Round(kmh / 3.6 * 1000);
        }

        /// <summary>
        /// Fields come as triples: field number, size in bytes, base type.
        /// </summary>
        void Define(byte local, ushort global, params byte[] fields)
        {
            data.Write(new byte[] { (byte)(0x40 | local), 0, 0, (byte)global, (byte)(global >> 8), (byte)(fields.Length / 3) }, 0, 6);
            data.Write(fields, 0, fields.Length);
            definitions[local] = fields;
        }

        void Data(byte local, params uint[] values)
        {
            var fields = definitions[local];
            data.WriteByte(local);
            for (int i = 0; i < values.Length; i++)
            {
                for (int b = 0; b < fields[i * 3 + 1]; b++)
                    data.WriteByte((byte)(values[i] >> (8 * b)));
            }
        }

        byte[] ToBytes()
        {
            var body = data.ToArray();
            var file = new byte[14 + body.Length + 2];
            file[0] = 14;
            file[1] = 0x20;                                   // protocol 2.0
            BitConverter.GetBytes((ushort)2132).CopyTo(file, 2); // profile 21.32
            BitConverter.GetBytes((uint)body.Length).CopyTo(file, 4);
            new[] { (byte)'.', (byte)'F', (byte)'I', (byte)'T' }.CopyTo(file, 8);
            BitConverter.GetBytes(Crc(file, 12)).CopyTo(file, 12);
            body.CopyTo(file, 14);
            BitConverter.GetBytes(Crc(file, file.Length - 2)).CopyTo(file, file.Length - 2);
            return file;
        }

        static ushort Crc(byte[] bytes, int count)
        {
            ushort crc = 0;
            for (int i = 0; i < count; i++)
            {
                byte b = bytes[i];
                ushort tmp = CrcTable[crc & 0xF];
                crc = (ushort)(((crc >> 4) & 0x0FFF) ^ tmp ^ CrcTable[b & 0xF]);
                tmp = CrcTable[crc & 0xF];
                crc = (ushort)(((crc >> 4) & 0x0FFF) ^ tmp ^ CrcTable[(b >> 4) & 0xF]);
            }
            return crc;
        }
    }
}
