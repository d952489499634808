// Stand-in for the J2534 PassThru library and device (a PassThru interface plugged into a truck).
// Only the members udsRENVAVO calls. The truck is simulated from a text file: the one that the
// environment variable J2534_VEHICLE names, else vehicle.txt beside J2534.dll. Every UDS answer is
// computed from the request and that file; an ECU that is not in the file never answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace J2534
{
    [Flags]
    public enum TxFlag : uint { NONE = 0, ISO15765_FRAME_PAD = 0x40, CAN_29BIT_ID = 0x100 }
    public enum ProtocolID { ISO15765 = 6 }
    public enum BaudRate { ISO15765 = 500000 }
    public enum ConnectFlag { CAN_29BIT_ID = 0x100 }
    public enum ResponseStatus { Success, Error }
    public enum FilterType { FLOW_CONTROL_FILTER = 3 }

    public class Response<T>
    {
        public Response(ResponseStatus status, T value)
        {
            Status = status;
            Value = value;
        }
        public ResponseStatus Status { get; }
        public T Value { get; }
    }

    public class Message
    {
        public byte[] message;
        public uint timestamp;
    }

    public class MessageFilter
    {
        public FilterType FilterType { get; set; }
        public byte[] Mask { get; set; }
        public byte[] Pattern { get; set; }
        public byte[] FlowControl { get; set; }
        public TxFlag TxFlags { get; set; }
    }

    public class PassThruMsg
    {
    }

    public class J2534Connection
    {
        public class Iso15765Recv
        {
            public uint e1_Timestamp;
            public uint e2_CanRxId;
            public uint e3_DiagAddr;
            public byte[] e4_Data;
        }
    }

    public static class J2534DeviceFinder
    {
        public static List<J2534Device> FindInstalledJ2534DLLs()
        {
            // Returns one fixed device named "J2534 Simulator", unlike a real PassThru library,
            // which lists the interfaces registered on the machine.
            return new List<J2534Device> { new J2534Device("J2534 Simulator") };
        }
    }

    public class J2534Device
    {
        private class Ecu
        {
            public Dictionary<int, byte[]> Dids = new Dictionary<int, byte[]>();
            public List<byte[]> Dtcs = new List<byte[]>();
        }

        private readonly Dictionary<byte, Ecu> ecus = new Dictionary<byte, Ecu>();
        private readonly Queue<Message> rxQueue = new Queue<Message>();
        private readonly List<MessageFilter> filters = new List<MessageFilter>();
        private double voltage;

        public TxFlag m_txFlag;

        public J2534Device(string toolName)
        {
            ToolName = toolName;
        }

        public string ToolName { get; }
        public bool IsLoaded { get; private set; }
        public bool IsJ2534Open { get; private set; }
        public bool IsProtocolOpen { get; private set; }
        public ProtocolID Protocol { get; private set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        public override string ToString()
        {
            return ToolName;
        }

        public bool Initialize()
        {
            string file = Environment.GetEnvironmentVariable("J2534_VEHICLE");
            if (string.IsNullOrEmpty(file))
            {
                file = Path.Combine(Path.GetDirectoryName(typeof(J2534Device).Assembly.Location), "vehicle.txt");
            }
            try
            {
                ecus.Clear();
                Ecu ecu = null;
                foreach (string rawLine in File.ReadAllLines(file))
                {
                    string line = rawLine.Split('#')[0].Trim();
                    string[] parts = line.Split(new[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0)
                        continue;
                    switch (parts[0].ToUpperInvariant())
                    {
                        case "VOLTAGE":
                            voltage = double.Parse(parts[1], CultureInfo.InvariantCulture);
                            break;
                        case "ECU":
                            ecu = new Ecu();
                            ecus[Convert.ToByte(parts[1], 16)] = ecu;
                            break;
                        case "DID":
                            string value = parts.Length > 3 ? parts[3].Trim() : "";
                            ecu.Dids[Convert.ToInt32(parts[1], 16)] = parts[2].ToUpperInvariant() == "ASCII"
                                ? Encoding.ASCII.GetBytes(value)
                                : value.Split(' ', '\t').Where(h => h.Length > 0).Select(h => Convert.ToByte(h, 16)).ToArray();
                            break;
                        case "DTC":
                            uint code = Convert.ToUInt32(parts[1], 16);
                            ecu.Dtcs.Add(new[] { (byte)(code >> 16), (byte)(code >> 8), (byte)code, Convert.ToByte(parts[2], 16) });
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("J2534 Simulator: " + file + ": " + ex.Message);
                return false;
            }
            IsLoaded = true;
            IsJ2534Open = true;
            return true;
        }

        public Response<double> ReadVoltage()
        {
            return new Response<double>(IsJ2534Open ? ResponseStatus.Success : ResponseStatus.Error, voltage);
        }

        /// <summary>
        /// In this stub the protocol, baud rate and flags are stored or ignored and success is
        /// always reported. A real PassThruConnect opens a channel on the hardware and can fail.
        /// </summary>
        public Response<int> ConnectToProtocol(ProtocolID protocol, BaudRate baudRate, ConnectFlag flags)
        {
            Protocol = protocol;
            IsProtocolOpen = true;
            return new Response<int>(ResponseStatus.Success, 1);
        }

        public void DisconnectFromProtocol()
        {
            IsProtocolOpen = false;
            filters.Clear();
            rxQueue.Clear();
        }

        public void DisconnectTool()
        {
            DisconnectFromProtocol();
            IsJ2534Open = false;
        }

        public void ClearRxBuffer()
        {
            rxQueue.Clear();
        }

        public void ClearMsgFilters()
        {
            filters.Clear();
        }

        /// <summary>
        /// Does nothing in this stub. A real device stops the periodic messages it is sending.
        /// </summary>
        public void ClearPeriodicMsgs()
        {
        }

        public void StartMsgFilter(MessageFilter filter)
        {
            filters.Add(filter);
        }

        /// <summary>
        /// No frame reaches a bus here. A reply is built by Answer and queued at once, and only
        /// when a started filter's mask and pattern admit the answer ID. With a real device, the
        /// request is transmitted and the ECU answers over CAN.
        /// </summary>
        public void SendMessage(byte[] canIdAndData, TxFlag txFlag)
        {
            uint canId = (uint)(canIdAndData[0] << 24 | canIdAndData[1] << 16 | canIdAndData[2] << 8 | canIdAndData[3]);
            byte target = (byte)(canId >> 8);
            if ((canId & 0xFFFF00FF) != 0x18DA00F1 || !ecus.TryGetValue(target, out Ecu ecu))
                return;
            byte[] answerId = { 0x18, 0xDA, 0xF1, target };
            if (!filters.Any(f => Enumerable.Range(0, 4).All(i => (answerId[i] & f.Mask[i]) == (f.Pattern[i] & f.Mask[i]))))
                return;
            byte[] request = canIdAndData.Skip(4).ToArray();
            rxQueue.Enqueue(new Message { message = answerId.Concat(Answer(ecu, request)).ToArray(), timestamp = (uint)Environment.TickCount });
        }

        public Message Receive()
        {
            return rxQueue.Count > 0 ? rxQueue.Dequeue() : null;
        }

        private static byte[] Answer(Ecu ecu, byte[] request)
        {
            byte sid = request[0];
            switch (sid)
            {
                case 0x3E:
                case 0x11:
                    byte[] positive = request.Take(2).ToArray();
                    positive[0] += 0x40;
                    return positive;
                case 0x10:
                    return new byte[] { 0x50, request[1], 0x00, 0x32, 0x01, 0xF4 };
                case 0x22:
                    return ecu.Dids.TryGetValue(request[1] << 8 | request[2], out byte[] data)
                        ? new byte[] { 0x62, request[1], request[2] }.Concat(data).ToArray()
                        : new byte[] { 0x7F, 0x22, 0x31 };
                case 0x19 when request[1] == 0x02:
                    return new byte[] { 0x59, 0x02, 0xFF }.Concat(ecu.Dtcs.Where(d => (d[3] & request[2]) != 0).SelectMany(d => d)).ToArray();
                case 0x14:
                    ecu.Dtcs.Clear();
                    return new byte[] { 0x54 };
                default:
                    return new byte[] { 0x7F, sid, 0x11 };
            }
        }
    }
}
