/*
 * Drives frmPribor against the FTD2XX_NET class, whose loggers are the journal files listed in
 * FP34_LOGGER. Each test writes an 18-record journal, refreshes the device list, selects a logger
 * by clicking its serial cell, and then checks labels or reads the journal. The results checked
 * are the message-box texts returned by Ui.Run, the form's DatesTimes and ValueSensor1, and the
 * saved text file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FTD2XX_NET;
using Xunit;

namespace Fp34.Tests
{
    /// <summary>frmPribor against the FTD2XX_NET stand-in, whose loggers are the journals in FP34_LOGGER.</summary>
    public class LoggerTests
    {
        // Nine days, two readings a day, oldest first.
        static readonly DateTime[] Times = Enumerable.Range(0, 18)
            .Select(i => new DateTime(2026, 12, 1 + i / 2, 8 + 4 * (i % 2), 30, 0)).ToArray();

        static string Journal(string serial)
        {
            // Record i ends its sensor field with i as four hex digits, so its reading is i / 100.
            // The file's name gives the logger's serial number.
            return Ui.Journal(serial, Times.Select((t, i) => Ui.Record(t, "5545." + i.ToString("0000"), "03737.5400", "0B101" + i.ToString("X4"))));
        }

        static frmPribor Find(string loggers)
        {
            // The FTDI class reads this variable at each call, so it must be set before the
            // refresh.
            Environment.SetEnvironmentVariable("FP34_LOGGER", loggers);
            var pribor = new frmPribor();
            pribor.Show();
            Ui.Run(() => Ui.Click(pribor, "button1_Click"));
            return pribor;
        }

        static string Label(frmPribor pribor, string name)
        {
            return Ui.Get<Label>(pribor, name).Text;
        }

        [Fact]
        public void RefreshListsEveryAttachedLogger()
        {
            using (var pribor = Find(Journal("FP340001") + Path.PathSeparator + Journal("FP340002")))
            {
                var rows = Ui.Get<DataGridView>(pribor, "tblDevise").Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
                // The ID is shown in hex without its leading zero, so 0x04036001 becomes 4036001.
                Assert.Equal(new[] { "1|FT_DEVICE_232R|4036001|FP340001|FP-34", "2|FT_DEVICE_232R|4036001|FP340002|FP-34" }, rows);
            }
        }

        [Fact]
        public void RefreshWithoutLoggerSaysSoAndResetsTheLabels()
        {
            using (var pribor = new frmPribor())
            {
                // The variable is cleared before the click, which is when the device count is
                // read, so no logger is found.
                Environment.SetEnvironmentVariable("FP34_LOGGER", null);
                pribor.Show();
                var boxes = Ui.Run(() => Ui.Click(pribor, "button1_Click"));

                Assert.Equal(new[] { "Соединение: Прибор не обнаружен!" }, boxes);
                Assert.Equal("Размер журнала: 0x ", Label(pribor, "label2"));
                Assert.Equal("Текущий адрес журнала: 0x ", Label(pribor, "label3"));
                Assert.Equal("Всего записей: ", Label(pribor, "label4"));
                Assert.Equal("Считано записей: ", Label(pribor, "label5"));
            }
        }

        [Fact]
        public void SelectingALoggerShowsItsClockMemoryAndJournalSize()
        {
            using (var pribor = Find(Journal("FP340001")))
            {
                // Column 3 of row 0 is the serial cell; clicking it selects the logger and queries
                // it without showing any message.
                var boxes = Ui.Run(() => Ui.Call(pribor, "tblDevise_CellContentClick", pribor, new DataGridViewCellEventArgs(3, 0)));

                Assert.Empty(boxes);
                DateTime clock = DateTime.ParseExact(Label(pribor, "label1").Substring("Текущая дата прибора ".Length), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
                // The logger's clock is whole seconds counted from the current time, so it trails
                // now by under a second; ten seconds allows for a slow run.
                Assert.InRange((DateTime.Now - clock).TotalSeconds, -1, 10);
                Assert.Equal("Размер журнала: 0x100000", Label(pribor, "label2"));
                // The write position is records × 256: 18 × 256 = 4608 = 0x1200, which gives the
                // 18 records below.
                Assert.Equal("Текущий адрес журнала: 0x1200", Label(pribor, "label3"));
                Assert.Equal("Всего записей: 18", Label(pribor, "label5"));
            }
        }

        [Theory]
        [InlineData("radioButton1", 2, "09_12_2026")]
        [InlineData("radioButton2", 14, "03_12_2026")]
        [InlineData("radioButton5", 18, "01_12_2026")]
        public void ReadingTheJournalStopsAfterTheChosenDaysAndSavesIt(string range, int count, string oldest)
        {
            string journal = Journal("FP340001");
            using (var pribor = Find(journal))
            {
                // The read saves under the working directory, here the journal's folder, in a
                // subfolder named by the serial.
                Environment.CurrentDirectory = Path.GetDirectoryName(journal);
                Ui.Get<RadioButton>(pribor, range).Checked = true;
                // Four pages a request: the 18 records take five requests, the last one shrunk.
                Ui.Get<NumericUpDown>(pribor, "numSpeedRead").Value = 4;
                Ui.Run(() => Ui.Call(pribor, "tblDevise_CellContentClick", pribor, new DataGridViewCellEventArgs(3, 0)));
                var boxes = Ui.Run(() => Ui.Click(pribor, "btnReadJoutnal_Click"));

                Assert.Equal(new[] { "Чтение: Чтение закончено!" }, boxes);
                var read = Times.Reverse().Take(count).ToArray();
                // Records come back newest first. With a count of 2, they are records 17 and 16,
                // read as 0.17 and 0.16.
                Assert.Equal(read, pribor.DatesTimes);
                Assert.Equal(Enumerable.Range(18 - count, count).Reverse().Select(i => i / 100.0), pribor.ValueSensor1);
                // The file name joins the newest and the oldest day read, newest first.
                string saved = Path.Combine("FP340001", "09_12_2026-" + oldest + ".txt");
                Assert.Equal(count, File.ReadAllLines(saved).Length);

                Ui.Open(pribor, Path.GetFullPath(saved));
                Assert.Equal(read, pribor.DatesTimes);
            }
        }

        [Fact]
        public void ReadingFromALoggerThatFallsSilentEndsInLostLink()
        {
            using (var pribor = Find(Journal("FP340001")))
            {
                Ui.Get<RadioButton>(pribor, "radioButton5").Checked = true;
                Ui.Get<NumericUpDown>(pribor, "numSpeedRead").Value = 4;
                Ui.Run(() => Ui.Call(pribor, "tblDevise_CellContentClick", pribor, new DataGridViewCellEventArgs(3, 0)));
                var logger = Ui.Get<FTDI>(pribor, "myFtdiDevice");
                // Unplugged while the first block is parsed (the read pumps messages there). Should
                // the wait outlast a minute, the logger comes back and the read runs on.
                using (var unplug = new Timer { Interval = 1 })
                using (new System.Threading.Timer(_ => logger.OpenBySerialNumber("FP340001"), null, 60000, System.Threading.Timeout.Infinite))
                {
                    // Stopping the timer before closing keeps the unplug to a single tick. Once
                    // closed, the logger answers writes with FT_DEVICE_NOT_OPENED and queues
                    // nothing.
                    unplug.Tick += (s, e) => { unplug.Stop(); logger.Close(); };
                    unplug.Start();
                    var boxes = Ui.Run(() => Ui.Click(pribor, "btnReadJoutnal_Click"));

                    Assert.Equal(new[] { "ответ на чтение: Связь потеряна, ответ на чтение!" }, boxes);
                    // Only the first block of four records, newest first, is kept before the link
                    // is reported lost.
                    Assert.Equal(Times.Reverse().Take(4), pribor.DatesTimes);
                }
            }
        }
    }
}
