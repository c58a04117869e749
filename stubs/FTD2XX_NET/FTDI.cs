// Stand-in for FTDI's managed wrapper FTD2XX_NET with an FP-34 logger behind it, written from the
// FP-34 reader's calls. The attached loggers are the journal files listed in the environment
// variable FP34_LOGGER (separated by Path.PathSeparator, read at each call); a file's name without
// extension is the logger's serial number and its lines, oldest first, are the journal records.
// Record k (0 = oldest) lies in the journal memory at k * 256 as its text plus CRLF, zero-padded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED }

        public enum FT_DEVICE { FT_DEVICE_232R }

        public enum FT_DATA_BITS { FT_BITS_8 = 8 }

        public enum FT_STOP_BITS { FT_STOP_BITS_2 = 2 }

        public enum FT_PARITY { FT_PARITY_NONE }

        public class FT_DEVICE_INFO_NODE
        {
            public FT_DEVICE Type;
            public uint ID;
            public string SerialNumber;
            public string Description;
        }

        // The logger's journal memory capacity in bytes (4096 records).
        private const int Capacity = 0x100000;

        // The open logger's journal memory, null while no logger is open.
        private byte[] memory;
        private int records;
        private readonly List<byte> received = new List<byte>();

        private static string[] Loggers()
        {
            string list = Environment.GetEnvironmentVariable("FP34_LOGGER") ?? "";
            return list.Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)Loggers().Length;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            string[] loggers = Loggers();
            for (int i = 0; i < devicelist.Length && i < loggers.Length; i++)
                devicelist[i] = new FT_DEVICE_INFO_NODE
                {
                    Type = FT_DEVICE.FT_DEVICE_232R,
                    ID = 0x04036001,
                    SerialNumber = Path.GetFileNameWithoutExtension(loggers[i]),
                    Description = "FP-34"
                };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            string file = Loggers().FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == serialnumber);
            if (file == null) return FT_STATUS.FT_DEVICE_NOT_FOUND;
            string[] lines = File.ReadAllLines(file).Where(l => l != "").ToArray();
            memory = new byte[Capacity];
            for (int k = 0; k < lines.Length; k++)
            {
                byte[] record = Encoding.ASCII.GetBytes(lines[k] + "\r\n");
                Array.Copy(record, 0, memory, k * 256, Math.Min(record.Length, 256));
            }
            records = lines.Length;
            received.Clear();
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            memory = null;
            received.Clear();
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            return Status();
        }

        public FT_STATUS SetBaudRate(uint BaudRate)
        {
            return Status();
        }

        public FT_STATUS SetDataCharacteristics(FT_DATA_BITS DataBits, FT_STOP_BITS StopBits, FT_PARITY Parity)
        {
            return Status();
        }

        /// <summary>
        /// The logger answers a request [0x80, cmd, b2..b6, XOR of bytes 0-6] with the frame
        /// [0x80, cmd, 0, b3, b4, b5, b6, XOR of bytes 0-6]; 0xD1 adds the journal pages asked for.
        /// A request that does not check, or an unknown command, gets no answer.
        /// </summary>
        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            if (memory == null) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            numBytesWritten = (uint)numBytesToWrite;
            byte[] request = dataBuffer;
            if (numBytesToWrite != 8 || request[0] != 0x80 || Xor(request) != request[7]) return FT_STATUS.FT_OK;

            byte[] reply = { 0x80, request[1], 0, request[3], request[4], request[5], request[6], 0 };
            switch (request[1])
            {
                case 0xD2: // clock: seconds since 01/01/2010 00:00:00
                    Put(reply, (uint)(DateTime.Now - new DateTime(2010, 1, 1)).TotalSeconds);
                    break;
                case 0xD5: // journal memory size
                    Put(reply, Capacity);
                    break;
                case 0xD4: // write position
                    Put(reply, (uint)records * 256);
                    break;
                case 0xD0: // open the journal for upload (b3 = 0), switch to reading it (b3 = 1)
                case 0xD1: // read b3 pages from address b4..b6
                    break;
                default:
                    return FT_STATUS.FT_OK;
            }
            reply[7] = Xor(reply);
            received.AddRange(reply);
            if (request[1] == 0xD1)
            {
                int address = (request[4] << 16) | (request[5] << 8) | request[6];
                for (int i = address; i < address + request[3] * 256; i++)
                    received.Add(i < Capacity ? memory[i] : (byte)0);
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            RxQueue = (uint)received.Count;
            return Status();
        }

        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            int count = (int)Math.Min(Math.Min(numBytesToRead, (uint)dataBuffer.Length), (uint)received.Count);
            received.CopyTo(0, dataBuffer, 0, count);
            received.RemoveRange(0, count);
            numBytesRead = (uint)count;
            return Status();
        }

        private FT_STATUS Status()
        {
            return memory == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        private static byte Xor(byte[] frame)
        {
            byte x = 0;
            for (int i = 0; i < 7; i++) x ^= frame[i];
            return x;
        }

        private static void Put(byte[] reply, uint value)
        {
            reply[3] = (byte)(value >> 24);
            reply[4] = (byte)(value >> 16);
            reply[5] = (byte)(value >> 8);
            reply[6] = (byte)value;
        }
    }
}
