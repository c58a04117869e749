/*
 * Drives Form1's Excel export through button1_Click. After a two-record journal is built, the file
 * dialog is answered with a fresh path under the temp folder, and the workbook is read back with
 * ClosedXML. Without a built table, the click only shows a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace Fp34.Tests
{
    public class ExcelTests
    {
        [Fact]
        public void ExcelWritesTheBuiltTable()
        {
            List<string> boxes;
            string file = Path.Combine(Path.GetTempPath(), "fp34-tests", Guid.NewGuid().ToString("N") + ".xlsx");
            using (var form = MapTests.Build(new[] { MapTests.Record(0, "5530.5000", "03730.0000", 0x41), MapTests.Record(1, "", "", 0x01, 0x20) }, out boxes))
                Ui.Run(() => Ui.Click(form, "button1_Click"), f => Ui.Accept(f, file));

            using (var workbook = new XLWorkbook(file))
            {
                var sheet = workbook.Worksheet(1);
                Assert.Equal(new[] { "№", "Дата и время", "Долгота", "Широта", "Метан, об.д. %", "Окись углерода, мг м3" },
                    sheet.Row(1).CellsUsed().Select(c => c.GetString()));
                // The coordinates are degrees and minutes: 5530.5000 gives 55 + 30.5/60 =
                // 55.508333 and 03730.0000 gives 37.5. The sensor values 0x0064 and 0x0005 come
                // out as 1.0 and 5.0.
                Assert.Equal(new object[] { 1.0, "12/10/2026 9:00:00 AM", 37.5, 55.508333, 1.0, 5.0 }, sheet.Row(2).Cells(1, 6).Select(c => c.Value));
                // The record without a fix is written with zeros for both coordinates.
                Assert.Equal(new object[] { 2.0, "12/10/2026 9:01:00 AM", 0.0, 0.0, 1.0, 5.0 }, sheet.Row(3).Cells(1, 6).Select(c => c.Value));
                Assert.Equal(3, sheet.LastRowUsed().RowNumber());
            }
        }

        [Fact]
        public void ExcelBeforeBuildSaysSoAndAsksForNoFile()
        {
            using (var form = new Form1())
            {
                form.Show();
                var opened = new List<Form>();
                var boxes = Ui.Run(() => Ui.Click(form, "button1_Click"), opened.Add);

                Assert.Equal(new[] { "Excel: Сначала постройте таблицу." }, boxes);
                Assert.Single(opened);
            }
        }
    }
}
