/*
 * Exports the first training of the test database to a FIT file and reads it back with a small
 * reader of its own. It checks the message order, each record against its sample, and the session
 * summary. Read keeps each definition message under its local type and decodes the data messages
 * that follow through it. Crc backs both checksum checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalviNor.Classes;
using Xunit;

namespace TalviNor.Tests
{
    public class FitTests
    {
        [Fact]
        public void Export_writes_a_fit_activity_with_one_record_for_each_sample()
        {
            using (var s = new Session(show: false))
            {
                var training = new ElnerioBase().Users[0].Trainings[0];
                var path = training.CreateFit(Path.Combine(Path.GetTempPath(), "talvinor-test.fit"));

                var messages = Read(File.ReadAllBytes(path));
                File.Delete(path);

                // Expected order is file id, one record per sample (three here), lap, session,
                // activity.
                Assert.Equal(new ushort[] { 0, 20, 20, 20, 19, 18, 34 }, messages.Select(m => m.Key));
                // FIT timestamps count seconds from 1989-12-31 00:00 UTC.
                uint start = (uint)(DateTime.Parse(training.StartTimeString).ToUniversalTime() - new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                var records = messages.Where(m => m.Key == 20).Select(m => m.Value).ToList();
                for (int i = 0; i < records.Count; i++)
                {
                    var r = training.Records[i];
                    // Distance is in hundredths and speed in thousandths of a metre per second, so
                    // 20 km/h gives 20 / 3.6 * 1000 = 5555.6, rounded to 5556.
                    Assert.Equal(new uint[] { start + (uint)r.PointInTime, (uint)r.Pulse, (uint)r.RPM, (uint)r.Power, (uint)(r.Distance * 100), (uint)Math.Round(r.Speed / 3.6 * 1000) },
                        new[] { records[i][253], records[i][3], records[i][4], records[i][7], records[i][5], records[i][6] });
                }
                var session = messages.Single(m => m.Key == 18).Value;
                // 30000 ms is three 10-second samples. Average pulse is (100 + 120 + 140) / 3 =
                // 120, and the maximum is 140.
                Assert.Equal(new uint[] { start, 30000, 120, 140, 2 }, new[] { session[2], session[7], session[16], session[17], session[5] });
            }
        }

        /// <summary>
        /// Checks both CRCs and returns each data message as its global number and field values.
        /// </summary>
        static List<KeyValuePair<ushort, Dictionary<byte, uint>>> Read(byte[] file)
        {
            Assert.Equal(".FIT", System.Text.Encoding.ASCII.GetString(file, 8, 4));
            // A checksum run over bytes followed by their own stored checksum comes out zero; this
            // line checks the 14-byte header and the next line the whole file.
            Assert.Equal(0, Crc(file, 0, 14));
            Assert.Equal(0, Crc(file, 0, file.Length));
            // The stored data size leaves out the 14-byte header and the 2-byte trailing checksum.
            Assert.Equal(file.Length - 16, BitConverter.ToInt32(file, 4));

            var definitions = new Dictionary<int, KeyValuePair<ushort, byte[]>>();
            var messages = new List<KeyValuePair<ushort, Dictionary<byte, uint>>>();
            int pos = 14;
            while (pos < file.Length - 2)
            {
                byte header = file[pos++];
                if ((header & 0x40) != 0)
                {
                    // After the header byte a definition holds a reserved byte, the architecture
                    // byte, the two-byte global number and the field count, then number, size and
                    // base type for each field.
                    var fields = new byte[file[pos + 4] * 3];
                    Array.Copy(file, pos + 5, fields, 0, fields.Length);
                    definitions[header & 0x0F] = new KeyValuePair<ushort, byte[]>(BitConverter.ToUInt16(file, pos + 2), fields);
                    pos += 5 + fields.Length;
                    continue;
                }
                var definition = definitions[header & 0x0F];
                var values = new Dictionary<byte, uint>();
                for (int f = 0; f < definition.Value.Length; f += 3)
                {
                    uint value = 0;
                    // Values are built little-endian from as many bytes as the definition gives
                    // the field.
                    for (int b = 0; b < definition.Value[f + 1]; b++)
                        value |= (uint)file[pos++] << (8 * b);
                    values[definition.Value[f]] = value;
                }
                messages.Add(new KeyValuePair<ushort, Dictionary<byte, uint>>(definition.Key, values));
            }
            return messages;
        }

        static int Crc(byte[] bytes, int from, int count)
        {
            ushort[] table = { 0x0000, 0xCC01, 0xD801, 0x1400, 0xF001, 0x3C00, 0x2800, 0xE401, 0xA001, 0x6C00, 0x7800, 0xB401, 0x5000, 0x9C01, 0x8801, 0x4400 };
            int crc = 0;
            for (int i = from; i < from + count; i++)
            {
                // Each byte is folded in as two four-bit halves, low half first.
                crc = ((crc >> 4) & 0x0FFF) ^ table[crc & 0xF] ^ table[bytes[i] & 0xF];
                crc = ((crc >> 4) & 0x0FFF) ^ table[crc & 0xF] ^ table[(bytes[i] >> 4) & 0xF];
            }
            return crc;
        }
    }
}
