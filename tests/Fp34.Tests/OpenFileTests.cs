/*
 * Checks how frmPribor turns journal records into its per-record lists. One test loads a whole
 * file through the form's own open button and file dialog, and the others pass single records
 * straight to its private Parsing method. As the expected values show, each nine-character sensor
 * slot is read as a two-character type, a connect character, a hex status byte and a four-digit
 * hex raw value.
 */
using System;
using System.Linq;
using Xunit;

namespace Fp34.Tests
{
    public class OpenFileTests
    {
        [Fact]
        public void OpenFileParsesEveryRecordOfTheJournal()
        {
            string path = Ui.Journal("open", new[]
            {
                Ui.Record(new DateTime(2026, 12, 10, 9, 15, 30), "5530.5000", "03730.0000", "0B1110064", "16A0C00FA", "111012795"),
                Ui.Record(new DateTime(2026, 12, 11, 10, 0, 0), "5545.1200", "03737.5400", "0B1010005", "161000000", "110002795"),
                Ui.Record(new DateTime(2026, 12, 12, 23, 59, 59), "", "", "0B1000000", "161000001", "111102795"),
            });
            using (var pribor = new frmPribor())
            {
                pribor.Show();
                // Run records the single message box as caption and text, and the file dialog is
                // answered with the journal's path.
                var boxes = Ui.Open(pribor, path);

                Assert.Equal(new[] { "Чтение файла: Загрузка данных из файла закончена." }, boxes);
                // Coordinates are degrees and minutes: 5530.5000 gives 55 + 30.5/60 = 55.508333,
                // 5545.1200 gives 55.752, and an empty field gives 0.
                Assert.Equal(new[] { 55.508333, 55.752, 0 }, pribor.latitude.Select(v => Math.Round(v, 6)));
                Assert.Equal(new[] { 37.5, 37.625667, 0 }, pribor.longitude.Select(v => Math.Round(v, 6)));
                Assert.Equal(new[] { new DateTime(2026, 12, 10, 9, 15, 30), new DateTime(2026, 12, 11, 10, 0, 0), new DateTime(2026, 12, 12, 23, 59, 59) }, pribor.DatesTimes);
                // Raw hex 0064 is 100, and type 0B divides by 100, giving 1.0; 0005 likewise gives
                // 0.05.
                Assert.Equal(new[] { 1.0, 0.05, 0 }, pribor.ValueSensor1);
                Assert.Equal(new[] { "0B", "0B", "0B" }, pribor.TypeSensor1);
                Assert.Equal(new[] { "1", "1", "1" }, pribor.ConnectSensor1);
                // Slot characters 3 to 5 hold connect and byte: "111" after 0B gives connect "1"
                // and byte 0x11, and "A0C" after 16 gives connect "A" and byte 0x0C.
                Assert.Equal(new byte[] { 0x11, 0x01, 0x00 }, pribor.ByteSensor1);
                Assert.Equal(new[] { 25.0, 0, 0.1 }, pribor.ValueSensor2);
                Assert.Equal(new[] { "A", "1", "1" }, pribor.ConnectSensor2);
                Assert.Equal(new byte[] { 0x0C, 0x00, 0x00 }, pribor.ByteSensor2);
                Assert.Equal(new[] { "11", "11", "11" }, pribor.TypeSensor3);
                Assert.Equal(new[] { 101.33, 101.33, 101.33 }, pribor.ValueSensor3);
                Assert.Equal(new byte[] { 0x01, 0x00, 0x10 }, pribor.ByteSensor3);
                // Each record has only three slots, so the fourth sensor's lists stay empty.
                Assert.Empty(pribor.TypeSensor4);
            }
        }

        /// <summary>
        /// Wraps the slots in one record at a fixed time and place and parses it on a fresh form
        /// that the caller disposes.
        /// </summary>
        static frmPribor Parse(params string[] slots)
        {
            var pribor = new frmPribor();
            Ui.Call(pribor, "Parsing", Ui.Record(new DateTime(2026, 12, 10, 12, 0, 0), "5530.5000", "03730.0000", slots) + "\r\n");
            return pribor;
        }

        /// <summary>
        /// Hex 2795 is 10133, and type 11 divides it by 100 to give 101.33; 00FA is 250, so type 16
        /// gives 25.0 and type 18 gives 250.0; FF38 read as signed 16-bit is -200, which is kept as
        /// 0.
        /// </summary>
        [Theory]
        [InlineData("11", "2795", 101.33)]
        [InlineData("0D", "04D2", 12.34)]
        [InlineData("16", "00FA", 25.0)]
        [InlineData("18", "00FA", 250.0)]
        [InlineData("2A", "00FA", 0.0)]
        [InlineData("0B", "FF38", 0.0)]
        public void ValueIsScaledByTypeAndNegativeStoredAsZero(string type, string raw, double expected)
        {
            using (var pribor = Parse(type + "101" + raw))
                Assert.Equal(new[] { expected }, pribor.ValueSensor1);
        }

        [Theory]
        [InlineData("0B101")]
        [InlineData("")]
        public void ShortSlotIsSkippedAndTheNextStillRead(string slot)
        {
            // The bad slot is second, so a value in the third sensor's list shows that parsing
            // went on past it.
            using (var pribor = Parse("0B1010064", slot, "171000005"))
            {
                Assert.Equal(new[] { "0B" }, pribor.TypeSensor1);
                Assert.Empty(pribor.TypeSensor2);
                Assert.Equal(new[] { 5.0 }, pribor.ValueSensor3);
            }
        }

        [Fact]
        public void RecordWithTooFewFieldsIsIgnored()
        {
            using (var pribor = new frmPribor())
            {
                // Five fields fall far short of the thirteen fixed fields a record starts with, so
                // no list gains an entry.
                Ui.Call(pribor, "Parsing", "FP34,A,120000,10,12\r\n");
                Assert.Empty(pribor.latitude);
                Assert.Empty(pribor.DatesTimes);
            }
        }
    }
}
