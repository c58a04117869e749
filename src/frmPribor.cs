using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using FTD2XX_NET;
using System.IO;

namespace Fp34
{
    public partial class frmPribor : Form
    {

        /// <summary>
        /// Set by GetNumberOfDevices in button1_Click. tblDevise_CellContentClick reuses it to size
        /// its device-list array, so a row click relies on the count from the last refresh.
        /// </summary>
        private uint ftdiDeviceCount = 0;
        /// <summary>
        /// Every FTDI call overwrites this. It is tested only after the device-list fetch in
        /// button1_Click and after OpenBySerialNumber.
        /// </summary>
        private FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;


        /// <summary>
        /// One FTDI handle is shared by every method. tblDevise_CellContentClick closes and reopens
        /// it, and each lost-connection path closes it, so a row must be clicked again before
        /// further requests.
        /// </summary>
        private FTDI myFtdiDevice = new FTDI();
        private FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[]{};

       /// <summary>
       /// Threshold for the short-reply wait loops. They stop as soon as one byte is pending, so
       /// the fixed pauses after each Write and before each Read are what let the rest of a reply
       /// arrive.
       /// </summary>
       private const UInt32 numBytesToRead = 1;
        /// <summary>
        /// Serial number of the device opened from the grid. It is also copied into PapkaName.
        /// </summary>
        string SerialN = "";
        /// <summary>
        /// Poll counter shared by all the wait loops. Each loop resets it before it starts waiting.
        /// </summary>
        int countCloseport = 0;
        /// <summary>
        /// The three journal-size bytes, taken in big-endian order from bytes 4 to 6 of the 0xD5
        /// reply.
        /// </summary>
        byte[] FullSize = new byte[3];
        /// <summary>
        /// Holds the 3 address bytes big-endian from the device reply. readAdres later reuses it
        /// for the little-endian bytes from Int24ToBytes.
        /// </summary>
        byte[] Adress = new byte[3];
        /// <summary>
        /// Journal write address from the 0xD4 reply. readAdres starts reading from here, and
        /// dividing it by 256 gives the record total shown in label5. It stays 0 until a device has
        /// been opened, and then the journal loop in readAdres does not run at all.
        /// </summary>
        int adr = 0;

        /// <summary>
        /// Number of day changes a device read may cross before Parsing sets stopread. The radio
        /// buttons set it, and 0 means no limit.
        /// </summary>
        int NumberDay = 1;
        bool search = false;
        /// <summary>
        /// Day-of-month of the record Parsing compared last. 0 means no record has been seen yet,
        /// and it also makes Parsing take FileName from the next record. Both read buttons reset it
        /// to 0.
        /// </summary>
        int dayFirst = 0;
        /// <summary>
        /// Set by Parsing when the day limit is reached. It ends both loops in readAdres, keeps
        /// Parsing from storing that record, and drops the last entry of data when the file is
        /// written.
        /// </summary>
        bool stopread = false;
        /// <summary>
        /// Counts the day-of-month changes that Parsing sees during a device read. It is compared
        /// against NumberDay.
        /// </summary>
        int countDay = 0;
        /// <summary>
        /// Folder name, relative to the current directory, for the output file. The row click sets
        /// it to the opened device's serial number.
        /// </summary>
        string PapkaName = "";
        /// <summary>
        /// Date fields (parameters 3, 4 and 5, joined with '_') of the first record Parsing sees
        /// after a reset. They form the first half of the output file name.
        /// </summary>
        string FileName = "";
        /// <summary>
        /// Date fields of the last record whose timestamp parsed. They form the second half of the
        /// output file name.
        /// </summary>
        string FileNameLast = "";
        /// <summary>
        /// True while a saved text file is being loaded. Parsing then skips the day-change check,
        /// so the whole file is parsed.
        /// </summary>
        bool open = false;

        /// <summary>
        /// Raw bytes of each record cut from the device blocks, kept in the order they were cut.
        /// readAdres writes them to the output file afterward.
        /// </summary>
        List<byte[]> data = new List<byte[]>();
        List<byte[]> Formatdata = new List<byte[]>();
        /// <summary>
        /// Receives the hex address of each block whose record scan ran out of "FP34" markers.
        /// </summary>
        List<string> FormatAdress = new List<string>();

        /// <summary>
        /// Shared by every wait loop. It also sets the size of each read buffer, so it must hold
        /// the pending count when Read is called.
        /// </summary>
        uint numBytesAvailable = 0;
        uint numBytesRead = 0;
        /// <summary>
        /// Receives the byte count from each Write. Several methods reset it to 0 before sending.
        /// </summary>
        uint NumBytesWriten = 8;

        /// <summary>
        /// Decimal degrees converted by Parsing from the NMEA-style fields. latitude, longitude and
        /// DatesTimes are appended separately, so they line up index by index only when every field
        /// of each record parses.
        /// </summary>
        public List<double> latitude = new List<double>();
        public List<double> longitude = new List<double>();
        public List<DateTime> DatesTimes = new List<DateTime>();

        /// <summary>
        /// Sensor N comes from split field 12+N. For each sensor the lists hold the two-character
        /// type code, the connection character, the byte from characters 3 and 4, and the scaled
        /// value. Entries are added only when that field is present and long enough, so a sensor's
        /// lists can be shorter than DatesTimes.
        /// </summary>
        public List<string> TypeSensor1 = new List<string>();
        public List<string> ConnectSensor1 = new List<string>();
        public List<double> ValueSensor1 = new List<double>();
        public List<byte> ByteSensor1 = new List<byte>();
     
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

