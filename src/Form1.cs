/*
 * Loads a recorded track of fixes and sensor readings through the frPribor dialog, lists them in a
 * grid and puts one coloured marker per fix on a GMap map. The build handler reads frPribor's
 * index-aligned lists (latitude, longitude, DatesTimes and TypeSensorN/ValueSensorN/ByteSensorN
 * for slots 1 to 10), fills one grid row per index, colours sensor cells via ByteSensorRead and
 * picks the marker image from those colours. A map click sets the cl flag, and a later marker
 * click hands frPribor's lists to frViewTable. A grid cell click centres the map on an indicator
 * marker and shows ShowMesByteSensor's text for that cell. The Excel button works only after a
 * build has started, because it exports whatever the grid holds.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Net;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using ClosedXML.Excel;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.MapProviders;

namespace Fp34
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Разный конфиг заливки маркеров
        /// </summary>
        private GMapOverlay markers;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Overlay holding the single indicator marker placed by tblSensor_CellClick; its markers
        /// are cleared before each new indicator is added.
        /// </summary>
        private GMapOverlay markers2;
        /// <summary>
        /// Marker of the point currently being drawn; its Tag carries the grid row index that
        /// gMapControl1_OnMarkerClick reads back.
        /// </summary>
        private GMapMarker mark;
        private GMap.NET.WindowsForms.GMapMarker mark2;
        private GMap.NET.WindowsForms.GMapControl gMapControl1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView tblSensor;
        private System.Windows.Forms.ProgressBar loadDate;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnDrawKorr;
        private System.Windows.Forms.Button btnLoad;

        /// <summary>
        /// One dialog instance for the form's lifetime, so the lists it fills stay available to the
        /// build, marker-click and cell-click handlers after it closes.
        /// </summary>
        private frmPribor frPribor = new frmPribor();
        /// <summary>
        /// Reused on every marker click; its fields are reassigned from frPribor before each
        /// ShowDialog.
        /// </summary>
        private frmViewTable frViewTable = new frmViewTable();

        public double lon = 0, lat = 0;
        /// <summary>
        /// Set by a plain map click and cleared after the marker dialog closes; a marker click does
        /// nothing unless this is true.
        /// </summary>
        private bool cl = false;
        /// <summary>
        /// Coordinate of the last point that got a red, yellow or blue marker because its position
        /// changed; green points do not update it, and the build does not reset it, so it carries
        /// over between builds.
        /// </summary>
        private double oldlon = 0, oldlat = 0;
        /// <summary>
        /// Set at the start of every build, even one that later fails, and never cleared; the Excel
        /// export refuses to run while it is false.
        /// </summary>
        private bool Exceltru = false;
        // Общий путь к маркерам
        private string GreenM = @"/Marker/GreenMarker.png";        
        private string BlueM = @"/Marker/BlueMarker.png";            
        private string RedM = @"/Marker/RedMarker.png";        
        private string GreyM = @"/Marker/GreyMarker.png";       
        private string YellowM = @"/Marker/YellowMarker.png";
        /// <summary>
        /// Full path of the marker image chosen for the current point, built as the working
        /// directory plus one of the relative paths above.
        /// </summary>
        private string MarkerB = ""; // Конечный путь
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Grid column order is fixed by the designer: index 0 number, 1 date and time, 2
        /// longitude, 3 latitude, then 4 to 13 for sensor slots 1 to 10; the build and cell-click
        /// code rely on these indexes.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatTim;
        private System.Windows.Forms.DataGridViewTextBoxColumn Long;
        private System.Windows.Forms.DataGridViewTextBoxColumn Latit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValS1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column22;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column23;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column24;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column25;
        private System.Windows.Forms.Button button1;

        private System.ComponentModel.IContainer components = null;
        public Form1()
        {
            // Creates the controls and wires their events; Form1_Load then applies runtime map and
            // grid settings once the form loads.
            InitializeComponent();

        }

        /// <summary>
        /// Shows the device dialog modally and then enables the build button whatever the dialog
        /// returned, the same steps as btnLoad_Click.
        /// </summary>
        private void btnConnect_Click(object sender, System.EventArgs e)
        {
            frPribor.ShowDialog();

            btnDrawKorr.Enabled = true;
        }

        /// <summary>
        /// Applies runtime settings before first display; any exception is swallowed, so settings
        /// after the failing statement are skipped without notice.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Resets the progress bar so a fresh build starts counting from zero.
                loadDate.Minimum = 0;
                loadDate.Value = 0;

                // The build stays disabled until the device dialog has been opened at least once,
                // because it reads frPribor's lists.
                btnDrawKorr.Enabled = false;

                // One row leaves only the grid's empty new-entry row until a build fills it.
                tblSensor.RowCount = 1;
                tblSensor.DefaultCellStyle.BackColor = Color.LightGreen;

                gMapControl1.CanDragMap = true;
                gMapControl1.DragButton = MouseButtons.Left;
                // These values override the designer's settings: grey-scale on and zoom 1-21.
                gMapControl1.GrayScaleMode = true;
                gMapControl1.MarkersEnabled = true;
                gMapControl1.NegativeMode = false;
                gMapControl1.MinZoom = 1;
                gMapControl1.MaxZoom = 21; //Максимальное увеличение
                // Tiles come from the Google map provider, fetched only from the server with no
                // local cache, through the system proxy using the current user's default
                // credentials.
                gMapControl1.MapProvider = GMapProviders.GoogleMap;
                GMap.NET.GMaps.Instance.Mode = AccessMode.ServerOnly;
                GMapProvider.WebProxy = WebRequest.GetSystemWebProxy();
                GMapProvider.WebProxy.Credentials = CredentialCache.DefaultCredentials;

                // Спрятать все столбцы
                tblSensor.Columns[5].Visible = false;
                // Column 4, the first sensor column, is left visible here; the build hides it
                // again and re-shows it only when slot 1 has data.
                tblSensor.Columns[6].Visible = false;
                tblSensor.Columns[7].Visible = false;
                tblSensor.Columns[8].Visible = false;
                tblSensor.Columns[9].Visible = false;
                tblSensor.Columns[10].Visible = false;
                tblSensor.Columns[11].Visible = false;
                tblSensor.Columns[12].Visible = false;
                tblSensor.Columns[13].Visible = false;
                tblSensor.Columns[14].Visible = false;
                tblSensor.Columns[15].Visible = false;
                tblSensor.Columns[16].Visible = false;
                tblSensor.Columns[17].Visible = false;
                tblSensor.Columns[18].Visible = false;
                tblSensor.Columns[19].Visible = false;
                tblSensor.Columns[20].Visible = false;
                tblSensor.Columns[21].Visible = false;
                tblSensor.Columns[22].Visible = false;
                tblSensor.Columns[23].Visible = false;
                tblSensor.Columns[24].Visible = false;
                tblSensor.Columns[25].Visible = false;
                tblSensor.Columns[26].Visible = false;
                tblSensor.Columns[27].Visible = false;
                tblSensor.Columns[28].Visible = false;
                tblSensor.Columns[29].Visible = false;
                tblSensor.Columns[30].Visible = false;
                tblSensor.Columns[31].Visible = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the grid and the map from frPribor's lists. For each index i it fills the fixed
        /// columns, fills each sensor slot whose type list is non-empty and colours its cell, then
        /// adds a marker for points whose latitude is nonzero. An error in one row skips the rest
        /// of that row only. An error outside the per-row try, such as an empty list, shows the
        /// error box instead.
        /// </summary>
        private void btnDrawKorr_Click(object sender, System.EventArgs e)
        {
            // Ends as the highest slot number found with data, because the slot checks run from 1
            // to 10 and each overwrites it; with slots 1 and 3 present it becomes 3, so cells 4 to
            // 6 feed the marker colour.
            int ColN = 0;
            // Latches once a second red reading arrives at an unchanged position, freezing the
            // marker colour at red for further points at that spot.
            bool marker = false;
            Exceltru = true;
            MarkerB = "";
            // Clears only the last per-point overlay that the field still references; the next
            // line removes every overlay, including the indicator overlay.
            if (markers != null) markers.Markers.Clear();


            gMapControl1.Overlays.Clear();

            // en-US makes ToString("N6") below write '.' as the decimal mark, so the coordinate
            // text parses back as numbers in the Excel export; the culture stays set on the UI
            // thread afterwards.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // Dropping to one row discards the previous build's rows and their per-cell colours
            // before the new count is set.
            tblSensor.RowCount = 1;
            tblSensor.DefaultCellStyle.BackColor = Color.LightGreen;
            // зум
            gMapControl1.Zoom = 13;
            //получение количества датчиков
            tblSensor.Columns[4].Visible = false;    
            tblSensor.Columns[5].Visible = false;
            tblSensor.Columns[6].Visible = false;
            tblSensor.Columns[7].Visible = false;
            tblSensor.Columns[8].Visible = false;
            tblSensor.Columns[9].Visible = false;
            tblSensor.Columns[10].Visible = false;
            tblSensor.Columns[11].Visible = false;
            tblSensor.Columns[12].Visible = false;
            tblSensor.Columns[13].Visible = false;
            try
            {
                // Holds the status colour of the slot processed last; only four specific colours
                // are ever written into cell styles.
                Color colorAll = Color.LightGreen;
                // ДЛЯ ПРОГРЕСС БАРА
                loadDate.Maximum = frPribor.latitude.Count - 1;
                //ЗАПОЛНЕНИЕ 
                tblSensor.RowCount = frPribor.latitude.Count + 1;
                // Every list in frPribor is read with the same index i, so each must be at least
                // as long as latitude.
                for (int i = 0; i <= frPribor.latitude.Count - 1; i++)
                {
                    // Row numbers shown to the user start at 1, while the marker Tag and list
                    // indexes start at 0.
                    tblSensor.Rows[i].Cells[0].Value = (i + 1).ToString();
                    tblSensor.Rows[i].Cells[1].Value = frPribor.DatesTimes[i].ToString();
                    tblSensor.Rows[i].Cells[2].Value = frPribor.longitude[i].ToString("N6");
                    tblSensor.Rows[i].Cells[3].Value = frPribor.latitude[i].ToString("N6");

                    // Any exception inside a row, such as a shorter sensor list or a missing
                    // marker image, abandons that row's progress update and marker, and the loop
                    // continues with the next row.
                    try
                    {
                        // A slot counts as present when its type list has any element, after which
                        // index i is read from the type, value and status lists of that slot.
                        if (frPribor.TypeSensor1.Count > 0)
                        {
                            ColN = 1;
                            string snameDat = Sensorname(frPribor.TypeSensor1[i]);
                            // An unknown type code yields an empty name, so the column keeps the
                            // header it had before.
                            if (snameDat != "") tblSensor.Columns[4].HeaderText = snameDat;
                            tblSensor.Columns[4].Visible = true;
                            // Negative readings of slot 1 are set to 0 inside
                            // frPribor.ValueSensor1 itself, so later readers of that list see 0;
                            // other slots are not clamped.
                            if (frPribor.ValueSensor1[i] < 0) frPribor.ValueSensor1[i] = 0;

                            tblSensor.Rows[i].Cells[4].Value = frPribor.ValueSensor1[i];
                            // LightGreen, the normal result, matches none of the tests below, so a
                            // normal cell keeps an unset style colour and shows the row default;
                            // only Red, Gray, Yellow and MediumOrchid are written.
                            colorAll = ByteSensorRead(frPribor.TypeSensor1[i], frPribor.ByteSensor1[i]);

                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[4].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[4].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[4].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[4].Style.BackColor = colorAll;
                            }
                        }
                        // Slots 2 to 10 repeat slot 1's steps in columns 5 to 13, without the
                        // clamp to zero.
                        if (frPribor.TypeSensor2.Count > 0)
                        {
                            ColN = 2;
                            string sname = Sensorname(frPribor.TypeSensor2[i]);
                            if (sname != "") tblSensor.Columns[5].HeaderText = sname;
                            tblSensor.Columns[5].Visible = true;
                            tblSensor.Rows[i].Cells[5].Value = frPribor.ValueSensor2[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor2[i], frPribor.ByteSensor2[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[5].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[5].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[5].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[5].Style.BackColor = colorAll;
                            }
                        }
                        if (frPribor.TypeSensor3.Count > 0)
                        {
                            ColN = 3;
                            string sname = Sensorname(frPribor.TypeSensor3[i]);
                            if (sname != "") tblSensor.Columns[6].HeaderText = sname;
                            tblSensor.Columns[6].Visible = true;
                            tblSensor.Rows[i].Cells[6].Value = frPribor.ValueSensor3[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor3[i], frPribor.ByteSensor3[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[6].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[6].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[6].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[6].Style.BackColor = colorAll;
                            }
                        }
                        if (frPribor.TypeSensor4.Count > 0)
                        {
                            ColN = 4;
                            string sname = Sensorname(frPribor.TypeSensor4[i]);
                            if (sname != "") tblSensor.Columns[7].HeaderText = sname;
                            tblSensor.Columns[7].Visible = true;
                            tblSensor.Rows[i].Cells[7].Value = frPribor.ValueSensor4[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor4[i], frPribor.ByteSensor4[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[7].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[7].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[7].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[7].Style.BackColor = colorAll;
                            }
                        }
                        if (frPribor.TypeSensor5.Count > 0)
                        {
                            ColN = 5;
                            string sname = Sensorname(frPribor.TypeSensor5[i]);
                            if (sname != "") tblSensor.Columns[8].HeaderText = sname;
                            tblSensor.Columns[8].Visible = true;
                            tblSensor.Rows[i].Cells[8].Value = frPribor.ValueSensor5[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor5[i], frPribor.ByteSensor5[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[8].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[8].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[8].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[8].Style.BackColor = colorAll;
                            }
                        }
                        if (frPribor.TypeSensor6.Count > 0)
                        {
                            ColN = 6;
                            string sname = Sensorname(frPribor.TypeSensor6[i]);
                            if (sname != "") tblSensor.Columns[9].HeaderText = sname;
                            tblSensor.Columns[9].Visible = true;
                            tblSensor.Rows[i].Cells[9].Value = frPribor.ValueSensor6[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor6[i], frPribor.ByteSensor6[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[9].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[9].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[9].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[9].Style.BackColor = colorAll;
                            }
                        }
                        if (frPribor.TypeSensor7.Count > 0)
                        {
                            ColN = 7;
                            string sname = Sensorname(frPribor.TypeSensor7[i]);
                            if (sname != "") tblSensor.Columns[10].HeaderText = sname;
                            tblSensor.Columns[10].Visible = true;
                            tblSensor.Rows[i].Cells[10].Value = frPribor.ValueSensor7[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor7[i], frPribor.ByteSensor7[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[10].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[10].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[10].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[10].Style.BackColor = colorAll;
                            }
                        }
                        if (frPribor.TypeSensor8.Count > 0)
                        {
                            ColN = 8;
                            string sname = Sensorname(frPribor.TypeSensor8[i]);
                            if (sname != "") tblSensor.Columns[11].HeaderText = sname;
                            tblSensor.Columns[11].Visible = true;
                            tblSensor.Rows[i].Cells[11].Value = frPribor.ValueSensor8[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor8[i], frPribor.ByteSensor8[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[11].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[11].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[11].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[11].Style.BackColor = colorAll;
                            }
                        }
                        if (frPribor.TypeSensor9.Count > 0)
                        {
                            ColN = 9;
                            string sname = Sensorname(frPribor.TypeSensor9[i]);
                            if (sname != "") tblSensor.Columns[12].HeaderText = sname;
                            tblSensor.Columns[12].Visible = true;
                            tblSensor.Rows[i].Cells[12].Value = frPribor.ValueSensor9[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor9[i], frPribor.ByteSensor9[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[12].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[12].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[12].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[12].Style.BackColor = colorAll;
                            }
                        }
                        if (frPribor.TypeSensor10.Count > 0)
                        {
                            ColN = 10;
                            string sname = Sensorname(frPribor.TypeSensor10[i]);
                            if (sname != "") tblSensor.Columns[13].HeaderText = sname;
                            tblSensor.Columns[13].Visible = true;
                            tblSensor.Rows[i].Cells[13].Value = frPribor.ValueSensor10[i];

                            colorAll = ByteSensorRead(frPribor.TypeSensor10[i], frPribor.ByteSensor10[i]);
                            if (colorAll == Color.Red)
                            {
                                tblSensor.Rows[i].Cells[13].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Gray)
                            {
                                tblSensor.Rows[i].Cells[13].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.Yellow)
                            {
                                tblSensor.Rows[i].Cells[13].Style.BackColor = colorAll;
                            }
                            if (colorAll == Color.MediumOrchid)
                            {
                                tblSensor.Rows[i].Cells[13].Style.BackColor = colorAll;
                            }
                        }

                        // Progress advances only for rows that reached this point without an
                        // exception.
                        loadDate.Value = i;

                        // A latitude of exactly 0 is treated as no fix: no marker is drawn and the
                        // whole row is painted light yellow.
                        if (frPribor.latitude[i] != 0)
                        {

                            // Collects the style colours of sensor cells 4 to 4+ColN-1; hidden
                            // slots below ColN contribute an unset colour and so never match.
                            Color[] cellColors = new Color[ColN];
                            for (int j = 0; j <= ColN - 1; j++)
                            {
                                cellColors[j] = tblSensor.Rows[i].Cells[j + 4].Style.BackColor;
                            }

                            // Раскраска
                            if (oldlon != frPribor.longitude[i] || oldlat != (frPribor.latitude[i]))
                            {
                                // A new position clears the red latch. The colour priority is red,
                                // then yellow, then medium orchid (blue image), then green; gray
                                // cells alone fall through to green.
                                marker = false;
                                if (cellColors.Contains(Color.Red))
                                {
                                    MarkerB = Environment.CurrentDirectory + RedM;
                                    oldlon = frPribor.longitude[i];
                                    oldlat = frPribor.latitude[i];
                                }
                                else if (cellColors.Contains(Color.Yellow))
                                {
                                    MarkerB = Environment.CurrentDirectory + YellowM;
                                    oldlon = frPribor.longitude[i];
                                    oldlat = frPribor.latitude[i];
                                }
                                else if (cellColors.Contains(Color.MediumOrchid))
                                {
                                    MarkerB = Environment.CurrentDirectory + BlueM;
                                    oldlon = frPribor.longitude[i];
                                    oldlat = frPribor.latitude[i];
                                }
                                else
                                {
                                    // A green choice leaves oldlon and oldlat unchanged, so the
                                    // next point is still compared with the last coloured
                                    // position.
                                    MarkerB = Environment.CurrentDirectory + GreenM;
                                }
                            }
                            else
                            {
                                // Trace at one position with no earlier colour: point 1 red sets
                                // old to that spot; point 2 red matches it, stays red and sets the
                                // latch; point 3 green then keeps MarkerB red because the latch
                                // skips this block.
                                if (!marker)
                                {
                                    if (cellColors.Contains(Color.Red))
                                    {
                                        MarkerB = Environment.CurrentDirectory + RedM;
                                        marker = true;
                                    }
                                    else if (cellColors.Contains(Color.Yellow))
                                    {
                                        MarkerB = Environment.CurrentDirectory + YellowM;
                                    }
                                    else if (cellColors.Contains(Color.MediumOrchid))
                                    {
                                        MarkerB = Environment.CurrentDirectory + BlueM;
                                    }
                                    else
                                    {
                                        MarkerB = Environment.CurrentDirectory + GreenM;
                                    }
                                }
                            }

                            // The map is re-centred on every plotted point, so after the loop it
                            // shows the last fix with a nonzero latitude.
                            gMapControl1.Position = new PointLatLng(frPribor.latitude[i], frPribor.longitude[i]);

                            // Each point gets its own overlay, so the control holds one overlay
                            // per plotted point and the field keeps only the newest.
                            markers = new GMapOverlay("markers");
                            // The image is loaded from the working directory; if the file is
                            // missing the Bitmap constructor throws, and the row is left without a
                            // marker.
                            mark = new GMap.NET.WindowsForms.Markers.GMarkerGoogle(new PointLatLng(frPribor.latitude[i], frPribor.longitude[i]), new Bitmap(MarkerB));
                            // The row index stored here is how a marker click finds its grid row
                            // and list entries.
                            mark.Tag = i;

                            markers.Markers.Add(mark);
                            gMapControl1.Overlays.Add(markers);
                        }
                        else
                        {
                            tblSensor.Rows[i].DefaultCellStyle.BackColor = Color.LightYellow;
                        }
                    }
                    catch { }
                }

                // Shown after the loop ends, even when some rows were skipped by the per-row
                // catch.
                MessageBox.Show("Построение координат закончено!", "Чтение", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch
            {
                // Reached when no row loop runs at all, for example with an empty latitude list,
                // where a Maximum of -1 is rejected by the progress bar.
                MessageBox.Show("Ошибка. Не могу отобразить.", "Чтение", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
        }

        /// <summary>
        /// Maps a two-character sensor type code to its column header; the three pressure codes
        /// share one label and any other code returns an empty string, which the build takes as
        /// "keep the current header".
        /// </summary>
        private string Sensorname(string Type)
        {
            if (Type == "0B")
                return "Метан, об.д. %";
            else if (Type == "0D")
                return "Двуокись углерода, об.д. %";
            else if (Type == "1C")
                return "Пропан, об.д. %";
            else if (Type == "11")
                return "Давление, кПа";
            else if (Type == "12")
                return "Давление, кПа";
            else if (Type == "13")
                return "Давление, кПа";
            else if (Type == "16")
                return "Кислород, об.д. %";
            else if (Type == "17")
                return "Окись углерода, мг м3";
            else if (Type == "18")
                return "Сероводород, мг м3";
            else return "";

        }

        /// <summary>
        /// Turns a status byte into a cell colour by sensor type, testing conditions in order and
        /// returning on the first match; unknown types, and bytes that match no rule, give
        /// LightGreen.
        /// </summary>
        private Color ByteSensorRead(string Type, byte ByteSensor)
        {
            // 0B - Метан об.д.
            // OD - Двуокись углерода об.д.
            // 1C - Пропан об.д.
            /*                      (Метан, Двуокись углерода, Пропан)
                                    0 бит – 1
                                     1 бит –
                                     2 бит –
                                     3 бит –
                                    4 бит –> МАРКЕР СИРЕНЕВЫЙ
                                    5 бит –> МАРКЕР ЖЕЛТЫЙ
                                    6 бит- > МАРКЕР КРАСНЫЙ
                    */
            if (Type == "0B" || Type == "0D" || Type == "1C")
            {
                // For the three gas types a clear bit 0 means the sensor is off and returns gray
                // before any other bit is looked at; byte 0x00 gives Gray.
                if (!(GetBit(ByteSensor, 0)))
                {
                    return System.Drawing.Color.Gray;
                }

                // Bits 1, 2 or 3 each return red before the threshold bits are considered.
                if (GetBit(ByteSensor, 1))
                {
                    return Color.Red;
                }

                if ((GetBit(ByteSensor, 2) || GetBit(ByteSensor, 3)))
                {
                    return Color.Red;
                }
                // Bits 4 to 6 form a ladder where the highest set bit wins: 0x21 (bits 0 and 5)
                // gives Yellow, 0x11 (bits 0 and 4) gives MediumOrchid, 0x51 (bits 0, 4 and 6)
                // gives Red.
                if ((GetBit(ByteSensor, 4) && (GetBit(ByteSensor, 5) == false) && (GetBit(ByteSensor, 6) == false)))
                {

                    return Color.MediumOrchid;
                }
                else if (GetBit(ByteSensor, 5) && GetBit(ByteSensor, 6) == false)
                {

                    return Color.Yellow;
                }
                else if (GetBit(ByteSensor, 6))
                {

                    return Color.Red;
                }
            }
            //11-12-13 Датчик давления // 
            /*
                                0 бит – 1
                                1 бит –
                                2 бит - Ошибка
                                3 бит –
                                4 бит - ПРЕВЫШ ДИАП
                                5 бит –
                                6 бит –
            -----------------------------------------*/
            else if (Type == "11" || Type == "12" || Type == "13")
            {
                // Pressure types use only bits 0, 2 and 4: off is gray, bit 2 or 4 is red, and
                // anything else falls through to LightGreen.
                if (!(GetBit(ByteSensor, 0)))
                {
                    return System.Drawing.Color.Gray;
                }
                if ((GetBit(ByteSensor, 2)))
                {
                    return Color.Red;
                }
                if ((GetBit(ByteSensor, 4)))
                {
                    return Color.Red;
                }
            }
            // Токсичные газы
            // 16 - Кислород об.д.; 17 - Окись углерода мг м3; 18 - Сероводород мг м3
            else if (Type == "16" || Type == "17" || Type == "18")
            {
                // Toxic-gas types have no gray case; bit 2 counts as red only together with bit 0,
                // so 0x04 alone is not red by this test.
                if ((GetBit(ByteSensor, 2) && (GetBit(ByteSensor, 0))))
                {
                    return Color.Red;
                }
                if ((GetBit(ByteSensor, 3)))
                {
                    return Color.Red;
                }
                // Same highest-bit-wins ladder as the gas types: 0x30 (bits 4 and 5) fails the
                // first test because bit 5 is set, then gives Yellow.
                if ((GetBit(ByteSensor, 4) && (GetBit(ByteSensor, 6) == false) && (GetBit(ByteSensor, 5) == false)))
                {
                    return Color.MediumOrchid;
                }
                else if (GetBit(ByteSensor, 5) && GetBit(ByteSensor, 6) == false)
                {
                    return Color.Yellow;
                }
                else if (GetBit(ByteSensor, 6))
                {
                    return Color.Red;
                }
            }
            // Normal result and the fallback for any type code not listed above.
            return Color.LightGreen;
        }

        // Извлечение значений битов
        public static bool GetBit(byte val, int num)
        {
            // Only bit positions 0 to 7 exist in a byte; any other position throws, which the
            // callers' catch blocks would swallow.
            if (num > 7 || num < 0)
            {
                throw new ArgumentException();
            }
            // Shifts the wanted bit down to position 0 and masks it: for val 0x24 (binary
            // 00100100), num 2 gives 36 >> 2 = 9, and 9 & 1 = 1, so true; num 3 gives 4 & 1 = 0,
            // so false.
            return ((val >> num) & 1) > 0;
        }

        /// <summary>
        /// Opens the detail table for the clicked marker, but only while cl is set by a preceding
        /// map click; errors are swallowed.
        /// </summary>
        private void gMapControl1_OnMarkerClick(GMapMarker item, System.Windows.Forms.MouseEventArgs e)
        {

            try
            {
                if (cl)
                {

                    // The Tag set during the build is the 0-based row index, which is also the
                    // list index into frPribor.
                    int row = Convert.ToInt32(item.Tag);
                    // Selecting the row and moving the current cell to column 0 scrolls the grid
                    // to the clicked point.
                    tblSensor.MultiSelect = true;
                    tblSensor.Rows[row].Selected = true;
                    tblSensor.CurrentCell = tblSensor.Rows[row].Cells[0];



                    // The clicked position and every list from frPribor are handed over by
                    // assignment, so frViewTable reads the same list objects the build filled,
                    // including any clamped slot 1 values.
                    frViewTable.lon = frPribor.longitude[row];
                    frViewTable.lat = frPribor.latitude[row];
                    frViewTable.latitude = frPribor.latitude;
                    frViewTable.longitude = frPribor.longitude;
                    frViewTable.ValueSensor1 = frPribor.ValueSensor1;
                    frViewTable.ValueSensor2 = frPribor.ValueSensor2;
                    frViewTable.ValueSensor3 = frPribor.ValueSensor3;
                    frViewTable.ValueSensor4 = frPribor.ValueSensor4;
                    frViewTable.ValueSensor5 = frPribor.ValueSensor5;
                    frViewTable.ValueSensor6 = frPribor.ValueSensor6;
                    frViewTable.ValueSensor7 = frPribor.ValueSensor7;
                    frViewTable.ValueSensor8 = frPribor.ValueSensor8;
                    frViewTable.ValueSensor9 = frPribor.ValueSensor9;
                    frViewTable.ValueSensor10 = frPribor.ValueSensor10;

                    frViewTable.TypeSensor1 = frPribor.TypeSensor1;
                    frViewTable.TypeSensor2 = frPribor.TypeSensor2;
                    frViewTable.TypeSensor3 = frPribor.TypeSensor3;
                    frViewTable.TypeSensor4 = frPribor.TypeSensor4;
                    frViewTable.TypeSensor5 = frPribor.TypeSensor5;
                    frViewTable.TypeSensor6 = frPribor.TypeSensor6;
                    frViewTable.TypeSensor7 = frPribor.TypeSensor7;
                    frViewTable.TypeSensor8 = frPribor.TypeSensor8;
                    frViewTable.TypeSensor9 = frPribor.TypeSensor9;
                    frViewTable.TypeSensor10 = frPribor.TypeSensor10;

                    frViewTable.ByteSensor1 = frPribor.ByteSensor1;
                    frViewTable.ByteSensor2 = frPribor.ByteSensor2;
                    frViewTable.ByteSensor3 = frPribor.ByteSensor3;
                    frViewTable.ByteSensor4 = frPribor.ByteSensor4;
                    frViewTable.ByteSensor5 = frPribor.ByteSensor5;
                    frViewTable.ByteSensor6 = frPribor.ByteSensor6;
                    frViewTable.ByteSensor7 = frPribor.ByteSensor7;
                    frViewTable.ByteSensor8 = frPribor.ByteSensor8;
                    frViewTable.ByteSensor9 = frPribor.ByteSensor9;
                    frViewTable.ByteSensor10 = frPribor.ByteSensor10;

                    frViewTable.DatesTimes = frPribor.DatesTimes;


                    // Modal, so cl is only reset after the table dialog closes; if an exception
                    // occurs before this, cl stays set.
                    frViewTable.ShowDialog();


                    // Clearing the flag means each further marker click needs another map click
                    // first.
                    cl = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the device dialog modally and enables the build whatever the dialog returned;
        /// frPribor's lists are read only when the build runs.
        /// </summary>
        private void btnLoad_Click(object sender, System.EventArgs e)
        {
            frPribor.ShowDialog();
            btnDrawKorr.Enabled = true;
        }

        /// <summary>
        /// Arms the marker-click handler; the flag stays set until a marker click completes its
        /// dialog.
        /// </summary>
        private void gMapControl1_Click(object sender, System.EventArgs e)
        {
            cl = true;
        }

        /// <summary>
        /// The help file name is relative, so it resolves against the current working directory;
        /// failures to start it are ignored.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                Process.Start("Help FP34.chm");
            }
            catch
            {

            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Выгрузка построенной таблицы в Excel: видимые столбцы, строка заголовков и по строке
            // на каждое показание.
            if (!Exceltru)
            {
                MessageBox.Show("Сначала постройте таблицу.", "Excel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Книга Excel|*.xlsx";
            // Cancelling the save dialog ends the export without creating a workbook.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

            // Only visible columns go out, in their on-screen order, so sensor slots hidden by the
            // build are left out of the file.
            DataGridViewColumn[] columns = tblSensor.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();
            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add("ФП-34");
                // Row 1 of the sheet holds the grid headers, including any sensor names set by the
                // build.
                for (int c = 0; c < columns.Length; c++)
                    sheet.Cell(1, c + 1).SetValue(columns[c].HeaderText);
                // Stops at the grid's trailing new-entry row, so sheet row i + 2 matches grid row
                // i.
                for (int i = 0; i < tblSensor.Rows.Count && !tblSensor.Rows[i].IsNewRow; i++)
                {
                    for (int c = 0; c < columns.Length; c++)
                    {
                        // Each cell becomes invariant-culture text and is stored as a number when
                        // it parses: coordinate text such as 55.751244 becomes a number, while
                        // date text, or a value like 1,234.500000 (Float does not allow group
                        // separators), stays text.
                        string text = Convert.ToString(tblSensor.Rows[i].Cells[columns[c].Index].Value, CultureInfo.InvariantCulture);
                        double number;
                        if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                            sheet.Cell(i + 2, c + 1).SetValue(number);
                        else
                            sheet.Cell(i + 2, c + 1).SetValue(text);
                    }
                }
                workbook.SaveAs(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Centres the map on the clicked row's point with an indicator marker and, for sensor
        /// columns, shows a description of that cell's status byte; any exception, such as a header
        /// click with row index -1 or a click on the new-entry row, is swallowed.
        /// </summary>
        private void tblSensor_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {

                // Maps grid column to sensor slot: column 4 gives slot 1 and column 13 gives slot
                // 10; columns 0 to 3 give 0 or less and show no message.
                int index = e.ColumnIndex - 3;
                int j = e.RowIndex;

                // This local path shadows the MarkerB field, so the build's current marker choice
                // is left untouched.
                string MarkerB = Environment.CurrentDirectory + @"/Marker/IndikMarker.png";
                byte ByteSensor = 0;
                string TypeSensor = "";

                // Only the previous indicator's markers are removed; its overlay stays in the
                // map's overlay list until the next build clears them all.
                if (markers2 != null) markers2.Markers.Clear();

                // The indicator is drawn when either coordinate is nonzero, while the build skips
                // a point whenever its latitude alone is 0.
                if ((frPribor.latitude[j] != 0) || (frPribor.longitude[j] != 0))
                {
                    gMapControl1.Position = new PointLatLng(frPribor.latitude[j], frPribor.longitude[j]);
                    markers2 = new GMapOverlay("markers2");

                    mark2 = new GMap.NET.WindowsForms.Markers.GMarkerGoogle(new PointLatLng(frPribor.latitude[j], frPribor.longitude[j]), new Bitmap(MarkerB));
                    mark2.Tag = j;
                    
                    gMapControl1.Overlays.Add(markers2);
                    markers2.Markers.Add(mark2);
                }
            
                if (index > 0)
                {

                    // Reads the status byte and type of the chosen slot at row j; a slot whose
                    // lists are empty throws here and no message is shown.
                    switch (index)
                    {
                        case 1:
                            ByteSensor = frPribor.ByteSensor1[j];
                            TypeSensor = frPribor.TypeSensor1[j];
                            break;

                        case 2:
                            ByteSensor = frPribor.ByteSensor2[j];
                            TypeSensor = frPribor.TypeSensor2[j];
                            break;
                        case 3:
                            ByteSensor = frPribor.ByteSensor3[j];
                            TypeSensor = frPribor.TypeSensor3[j];
                            break;
                        case 4:
                            ByteSensor = frPribor.ByteSensor4[j];
                            TypeSensor = frPribor.TypeSensor4[j];
                            break;
                        case 5:
                            ByteSensor = frPribor.ByteSensor5[j];
                            TypeSensor = frPribor.TypeSensor5[j];
                            break;
                        case 6:
                            ByteSensor = frPribor.ByteSensor6[j];
                            TypeSensor = frPribor.TypeSensor6[j];
                            break;
                        case 7:
                            ByteSensor = frPribor.ByteSensor7[j];
                            TypeSensor = frPribor.TypeSensor7[j];
                            break;
                        case 8:
                            ByteSensor = frPribor.ByteSensor8[j];
                            TypeSensor = frPribor.TypeSensor8[j];
                            break;
                        case 9:
                            ByteSensor = frPribor.ByteSensor9[j];
                            TypeSensor = frPribor.TypeSensor9[j];
                            break;
                        case 10:
                            ByteSensor = frPribor.ByteSensor10[j];
                            TypeSensor = frPribor.TypeSensor10[j];
                            break;
                    }

                    MessageBox.Show(ShowMesByteSensor(TypeSensor, ByteSensor), "Описание датчика", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
            }
            catch { }
        }

        /// <summary>
        /// Builds a multi-line text from a status byte by type. For gas types bits 0 to 3 each add
        /// either a fault line or an OK line and bits 4 to 6 add threshold lines only when set;
        /// pressure covers bits 0, 2 and 4. Unknown types return an empty string. Example: "0B"
        /// with 0x11 gives sensor on, no link error, no setup error, sensor normal and threshold 1
        /// exceeded.
        /// </summary>
        private string ShowMesByteSensor(string Type, byte ByteSensor)
        {
            string message = "";
            if (Type == "0B" || Type == "0D" || Type == "1C")
            {
                if ((GetBit(ByteSensor, 0) == false))
                {
                    message = message + "Сенсор ВЫКЛЮЧЕН\n";
                }
                else
                {
                    message = message + "Сенсор ВКЛЮЧЕН\n";
                }
                if ((GetBit(ByteSensor, 1)))
                {
                    message = message + "ОШИБКА связи с оптическим датчиком\n";
                }
                else
                {
                    message = message + "ОШИБОК связи не обнаружено\n";
                }
                if ((GetBit(ByteSensor, 2)))
                {
                    message = message + "ОШИБКА настройки\n";
                }
                else
                {
                    message = message + "Ошибок настройки не обнаружено\n";
                }
                if ((GetBit(ByteSensor, 3)))
                {
                    message = message + "АВАРИЯ сенсора\n";
                }
                else
                {
                    message = message + "Сенсор в норме\n";
                }
                if ((GetBit(ByteSensor, 4)))
                {
                    message = message + "Превышен порог 1\n";
                }
                else
                {

                }
                if ((GetBit(ByteSensor, 5)))
                {
                    message = message + "Превышен порог 2\n";
                }
                else
                {
                }
                if ((GetBit(ByteSensor, 6)))
                {
                    message = message + "Превышен порог 3\n";
                }
                else
                {
                }
            }
            ///////////////////////////////////////////////////////////////////
            ///Давление
            if (Type == "11" || Type == "12" || Type == "13")
            {
                // Pressure types report bit 0 as on or off, bit 2 as a setup error and bit 4 as
                // out of range; bits 1, 3, 5 and 6 add nothing.
                if ((GetBit(ByteSensor, 0)))
                {
                    message = message + "Сенсор включен\n";

                }
                else
                {
                    message = message + "Сенсор выключен\n";
                }
                if ((GetBit(ByteSensor, 2)))
                {
                    message = message + "ОШИБКА настройки\n";
                }
                else
                {
                    message = message + "Ошибок настройки не обнаружено\n";
                }

                if ((GetBit(ByteSensor, 4)))
                {
                    message = message + "Превышение диапазона измерений\n";
                }
            }

            //////////////////////////////////////////////////////////////////
            //Окись углерода
            if (Type == "16" || Type == "17" || Type == "18")
            {
                // For toxic-gas types a set bit 0 reports a temperature fault, the opposite sense
                // from the gas and pressure blocks, where a set bit 0 means the sensor is on.
                if ((GetBit(ByteSensor, 0)))
                {
                    message = message + "ОШИБКА термосенсора или выход за диапазон температур\n";

                }
                else
                {
                    message = message + "Температура в норме\n";
                }
                if ((GetBit(ByteSensor, 2)))
                {
                    message = message + "ОШИБКА настройки\n";
                }
                else
                {
                    message = message + "Ошибок настройки не обнаружено\n";
                }
                if ((GetBit(ByteSensor, 3)))
                {
                    message = message + "Превышение порога4 (порог превышения диапазона измерения)\n";
                }
                if ((GetBit(ByteSensor, 4)))
                {
                    message = message + "Превышение порога 1\n";
                }

                if ((GetBit(ByteSensor, 5)))
                {
                    message = message + "Превышение порога 2\n";
                }
                if ((GetBit(ByteSensor, 6)))
                {
                    message = message + "Превышение порога 3\n";
                }


            }
            ////////////////////////////////////////////////////////
            return message;
        }

        /// <summary>
        /// Disposes the component container when it exists and then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /**
         * Необходимо для дизайнера формы - не использовать.
         */
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fp34.Form1));
            this.panel1 = new System.Windows.Forms.Panel();
            this.gMapControl1 = new GMap.NET.WindowsForms.GMapControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tblSensor = new System.Windows.Forms.DataGridView();
            this.loadDate = new System.Windows.Forms.ProgressBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnDrawKorr = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatTim = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Long = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Latit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValS1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblSensor)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.gMapControl1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(651, 607);
            this.panel1.TabIndex = 1;
            // 
            // gMapControl1
            // 
            this.gMapControl1.Bearing = 0F;
            this.gMapControl1.CanDragMap = true;
            this.gMapControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gMapControl1.EmptyTileColor = System.Drawing.Color.Navy;
            this.gMapControl1.GrayScaleMode = false;
            this.gMapControl1.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShowHelperLines;
            this.gMapControl1.LevelsKeepInMemmory = 5;
            this.gMapControl1.Location = new System.Drawing.Point(0, 0);
            this.gMapControl1.MarkersEnabled = true;
            this.gMapControl1.MaxZoom = 18;
            this.gMapControl1.MinZoom = 2;
            this.gMapControl1.MouseWheelZoomEnabled = true;
            this.gMapControl1.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.gMapControl1.Name = "gMapControl1";
            this.gMapControl1.NegativeMode = false;
            this.gMapControl1.PolygonsEnabled = false;
            this.gMapControl1.RetryLoadTile = 0;
            this.gMapControl1.RoutesEnabled = false;
            this.gMapControl1.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.gMapControl1.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.gMapControl1.ShowTileGridLines = false;
            this.gMapControl1.Size = new System.Drawing.Size(651, 607);
            this.gMapControl1.TabIndex = 1;
            this.gMapControl1.Zoom = 7D;
            this.gMapControl1.OnMarkerClick += new GMap.NET.WindowsForms.MarkerClick(this.gMapControl1_OnMarkerClick);
            this.gMapControl1.Click += new System.EventHandler(this.gMapControl1_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.tblSensor);
            this.panel2.Location = new System.Drawing.Point(657, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(508, 607);
            this.panel2.TabIndex = 2;
            // 
            // tblSensor
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGreen;
            this.tblSensor.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.tblSensor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tblSensor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.DatTim,
            this.Long,
            this.Latit,
            this.ValS1,
            this.Column9,
            this.Column18,
            this.Column19,
            this.Column20,
            this.Column21,
            this.Column22,
            this.Column23,
            this.Column24,
            this.Column25});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ScrollBar;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tblSensor.DefaultCellStyle = dataGridViewCellStyle2;
            this.tblSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSensor.Location = new System.Drawing.Point(0, 0);
            this.tblSensor.Name = "tblSensor";
            this.tblSensor.Size = new System.Drawing.Size(508, 607);
            this.tblSensor.TabIndex = 0;
            this.tblSensor.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tblSensor_CellClick);
            // 
            // loadDate
            // 
            this.loadDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loadDate.Location = new System.Drawing.Point(0, 613);
            this.loadDate.Name = "loadDate";
            this.loadDate.Size = new System.Drawing.Size(1283, 23);
            this.loadDate.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.btnHelp);
            this.panel3.Controls.Add(this.btnDrawKorr);
            this.panel3.Controls.Add(this.btnLoad);
            this.panel3.Location = new System.Drawing.Point(1164, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(119, 607);
            this.panel3.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(7, 61);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(105, 24);
            this.button1.TabIndex = 8;
            this.button1.Text = "Excel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Location = new System.Drawing.Point(7, 571);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(105, 33);
            this.btnHelp.TabIndex = 7;
            this.btnHelp.Text = "Помощь";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnDrawKorr
            // 
            this.btnDrawKorr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrawKorr.Location = new System.Drawing.Point(7, 32);
            this.btnDrawKorr.Name = "btnDrawKorr";
            this.btnDrawKorr.Size = new System.Drawing.Size(105, 23);
            this.btnDrawKorr.TabIndex = 6;
            this.btnDrawKorr.Text = "Построить";
            this.btnDrawKorr.UseVisualStyleBackColor = true;
            this.btnDrawKorr.Click += new System.EventHandler(this.btnDrawKorr_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoad.Location = new System.Drawing.Point(7, 3);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(105, 23);
            this.btnLoad.TabIndex = 5;
            this.btnLoad.Text = "Получить данные";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ID.HeaderText = "№";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 43;
            // 
            // DatTim
            // 
            this.DatTim.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DatTim.HeaderText = "Дата и время";
            this.DatTim.Name = "DatTim";
            this.DatTim.ReadOnly = true;
            this.DatTim.Width = 102;
            // 
            // Long
            // 
            this.Long.HeaderText = "Долгота";
            this.Long.Name = "Long";
            // 
            // Latit
            // 
            this.Latit.HeaderText = "Широта";
            this.Latit.Name = "Latit";
            // 
            // ValS1
            // 
            this.ValS1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ValS1.HeaderText = "Значение датчика1";
            this.ValS1.Name = "ValS1";
            this.ValS1.ReadOnly = true;
            this.ValS1.Width = 118;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column9.HeaderText = "Значение датчика2";
            this.Column9.Name = "Column9";
            this.Column9.Width = 118;
            // 
            // Column18
            // 
            this.Column18.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column18.HeaderText = "Значение датчика 3";
            this.Column18.Name = "Column18";
            this.Column18.Width = 121;
            // 
            // Column19
            // 
            this.Column19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column19.HeaderText = "Значение датчика 4";
            this.Column19.Name = "Column19";
            this.Column19.Width = 121;
            // 
            // Column20
            // 
            this.Column20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column20.HeaderText = "Значение датчика 5";
            this.Column20.Name = "Column20";
            this.Column20.Width = 121;
            // 
            // Column21
            // 
            this.Column21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column21.HeaderText = "Значение датчика 6";
            this.Column21.Name = "Column21";
            this.Column21.Width = 121;
            // 
            // Column22
            // 
            this.Column22.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column22.HeaderText = "Значение датчика 7";
            this.Column22.Name = "Column22";
            this.Column22.Width = 121;
            // 
            // Column23
            // 
            this.Column23.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column23.HeaderText = "Значение датчика 8";
            this.Column23.Name = "Column23";
            this.Column23.Width = 121;
            // 
            // Column24
            // 
            this.Column24.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column24.HeaderText = "Значение датчика 9";
            this.Column24.Name = "Column24";
            this.Column24.Width = 121;
            // 
            // Column25
            // 
            this.Column25.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column25.HeaderText = "Значение датчика 10";
            this.Column25.Name = "Column25";
            this.Column25.Width = 115;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1288, 642);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.loadDate);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Программа чтения прибора ФП-34";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tblSensor)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
