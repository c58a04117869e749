using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Fp34
{
    /// <summary>
    /// Prints a DataGridView page by page inside the print document's margins: the title, the
    /// header row and as many rows as fit, visible columns only, each cell with its own background
    /// colour and grid lines, and the page number at the foot.
    /// </summary>
    public class DataGridViewPrinter
    {
        private DataGridView TheDataGridView;
        private PrintDocument ThePrintDocument;
        private bool IsCenterOnPage;
        private bool IsWithTitle;
        private string TheTitleText;
        private Font TheTitleFont;
        private Color TheTitleColor;
        private bool IsWithPaging;

        // The first row of the next page and the number of the next page.
        private int CurrentRow = 0;
        private int PageNumber = 1;

        public DataGridViewPrinter(DataGridView aDataGridView, PrintDocument aPrintDocument, bool CenterOnPage, bool WithTitle, string aTitleText, Font aTitleFont, Color aTitleColor, bool WithPaging)
        {
            TheDataGridView = aDataGridView;
            ThePrintDocument = aPrintDocument;
            IsCenterOnPage = CenterOnPage;
            IsWithTitle = WithTitle;
            TheTitleText = aTitleText;
            TheTitleFont = aTitleFont;
            TheTitleColor = aTitleColor;
            IsWithPaging = WithPaging;
        }

        /// <summary>
        /// Draws one page. Returns true while rows remain for another page; after the last page the
        /// next print job starts again from the first row.
        /// </summary>
        public bool DrawDataGridView(Graphics g)
        {
            PageSettings page = ThePrintDocument.DefaultPageSettings;
            float left = page.Margins.Left;
            float top = page.Margins.Top;
            float pageWidth = (page.Landscape ? page.PaperSize.Height : page.PaperSize.Width) - page.Margins.Left - page.Margins.Right;
            float bottom = (page.Landscape ? page.PaperSize.Width : page.PaperSize.Height) - page.Margins.Bottom;
            Font font = TheDataGridView.DefaultCellStyle.Font ?? TheDataGridView.Font;

            List<DataGridViewColumn> columns = TheDataGridView.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            // Columns wider than the page together are narrowed in proportion.
            float scale = Math.Min(1f, pageWidth / columns.Sum(c => c.Width));
            float tableWidth = columns.Sum(c => c.Width) * scale;
            if (IsCenterOnPage) left += (pageWidth - tableWidth) / 2;

            if (IsWithTitle)
            {
                using (Brush titleBrush = new SolidBrush(TheTitleColor))
                    DrawText(g, TheTitleText, TheTitleFont, titleBrush, new RectangleF(left, top, pageWidth, TheTitleFont.GetHeight(g)));
                top += TheTitleFont.GetHeight(g) + 5;
            }
            if (IsWithPaging) bottom -= font.GetHeight(g) + 5;

            string[] headers = columns.Select(c => c.HeaderText).ToArray();
            float height = RowHeight(g, font, columns, scale, headers);
            DrawRow(g, font, columns, scale, left, top, height, headers, columns.Select(c => Color.LightGray).ToArray());
            float y = top + height;
            while (RowsLeft)
            {
                DataGridViewRow row = TheDataGridView.Rows[CurrentRow];
                string[] texts = columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray();
                height = RowHeight(g, font, columns, scale, texts);
                if (y + height > bottom) break;
                DrawRow(g, font, columns, scale, left, y, height, texts, columns.Select(c => row.Cells[c.Index].InheritedStyle.BackColor).ToArray());
                y += height;
                CurrentRow++;
            }

            if (IsWithPaging)
                DrawText(g, "Страница " + PageNumber, font, Brushes.Black, new RectangleF(left, bottom + 5, pageWidth, font.GetHeight(g)));

            bool more = RowsLeft;
            PageNumber++;
            if (!more)
            {
                CurrentRow = 0;
                PageNumber = 1;
            }
            return more;
        }

        // Whether grid rows, the new-row line aside, remain from CurrentRow on.
        private bool RowsLeft
        {
            get { return CurrentRow < TheDataGridView.Rows.Count && !TheDataGridView.Rows[CurrentRow].IsNewRow; }
        }

        // A row is as high as its tallest cell, each cell's text wrapped to its column.
        private static float RowHeight(Graphics g, Font font, List<DataGridViewColumn> columns, float scale, string[] texts)
        {
            float height = font.GetHeight(g);
            for (int i = 0; i < columns.Count; i++)
                using (GraphicsPath path = TextPath(g, texts[i], font, new RectangleF(0, 0, columns[i].Width * scale - 4, 10000)))
                    height = Math.Max(height, path.GetBounds().Bottom);
            return height + 4;
        }

        private static void DrawRow(Graphics g, Font font, List<DataGridViewColumn> columns, float scale, float x, float y, float height, string[] texts, Color[] backs)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                RectangleF bounds = new RectangleF(x, y, columns[i].Width * scale, height);
                using (Brush backBrush = new SolidBrush(backs[i].IsEmpty ? Color.White : backs[i]))
                    g.FillRectangle(backBrush, bounds);
                g.DrawRectangle(Pens.Black, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                bounds.Inflate(-2, -2);
                DrawText(g, texts[i], font, Brushes.Black, bounds);
                x += columns[i].Width * scale;
            }
        }

        // Text is drawn as a path: Mono's printing drops or shifts text drawn with DrawString.
        private static void DrawText(Graphics g, string text, Font font, Brush brush, RectangleF bounds)
        {
            using (GraphicsPath path = TextPath(g, text, font, bounds))
                g.FillPath(brush, path);
        }

        private static GraphicsPath TextPath(Graphics g, string text, Font font, RectangleF bounds)
        {
            float emSize = font.GetHeight(g) * font.FontFamily.GetEmHeight(font.Style) / font.FontFamily.GetLineSpacing(font.Style);
            GraphicsPath path = new GraphicsPath();
            path.AddString(text, font.FontFamily, (int)font.Style, emSize, bounds, StringFormat.GenericDefault);
            return path;
        }
    }
}
