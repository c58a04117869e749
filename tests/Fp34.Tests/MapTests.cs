/*
 * Drives Form1 end to end. Build loads a journal through the logger dialog and a file dialog, then
 * btnDrawKorr_Click fills tblSensor and places markers on gMapControl1. The tests then check cell
 * values and colours, the markers' tags and pictures, and the message texts from cell and marker
 * clicks. The last test calls ByteSensorRead directly for each status byte.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using Xunit;

namespace Fp34.Tests
{
    /// <summary>Form1 as a user drives it: "Получить данные", "Открыть файл", "Построить", then the table and the map.</summary>
    public class MapTests
    {
        static readonly DateTime Day = new DateTime(2026, 12, 10, 9, 0, 0);

        /// <summary>Form1 shown, its logger dialog loaded from the journal, and the readings built.</summary>
        public static Form1 Build(IEnumerable<string> records, out List<string> boxes)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string journal = Ui.Journal("build", records);
            var form = new Form1();
            form.Show();
            // Of the windows the load opens, frmPribor is answered with button2_Click and closed;
            // any other window is accepted with the journal's path.
            Ui.Run(() => Ui.Click(form, "btnLoad_Click"), f =>
            {
                if (f is frmPribor)
                {
                    Ui.Click(f, "button2_Click");
                    f.Close();
                }
                else Ui.Accept(f, journal);
            });
            boxes = Ui.Run(() => Ui.Click(form, "btnDrawKorr_Click"));
            return form;
        }

        public static string Record(int minute, string latitude, string longitude, byte methane, byte co = 0)
        {
            // The methane status byte goes in the first sensor field, whose value 0x0064 reads as
            // 1.0. The CO status byte goes in the second field, whose 0x0005 reads as 5.0. Empty
            // coordinates make a record without a fix.
            return Ui.Record(Day.AddMinutes(minute), latitude, longitude, "0B1" + methane.ToString("X2") + "0064", "171" + co.ToString("X2") + "0005");
        }

        static IEnumerable<GMapMarker> Markers(Form1 form)
        {
            return Ui.Get<GMapControl>(form, "gMapControl1").Overlays.SelectMany(o => o.Markers);
        }

        /// <summary>The name of the Marker/*.png the marker is drawn with (drawing may round its pixels).</summary>
        static string Icon(GMapMarker marker)
        {
            // Bitmap is internal to the map library, so it is read by reflection.
            var bitmap = (Bitmap)typeof(GMapMarker).GetProperty("Bitmap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(marker);
            // A picture matches when its size agrees and the pixel at (10, 20) differs by under 8
            // over all four channels summed; Single fails unless exactly one name matches.
            return new[] { "Green", "Blue", "Red", "Grey", "Yellow", "Indik" }.Single(name =>
            {
                using (var icon = new Bitmap(Path.Combine("Marker", name + "Marker.png")))
                {
                    Color a = icon.GetPixel(10, 20), b = bitmap.GetPixel(10, 20);
                    return icon.Size == bitmap.Size && Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) + Math.Abs(a.A - b.A) < 8;
                }
            });
        }

        [Fact]
        public void BuildFillsTheTableAndPutsAMarkerPerFix()
        {
            List<string> boxes;
            using (var form = Build(new[]
            {
                Record(0, "5530.5000", "03730.0000", 0x01),
                Record(1, "5531.0000", "03731.0000", 0x41),
                Record(2, "5532.0000", "03732.0000", 0x21, 0x20),
                Record(3, "5533.0000", "03733.0000", 0x11),
                Record(4, "5534.0000", "03734.0000", 0x00),
                Record(5, "", "", 0x01),
                Record(6, "5536.0000", "03736.0000", 0x01, 0x40),
            }, out boxes))
            {
                var table = Ui.Get<DataGridView>(form, "tblSensor");
                Assert.Equal(new[] { "Чтение: Построение координат закончено!" }, boxes);
                // Seven records give eight rows, the last being the grid's new-row line.
                Assert.Equal(8, table.Rows.Count);
                Assert.Equal(new object[] { "1", "12/10/2026 9:00:00 AM", "37.500000", "55.508333", 1.0, 5.0 }, table.Rows[0].Cells.Cast<DataGridViewCell>().Take(6).Select(c => c.Value));
                // Row 6 lies at 5536.0000 and 03736.0000, that is 55 + 36/60 = 55.6 and 37.6.
                Assert.Equal(new object[] { "7", "37.600000", "55.600000", 1.0, 5.0 }, new[] { 0, 2, 3, 4, 5 }.Select(c => table.Rows[6].Cells[c].Value));
                Assert.Equal(new[] { "Метан, об.д. %", "Окись углерода, мг м3" }, new[] { 4, 5 }.Select(c => table.Columns[c].HeaderText));
                Assert.Equal(new[] { true, true, false }, new[] { 4, 5, 6 }.Select(c => table.Columns[c].Visible));
                // The methane cell's colour follows its status byte: 0x41 gives Red, 0x21 Yellow,
                // 0x11 MediumOrchid and 0x00 Gray, while 0x01 leaves no colour.
                Assert.Equal(new[] { Color.Empty, Color.Red, Color.Yellow, Color.MediumOrchid, Color.Gray, Color.Empty, Color.Empty },
                    Enumerable.Range(0, 7).Select(i => table.Rows[i].Cells[4].Style.BackColor));
                Assert.Equal(Color.Red, table.Rows[6].Cells[5].Style.BackColor);
                // The record without a fix is shaded light yellow as a whole row, not in one cell.
                Assert.Equal(Color.LightYellow, table.Rows[5].DefaultCellStyle.BackColor);

                var markers = Markers(form).ToList();
                // Markers are tagged with their row index; row 5 has no fix and gets no marker.
                Assert.Equal(new object[] { 0, 1, 2, 3, 4, 6 }, markers.Select(m => m.Tag));
                // The pin colour need not match the cell: the MediumOrchid reading gets Blue and
                // the Gray one Green, while row 6 is Red along with its CO cell.
                Assert.Equal(new[] { "Green", "Red", "Yellow", "Blue", "Green", "Red" }, markers.Select(Icon));
            }
        }

        [Fact]
        public void AlarmLatchesTheMarkerRedAtARepeatedPosition()
        {
            List<string> boxes;
            // Records 0 to 2 share one position and records 3 and 4 share another. Record 2 is
            // normal yet stays Red after two alarms there, while record 4, after one alarm, is
            // Green.
            using (var form = Build(new[]
            {
                Record(0, "5530.0000", "03730.0000", 0x41),
                Record(1, "5530.0000", "03730.0000", 0x41),
                Record(2, "5530.0000", "03730.0000", 0x01),
                Record(3, "5531.0000", "03731.0000", 0x41),
                Record(4, "5531.0000", "03731.0000", 0x01),
            }, out boxes))
                Assert.Equal(new[] { "Red", "Red", "Red", "Red", "Green" }, Markers(form).Select(Icon));
        }

        [Fact]
        public void CellClickCentresTheMapAndExplainsTheSensor()
        {
            List<string> boxes;
            using (var form = Build(new[] { Record(0, "5530.0000", "03730.0000", 0x01), Record(1, "5531.5000", "03731.5000", 0x41), Record(2, "5532.0000", "03732.0000", 0x21) }, out boxes))
            {
                var map = Ui.Get<GMapControl>(form, "gMapControl1");
                // A click on the header row (index -1) shows no message.
                Assert.Empty(Ui.Run(() => Ui.Call(form, "tblSensor_CellClick", form, new DataGridViewCellEventArgs(4, -1))));

                boxes = Ui.Run(() => Ui.Call(form, "tblSensor_CellClick", form, new DataGridViewCellEventArgs(4, 1)));

                // Row 1's status 0x41 has bit 6 set, which is reported as threshold 3.
                Assert.Equal(new[] { "Описание датчика: Сенсор ВКЛЮЧЕН\nОШИБОК связи не обнаружено\nОшибок настройки не обнаружено\nСенсор в норме\nПревышен порог 3\n" }, boxes);
                // The map centres on row 1: 5531.5000 gives 55 + 31.5/60 = 55.525 and 03731.5000
                // gives 37.525.
                Assert.Equal(new PointLatLng(55.525, 37.525), map.Position);
                // The highlight is the only marker of the last overlay; it is placed at the
                // centre, tagged with the row and drawn with the Indik picture.
                GMapMarker highlight = map.Overlays.Last().Markers.Single();
                Assert.Equal(map.Position, highlight.Position);
                Assert.Equal(1, highlight.Tag);
                Assert.Equal("Indik", Icon(highlight));

                // Bit 5 is threshold 2; a setting error is bit 2.
                Assert.Equal(new[] { "Описание датчика: Сенсор ВКЛЮЧЕН\nОШИБОК связи не обнаружено\nОшибок настройки не обнаружено\nСенсор в норме\nПревышен порог 2\n" },
                    Ui.Run(() => Ui.Call(form, "tblSensor_CellClick", form, new DataGridViewCellEventArgs(4, 2))));
            }
        }

        [Fact]
        public void MarkerClickOpensThePointTable()
        {
            List<string> boxes;
            using (var form = Build(new[]
            {
                Record(0, "5530.0000", "03730.0000", 0x01),
                Record(1, "5531.0000", "03731.0000", 0x01),
                Record(2, "5530.0000", "03730.0000", 0x61, 0x20),
            }, out boxes))
            {
                var map = Ui.Get<GMapControl>(form, "gMapControl1");
                var shown = new List<string[]>();
                Action<Form> answer = f =>
                {
                    // Only the point table is answered. Its visible cells are recorded with their
                    // colour names, then its two sensor headers and the messages from clicks on
                    // row 1's CO and methane cells, and then it is closed.
                    if (!(f is frmViewTable)) return;
                    var table = Ui.Get<DataGridView>(f, "tblInfo");
                    Ui.Activate(f);
                    shown.Add(table.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join("|",
                        r.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => c.Value + " " + c.Style.BackColor.Name))).ToArray());
                    shown.Add(new[] { table.Columns[2].HeaderText, table.Columns[3].HeaderText });
                    shown.Add(Ui.Run(() =>
                    {
                        Ui.Call(f, "tblInfo_CellClick", f, new DataGridViewCellEventArgs(3, 1));
                        Ui.Call(f, "tblInfo_CellClick", f, new DataGridViewCellEventArgs(2, 1));
                    }).ToArray());
                    Ui.Click(f, "btnClose_Click");
                };
                foreach (int row in new[] { 0, 1 })
                {
                    // The clicked row's reading is at the map's centre; its pin stands above it.
                    Ui.Call(form, "tblSensor_CellClick", form, new DataGridViewCellEventArgs(0, row));
                    // The pin's bottom centre sits on the map centre, so ten pixels up lands on
                    // its picture.
                    Ui.Run(() => Ui.MouseClick(map, new Point(map.Width / 2, map.Height / 2 - 10)), answer);
                }

                // Rows 0 and 2 share a position, so the first table lists both. Color.Empty's name
                // is 0, and status 0x61 with CO 0x20 colours methane Red and CO Yellow.
                Assert.Equal(new[] { "1 0|12/10/2026 9:00:00 AM 0|1 0|5 0", "2 0|12/10/2026 9:02:00 AM 0|1 Red|5 Yellow" }, shown[0]);
                Assert.Equal(new[] { "Метан, об.д. %", "Окись углерода, мг м3" }, shown[1]);
                // CO's 0x20 gives threshold 2 alone, while methane's 0x61 sets bits 6 and 5,
                // giving thresholds 2 and 3.
                Assert.Equal(new[] { "Описание датчика: Температура в норме\nОшибок настройки не обнаружено\nПревышение порога 2\n",
                    "Описание датчика: Сенсор ВКЛЮЧЕН\nОШИБОК связи не обнаружено\nОшибок настройки не обнаружено\nСенсор в норме\nПревышен порог 2\nПревышен порог 3\n" }, shown[2]);
                // Row 1 stands alone at its position, so its table holds one reading.
                Assert.Equal(new[] { "1 0|12/10/2026 9:01:00 AM 0|1 0|5 0" }, shown[3]);
            }
        }

        /// <summary>
        /// The first argument is the sensor type and the second the status byte. The same bits give
        /// different colours by type: 0x04 is Gray for 11 but LightGreen for 17, and 0x41 is Red
        /// for 0B but LightGreen for 2A.
        /// </summary>
        [Theory]
        [InlineData("0B", 0x00, "Gray")]
        [InlineData("0D", 0x03, "Red")]
        [InlineData("1C", 0x05, "Red")]
        [InlineData("0B", 0x09, "Red")]
        [InlineData("0B", 0x11, "MediumOrchid")]
        [InlineData("0B", 0x31, "Yellow")]
        [InlineData("0B", 0x41, "Red")]
        [InlineData("0B", 0x81, "LightGreen")]
        [InlineData("11", 0x04, "Gray")]
        [InlineData("12", 0x05, "Red")]
        [InlineData("13", 0x11, "Red")]
        [InlineData("11", 0x01, "LightGreen")]
        [InlineData("16", 0x05, "Red")]
        [InlineData("17", 0x04, "LightGreen")]
        [InlineData("18", 0x08, "Red")]
        [InlineData("16", 0x10, "MediumOrchid")]
        [InlineData("17", 0x30, "Yellow")]
        [InlineData("18", 0x40, "Red")]
        [InlineData("2A", 0x41, "LightGreen")]
        public void StatusByteGivesTheCellColour(string type, byte status, string colour)
        {
            // ByteSensorRead is called through Ui.Call on a form that is never shown.
            using (var form = new Form1())
                Assert.Equal(Color.FromName(colour), Ui.Call(form, "ByteSensorRead", type, status));
        }
    }
}
