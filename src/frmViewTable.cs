/*
 * Shows, for one map point, every stored sample whose coordinates equal lat and lon, in a grid of
 * up to ten sensor columns. The caller fills the public parallel lists and the point before the
 * form is shown; each activation rebuilds the grid from them. Id records which sample index each
 * grid row came from, so a cell click can look the status byte up again and show its decoded text.
 * Cell colours and that text both come from the same bit tests on the status byte, chosen by the
 * sensor's type code. Printing builds MyDataGridViewPrinter in SetupThePrinting, and the PrintPage
 * handler then draws the grid page by page.
 */
using System;

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace Fp34
{
    public partial class frmViewTable : Form
    {
        /// <summary>
        /// Created only in SetupThePrinting, and read by printDocument1_PrintPage, so printing must
        /// go through that setup first.
        /// </summary>
        DataGridViewPrinter MyDataGridViewPrinter;

        /// <summary>
        /// The point to show; a sample matches only when both its coordinates are exactly equal to
        /// these values.
        /// </summary>
        public double lat = 0;
        public double lon = 0;
        
        /// <summary>
        /// Parallel lists: index i in latitude, longitude and DatesTimes, and in every non-empty
        /// sensor list, describes the same sample.
        /// </summary>
        public List<double> latitude = new List<double>();
        public List<double> longitude = new List<double>();
        public List<DateTime> DatesTimes = new List<DateTime>();
        /// <summary>
        /// Per-sensor lists, one group per sensor number 1 to 10. An empty Type list means that
        /// sensor is not shown; a non-empty one is read at every matching index i, so its Value and
        /// Byte lists must hold at least as many entries as latitude.
        /// </summary>
        public List<string> TypeSensor1 = new List<string>();
        public List<string> ConnectSensor1 = new List<string>();
        public List<double> ValueSensor1 = new List<double>();
        public List<byte> ByteSensor1 = new List<byte>();

        /// <summary>
        /// Sensor 2 group, same rules as sensor 1; it fills grid column 3, and sensor N always
        /// fills column N + 1.
        /// </summary>
        public List<string> TypeSensor2 = new List<string>();
        public List<string> ConnectSensor2 = new List<string>();
        public List<double> ValueSensor2 = new List<double>();
        public List<byte> ByteSensor2 = new List<byte>();


        public List<string> TypeSensor3 = new List<string>();
        public List<string> ConnectSensor3 = new List<string>();
        public List<double> ValueSensor3 = new List<double>();
        public List<byte> ByteSensor3 = new List<byte>();


        public List<string> TypeSensor4 = new List<string>();
        public List<string> ConnectSensor4 = new List<string>();
        public List<double> ValueSensor4 = new List<double>();
        public List<byte> ByteSensor4 = new List<byte>();


        public List<string> TypeSensor5 = new List<string>();
        public List<string> ConnectSensor5 = new List<string>();
        public List<double> ValueSensor5 = new List<double>();
        public List<byte> ByteSensor5 = new List<byte>();


        public List<string> TypeSensor6 = new List<string>();
        public List<string> ConnectSensor6 = new List<string>();
        public List<double> ValueSensor6 = new List<double>();
        public List<byte> ByteSensor6 = new List<byte>();


        public List<string> TypeSensor7 = new List<string>();
        public List<string> ConnectSensor7 = new List<string>();
        public List<double> ValueSensor7 = new List<double>();
        public List<byte> ByteSensor7 = new List<byte>();


        public List<string> TypeSensor8 = new List<string>();
        public List<string> ConnectSensor8 = new List<string>();
        public List<double> ValueSensor8 = new List<double>();
        public List<byte> ByteSensor8 = new List<byte>();


        public List<string> TypeSensor9 = new List<string>();
        public List<string> ConnectSensor9 = new List<string>();
        public List<double> ValueSensor9 = new List<double>();
        public List<byte> ByteSensor9 = new List<byte>();

       
        public List<string> TypeSensor10 = new List<string>();
        public List<string> ConnectSensor10 = new List<string>();
        public List<double> ValueSensor10 = new List<double>();
        public List<byte> ByteSensor10 = new List<byte>();
        /// <summary>
        /// Grid row index to sample index; rebuilt together with the rows on each activation so
        /// tblInfo_CellClick can map a clicked row back to the lists.
        /// </summary>
        private List<int> Id = new List<int>();
        public frmViewTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with only the number and time columns visible; frmViewTable_Activated reveals
        /// each sensor column that has data. Any exception here is discarded.
        /// </summary>
        private void frmViewTable_Load(object sender, EventArgs e)
        {
            try
            {
               
              // Resets the grid so it holds no data rows before the first activation.
              tblInfo.RowCount = 1;
                // Columns 2 to 11 are sensors 1 to 10; column 0 is the row number and column 1 the
                // sample time.
                tblInfo.Columns[2].Visible = false;
                tblInfo.Columns[3].Visible = false;
                tblInfo.Columns[4].Visible = false;
                tblInfo.Columns[5].Visible = false;
                tblInfo.Columns[6].Visible = false;
                tblInfo.Columns[7].Visible = false;
                tblInfo.Columns[8].Visible = false;
                tblInfo.Columns[9].Visible = false;
                tblInfo.Columns[10].Visible = false;
                tblInfo.Columns[11].Visible = false;





            }
            catch { }
        }

        /// <summary>
        /// Runs on every activation, so returning to the form re-reads the lists and rebuilds all
        /// rows, headers and colours.
        /// </summary>
        private void frmViewTable_Activated(object sender, EventArgs e)
        {
            int J = 0;
            // Drops the rows from the previous activation; Id is cleared next so the two stay
            // aligned.
            tblInfo.RowCount = 1;
            Id.Clear();
            Color clr;
            // Scans every sample and keeps those at the selected point, in list order.
            for (int i = 0; i <= latitude.Count - 1; i++)
            {
                // Lets the form process pending window messages between samples while a long list
                // is scanned.
                Application.DoEvents();
                // Exact equality on both doubles; a sample at a slightly different coordinate is
                // skipped.
                if (lat == latitude[i] && lon == longitude[i])
                {
                    // J is the new row's index; the first cell shows J + 1 so numbering starts at
                    // 1.
                    J = tblInfo.Rows.Add();
                    tblInfo.Rows[J].Cells[0].Value = J + 1;
                    tblInfo.Rows[J].Cells[1].Value = DatesTimes[i];
                    // One Id entry per added row, so Id[J] is the sample index behind row J.
                    Id.Add(i);
                    // The sensor block runs only when this sensor's lists were filled; it then
                    // reads them at the same index i as the coordinates.
                    if (TypeSensor1.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor1[i]);
                        // The header is rewritten for every matching row, so the type of the last
                        // matching sample wins; an unknown type returns an empty name and leaves
                        // the previous header in place.
                        if (strname != "") tblInfo.Columns[2].HeaderText = strname;
                        tblInfo.Columns[2].Visible = true;
                        
                        tblInfo.Rows[J].Cells[2].Value = ValueSensor1[i];
                        // Picks the cell colour from the status byte. LightGreen, the result when
                        // no bit rule applies, is not one of the four colours tested below, so
                        // such a cell keeps its default background.
                        clr = ByteSensorRead(TypeSensor1[i], ByteSensor1[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[2].Style.BackColor =clr ;
                            
                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[2].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[2].Style.BackColor = clr;
                        }
                        if (clr  == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[2].Style.BackColor = clr;
                        }
                    }
                       // Same steps as sensor 1, for sensor 2 in column 3; the blocks below repeat
                       // them for sensors 3 to 10 in columns 4 to 11.
                       if (TypeSensor2.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor2[i]);
                        if (strname != "") tblInfo.Columns[3].HeaderText = strname;
                        tblInfo.Columns[3].Visible = true;

                        tblInfo.Rows[J].Cells[3].Value = ValueSensor2[i];
                        clr = ByteSensorRead(TypeSensor2[i], ByteSensor2[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[3].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[3].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[3].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[3].Style.BackColor = clr;
                        }
                       
                    }

                      if (TypeSensor3.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor3[i]);
                        if (strname != "") tblInfo.Columns[4].HeaderText = strname;
                        tblInfo.Columns[4].Visible = true;

                        tblInfo.Rows[J].Cells[4].Value = ValueSensor3[i];
                        clr = ByteSensorRead(TypeSensor3[i], ByteSensor3[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[4].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[4].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[4].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[4].Style.BackColor = clr;
                            
                        }
                    }
                       if (TypeSensor4.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor4[i]);
                        if (strname != "") tblInfo.Columns[5].HeaderText = strname;
                        tblInfo.Columns[5].Visible = true;

                        tblInfo.Rows[J].Cells[5].Value = ValueSensor4[i];
                        clr = ByteSensorRead(TypeSensor4[i], ByteSensor4[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[5].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[5].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[5].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[5].Style.BackColor = clr;
                           
                        }
                    }
                    if (TypeSensor5.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor5[i]);
                        if (strname != "") tblInfo.Columns[6].HeaderText = strname;
                        tblInfo.Columns[6].Visible = true;

                        tblInfo.Rows[J].Cells[6].Value = ValueSensor5[i];
                        clr = ByteSensorRead(TypeSensor5[i], ByteSensor5[i]);
                        if (clr== Color.Red)
                        {
                            tblInfo.Rows[J].Cells[6].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[6].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[6].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[6].Style.BackColor = clr;
                            
                        }
                    }
                    if (TypeSensor6.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor6[i]);
                        if (strname != "") tblInfo.Columns[7].HeaderText = strname;
                        tblInfo.Columns[7].Visible = true;

                        tblInfo.Rows[J].Cells[7].Value = ValueSensor6[i];
                        clr = ByteSensorRead(TypeSensor6[i], ByteSensor6[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[7].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[7].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[7].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[7].Style.BackColor = clr;
                           
                        }
                    }
                    if (TypeSensor7.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor7[i]);
                        if (strname != "") tblInfo.Columns[8].HeaderText = strname;
                        tblInfo.Columns[8].Visible = true;

                        tblInfo.Rows[J].Cells[8].Value = ValueSensor7[i];
                        clr = ByteSensorRead(TypeSensor7[i], ByteSensor7[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[8].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[8].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[8].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[8].Style.BackColor = clr;
                           
                        }
                    }
                    if (TypeSensor8.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor8[i]);
                        if (strname != "") tblInfo.Columns[9].HeaderText = strname;
                        tblInfo.Columns[9].Visible = true;

                        tblInfo.Rows[J].Cells[9].Value = ValueSensor8[i];
                        clr = ByteSensorRead(TypeSensor8[i], ByteSensor8[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[9].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[9].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[9].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[9].Style.BackColor = clr;
                            
                        }
                    }
                    if (TypeSensor9.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor9[i]);
                        if (strname != "") tblInfo.Columns[10].HeaderText = strname;
                        tblInfo.Columns[10].Visible = true;

                        tblInfo.Rows[J].Cells[10].Value = ValueSensor9[i];
                        clr = ByteSensorRead(TypeSensor9[i], ByteSensor9[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[10].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[10].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[10].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[10].Style.BackColor = clr;
                            
                        }
                    }
                    // Sensor 10 is the last block and fills column 11, the last grid column.
                    if (TypeSensor10.Count > 0)
                    {
                        string strname = Sensorname(TypeSensor10[i]);
                        if (strname != "") tblInfo.Columns[11].HeaderText = strname;
                        tblInfo.Columns[11].Visible = true;

                        tblInfo.Rows[J].Cells[11].Value = ValueSensor10[i];
                        clr = ByteSensorRead(TypeSensor10[i], ByteSensor10[i]);
                        if (clr == Color.Red)
                        {
                            tblInfo.Rows[J].Cells[11].Style.BackColor = clr;

                        }
                        if (clr == Color.Gray)
                        {
                            tblInfo.Rows[J].Cells[11].Style.BackColor = clr;
                        }
                        if (clr == Color.Yellow)
                        {
                            tblInfo.Rows[J].Cells[11].Style.BackColor = clr;
                        }
                        if (clr == Color.Blue)
                        {
                            tblInfo.Rows[J].Cells[11].Style.BackColor = clr;
                            
                        }
                    }
                }


            }

        }
        /// <summary>
        /// Maps a type code and status byte to a cell colour: Gray, Red, Blue, Yellow, or
        /// LightGreen when no rule applies. Rules are tested in order and the first match returns,
        /// so an earlier Red hides any later threshold colour.
        /// </summary>
        private Color ByteSensorRead(string Type, byte ByteSensor)
        {

            // Group 0B/0D/1C: bit 0 clear gives Gray; bit 1, 2 or 3 gives Red; then bits 4 to 6
            // rank thresholds. Example 0x11 (bits 0 and 4): not Gray, no Red bits, bit 4 with 5
            // and 6 clear gives Blue. 0x31 adds bit 5 and gives Yellow; 0x71 adds bit 6 and gives
            // Red.
            if (Type == "0B" || Type == "0D" || Type == "1C")
            {
            
                // A clear bit 0 returns Gray before any other bit is looked at, so 0x00 and 0x7E
                // both give Gray.
                if (!GetBit(ByteSensor, 0))
                {
                   
                    return  Color.Gray;
                }
                if (GetBit(ByteSensor, 1))
                {
                   
                    return Color.Red;
                }
                if (GetBit(ByteSensor, 2) || GetBit(ByteSensor, 3))
                  
                {
                    return Color.Red;
                }
                // If bit 0 is set and bits 1 to 6 are all clear, none of these branches match and
                // the method ends with LightGreen.
                if (GetBit(ByteSensor, 4) && !GetBit(ByteSensor, 5) && !GetBit(ByteSensor,6))
                {
                    //"Превышен порог 1";
                    return Color.Blue;
                }
                else if (GetBit(ByteSensor, 5) && !GetBit(ByteSensor, 6))
                {
                    // "Превышен порог 2";
                    return Color.Yellow;
                }
              else  if (GetBit(ByteSensor, 6))
                {
                    return Color.Red;
                }
            }
            // Group 11/12/13: bit 0 clear gives Gray, bit 2 or bit 4 gives Red; any other byte
            // leaves this block and, since no later type test matches, returns LightGreen.
            if (Type=="11" || Type=="12" || Type=="13")
            {
                if (!GetBit(ByteSensor, 0))
                {
                   
                    return Color.Gray;
                }
               if (GetBit(ByteSensor, 2))
                {
                   
                    return Color.Red;
                }
                if (GetBit(ByteSensor, 4))
                {
                   
                    return Color.Red;
                }
               
            }
            // Group 16/17/18 has no Gray rule. Bit 2 counts as Red only together with bit 0, and
            // bit 3 alone gives Red; thresholds follow the same Blue, Yellow, Red order as the
            // first group.
            if (Type == "16" || Type == "17" || Type == "18")
            {
              
                // Example 0x04 (bit 2 only): bit 0 is clear, so this is false; bits 3 to 6 are
                // clear too, so the result is LightGreen. 0x05 gives Red here.
                if (GetBit(ByteSensor, 2) && GetBit(ByteSensor, 0))
                {
                    return Color.Red;
                }
                if (GetBit(ByteSensor, 3))
                {
                    return Color.Red;
                }
                // Blue needs bit 4 with bits 5 and 6 clear; 0x30 fails this and is caught as
                // Yellow by the next test.
                if (GetBit(ByteSensor, 4) && !GetBit(ByteSensor, 6) && !GetBit(ByteSensor, 5))
                {
                    //"Превышен порог 1";
                    return Color.Blue;
                }
                 if (GetBit(ByteSensor, 5) && !GetBit(ByteSensor, 6))
                {
                    // "Превышен порог 2";
                    return Color.Yellow;
                }
                 if (GetBit(ByteSensor, 6))
                {
                    return Color.Red;
                }
            }
            // Reached for an unknown type code and for any byte that matched no rule in its group.
            return Color.LightGreen;
        }
        /// <summary>
        /// Tests one bit of a byte, bit 0 being the lowest. Every caller in this form passes a
        /// constant from 0 to 6.
        /// </summary>
        private static bool GetBit(byte val, int num)
        {
            // 0-7, because a byte contains 8 bits
            if (num > 7 || num < 0)
            {
                throw new ArgumentException();
            }

            // Shifts the wanted bit down to position 0 and masks it: val 0x14 (binary 10100), num
            // 2 gives 0x05 & 1 = 1, so true.
            return ((val >> num) & 1) > 0;
        }

        /// <summary>
        /// Returns false when the print dialog is cancelled, and btnPreView_Click then prints
        /// nothing; on success it builds the printer object the PrintPage handler needs.
        /// </summary>
        private bool SetupThePrinting()
        {
            // Turns off page ranges, selection and print-to-file, so the whole grid is always
            // printed to a real printer.
            printDialog1.AllowCurrentPage = false;
            printDialog1.AllowPrintToFile = false;
            printDialog1.AllowSelection = false;
            printDialog1.AllowSomePages = false;
            printDialog1.PrintToFile = false;
            printDialog1.ShowHelp = false;
            printDialog1.ShowNetwork = false;

            if (printDialog1.ShowDialog() != DialogResult.OK)
                return false;

            printDocument1.DocumentName = "Customers Report";
            printDocument1.PrinterSettings = printDialog1.PrinterSettings;
            // Page settings come from the chosen printer so paper size and orientation match the
            // dialog selection.
            printDocument1.DefaultPageSettings = printDialog1.PrinterSettings.DefaultPageSettings;
            // Margins of 40 hundredths of an inch on each side.
            printDocument1.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);
            // The two constructions differ only in the third argument, true when the user answers
            // Yes to the centring question; both pass the grid, the document, an empty string and
            // an 18-point bold Tahoma font.
            if (MessageBox.Show("Do you want the report to be centered on the page", "InvoiceManager - Center on Page", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                MyDataGridViewPrinter = new DataGridViewPrinter(tblInfo, printDocument1, true, true, "", new Font("Tahoma", 18, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
            else
                MyDataGridViewPrinter = new DataGridViewPrinter(tblInfo, printDocument1, false, true, "", new Font("Tahoma", 18, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);



            return true;
        }

        /// <summary>
        /// Maps a type code to the header label with units for the sensor column; any code not
        /// listed returns an empty string, which frmViewTable_Activated treats as keep the current
        /// header.
        /// </summary>
        private string Sensorname(string Type)
        {
            if (Type == "0B") return "Метан, об.д. %";
            else if (Type == "0D") return "Двуокись углерода, об.д. %";
            else if (Type == "1C") return "Пропан, об.д. %";
            else if (Type == "11") return "Давление, кПа";
            else if (Type == "12") return "Давление, кПа";
            else if (Type == "13") return "Давление, кПа";
            else if (Type == "16") return "Кислород, об.д. %";
            else if (Type == "17") return "Окись углерода, мг м3";
            else if (Type == "18") return "Сероводород, мг м3";
            else return "";


        }

       

        /// <summary>
        /// Printing goes straight to the selected printer after setup; printPreviewDialog1 is not
        /// used here.
        /// </summary>
        private void btnPreView_Click(object sender, EventArgs e)
        {
            if (SetupThePrinting())
            {

                // Starts the print job; PrintDocument then raises PrintPage once per page.
                printDocument1.Print();
                
                
            }
        }

        /// <summary>
        /// Draws one page of the grid through MyDataGridViewPrinter, which SetupThePrinting must
        /// have created before Print was called.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The return value says whether rows are left over; setting HasMorePages makes
            // PrintDocument raise this handler again for the next page, and leaving it false ends
            // the job.
            bool more = MyDataGridViewPrinter.DrawDataGridView(e.Graphics);
            if (more == true)
                e.HasMorePages = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();    
        }

        /// <summary>
        /// Builds the multi-line status text shown on a cell click, using the same type groups as
        /// ByteSensorRead. Each tested bit appends one line, and an unknown type returns an empty
        /// string.
        /// </summary>
        private string ShowMesByteSensor(string Type, byte ByteSensor)
        {
            string str = "";
            // For this group bits 0 to 3 always add a line, one text for set and another for
            // clear; bits 4 to 6 add a line only when set, so several threshold lines can appear
            // together.
            if (Type == "0B" || Type == "0D" || Type == "1C")
            {
                if (!GetBit(ByteSensor, 0))
                {
                    str += "Сенсор ВЫКЛЮЧЕН" + "\n";
                }
                else { str += "Сенсор ВКЛЮЧЕН" + "\n"; }
                if (GetBit(ByteSensor, 1))
                {
                    str += "ОШИБКА связи с оптическим датчиком" + "\n";
                }
                else { str += "ОШИБОК связи не обнаружено" + "\n"; }
                if (GetBit(ByteSensor, 2))
                {
                    str += "ОШИБКА настройки" + "\n";
                }
                else { str += "Ошибок настройки не обнаружено" + "\n"; }
                if (GetBit(ByteSensor, 3))
                {
                    str += "АВАРИЯ сенсора" + "\n";
                }
                else { str += "Сенсор в норме" + "\n"; }
                if (GetBit(ByteSensor, 4))
                {
                    str +="Превышен порог 1"+"\n";
                }
              
                if (GetBit(ByteSensor, 5))
                {
                    str +="Превышен порог 2"+"\n";
                }
                if (GetBit(ByteSensor, 6))
                {
                    str +="Превышен порог 3"+"\n";
                }

            }
            // Bits 0 and 2 always add a line; bit 4 adds one only when set. Bits 1, 3, 5 and 6 are
            // not reported for this group.
            if (Type == "11" || Type == "12" || Type == "13")
            {
                if (GetBit(ByteSensor, 0))
                {
                    str += "Сенсор включен" + "\n";
                }
                else { str += "Сенсор выключен" + "\n"; }
                if (GetBit(ByteSensor, 2))
                {
                    str += "ОШИБКА настройки" + "\n";
                }
                else { str += "Ошибок настройки не обнаружено" + "\n"; }
            
                if (GetBit(ByteSensor, 4))
                {
                    str += "Превышение диапазона измерений" + "\n";
                }

            }
          

            // Here bit 0 is reported as a temperature line rather than the on/off line used by the
            // other groups; bits 3 to 6 each add a line only when set.
            if (Type == "16" || Type == "17" || Type == "18")
            {
                if (GetBit(ByteSensor, 0))
                {
                    str += "ОШИБКА термосенсора или выход за диапазон температур" + "\n";
                }
                else { str += "Температура в норме" + "\n"; }

                if (GetBit(ByteSensor, 2))
                {
                    str += "ОШИБКА настройки" + "\n";
                }
                else { str += "Ошибок настройки не обнаружено" + "\n"; }
              
                if (GetBit(ByteSensor, 3))
                {
                    str +="Превышение порога4 (порог превышения диапазона измерения)"+"\n";
                }
              
                if (GetBit(ByteSensor, 4))
                {
                    str +="Превышение порога 1"+"\n";
                }
              
               
                if (GetBit(ByteSensor, 5))
                {
                    str +="Превышение порога 2"+"\n";
                }
                if (GetBit(ByteSensor, 6))
                {
                    str +="Превышение порога 3"+"\n";
                }

            }

            // Every line ends with a newline, so the text always ends with one unless it is empty.
            return str;
        }

        /// <summary>
        /// Maps a clicked cell back to its sample and shows the decoded status byte of that sensor.
        /// </summary>
        private void tblInfo_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 holds sensor 1, so subtracting 1 turns the column index into the sensor
            // number; columns 0 and 1 give 0 or less and show nothing.
            int IX = e.ColumnIndex-1;
            int IY = e.RowIndex;
            // Rejects the header row (RowIndex -1) and any row past the data rows, such as the
            // new-row placeholder, which has no Id entry.
            if (IY < 0 || IY >= Id.Count) return;
            
            // Example: clicking row 2, column 4 gives IY 2 and IX 3, so sensor 3's lists are read
            // at sample index Id[2].
            int IID = Id[IY];

            byte ByteSensor = 0;
            string Type = "";
            // Only a sensor column has data to describe. Sensor columns whose lists are empty stay
            // hidden, so a click here always has a filled list to read.
            if (IX > 0)
            {
                switch (IX)
                {
                    case 1:
                        ByteSensor = ByteSensor1[IID];
                        Type = TypeSensor1[IID];
                        break;
                    case 2:
                        ByteSensor = ByteSensor2[IID];
                        Type = TypeSensor2[IID];
                        break;
                    case 3:
                        ByteSensor = ByteSensor3[IID];
                        Type = TypeSensor3[IID];
                        break;
                    case 4:
                        ByteSensor = ByteSensor4[IID];
                        Type = TypeSensor4[IID];
                        break;
                    case 5:
                        ByteSensor = ByteSensor5[IID];
                        Type = TypeSensor5[IID];
                        break;
                    case 6:
                        ByteSensor = ByteSensor6[IID];
                        Type = TypeSensor6[IID];
                        break;
                    case 7:
                        ByteSensor = ByteSensor7[IID];
                        Type = TypeSensor7[IID];
                        break;
                    case 8:
                        ByteSensor = ByteSensor8[IID];
                        Type = TypeSensor8[IID];
                        break;
                    case 9:
                        ByteSensor = ByteSensor9[IID];
                        Type = TypeSensor9[IID];
                        break;
                    case 10:
                        ByteSensor = ByteSensor10[IID];
                        Type = TypeSensor10[IID];
                        break;
                }
                // Shows the text from ShowMesByteSensor as an information message box.
                MessageBox.Show(ShowMesByteSensor(Type, ByteSensor), "Описание датчика", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
            }
        }
    }
}
