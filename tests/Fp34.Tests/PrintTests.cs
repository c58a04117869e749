/*
 * Prints the point table that frmViewTable shows for one map marker, and catches its pages with a
 * PreviewPrintController. PrintTwice builds the map from 70 readings at one point and clicks the
 * marker. In the table window it prints twice, answering the centring question with Yes or No and
 * accepting the print dialog. The test then compares the two jobs and measures the ink on the
 * first page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GMap.NET.WindowsForms;
using Xunit;

namespace Fp34.Tests
{
    /// <summary>frmViewTable's "Печать" for a marker's point, the pages caught by a preview controller.</summary>
    public class PrintTests
    {
        /// <summary>Prints the point table of a point with 70 readings twice, answering the centring question.</summary>
        static List<PreviewPageInfo[]> PrintTwice(bool centred, out int visibleWidth)
        {
            var jobs = new List<PreviewPageInfo[]>();
            int width = 0;
            List<string> boxes;
            // All readings share one position, so a single marker holds all 70; only the first has
            // status byte 0x41, and the page is later expected to contain pure red.
            using (var form = MapTests.Build(Enumerable.Range(0, 70).Select(i => MapTests.Record(i, "5530.0000", "03730.0000", (byte)(i == 0 ? 0x41 : 0x01))), out boxes))
            {
                var map = Ui.Get<GMapControl>(form, "gMapControl1");
                Ui.Run(() => Ui.MouseClick(map, new Point(map.Width / 2, map.Height / 2 - 10)), f =>
                {
                    if (!(f is frmViewTable)) return;
                    Ui.Activate(f);
                    // Measured before printing, this sum is the width the printed table is
                    // expected to span.
                    width = Ui.Get<DataGridView>(f, "tblInfo").Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width);
                    var document = Ui.Get<PrintDocument>(f, "printDocument1");
                    for (int job = 0; job < 2; job++)
                    {
                        // A fresh controller for each job keeps each job's pages in their own
                        // list.
                        var preview = new PreviewPrintController();
                        document.PrintController = preview;
                        Ui.Run(() => Ui.Click(f, "btnPreView_Click"), d =>
                        {
                            if (d.GetType().Name == "MessageBoxForm") d.DialogResult = centred ? DialogResult.Yes : DialogResult.No;
                            else Ui.Accept(d);
                        });
                        jobs.Add(preview.GetPreviewPageInfo());
                    }
                    // Closing the table window lets the outer Run, which waits on the click,
                    // return.
                    Ui.Click(f, "btnClose_Click");
                });
            }
            visibleWidth = width;
            return jobs;
        }

        /// <summary>
        /// Encodes a page as PNG bytes, so two pages compare by content, not by reference.
        /// </summary>
        static byte[] Png(Image page)
        {
            using (var stream = new MemoryStream())
            {
                page.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PrintingGivesEveryReadingOnPagesWithTheAlarmColour(bool centred)
        {
            int visibleWidth;
            var jobs = PrintTwice(centred, out visibleWidth);

            // More than one page shows the 70 rows were split. The second job must match the first
            // page for page, so a print leaves nothing behind that changes the next one.
            Assert.True(jobs[0].Length > 1);
            Assert.Equal(jobs[0].Select(p => Png(p.Image)), jobs[1].Select(p => Png(p.Image)));

            // The first page in page units (1/100 inch, 0.4 inch margins): where ink is, and the red cell.
            var page = (Bitmap)jobs[0][0].Image;
            var data = page.LockBits(new Rectangle(Point.Empty, page.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var pixels = new int[page.Width * page.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            page.UnlockBits(data);
            // Gives the column index of each pixel that is not white, with alpha ignored.
            var inked = Enumerable.Range(0, pixels.Length).Where(i => (pixels[i] & 0xFFFFFF) != 0xFFFFFF).Select(i => i % page.Width).ToList();
            int left = inked.Min(), right = inked.Max();

            Assert.Contains(Color.Red.ToArgb(), pixels);
            // The ink spans the visible column widths, with 2 units of slack.
            Assert.InRange(right - left, visibleWidth - 2, visibleWidth + 2);
            // When centred, the blank space left and right is equal; otherwise the table starts at
            // the 0.4 inch margin, 40 units in.
            if (centred)
                Assert.InRange(left - (page.Width - 1 - right), -2, 2);
            else
                Assert.InRange(left, 39, 41);
        }
    }
}