        public frmPribor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the attached FTDI devices in the grid, one row per device. The grid has no other
        /// source of rows.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {      
                search = false;
                // Animates the progress bar through 101 steps of 20 ms each, about 2 s, before any
                // device is queried. The UI thread is blocked during that time.
                progressUpdate.Value = 0;
                if (!search)
           {
                for (int i = 0; i <= 100; i++)
                {
                    progressUpdate.Value = i;
                    System.Threading.Thread.Sleep(20);
                }
    
               
               // The count is read into the field that the row-click handler uses later.
               ftStatus = myFtdiDevice.GetNumberOfDevices(ref ftdiDeviceCount);
                if (ftdiDeviceCount == 0)
            {
                // With no device attached, the grid and the status labels are cleared, so no stale
                // row can be clicked.
                myFtdiDevice.Close();
                search = true;
                System.Windows.Forms.MessageBox.Show("Прибор не обнаружен!", "Соединение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                tblDevise.Rows.Clear();
                label2.Text = "Размер журнала: 0x ";
                label3.Text = "Текущий адрес журнала: 0x ";
                label4.Text = "Всего записей: ";
                label5.Text = "Считано записей: ";
                return;

            }
            
            
                    // Array sized to the count just read. GetDeviceList fills one node per device.
                    FTDI.FT_DEVICE_INFO_NODE[] d = new FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];
             
                    ftStatus = myFtdiDevice.GetDeviceList(d);

                    if (ftStatus == FTDI.FT_STATUS.FT_OK)
                    {
                        // The row count is set before the cells are written, because the grid does
                        // not let users add rows and indexing past the last row would throw.
                        tblDevise.RowCount = (int)ftdiDeviceCount;
 
                        for (UInt32 i = 0; i < ftdiDeviceCount; i++)
                        {


                            // The first column shows a 1-based position. The row index itself, not
                            // this text, is what the row-click handler uses.
                            tblDevise.Rows[(int)i].Cells[0].Value =
                              (i + 1).ToString();
 
                             // Type gets the enum name of the chip type. ID is formatted in
                             // lowercase hex with no padding; for example, 0x1A2B shows as 1a2b.
                             tblDevise.Rows[(int)i].Cells[1].Value =
                            d[i].Type.ToString();
                            // ID
                            tblDevise.Rows[(int)i].Cells[2].Value =
                            String.Format("{0:x}", d[i].ID);

                            // Serial Number
                            tblDevise.Rows[(int)i].Cells[3].Value =
                            d[i].SerialNumber.ToString();
                             tblDevise.Rows[(int)i].Cells[4].Value =
                            d[i].Description.ToString();

                          
                        }


                        search = true;    
 
                    }

            }
        }

        /// <summary>
        /// Checking radioButton1 raises its CheckedChanged handler, which disables the day spinner
        /// and sets NumberDay to 1. A one-day limit is therefore the default for device reads.
        /// </summary>
        private void frmPribor_Load(object sender, EventArgs e)
        {
            search = false;
       
            radioButton1.Checked = true;
            progressUpdate.Value = 0;
            numericUpDown1.Enabled = false;
            dayFirst = 0;
            stopread = false;
        }

        /// <summary>
        /// Opens the device in the clicked row, sets its line parameters, and sends three requests
        /// in order: clock, journal size and current journal address. The address it stores in adr
        /// is where btnReadJoutnal_Click later starts reading.
        /// </summary>
        private void tblDevise_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowselected = e.RowIndex;
      
