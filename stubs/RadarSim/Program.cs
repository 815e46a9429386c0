// Stands in for the security radar: `mono RadarSim.exe <port>` listens on UDP 127.0.0.1:<port>, answers the
// type-6 commands of SecureRadar.CommInterface (codes and layouts in the comment at the top of
// src/CommInterface.cs) from state it keeps, and ten times a second sends 3 moving targets (type 37) to
// whoever last sent it a command. One line per command goes to stdout.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RadarSim
{
    /// <summary>
    /// Simulates a radar over UDP on the loopback port given as its one argument: the main loop
    /// receives each datagram, records its sender as the client under the sync lock, and answers
    /// through Handle, which checks the header, type byte 6, the length field, the checksum byte
    /// and the payload length per command code before Execute reads or changes the kept state.
    /// Replies copy the request's first 14 bytes, then set their own length, a state byte (0 on
    /// success, otherwise 1 to 4 with an empty payload) and a trailing byte-sum checksum. Zones 1
    /// to 8 each hold polygon points, a mode and an enable flag, and index 0 of the zones array is
    /// never filled. A background thread wakes every 100 ms and, once any datagram has arrived,
    /// sends the last sender a type-37 frame of three targets moving on sine paths, each tagged
    /// with the first enabled zone whose polygon contains it. One lock guards the shared state, and
    /// socket errors in both loops are swallowed.
    /// </summary>
    class Zone
    {
        public List<float[]> points = new List<float[]>();
        public bool enable;
        public byte mode;
    }

    static class Program
    {
        const string Version = "RadarSim 1.0";
        static readonly byte[] Head = { 84, 83, 72, 87 };
        /// <summary>
        /// Command payload length by code; 0x10 (set zone) is 3 + 8 x its point count.
        /// </summary>
        static readonly Dictionary<byte, int> PayloadLength = new Dictionary<byte, int>
        {
            { 0x01, 0 }, { 0x10, 3 }, { 0x11, 1 }, { 0x12, 2 }, { 0x13, 0 }, { 0x20, 0 }, { 0x21, 8 },
            { 0x30, 1 }, { 0x31, 0 }, { 0x32, 1 }, { 0x33, 0 }, { 0x40, 24 }, { 0x41, 0 }, { 0x42, 0 },
        };
        static readonly object sync = new object();
        static UdpClient udp;
        static IPEndPoint client;
        static Zone[] zones = new Zone[9];
        static byte detectionMode = 1, amplifier = 1;
        static double radarLng, radarLat, radarAngleN;
        static float ptzTargetAngle, ptzCameraAngle;
        static uint dataNumber;

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono RadarSim.exe <port>");
                return 1;
            }
            for (int i = 1; i <= 8; i++)
            {
                zones[i] = new Zone();
            }
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            Console.WriteLine("RadarSim listening on 127.0.0.1:{0}", port);
            Thread targets = new Thread(SendTargets);
            targets.IsBackground = true;
            targets.Start();
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] reply;
                try
                {
                    byte[] data = udp.Receive(ref from);
                    lock (sync)
                    {
                        client = from;
                        reply = Handle(data);
                    }
                    if (reply != null)
                    {
                        udp.Send(reply, reply.Length, from);
                    }
                }
                catch (SocketException)
                {
                }
            }
        }

        static byte Sum(byte[] bytes, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += bytes[i];
            }
            return (byte)sum;
        }

        static byte[] Handle(byte[] d)
        {
            if (d.Length < 15 || d[0] != Head[0] || d[1] != Head[1] || d[2] != Head[2] || d[3] != Head[3] || d[12] != 6)
            {
                Console.WriteLine("{0:HH:mm:ss.fff} ignored {1} bytes", DateTime.Now, d.Length);
                return null;
            }
            byte code = d[13];
            byte[] p = new byte[d.Length - 15];
            Array.Copy(d, 14, p, 0, p.Length);
            MemoryStream ms = new MemoryStream();
            string text;
            byte state;
            int expected;
            if (BitConverter.ToInt32(d, 4) != d.Length)
            {
                text = "length field " + BitConverter.ToInt32(d, 4) + " of " + d.Length + " bytes";
                state = 3;
            }
            else if (Sum(d, d.Length - 1) != d[d.Length - 1])
            {
                text = "bad checksum";
                state = 4;
            }
            else if (!PayloadLength.TryGetValue(code, out expected))
            {
                text = "unknown code";
                state = 1;
            }
            else if (p.Length != (code == 0x10 && p.Length >= 3 ? 3 + 8 * p[2] : expected) || (code == 0x10 && p[2] > 7))
            {
                text = "payload of " + p.Length + " bytes";
                state = 3;
            }
            else
            {
                state = Execute(code, new BinaryReader(new MemoryStream(p)), new BinaryWriter(ms), out text);
            }
            Console.WriteLine("{0:HH:mm:ss.fff} cmd 0x{1:X2} {2} -> state {3}", DateTime.Now, code, text, state);
            byte[] payload = state == 0 ? ms.ToArray() : new byte[0];
            byte[] reply = new byte[16 + payload.Length];
            Array.Copy(d, 0, reply, 0, 14);
            BitConverter.GetBytes(reply.Length).CopyTo(reply, 4);
            reply[14] = state;
            payload.CopyTo(reply, 15);
            reply[reply.Length - 1] = Sum(reply, reply.Length - 1);
            return reply;
        }

        static byte Execute(byte code, BinaryReader r, BinaryWriter w, out string text)
        {
            int zone;
            switch (code)
            {
                case 0x01:
                    text = "version";
                    w.Write(Encoding.ASCII.GetBytes(Version));
                    return 0;
                case 0x10:
                    zone = r.ReadByte();
                    byte mode = r.ReadByte();
                    int n = r.ReadByte();
                    text = string.Format("set zone {0} mode {1}, {2} points", zone, mode, n);
                    if (zone < 1 || zone > 8)
                    {
                        return 2;
                    }
                    zones[zone].mode = mode;
                    zones[zone].points.Clear();
                    for (int i = 0; i < n; i++)
                    {
                        float x = r.ReadSingle();
                        zones[zone].points.Add(new float[] { x, r.ReadSingle() });
                    }
                    return 0;
                case 0x11:
                    zone = r.ReadByte();
                    text = "read zone " + zone;
                    if (zone < 1 || zone > 8)
                    {
                        return 2;
                    }
                    w.Write((byte)zone);
                    w.Write((byte)(zones[zone].enable ? 1 : 0));
                    w.Write(zones[zone].mode);
                    w.Write((byte)zones[zone].points.Count);
                    foreach (float[] pt in zones[zone].points)
                    {
                        w.Write(pt[0]);
                        w.Write(pt[1]);
                    }
                    return 0;
                case 0x12:
                    zone = r.ReadByte();
                    bool on = r.ReadByte() != 0;
                    text = string.Format("enable zone {0} {1}", zone == 0 ? "all" : zone.ToString(), on ? "on" : "off");
                    if (zone > 8)
                    {
                        return 2;
                    }
                    for (int i = 1; i <= 8; i++)
                    {
                        if (zone == 0 || zone == i)
                        {
                            zones[i].enable = on;
                        }
                    }
                    return 0;
                case 0x13:
                    text = "read zone enables";
                    for (int i = 1; i <= 8; i++)
                    {
                        w.Write((byte)(zones[i].enable ? 1 : 0));
                    }
                    return 0;
                case 0x20:
                    text = "start PTZ calibration";
                    return 0;
                case 0x21:
                    ptzTargetAngle = r.ReadSingle();
                    ptzCameraAngle = r.ReadSingle();
                    text = string.Format("set PTZ target {0} camera {1}", ptzTargetAngle, ptzCameraAngle);
                    return 0;
                case 0x30:
                    detectionMode = r.ReadByte();
                    text = "set detection mode " + detectionMode;
                    return 0;
                case 0x31:
                    text = "read detection mode";
                    w.Write(detectionMode);
                    return 0;
                case 0x32:
                    amplifier = r.ReadByte();
                    text = "set amplifier " + amplifier;
                    return 0;
                case 0x33:
                    text = "read amplifier";
                    w.Write(amplifier);
                    return 0;
                case 0x40:
                    radarLng = r.ReadDouble();
                    radarLat = r.ReadDouble();
                    radarAngleN = r.ReadDouble();
                    text = string.Format("set radar GPS {0} {1} {2}", radarLng, radarLat, radarAngleN);
                    return 0;
                case 0x41:
                    text = "read radar GPS";
                    w.Write(radarLng);
                    w.Write(radarLat);
                    w.Write(radarAngleN);
                    return 0;
                default:
                    text = "read GPS fix";
                    w.Write(116.39128);
                    w.Write(39.90750);
                    w.Write(43.5);
                    return 0;
            }
        }

        /// <summary>
        /// Ray casting on the zone's x,y points; a zone needs 3 points.
        /// </summary>
        static bool Inside(List<float[]> poly, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count && poly.Count >= 3; j = i++)
            {
                if ((poly[i][1] > y) != (poly[j][1] > y) &&
                    x < (poly[j][0] - poly[i][0]) * (y - poly[i][1]) / (poly[j][1] - poly[i][1]) + poly[i][0])
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// Target k walks across the view at 12, 30 or 48 m ahead, up to 0.6 times that to either side.
        /// </summary>
        static void SendTargets()
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (true)
            {
                Thread.Sleep(100);
                double t = sw.Elapsed.TotalSeconds;
                byte[] frame = new byte[38 + 17 * 3];
                IPEndPoint to;
                lock (sync)
                {
                    to = client;
                    if (to == null)
                    {
                        continue;
                    }
                    Head.CopyTo(frame, 0);
                    BitConverter.GetBytes(frame.Length).CopyTo(frame, 4);
                    BitConverter.GetBytes(++dataNumber).CopyTo(frame, 8);
                    frame[12] = 37;
                    frame[37] = 3;
                    for (int k = 0; k < 3; k++)
                    {
                        double y = 12 + 18 * k;
                        double phase = 0.1 * t + 2 * k;
                        double x = 0.6 * y * Math.Sin(phase);
                        double vx = 0.6 * y * 0.1 * Math.Cos(phase);
                        double d = Math.Sqrt(x * x + y * y);
                        int area = 0;
                        for (int z = 1; z <= 8 && area == 0; z++)
                        {
                            if (zones[z].enable && Inside(zones[z].points, x, y))
                            {
                                area = z;
                            }
                        }
                        int o = 38 + 17 * k;
                        frame[o] = (byte)(k + 1);
                        BitConverter.GetBytes((ushort)Math.Round(d * 10)).CopyTo(frame, o + 1);
                        BitConverter.GetBytes((short)Math.Round(Math.Atan2(x, y) * 1800 / Math.PI)).CopyTo(frame, o + 3);
                        BitConverter.GetBytes((short)Math.Round(x * vx / d * 10)).CopyTo(frame, o + 5);
                        frame[o + 7] = 60;
                        frame[o + 8] = 20;
                        BitConverter.GetBytes((ushort)10).CopyTo(frame, o + 9);
                        frame[o + 11] = 1;
                        frame[o + 12] = 2;
                        frame[o + 13] = (byte)Math.Min(dataNumber, 255);
                        frame[o + 14] = 2;
                        frame[o + 15] = (byte)area;
                    }
                    // Distance of the first target: the parser reads no targets when it is 0.
                    Array.Copy(frame, 39, frame, 26, 2);
                }
                try
                {
                    udp.Send(frame, frame.Length, to);
                }
                catch (SocketException)
                {
                }
            }
        }
    }
}
