// Radar commands (type 6 frames), shared with stubs/RadarSim. All numbers little-endian.
//   command: "TSHW" | Int32 frame length | UInt32 frame number | 6 | code | payload | checksum
//   reply:   "TSHW" | Int32 frame length | UInt32 same number  | 6 | code | state | payload | checksum
//   checksum = low byte of the sum of all preceding bytes of the frame. state: 0 ok, 1 unknown code,
//   2 zone number out of range, 3 wrong length, 4 wrong checksum; a reply carries its payload only with 0.
//   code  command                 command payload                               reply payload
//   0x01  version (state test)    -                                             ASCII text
//   0x10  set zone                zone 1..8, mode, n <= 7, n x (float x, y)     -
//   0x11  read zone               zone 1..8                                     zone, enable, mode, n, n x (float x, y)
//   0x12  enable zone             zone 0..8 (0 = all), 1 on / 0 off             -
//   0x13  read zone enables       -                                             8 bytes, zones 1..8
//   0x20  start PTZ calibration   -                                             -
//   0x21  set PTZ angles          float target angle, float camera angle        -
//   0x30  set detection mode      1 people / 2 ship                             -
//   0x31  read detection mode     -                                             mode
//   0x32  set amplifier           1 on / 0 off                                  -
//   0x33  read amplifier          -                                             1 on / 0 off
//   0x40  set radar GPS           double lng, lat, angleN                       -
//   0x41  read radar GPS          -                                             double lng, lat, angleN
//   0x42  read GPS fix            -                                             double lng, lat, alt
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SecureRadar.BLL.PlayBack;
using SecureRadar.BLL.Protocol;

namespace SecureRadar
{
    /// <summary>
    /// The targets (or CFAR points) of one frame.
    /// </summary>
    public delegate void UpdateData(FrameContent[] frame);

    /// <summary>
    /// The radar link: reassembles received frames into targets, records the received bytes and
    /// sends the radar commands. Subclasses supply the transport.
    /// </summary>
    public abstract class CommInterface : Protocol_RALRANOR_Universal_54_53_48_57
    {
        private const int REPLYTIMEOUT = 800;
        private static readonly byte[] head = new byte[] { 84, 83, 72, 87 };

        protected abstract void DataReceived();
        public abstract void DisConnection();
        public abstract bool AutoConnection();
        protected abstract void _SendData(byte[] data, int size);
        protected abstract int _GetDataSize();

        /// <summary>
        /// 接收速率 字节/秒
        /// </summary>
        public double velocity;
        /// <summary>
        /// 丢弃的错误帧数（假帧头）
        /// </summary>
        public int errorFrame;
        protected FrameContent _lock_target = new FrameContent();
        /// <summary>
        /// 目标槽，下标为目标编号
        /// </summary>
        public Target[] ATarget;
        public event UpdateData UpdateDataEvent;
        public event UpdateReceive UpdateReceiveEvent;
        public event Action<byte[]> OriginalDataEvent;
        public event Action<double> LockTargetAngleEvent;

        private byte[] buffer = new byte[4096];
        private int bufferCount;
        private readonly object parseLock = new object();
        private readonly object fileLock = new object();
        private FileStream dataFile;
        private Thread receiveThread;
        private Stopwatch rateWatch = Stopwatch.StartNew();
        private ulong rateBytes;

        private readonly object commandLock = new object();
        private readonly AutoResetEvent replyEvent = new AutoResetEvent(false);
        private uint commandNumber;
        private int waitCode = -1;
        private int replyState;
        private byte[] replyPayload;

        public static string DataFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RadarData"); }
        }
        public string DataFileName { get; private set; }
        public ulong ReceivedBytes { get; private set; }
        public int ReceivedFrames { get; private set; }
        /// <summary>
        /// distance is the forward and angle the lateral offset (m) of the target numbered Global.ptz_TargetID.
        /// </summary>
        public FrameContent Lock_Target
        {
            get { return _lock_target; }
        }
        /// <summary>
        /// true: only targets inside a zone (areaID != 0) are kept.
        /// </summary>
        public bool IsValidAlarmZone { get; set; }
        /// <summary>
        /// The last command got a reply.
        /// </summary>
        public bool ResponseStatus { get; private set; }
        /// <summary>
        /// State byte of the last reply, -1 when none came.
        /// </summary>
        public int GetStateFlag { get; private set; } = -1;
        public int DetectionMode { get; private set; }
        public int AmplifierMode { get; private set; }