          // The device list is fetched again and indexed by the row number. This assumes the list
          // still has the same order as when button1_Click filled the grid.
          FTDI.FT_DEVICE_INFO_NODE[] device = new FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];
          
            ftStatus = myFtdiDevice.GetDeviceList(device);
            SerialN = device[rowselected].SerialNumber;
            // Closing first lets the single handle move to whichever device was clicked, even if
            // another one was already open.
            myFtdiDevice.Close();
           ftStatus = myFtdiDevice.OpenBySerialNumber(SerialN);

            // The output folder name is set even when the open fails below.
            PapkaName = SerialN;
          
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                System.Windows.Forms.MessageBox.Show("Не могу открыть прибор (error " + ftStatus.ToString() + ")", "Соединение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                myFtdiDevice.Close();

            }
            else {

                // Read and write timeouts are 100 ms each. The line runs at 250000 baud with 8
                // data bits, 2 stop bits and no parity.
                ftStatus = myFtdiDevice.SetTimeouts(100, 100);
                ftStatus = myFtdiDevice.SetBaudRate(250000);
                ftStatus = myFtdiDevice.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_2, FTDI.FT_PARITY.FT_PARITY_NONE);

                //запрашиваем дату и время прибора
                //****************************************************************************************************************************
                byte[] send = new byte[8];

                // Request frame layout: byte 0 is always 0x80, byte 1 is the command, bytes 2 to 6
                // are parameters, and byte 7 is the checksum.
                send[0] = 0x80;
                send[1] = 0xD2;
                send[2] = 0x00;
                send[3] = 0x00;
                send[4] = 0x00;
                send[5] = 0x00;
                send[6] = 0x00;
                // XOR of bytes 0 to 6. send[7] is still 0 when this line reads it, so including it
                // does not change the result. For this frame, 0x80 ^ 0xD2 = 0x52.
                send[7] = (byte)(send[1] ^ send[2] ^ send[3] ^ send[4] ^ send[5] ^ send[6] ^ send[7] ^ send[0]);

                // The 100 ms pause after Write gives the device time to start replying before
                // polling begins.
                ftStatus = myFtdiDevice.Write(send, 8, ref NumBytesWriten);
                System.Threading.Thread.Sleep(100);
                //ожидания ответа от прибора
                numBytesAvailable = 0;
                countCloseport = 0;
                // Polls about every 10 ms, giving up after 200 polls, about 2 s. countCloseport is
                // reset before each request's wait, so earlier polls do not count toward this limit.
                while (numBytesAvailable < numBytesToRead)
                {
                    ftStatus = myFtdiDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    System.Threading.Thread.Sleep(10);
                    countCloseport++;
                    if (countCloseport > 200)
                    {
                        countCloseport = 0;

                        System.Windows.Forms.MessageBox.Show("Связь потеряна!", "Соединение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        myFtdiDevice.Close();
                        return;
                    }
                }

                numBytesRead = 0;
                // The buffer is sized from the pending count at the moment the loop ended.
                byte[] dataRead = new byte[numBytesAvailable];
                //забираем ответ
                ftStatus = myFtdiDevice.Read(dataRead, numBytesAvailable, ref numBytesRead);
                System.Threading.Thread.Sleep(100);

                // Bytes 3 to 6 of the reply are a big-endian count of seconds since 2010-01-01
                // 00:00:00. For example, 00 01 51 80 is 86400, which shows as 02/01/2010 00:00:00.
                // The reply must be at least 7 bytes long.
                int timeC = BytesToInt32(dataRead[3], dataRead[4], dataRead[5], dataRead[6]);
                string dates;
                DateTime dt = new DateTime(2010, 1, 1, 0, 0, 0, 0);
                dt = dt.AddSeconds(timeC);
                // In a custom format string, '/' is replaced by the current culture's date
                // separator, so the text shown depends on the system locale.
                dates = dt.ToString("dd/MM/yyyy HH:mm:ss");
                label1.Text = "Текущая дата прибора " + dates;
                //****************************************************************************************************************************
                System.Threading.Thread.Sleep(100);
                NumBytesWriten = 0;
                //запрашиваем размер памяти
                //****************************************************************************************************************************
                send = new byte[8];

                send[0] = 0x80;
                // Journal-size request. Its checksum is 0x80 ^ 0xD5 = 0x55.
                send[1] = 0xD5;
                send[2] = 0x00;
                send[3] = 0x00;
                send[4] = 0x00;
                send[5] = 0x00;
                send[6] = 0x00;
                send[7] = (byte)(send[1] ^ send[2] ^ send[3] ^ send[4] ^ send[5] ^ send[6] ^ send[7] ^ send[0]);

                ftStatus = myFtdiDevice.Write(send, 8, ref NumBytesWriten);
                System.Threading.Thread.Sleep(100);
                //ожидания ответа от прибора
                numBytesAvailable = 0;
                countCloseport = 0;
                while (numBytesAvailable < numBytesToRead)
                {
                    ftStatus = myFtdiDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    System.Threading.Thread.Sleep(10);
                    countCloseport++;
                    if (countCloseport > 200)
                    {
                        countCloseport = 0;

                        System.Windows.Forms.MessageBox.Show("Связь потеряна!", "Соединение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        myFtdiDevice.Close();
                        return;
                    }
                }
                System.Threading.Thread.Sleep(100);
                //забираем ответ
                numBytesRead = 0;
                dataRead = new byte[numBytesAvailable];
                ftStatus = myFtdiDevice.Read(dataRead, numBytesAvailable, ref numBytesRead);
                System.Threading.Thread.Sleep(100);

                // The size occupies reply bytes 4 to 6, the same slots that the address reply
                // uses.
                FullSize[0] = dataRead[4];
                FullSize[1] = dataRead[5];
                FullSize[2] = dataRead[6];

                //****************************************************************************************************************************
                label2.Text = "Размер журнала: 0x" +  BytesToInt24(dataRead[4], dataRead[5], dataRead[6]).ToString("X");
                System.Threading.Thread.Sleep(100);
                NumBytesWriten = 0;
                //запрашиваем адрес, на котором остановилась запись
                //****************************************************************************************************************************
                send = new byte[8];

                send[0] = 0x80;
                // Current-address request. Its checksum is 0x80 ^ 0xD4 = 0x54.
                send[1] = 0xD4;
                send[2] = 0x00;
                send[3] = 0x00;
                send[4] = 0x00;
                send[5] = 0x00;
                send[6] = 0x00;
                send[7] = (byte)(send[1] ^ send[2] ^ send[3] ^ send[4] ^ send[5] ^ send[6] ^ send[7] ^ send[0]);

                ftStatus = myFtdiDevice.Write(send, 8, ref NumBytesWriten);
                System.Threading.Thread.Sleep(100);
                //ожидания ответа от прибора
                numBytesAvailable = 0;
                countCloseport = 0;
                while (numBytesAvailable < numBytesToRead)
                {
                    ftStatus = myFtdiDevice.GetRxBytesAvailable(ref numBytesAvailable);
                    System.Threading.Thread.Sleep(10);
                    countCloseport++;
                    if (countCloseport > 200)
                    {
                        countCloseport = 0;

                        System.Windows.Forms.MessageBox.Show("Связь потеряна!", "Соединение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        myFtdiDevice.Close();
                        return;
                    }
                }
                //забираем ответ
                numBytesRead = 0;
                dataRead = new byte[numBytesAvailable];
                ftStatus = myFtdiDevice.Read(dataRead, numBytesAvailable, ref numBytesRead);
                System.Threading.Thread.Sleep(100);

                Adress[0] = dataRead[4];
                Adress[1] = dataRead[5];
                Adress[2] = dataRead[6];
                // Big-endian 24-bit address. For example, 01 23 00 gives 0x012300, which is 74496.
                adr = BytesToInt24(Adress[0], Adress[1], Adress[2]);
                //****************************************************************************************************************************
                label3.Text = "Текущий адрес журнала: 0x" + adr.ToString("X");
                // Records occupy 256-byte slots, so 74496 / 256 = 291. Integer division drops any
                // partial slot.
                label5.Text = "Всего записей: " + (adr / 256).ToString();
              
                //***************************************************************************************************************************

            }

        }

        /// <summary>
        /// Sends two 0xD0 requests, one with parameter byte 3 at 0 and one at 1, and discards both
        /// replies. It then downloads the journal with readAdres starting from adr. Before that it
        /// clears every result list and resets the day counters, so each read starts from scratch.
        /// </summary>
        private void btnReadJoutnal_Click(object sender, EventArgs e)
        {
            // Resetting dayFirst to 0 makes Parsing take a new FileName from the first record of
            // this read. Resetting countDay restarts the day limit.
            stopread = false;
            dayFirst = 0;
            NumBytesWriten = 0;
            countDay = 0;
            data.Clear();
            Formatdata.Clear();

            latitude.Clear();
            longitude.Clear();
            DatesTimes.Clear();

            TypeSensor1.Clear();
            ConnectSensor1.Clear();
            ValueSensor1.Clear();
            ByteSensor1.Clear();
            
            TypeSensor2.Clear();
            ConnectSensor2.Clear();
            ValueSensor2.Clear();
            ByteSensor2.Clear();

            TypeSensor3.Clear();
            ConnectSensor3.Clear();
            ValueSensor3.Clear();
            ByteSensor3.Clear();
            TypeSensor4.Clear();
            ConnectSensor4.Clear();
            ValueSensor4.Clear();
            ByteSensor4.Clear();
            TypeSensor5.Clear();
            ConnectSensor5.Clear();
            ValueSensor5.Clear();
            ByteSensor5.Clear();
            TypeSensor6.Clear();
            ConnectSensor6.Clear();
            ValueSensor6.Clear();
            ByteSensor6.Clear();
            TypeSensor7.Clear();
            ConnectSensor7.Clear();
            ValueSensor7.Clear();
            ByteSensor7.Clear();
            TypeSensor8.Clear();
            ConnectSensor8.Clear();
            ValueSensor8.Clear();
            ByteSensor8.Clear();
            TypeSensor9.Clear();
            ConnectSensor9.Clear();
            ValueSensor9.Clear();
            ByteSensor9.Clear();
            TypeSensor10.Clear();
            ConnectSensor10.Clear();
            ValueSensor10.Clear();
            ByteSensor10.Clear();

           
            try { 
           
             // Turns the day-change limit in Parsing back on after a file load.
             open = false;
          
            //переключаемся в открытие файла для выгрузки на ПК
            //****************************************************************************************************************************
            byte[] send = new byte[8];

            send[0] = 0x80;
            // 0xD0 with all parameters zero. Its checksum is 0x80 ^ 0xD0 = 0x50.
            send[1] = 0xD0;
            send[2] = 0x00;
            send[3] = 0x00;
            send[4] = 0x00;
            send[5] = 0x00;
            send[6] = 0x00;
            send[7] = (byte)(send[1] ^ send[2] ^ send[3] ^send[4] ^ send[5] ^ send[6] ^ send[7] ^ send[0]);

            ftStatus = myFtdiDevice.Write(send, 8, ref NumBytesWriten);
            System.Threading.Thread.Sleep(100);
            //ожидания ответа от прибора
            numBytesAvailable = 0;
            countCloseport = 0;
            while (numBytesAvailable < numBytesToRead)
            {
                ftStatus = myFtdiDevice.GetRxBytesAvailable(ref numBytesAvailable);
                System.Threading.Thread.Sleep(10);
                countCloseport++;
                if (countCloseport > 200)
                {
                    countCloseport = 0;

                    System.Windows.Forms.MessageBox.Show("Связь потеряна!", "Соединение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    myFtdiDevice.Close();
                    // A lost connection here returns from the whole handler, so readAdres is not
                    // called.
                    return;
                }
            }

            byte[] dataRead = new byte[numBytesAvailable];
            numBytesRead = 0;
            //забираем ответ
            ftStatus = myFtdiDevice.Read(dataRead, numBytesAvailable, ref numBytesRead);
            System.Threading.Thread.Sleep(10);
            //****************************************************************************************************************************

            //переключаемся в чтение открытого файла для выгрузки на ПК
            //****************************************************************************************************************************
            send = new byte[8];

            send[0] = 0x80;
            send[1] = 0xD0;
            send[2] = 0x00;
            // Same command with parameter byte 3 set to 1. The checksum becomes 0x51.
            send[3] = 0x01;
            send[4] = 0x00;
            send[5] = 0x00;
            send[6] = 0x00;
            send[7] = (byte)(send[1] ^ send[2] ^ send[3] ^ send[4] ^ send[5] ^ send[6] ^ send[7] ^ send[0]);

            ftStatus = myFtdiDevice.Write(send, 8, ref NumBytesWriten);
            System.Threading.Thread.Sleep(100);
            //ожидания ответа от прибора
            numBytesAvailable = 0;
            countCloseport = 0;
            while (numBytesAvailable < numBytesToRead)
            {
                ftStatus = myFtdiDevice.GetRxBytesAvailable(ref numBytesAvailable);
                System.Threading.Thread.Sleep(10);
                countCloseport++;
                if (countCloseport > 200)
                {
                    countCloseport = 0;

                    System.Windows.Forms.MessageBox.Show("Связь потеряна!", "Соединение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    myFtdiDevice.Close();
                    return;
                }
            }

            dataRead = new byte[numBytesAvailable];
            numBytesRead = 0;
            //забираем ответ
            ftStatus = myFtdiDevice.Read(dataRead, numBytesAvailable, ref numBytesRead);
            System.Threading.Thread.Sleep(10);
            //****************************************************************************************************************************
      
             } catch (Exception er) { System.Windows.Forms.MessageBox.Show(er.Message); }
            // This runs even when the first block threw an exception, because that exception was
            // caught and only shown.
            try{
                //читаем каждый адрес записи

                readAdres(adr);
            }catch (Exception er) { System.Windows.Forms.MessageBox.Show(er.Message); }

        }
        /// <summary>
        /// Big-endian join of four bytes. A first byte of 0x80 or more sets the sign bit, so the
        /// result is negative.
        /// </summary>
        private int BytesToInt32(byte a1, byte a2, byte a3, byte a4)
        {
            return (a1 << 24) + (a2 << 16) + (a3 << 8) + (a4 << 0);
        }
        /// <summary>
        /// Big-endian join of three bytes, giving 0 to 0xFFFFFF. It is always non-negative.
        /// </summary>
        private int BytesToInt24(byte a1, byte a2, byte a3)
        {
            return  (a1 << 16) + (a2 << 8) + (a3 << 0);
        }
        /// <summary>
        /// Big-endian join of two bytes, returned as an int from 0 to 65535.
        /// </summary>
        private int BytesToUInt16(byte a1, byte a2)
        {
            return (a1 << 8) + (a2 << 0);
        }
        /// <summary>
        /// Signed big-endian join. For example, FF 38 gives 65336, and the unchecked cast wraps it
        /// to -200.
        /// </summary>
        private short BytesToInt16(byte a1, byte a2)
        {
            return unchecked((short)((a1 << 8) + (a2 << 0)));
        }
        /// <summary>
        /// Little-endian split: b[0] is the lowest byte. For example, 0x012300 gives {0x00, 0x23,
        /// 0x01}. Bits above 24 are dropped, and readAdres sends the bytes in reverse order so they
        /// go out big-endian.
        /// </summary>
        private byte[] Int24ToBytes(int a){
            byte[] b = new byte[3];

            b[0] = (byte)(a >> 0);
            b[1] = (byte)(a >> 8);
            b[2] = (byte)(a >> 16);
            return b;        
        }

        /// <summary>
        /// Loads a saved text file line by line through Parsing. With open set to true there is no
        /// day limit and no device traffic.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string file = "";
             open = true;
             stopread = false;
            dayFirst = 0;
         
        
            NumBytesWriten = 0;
            countDay = 0;
            data.Clear();
            Formatdata.Clear();
            latitude.Clear();
            longitude.Clear();
            DatesTimes.Clear();
     
            TypeSensor1.Clear();
            ConnectSensor1.Clear();
            ValueSensor1.Clear();
          
            ByteSensor1.Clear();
           
            TypeSensor2.Clear();
            ConnectSensor2.Clear();
            ValueSensor2.Clear();
           
            ByteSensor2.Clear();

            TypeSensor3.Clear();
            ConnectSensor3.Clear();
            ValueSensor3.Clear();
           
            ByteSensor3.Clear();
            TypeSensor4.Clear();
            ConnectSensor4.Clear();
            ValueSensor4.Clear();
           
            ByteSensor4.Clear();
            TypeSensor5.Clear();
            ConnectSensor5.Clear();
            ValueSensor5.Clear();
       
            ByteSensor5.Clear();
            TypeSensor6.Clear();
            ConnectSensor6.Clear();
            ValueSensor6.Clear();
       
            ByteSensor6.Clear();
            TypeSensor7.Clear();
            ConnectSensor7.Clear();
            ValueSensor7.Clear();
            
            ByteSensor7.Clear();
            TypeSensor8.Clear();
            ConnectSensor8.Clear();
            ValueSensor8.Clear();
            
            ByteSensor8.Clear();
            TypeSensor9.Clear();
            ConnectSensor9.Clear();
            ValueSensor9.Clear();
            
            ByteSensor9.Clear();
            TypeSensor10.Clear();
            ConnectSensor10.Clear();
            ValueSensor10.Clear();
          
            ByteSensor10.Clear();
      
            // The dialog starts in the current directory, which is also where readAdres creates
            // its serial-number folders.
            openFileDialog1.InitialDirectory = Environment.CurrentDirectory;
            // If the dialog is cancelled, file stays empty and nothing is loaded, although the
            // lists have already been cleared.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
              file = openFileDialog1.FileName;
            }
            try {
                if (file != "")
                {

                    byte[] fileBuf;
                    // Line buffer of 256 bytes. A line longer than that runs past the end, throws,
                    // and the catch below ends the load at that point.
                    byte[] buf = new byte[256];
                    int count = 0;
                    int title = 0;
                    using (FileStream fs = File.OpenRead(file))
                    {
                        fileBuf = new byte[fs.Length];
                        fs.Read(fileBuf, 0, fileBuf.Length);
                    }
                    // Only text ending in a 0x0A byte is parsed, so a final line with no trailing
                    // newline is ignored.
                    for (int i = 0; i <= fileBuf.Length - 1; i++)
                    {
                        buf[count] = fileBuf[i];
                            //проверка байта на том что это конец строки
                            if (fileBuf[i] == 0x0A)
                            {
                        
                                // Set to -1 so that the count++ below makes the next line start at
                                // index 0.
                                count = -1;
                                title++;
                                // Decodes the whole buffer, including the zero bytes left in
                                // unused slots. Parsing trims those, and bytes above 0x7F become
                                // '?'.
                                string a = Encoding.ASCII.GetString(buf);
                                // A fresh zeroed buffer of the same size, since ASCII decodes one
                                // character per byte. This keeps the tail of a longer earlier line
                                // out of the next one.
                                buf = new byte[a.Length];
                                //метод парсинга строк
                                Parsing(a);
                                
                                // title counts every newline-ended line, including lines that
                                // Parsing rejected.
                                label4.Text = "Считанно записей: " + title.ToString();
                                    

                            }
                            count++;
                    }
                    MessageBox.Show("Загрузка данных из файла закончена.", "Чтение файла", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);




                }
            }catch (Exception er) { System.Windows.Forms.MessageBox.Show(er.Message); }
        }
        /// <summary>
        /// Reads the journal in blocks from address adrr down to 0. Each block is requested with an
        /// 0xD1 frame and waited for, then its "FP34" records are cut out newest first, stored in
        /// data and parsed. The read ends at address 0, when stopread is set, or on a lost
        /// connection. The collected records are then written to
        /// PapkaName\FileName-FileNameLast.txt under the current directory; the lost-connection
        /// path returns before this write.
        /// </summary>
        void readAdres(int adrr)
        {

            int count = 0;
            byte[] Buff;
            byte speedread = 0;
            int pageTimeout = 0;
            // A relative path, so the folder is created under the current directory.
            DirectoryInfo dirInfo = new DirectoryInfo(PapkaName);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }
            //получаем макс кол-во пакетов
            speedread = Convert.ToByte(numSpeedRead.Value);
            
            // The pause per page of each request, in milliseconds. The spinner allows 12 to 100.
            pageTimeout = Convert.ToInt16(numTimeout.Value);
            // Marks that the block request has already been clamped at address 0.
            bool last = false;
           
            try
            {
                //читаем пока не прочитаем до нуля
                while ((adrr > 0) && (stopread == false))
                {
                 
                    //уменьшаем итоговый адрес на выбранное кол-во пакетов 
                    adrr = adrr - (256 * (speedread));
                    //если выходим за 0, то уменьшаем кол-во отправляемых запросов и выставляем 0
                    if ((adrr < 0) && (last == false))
                    {
                        // Shrinks the page count by the overshoot, rounded down. For example,
                        // starting from 74496 with 100 pages gives 48896, then 23296, then -2304;
                        // 2304 / 256 = 9, so 91 pages are requested from address 0. Since 91 * 256
                        // = 23296, exactly the remaining part is covered.
                        speedread = Convert.ToByte(speedread - (adrr * (-1) / 256));
                        adrr = 0;
                        last = true;
                    }
                    //параметр какой адрес читать со смещением на разряд
                    Adress = Int24ToBytes(adrr);
                    // Adress now holds little-endian bytes, unlike the big-endian bytes stored in
                    // tblDevise_CellContentClick.
                    NumBytesWriten = 0;
                    byte[] send = new byte[8];

                    // Parameter byte 3 carries the page count, and bytes 4 to 6 carry the block
                    // start address, high byte first.
                    send[0] = 0x80;
                    send[1] = 0xD1;
                    send[2] = 0x00;
                    send[3] = speedread; //максимаьное кол-во пакетов 
                    send[4] = Adress[2];
                    send[5] = Adress[1];
                    send[6] = Adress[0]; 
                    send[7] = (byte)(send[1] ^ send[2] ^ send[3] ^ send[4] ^ send[5] ^ send[6] ^ send[7] ^ send[0]);

                    //записываеv адрес который нужно прочитать
                    ftStatus = myFtdiDevice.Write(send, 8, ref NumBytesWriten);
                    // After the fixed 15 ms, multi-page requests wait pages * pageTimeout more.
                    // For example, 100 pages at 14 ms adds 1400 ms before polling starts.
                    System.Threading.Thread.Sleep(15);
                    //задержка на каждый запрос

                    if (speedread > 1)
                        System.Threading.Thread.Sleep(speedread * pageTimeout);


                    //ожидания ответа от прибора
                    numBytesAvailable = 0;
                    countCloseport = 0;
                    // Counts the retries that found exactly 8 bytes pending.
                    int fin = 0;
                    // The wait target is 255 bytes per page, not the 256-byte page size used for
                    // addresses.
                    while (numBytesAvailable < (speedread * 255) )
                    {
                        //задрежка на таймаут
                        System.Threading.Thread.Sleep(50);
                        ftStatus = myFtdiDevice.GetRxBytesAvailable(ref numBytesAvailable);
                        // Only short polls are counted, so the count measures time spent waiting
                        // without a full reply.
                        if (numBytesAvailable < speedread * 255) countCloseport++;
                        
                        if (numBytesAvailable < speedread * 255 && countCloseport % 100 == 0)
                        {
                            // Exactly 8 bytes pending at a retry counts toward giving up and starts
                            // the polls over. After more than 20 such retries, the wait is ended by
                            // faking the full count.
                            if (numBytesAvailable == 8)
                            {
                                fin++;
                                countCloseport = 0;
                                if (fin > 20)
                                {
                                    // Ends the wait by pretending the full count arrived. Read
                                    // then asks for that many bytes, even though fewer may
                                    // actually be pending.
                                    numBytesAvailable = Convert.ToUInt32(speedread * 255);
                                }
                            
                            }
                            //повторяем запрос
                            send = new byte[8];

                            send[0] = 0x80;
                            send[1] = 0xD1;
                            send[2] = 0x00;
                            send[3] = speedread;
                            send[4] = Adress[2];
                            send[5] = Adress[1];
                            send[6] = Adress[0];
                            send[7] = (byte)(send[1] ^ send[2] ^ send[3] ^ send[4] ^ send[5] ^ send[6] ^ send[7] ^ send[0]);

                            // The retry resends the same frame, including the same page count and
                            // address.
                            ftStatus = myFtdiDevice.Write(send, 8, ref NumBytesWriten);
                            // A retry is sent every 100 polls of at least 50 ms, so about 5 s pass
                            // between retries, plus speedread * pageTimeout ms.
                            System.Threading.Thread.Sleep(speedread * pageTimeout);

                        }

                        // Without any reply the third retry goes unanswered too, and the wait
                        // gives up after 300 polls.
                        if (countCloseport > 300)
                        {
                            countCloseport = 0;

                            System.Windows.Forms.MessageBox.Show("Связь потеряна, ответ на чтение!", "ответ на чтение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            // Returning here also skips the file write at the end of this method.
                            myFtdiDevice.Close();
                            return;
                        }
                    }
                    
                    string buff = "";

                    // Sized from the pending count, or from the forced count after more than 20
                    // retries.
                    Buff = new byte[numBytesAvailable];
                    
                    //забираем ответ
                    byte[] outbuf = new byte[numBytesAvailable - 8];
                    // The copy below drops 7 bytes at each end of the reply. For n bytes it copies
                    // indexes 7 to n-8, which is n-14 bytes, so the last 6 slots of outbuf stay
                    // zero.
                    numBytesRead = 0;
                    ftStatus = myFtdiDevice.Read(Buff, numBytesAvailable, ref numBytesRead);
                    //перезаписываем в новый массив ответ

                    int i1 = 0;
                    for (int i = 7; i <= numBytesAvailable - 8; i++)
                    {
                        outbuf[i1] = Buff[i];
                        i1++;
                    }

                    int pos_start = 0;
                    int pos_end = 0;
                    int len = 0;
                    int lenall = 0;
                    lenall = outbuf.Length;
                    // Zero bytes become '\0' characters, and bytes above 0x7F become '?'.
                    buff = Encoding.ASCII.GetString(outbuf);


                    //вырезаем строки выделяя длину и смещение
                    while ((lenall > 0) && (stopread == false))
                    {
                        // Both searches take the last match, so records are cut from the end of
                        // the block backward, one per pass.
                        pos_start = buff.LastIndexOf("FP34");
                        pos_end = buff.LastIndexOf("\r\n");

                        // The length includes the 2-byte CRLF. For example, a marker at 100 and a
                        // CRLF at 180 give 82 characters.
                        len = pos_end - pos_start + 2;
                        // No marker in the rest of the block, or a CRLF before the marker, ends
                        // the scan of this block.
                        if ((len > 0) && (pos_start >= 0))
                        {
                            // Lets the form repaint the record counter and handle input while the
                            // read blocks the UI thread.
                            System.Windows.Forms.Application.DoEvents();
                            string a = buff.Substring(pos_start, len);
                            // Re-encoding the ASCII-decoded text as UTF-8 gives the same single
                            // bytes, so the file keeps the record as it was received, apart from
                            // '?' replacements.
                            Buff = Encoding.UTF8.GetBytes(a);
                            data.Add(Buff);
                            
                            //передаем на парсинг
                            Parsing(a);

                            len = buff.Length - 1 - pos_end;
                            // Drops the record just taken and everything after it. The next pass
                            // then finds the previous record.
                            buff = buff.Substring(0, pos_start);
                            lenall = buff.Length;

                            count++;
                       
                          label4.Text = "Считанно записей: " + count.ToString();
                        }
                        else
                        {
                            lenall = 0;
                            // Reached once per block, when no marker remains or a CRLF comes
                            // before the last marker, unless stopread ended the scan first.
                            FormatAdress.Add(adrr.ToString("X"));

                        }
                    }

                    System.Threading.Thread.Sleep(30);
                    // Shows the start address of the block just processed, which decreases toward
                    // 0.
                    label3.Text = "Текущий адрес журнала: 0x" + adrr.ToString("X");
                }
                // This message also appears when the read ended early because of the day limit.
                MessageBox.Show("Чтение закончено!", "Чтение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (Exception er) { System.Windows.Forms.MessageBox.Show(er.Message); }
                //запись в файл считанных 
                try
                {

                    // FileName comes from the first record cut, which is the newest, and
                    // FileNameLast from the last one whose time parsed, which is the oldest kept.
                    string file = Environment.CurrentDirectory + "\\" + PapkaName + "\\" + FileName + "-" + FileNameLast + ".txt";
                    // FileMode.Create overwrites any earlier file with the same name.
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                    {

                       
                        // When reading stopped on a day change, the last entry of data is the
                        // record that set stopread: it was added to data before Parsing rejected
                        // it, and it is not written.
                        for (int i = 0; i <= data.Count - (stopread ? 2 : 1); i++)
                            fs.Write(data[i], 0, data[i].Length);
                        fs.Close();
                    }
                 
                }
                catch {
                    MessageBox.Show("Файл не записан!", "Ошибка", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

                }

            
        }

     
        /// <summary>
        /// Splits one comma-separated record. Field 2 is hhmmss, fields 3 to 5 are day, month and
        /// year, fields 6 and 8 are NMEA-style latitude and longitude, and fields 13 to 22 are up
        /// to ten sensors. It also applies the day limit for device reads. Each group of fields has
        /// its own try, so a bad field skips only its group, but an unparsable day drops the whole
        /// record.
        /// </summary>
        private void Parsing(string stroka)
        {
           
            DateTime dt = new DateTime(2010, 1, 1, 0, 0, 0);
            string temp = "";
            int second, minute, hour, day, month, year;
            int temp_dt = 0;
            //разделяем строку на отдельные параметры разделитель ","
            stroka = stroka.Trim(new char[1]);

            // The Trim above strips '\0' characters from both ends, which removes the zero padding
            // left by the file loader and the block reader.
            string[] param = stroka.Split(',');

            //первый параметр - латитуда, долгота,дата
            try
            {
                // The day must parse as an integer; otherwise the outer catch drops the record.
                // During a device read, readAdres has already added the record to data before this
                // point.
                temp_dt = Convert.ToInt32(param[3]);
                if (dayFirst == 0)
                {
                    // Only the first record after a reset sets FileName.
                    dayFirst = Convert.ToInt32(param[3]);
                    FileName = param[3] + "_" + param[4] + "_" + param[5];
                }
                // With NumberDay at 0, dayFirst follows every record, so the comparison below
                // never sees a change and the read never stops early.
                if (NumberDay == 0) dayFirst = temp_dt;
                // Only the day-of-month number is compared. For example, with NumberDay 1, records
                // of day 15 are kept until the first day-14 record raises countDay to 1, and that
                // record sets stopread and is not stored.
                if ((dayFirst != temp_dt)  && (open == false))
                {
                    countDay++;
                    dayFirst = temp_dt;
                    if (countDay >= NumberDay)
                    {
                        stopread = true;
                    }
                }

                 // The record that sets stopread, and any record after it, fills none of the
                 // lists.
                 if (stopread != true){
                //широта
                if (param[6] == "") param[6] = "0";
                // Empty coordinates become 0 degrees instead of failing the parse.
                if (param[8] == "") param[8] = "0";

                try
               
                  {
                   
                      // Converts ddmm.mmmm to degrees. For example, 5530.5000 gives 55 + 30.5 / 60
                      // = 55.508333, and 03712.0000 gives 37.2. The invariant culture keeps '.' as
                      // the decimal point.
                      Double nmea = Convert.ToDouble(param[6], System.Globalization.NumberFormatInfo.InvariantInfo);
                      Double degrees = Math.Truncate(nmea / 100);
                      //вычисление
                      Double result = degrees + ((nmea - 100 * degrees) / 60);
                      // If the longitude then fails to parse, latitude keeps an entry that
                      // longitude lacks.
                      latitude.Add(result);

                      //долгота
                      nmea = Convert.ToDouble(param[8], System.Globalization.NumberFormatInfo.InvariantInfo);
                      degrees = Math.Truncate(nmea / 100);
                      //вычисление
                      result = degrees + ((nmea - 100 * degrees) / 60);
                      longitude.Add(result);
                  }
                  catch { }

                // Empty date fields become "0". A "0" time is too short for the Substring calls
                // below, so it throws and the timestamp is skipped.
                if (param[2] == "") param[2] = "0";
                if (param[3] == "") param[3] = "0";
                if (param[4] == "") param[4] = "0";
                if (param[5] == "") param[5] = "0";

                try
                {
                   
                    //****************************************
                    temp = param[2];
                    // Only the first six characters are used. For example, 123045.00 gives
                    // 12:30:45.
                    second = Convert.ToInt32(temp.Substring(4, 2));
                    minute = Convert.ToInt32(temp.Substring(2, 2));
                    hour = Convert.ToInt32(temp.Substring(0, 2));
                    day = Convert.ToInt32(param[3]);
                    month = Convert.ToInt32(param[4]);
                    year = Convert.ToInt32(param[5]);
                    // An impossible date throws here, so neither DatesTimes nor FileNameLast is
                    // updated for this record.
                    dt = new DateTime(year, month, day, hour, minute, second);
                    FileNameLast = param[3] + "_" + param[4] + "_" + param[5];
                    DatesTimes.Add(dt);
                }
                catch { }
                //разбор остальных датчиков
                try
                {
                    // Field 13 is parsed only when the split gives at least 15 fields. The same
                    // test for each sensor means the final field of a record is never taken as a
                    // sensor.
                    if (param.Length - 1 > 13)
                    {
                        temp = param[13];
                        // Drops '\0' characters that can remain inside the field after the Trim.
                        temp = temp.Replace("\0", "");
                        // Sensor 1 checks only for a non-empty field. A field shorter than 9
                        // characters throws in Substring, and the shared catch then skips sensors
                        // 2 to 10 for this record too.
                        if (temp != "")
                        {
                            string types = temp.Substring(0, 2);
                            byte[] buft;
                            // Characters 5 to 8 are four hex digits holding a signed 16-bit raw
                            // value. For example, 0B1A20514 has type 0B, connection 1, byte 0xA2,
                            // and raw value 0x0514 = 1300, which scales to 13.00.
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            // Negative results, such as a raw FF38 (-200), are stored as 0.
                            if (rez < 0) rez = 0;
                            ValueSensor1.Add(rez);


                            temp = param[13];
                            TypeSensor1.Add(temp.Substring(0, 2));

                            ConnectSensor1.Add(temp.Substring(2, 1));
                            // Characters 3 and 4 are read as a hex byte. A non-hex pair throws
                            // after ValueSensor1 has already been appended.
                            ByteSensor1.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }
                    // Sensors 2 to 10 require at least 9 characters, the full type, connection,
                    // byte and value layout, so a shorter field is skipped without throwing.
                    if (param.Length - 1 > 14)
                    {
                        temp = param[14];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);

                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor2.Add(rez);
                            temp = param[14];
                            TypeSensor2.Add(types);
                            ConnectSensor2.Add(temp.Substring(2, 1));
                            ByteSensor2.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }
                    if (param.Length - 1 > 15)
                    {
                        temp = param[15];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);
                            temp = param[15];
                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor3.Add(rez);
                            ByteSensor3.Add(Convert.ToByte(temp.Substring(3, 2), 16));

                            TypeSensor3.Add(types);
                            ConnectSensor3.Add(temp.Substring(2, 1));
                        }
                    }
                    if (param.Length - 1 > 16)
                    {
                        temp = param[16];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);

                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor4.Add(rez);
                            temp = param[16];
                            TypeSensor4.Add(types);
                            ConnectSensor4.Add(temp.Substring(2, 1));
                            ByteSensor4.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }
                    if (param.Length - 1 > 17)
                    {
                        temp = param[17];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);
                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor5.Add(rez);
                            temp = param[17];
                            TypeSensor5.Add(types);
                            ConnectSensor5.Add(temp.Substring(2, 1));
                            ByteSensor5.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }
                    if (param.Length - 1 > 18)
                    {
                        temp = param[18];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);
                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor6.Add(rez);
                            temp = param[18];
                            TypeSensor6.Add(types);
                            ConnectSensor6.Add(temp.Substring(2, 1));
                            ByteSensor6.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }
                    if (param.Length - 1 > 19)
                    {
                        temp = param[19];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);
                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor7.Add(rez);
                            temp = param[19];
                            TypeSensor7.Add(types);
                            ConnectSensor7.Add(temp.Substring(2, 1));
                            ByteSensor7.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }
                    if (param.Length - 1 > 20)
                    {
                        temp = param[20];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);
                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor8.Add(rez);
                            temp = param[20];
                            TypeSensor8.Add(types);
                            ConnectSensor8.Add(temp.Substring(2, 1));
                            ByteSensor8.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }

                    if (param.Length - 1 > 21)
                    {
                        temp = param[21];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);
                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor9.Add(rez);
                            temp = param[21];
                            TypeSensor9.Add(types);
                            ConnectSensor9.Add(temp.Substring(2, 1));
                            ByteSensor9.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }
                    if (param.Length - 1 > 22)
                    {
                        temp = param[22];
                        temp = temp.Replace("\0", "");

                        if (temp.Length >= 9)
                        {
                            string types = temp.Substring(0, 2);
                            byte[] buft;
                            string tempValue = temp.Substring(5, 4);
                            buft = GetHexFromChar(tempValue);
                            //основное значение
                            short value = BytesToInt16(buft[0], buft[1]);
                            double rez = dig(types, value);
                            if (rez < 0) rez = 0;
                            ValueSensor10.Add(rez);
                            temp = param[22];
                            TypeSensor10.Add(types);
                            ConnectSensor10.Add(temp.Substring(2, 1));
                            ByteSensor10.Add(Convert.ToByte(temp.Substring(3, 2), 16));
                        }
                    }
                }
                catch { }
                      
                    }
                 }
                 catch { }
        }


        /// <summary>
        /// Turns pairs of hex digits into bytes. For example, "0514" gives {0x05, 0x14}. An odd
        /// trailing character is ignored, and a non-hex pair throws FormatException.
        /// </summary>
        private static byte[] GetHexFromChar(string value)
        {
            // Fox Pro, данные передаются не байтами, а символами, необходимо 
            // преобразовать
            byte[] buf = new byte[value.Length / 2];

            for (int i = 0; i < buf.Length; i++)
            {

                buf[i] = Convert.ToByte(value.Substring(i * 2, 2), 16);
            }
            return buf;

        }
        
        private void frmPribor_Activated(object sender, EventArgs e)
        {
           
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio handler disables the custom-day spinner and sets the day-change limit
            // that Parsing uses during device reads.
            numericUpDown1.Enabled = false;
            NumberDay = 1;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown1.Enabled = false;
            NumberDay = 7;
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown1.Enabled = false;
            NumberDay = 14;
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown1.Enabled = false;
            NumberDay = 30;
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown1.Enabled = false;
            // 0 turns off the day limit, so the whole journal is read.
            NumberDay = 0;
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown1.Enabled = true;
            // The spinner allows 2 to 6 days. Its value is copied when this button becomes checked
            // and whenever the spinner raises Click.
            NumberDay = Convert.ToInt32( numericUpDown1.Value);
        }

        private void numericUpDown1_Click(object sender, EventArgs e)
        {
            NumberDay = Convert.ToInt32(numericUpDown1.Value);
        }


        //функция деления значений для получения конечного значения с датчика
        private double dig(string Type, int digits)
        {
            // Scales a raw sensor value by its type code. Codes 11, 12 and 13 are divided by 100
            // and rounded to 3 places; 0B, 1C and 0D are divided by 100 and rounded to 2 places;
            // 17 and 18 are kept as they are; 16 is divided by 10 and rounded to 1 place, so 253
            // gives 25.3. Any other code gives 0. The codes are compared exactly, including
            // uppercase hex letters.
            double dig = 0;
            // /100
            if ((Type == "11") || (Type == "12") || (Type == "13"))
            {
                dig = digits / (double)100;
                return Math.Round(dig, 3);
            }
            else
                // /100 - Ua(B питание V), Ub мониторинг V, Uc внутреннее V
                if ((Type == "0B") || (Type == "1C") || (Type == "0D"))
            {
                dig = digits / (double)100;
                return Math.Round(dig, 2);
            }
                else
                //  как есть -RPM -тахометр, 
                if ((Type == "18") || (Type == "17"))
                {
                    dig = digits ;
                    return Math.Round(dig, 2);
                }
                    else
                        // /10 температура C
                        if (Type == "16")
                        {
                            dig = digits /(double) 10;
                            return Math.Round(dig, 1);
                        }
                    
                    else
                        return dig;
            }
    }
}