        #region 数据接收
        /// <summary>
        /// Takes received bytes in any chunking: records them, joins frames split across calls,
        /// skips false heads and handles every complete frame.
        /// </summary>
        public void ParseData(byte[] data, int size)
        {
            lock (fileLock)
            {
                if (dataFile != null)
                {
                    dataFile.Write(data, 0, size);
                    dataFile.Flush();
                }
            }
            lock (parseLock)
            {
                ReceivedBytes += (ulong)size;
                rateBytes += (ulong)size;
                double seconds = rateWatch.Elapsed.TotalSeconds;
                if (seconds >= 1)
                {
                    velocity = rateBytes / seconds;
                    rateBytes = 0;
                    rateWatch.Restart();
                }
                if (bufferCount + size > buffer.Length)
                {
                    Array.Resize(ref buffer, Math.Max(buffer.Length * 2, bufferCount + size));
                }
                Buffer.BlockCopy(data, 0, buffer, bufferCount, size);
                bufferCount += size;

                int pos = 0;
                while (true)
                {
                    int start = FindHead(pos);
                    if (start < 0)
                    {
                        // The last 3 bytes may be the start of a head.
                        pos = Math.Max(pos, bufferCount - 3);
                        break;
                    }
                    pos = start;
                    if (bufferCount - start < 9)
                    {
                        break;
                    }
                    int length;
                    bool isSkipHead;
                    bool complete = CheckPackageIntegrity(buffer, start, bufferCount - 1, out length, out isSkipHead);
                    if (isSkipHead || (length > 0 && length < 13))
                    {
                        errorFrame++;
                        pos = start + head.Length;
                        continue;
                    }
                    if (!complete)
                    {
                        break;
                    }
                    byte[] frame = new byte[length];
                    Buffer.BlockCopy(buffer, start, frame, 0, length);
                    pos = start + length;
                    ReceivedFrames++;
                    try
                    {
                        OnFrame(frame, PackageClassify(frame, 0, length - 1));
                        OriginalDataEvent?.Invoke(frame);
                        UpdateReceiveEvent?.Invoke(ReceivedBytes, ReceivedFrames, velocity);
                    }
                    catch (Exception)
                    {
                        errorFrame++;
                    }
                }
                Buffer.BlockCopy(buffer, pos, buffer, 0, bufferCount - pos);
                bufferCount -= pos;
            }
        }

        private int FindHead(int from)
        {
            for (int i = from; i + 3 < bufferCount; i++)
            {
                if (buffer[i] == head[0] && buffer[i + 1] == head[1] && buffer[i + 2] == head[2] && buffer[i + 3] == head[3])
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Handles one complete frame, which starts at index 0.
        /// </summary>
        protected virtual void OnFrame(byte[] frame, byte type)
        {
            int[] mask;
            if (type == 37 || type == 38)
            {
                UpdateTargets(Analyse_37_38_Targets(frame, 0, frame.Length - 1, out mask), true);
            }
            else if (type == 0)
            {
                UpdateTargets(Analyse_00_Target(frame, 0, frame.Length - 1, out mask), false);
            }
            else if (type == 6)
            {
                OnReply(frame);
            }
        }

        private void UpdateTargets(FrameContent[] targets, bool isPolar)
        {
            List<FrameContent> kept = new List<FrameContent>();
            bool[] present = new bool[ATarget == null ? 0 : ATarget.Length];
            foreach (FrameContent fc in targets)
            {
                if (IsValidAlarmZone && fc.areaID == 0)
                {
                    continue;
                }
                if (isPolar)
                {
                    fc.x = fc.distance * Math.Sin(fc.angle * Math.PI / 180);
                    fc.y = fc.distance * Math.Cos(fc.angle * Math.PI / 180);
                }
                kept.Add(fc);
                if (fc.number >= 0 && fc.number < present.Length && ATarget[fc.number] != null)
                {
                    Target slot = ATarget[fc.number];
                    present[fc.number] = true;
                    slot.Number = fc.number;
                    slot.IsTrack = true;
                    slot.AddPos(fc.y, fc.x);
                }
                if (fc.number == Global.ptz_TargetID)
                {
                    _lock_target.distance = fc.y;
                    _lock_target.angle = fc.x;
                    LockTargetAngleEvent?.Invoke(fc.angle);
                }
            }
            for (int i = 0; i < present.Length; i++)
            {
                if (!present[i] && ATarget[i] != null)
                {
                    ATarget[i].Number = 0;
                    ATarget[i].ClearTrack();
                }
            }
            UpdateDataEvent?.Invoke(kept.ToArray());
        }

        private void OnReply(byte[] frame)
        {
            int n = frame.Length;
            if (n < 16 || Checksum(frame, n - 1) != frame[n - 1])
            {
                return;
            }
            lock (replyEvent)
            {
                if (frame[13] != waitCode || BitConverter.ToUInt32(frame, 8) != commandNumber)
                {
                    return;
                }
                waitCode = -1;
                replyState = frame[14];
                replyPayload = new byte[n - 16];
                Buffer.BlockCopy(frame, 15, replyPayload, 0, n - 16);
                replyEvent.Set();
            }
        }

        /// <summary>
        /// Opens a new record file in DataFolder and starts the receive thread.
        /// </summary>
        public void StartAcq()
        {
            lock (fileLock)
            {
                if (dataFile == null)
                {
                    try
                    {
                        Directory.CreateDirectory(DataFolder);
                        string name = Path.Combine(DataFolder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".dat");
                        dataFile = new FileStream(name, FileMode.Append, FileAccess.Write, FileShare.Read);
                        DataFileName = name;
                    }
                    catch (Exception)
                    {
                        DataFileName = null;
                    }
                }
            }
            if (receiveThread == null || !receiveThread.IsAlive)
            {
                receiveThread = new Thread(DataReceived);
                receiveThread.IsBackground = true;
                receiveThread.Start();
            }
        }

        public void StopAcq()
        {
            Thread thread = receiveThread;
            receiveThread = null;
            // DataReceived loops forever and swallows exceptions, so only an abort ends it.
            if (thread != null && thread.IsAlive && thread != Thread.CurrentThread)
            {
                thread.Abort();
            }
        }

        public void CloseDataFile()
        {
            lock (fileLock)
            {
                if (dataFile != null)
                {
                    dataFile.Close();
                    dataFile = null;
                }
                DataFileName = null;
            }
        }
        #endregion

        #region 雷达指令
        private static byte Checksum(byte[] bytes, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += bytes[i];
            }
            return (byte)sum;
        }

        private static byte[] Pack(Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            write(new BinaryWriter(ms));
            return ms.ToArray();
        }

        /// <summary>
        /// Sends one command and waits for the reply with the same code and frame number. Returns
        /// the reply payload when its state is 0, else null.
        /// </summary>
        protected byte[] SendCommand(byte code, byte[] payload)
        {
            lock (commandLock)
            {
                int length = 15 + payload.Length;
                uint number;
                lock (replyEvent)
                {
                    number = ++commandNumber;
                    waitCode = code;
                    replyEvent.Reset();
                }
                byte[] frame = Pack(w =>
                {
                    w.Write(head);
                    w.Write(length);
                    w.Write(number);
                    w.Write((byte)6);
                    w.Write(code);
                    w.Write(payload);
                    w.Write((byte)0);
                });
                frame[length - 1] = Checksum(frame, length - 1);
                _SendData(frame, length);
                bool replied = replyEvent.WaitOne(REPLYTIMEOUT);
                lock (replyEvent)
                {
                    waitCode = -1;
                }
                ResponseStatus = replied;
                GetStateFlag = replied ? replyState : -1;
                return (replied && replyState == 0) ? replyPayload : null;
            }
        }

        private bool Command(byte code, byte[] payload)
        {
            return SendCommand(code, payload) != null;
        }

        private bool ReadDoubles(byte code, out double a, out double b, out double c)
        {
            byte[] r = SendCommand(code, new byte[0]);
            bool ok = r != null && r.Length >= 24;
            a = ok ? BitConverter.ToDouble(r, 0) : 0;
            b = ok ? BitConverter.ToDouble(r, 8) : 0;
            c = ok ? BitConverter.ToDouble(r, 16) : 0;
            return ok;
        }

        /// <summary>
        /// 防区使能状态，8项对应防区1..8，1为使能；失败返回null
        /// </summary>
        public int[] GetDefencesEnableStatus()
        {
            byte[] r = SendCommand(0x13, new byte[0]);
            if (r == null || r.Length < 8)
            {
                return null;
            }
            int[] enable = new int[8];
            for (int i = 0; i < 8; i++)
            {
                enable[i] = r[i];
            }
            return enable;
        }

        /// <summary>
        /// 回读防区；回复状态非0时返回null
        /// </summary>
        public DefenceInfo GetDefencesPos(DEFENCES zone)
        {
            byte[] r = SendCommand(0x11, new byte[] { (byte)zone });
            if (r == null)
            {
                return null;
            }
            DefenceInfo di = new DefenceInfo();
            if (r.Length >= 4)
            {
                di.enable = r[1];
                di.alarm_mode = (DEFENCE_AlARM)r[2];
                for (int i = 0; i < r[3] && 12 + i * 8 <= r.Length; i++)
                {
                    di.boundaries.Add(new PointF(BitConverter.ToSingle(r, 4 + i * 8), BitConverter.ToSingle(r, 8 + i * 8)));
                }
            }
            return di;
        }

        /// <summary>
        /// 设置防区，points为米制x,y（x = d·sin a, y = d·cos a），最多7个，多余的不发送
        /// </summary>
        public bool SetDefence(DEFENCES zone, List<PointF> points, DEFENCE_AlARM mode)
        {
            int n = points == null ? 0 : Math.Min(points.Count, 7);
            return Command(0x10, Pack(w =>
            {
                w.Write((byte)zone);
                w.Write((byte)mode);
                w.Write((byte)n);
                for (int i = 0; i < n; i++)
                {
                    w.Write(points[i].X);
                    w.Write(points[i].Y);
                }
            }));
        }

        /// <summary>
        /// 防区使能，DEFENCES.All 为全部防区
        /// </summary>
        public bool EnableDefence(DEFENCES zone, bool enable)
        {
            return Command(0x12, new byte[] { (byte)zone, (byte)(enable ? 1 : 0) });
        }

        /// <summary>
        /// 连接测试，返回版本信息
        /// </summary>
        public bool GetRadarState(out string version)
        {
            version = GetSoftwareVersion();
            return version != null;
        }

        public string GetSoftwareVersion()
        {
            byte[] r = SendCommand(0x01, new byte[0]);
            return r == null ? null : Encoding.ASCII.GetString(r);
        }

        public bool StartRadarPTZ()
        {
            return Command(0x20, new byte[0]);
        }

        public bool SetRadarPTZ(float targetAngle, float cameraAngle)
        {
            return Command(0x21, Pack(w =>
            {
                w.Write(targetAngle);
                w.Write(cameraAngle);
            }));
        }

        /// <summary>
        /// 1 人员模式，2 船只模式
        /// </summary>
        public bool SetDetectionMode(int mode)
        {
            if (!Command(0x30, new byte[] { (byte)mode }))
            {
                return false;
            }
            DetectionMode = mode;
            return true;
        }

        public bool GetDetectionMode()
        {
            byte[] r = SendCommand(0x31, new byte[0]);
            if (r == null || r.Length < 1)
            {
                return false;
            }
            DetectionMode = r[0];
            return true;
        }

        /// <summary>
        /// 1 功放开，0 功放关
        /// </summary>
        public bool SetAmplifierMode(int mode)
        {
            if (!Command(0x32, new byte[] { (byte)mode }))
            {
                return false;
            }
            AmplifierMode = mode;
            return true;
        }

        public bool GetAmplifierMode()
        {
            byte[] r = SendCommand(0x33, new byte[0]);
            if (r == null || r.Length < 1)
            {
                return false;
            }
            AmplifierMode = r[0];
            return true;
        }

        public bool SetRadarGPS(double lng, double lat, double angleN)
        {
            return Command(0x40, Pack(w =>
            {
                w.Write(lng);
                w.Write(lat);
                w.Write(angleN);
            }));
        }

        public bool GetRadarGps(out double lng, out double lat, out double angleN)
        {
            return ReadDoubles(0x41, out lng, out lat, out angleN);
        }

        public bool GetPureGps(out double lng, out double lat, out double alt)
        {
            return ReadDoubles(0x42, out lng, out lat, out alt);
        }
        #endregion
    }

    /// <summary>
    /// 雷达防区信息：边界点（米制x,y）、使能、报警模式
    /// </summary>
    public class DefenceInfo
    {
        public List<PointF> boundaries = new List<PointF>();
        public int enable;
        public DEFENCE_AlARM alarm_mode;
    }

    public static class TimeOutWrapper
    {
        /// <summary>
        /// Waits, calling Application.DoEvents so windows keep painting.
        /// </summary>
        public static void Delay(int milliseconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
