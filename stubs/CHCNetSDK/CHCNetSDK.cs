// Stand-in for the camera maker's network SDK (CHCNetSDK): a plain, simulated camera with only the
// members HikCamera calls. It keeps a login, preview handles, a PTZ position, a zoom range and jog
// movement in memory; no device, network or video is involved.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace HikvisionCamera
{
    public class CHCNetSDK
    {
        public const uint NET_DVR_SET_PTZPOS = 1;
        public const uint NET_DVR_GET_PTZPOS = 2;
        public const uint NET_DVR_GET_PTZSCOPE = 3;

        /// <summary>
        /// Error codes: 1 user name or password error, 3 not initialised, 17 bad parameter (unknown
        /// user ID or handle, command, buffer).
        /// </summary>
        private const uint ERR_PASSWORD = 1;
        private const uint ERR_NOINIT = 3;
        private const uint ERR_PARAMETER = 17;

        private const string USER = "admin";
        private const string PASSWORD = "12345";

        /// <summary>
        /// Packed zoom range 1.0..30.0.
        /// </summary>
        private const ushort ZOOM_MIN = 0x10;
        private const ushort ZOOM_MAX = 0x300;

        /// <summary>
        /// This struct is empty in this stub, so the login fills in no device data. The SDK's
        /// structure carries device fields such as serial number and channel counts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_DEVICEINFO_V30
        {
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_PREVIEWINFO
        {
            public IntPtr hPlayWnd;
            public int lChannel;
            public uint dwStreamType;
            public uint dwLinkMode;
            public bool bBlocked;
            public uint dwDisplayBufNum;
            public byte byProtoType;
            public byte byPreviewMode;
        }

        /// <summary>
        /// Positions in tenths, packed as decimal digits in hex nibbles (123.4 -> 0x1234).
        /// wAction: 1 all three, 2 pan, 3 tilt, 4 zoom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_PTZPOS
        {
            public ushort wAction;
            public ushort wPanPos;
            public ushort wTiltPos;
            public ushort wZoomPos;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NET_DVR_PTZSCOPE
        {
            public ushort wZoomPosMin;
            public ushort wZoomPosMax;
        }

        public delegate void REALDATACALLBACK(int lRealHandle, uint dwDataType, IntPtr pBuffer, uint dwBufSize, IntPtr pUser);

        private static readonly object sync = new object();
        private static bool isInit;
        private static uint lastError;
        private static int nextUserID;
        private static int nextRealHandle;
        private static readonly HashSet<int> users = new HashSet<int>();
        private static readonly Dictionary<int, int> realHandles = new Dictionary<int, int>();   // handle -> user ID
        private static ushort panPos, tiltPos, zoomPos = ZOOM_MIN;
        private static Timer jogTimer;
        private static int jogHandle = -1;
        private static uint jogCommand;
        private static uint jogSpeed;

        private static bool Fail(uint error)
        {
            lastError = error;
            return false;
        }

        public static bool NET_DVR_Init()
        {
            lock (sync)
            {
                isInit = true;
                return true;
            }
        }

        /// <summary>
        /// Accepted and ignored: the stand-in writes no log.
        /// </summary>
        public static bool NET_DVR_SetLogToFile(int nLogLevel, string strLogDir, bool bAutoDel)
        {
            return true;
        }

        public static uint NET_DVR_GetLastError()
        {
            return lastError;
        }

        /// <summary>
        /// Any address and port are accepted; only admin / 12345 logs in. Returns the user ID, or -1.
        /// </summary>
        public static int NET_DVR_Login_V30(string sDVRIP, Int16 wDVRPort, string sUserName, string sPassword, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo)
        {
            lock (sync)
            {
                if (!isInit)
                {
                    Fail(ERR_NOINIT);
                    return -1;
                }
                if (sUserName != USER || sPassword != PASSWORD)
                {
                    Fail(ERR_PASSWORD);
                    return -1;
                }
                int id = nextUserID++;
                users.Add(id);
                return id;
            }
        }

        public static bool NET_DVR_Logout(int iUserID)
        {
            lock (sync)
            {
                if (!users.Remove(iUserID))
                {
                    return Fail(ERR_PARAMETER);
                }
                foreach (int handle in new List<int>(realHandles.Keys))
                {
                    if (realHandles[handle] == iUserID)
                    {
                        StopPreview(handle);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Starts a (simulated) preview; returns its handle, or -1. No video is drawn.
        /// </summary>
        public static int NET_DVR_RealPlay_V40(int iUserID, ref NET_DVR_PREVIEWINFO lpPreviewInfo, REALDATACALLBACK fRealDataCallBack_V30, IntPtr pUser)
        {
            lock (sync)
            {
                if (!users.Contains(iUserID))
                {
                    Fail(ERR_PARAMETER);
                    return -1;
                }
                int handle = nextRealHandle++;
                realHandles.Add(handle, iUserID);
                return handle;
            }
        }

        public static bool NET_DVR_StopRealPlay(int iRealHandle)
        {
            lock (sync)
            {
                if (!realHandles.ContainsKey(iRealHandle))
                {
                    return Fail(ERR_PARAMETER);
                }
                StopPreview(iRealHandle);
                return true;
            }
        }

        private static void StopPreview(int handle)
        {
            realHandles.Remove(handle);
            if (jogHandle == handle)
            {
                StopJog();
            }
        }

        /// <summary>
        /// Writes the PTZ position from a NET_DVR_PTZPOS buffer, the fields chosen by wAction.
        /// </summary>
        public static bool NET_DVR_SetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpInBuffer, uint dwInBufferSize)
        {
            lock (sync)
            {
                // lChannel is ignored here and in NET_DVR_GetDVRConfig, so every channel shares
                // one position; the SDK applies the command to the given channel.
                if (!users.Contains(lUserID) || dwCommand != NET_DVR_SET_PTZPOS || lpInBuffer == IntPtr.Zero
                    || dwInBufferSize < Marshal.SizeOf(typeof(NET_DVR_PTZPOS)))
                {
                    return Fail(ERR_PARAMETER);
                }
                NET_DVR_PTZPOS pos = (NET_DVR_PTZPOS)Marshal.PtrToStructure(lpInBuffer, typeof(NET_DVR_PTZPOS));
                switch (pos.wAction)
                {
                    case 1:
                        panPos = pos.wPanPos;
                        tiltPos = pos.wTiltPos;
                        zoomPos = pos.wZoomPos;
                        break;
                    case 2:
                        panPos = pos.wPanPos;
                        break;
                    case 3:
                        tiltPos = pos.wTiltPos;
                        break;
                    case 4:
                        zoomPos = pos.wZoomPos;
                        break;
                    default:
                        return Fail(ERR_PARAMETER);
                }
                return true;
            }
        }

        /// <summary>
        /// Reads the PTZ position (NET_DVR_PTZPOS) or the zoom range (NET_DVR_PTZSCOPE) into the buffer.
        /// </summary>
        public static bool NET_DVR_GetDVRConfig(int lUserID, uint dwCommand, int lChannel, IntPtr lpOutBuffer, uint dwOutBufferSize, ref uint lpBytesReturned)
        {
            lock (sync)
            {
                if (!users.Contains(lUserID) || lpOutBuffer == IntPtr.Zero)
                {
                    return Fail(ERR_PARAMETER);
                }
                object result;
                if (dwCommand == NET_DVR_GET_PTZPOS)
                {
                    NET_DVR_PTZPOS pos = new NET_DVR_PTZPOS();
                    pos.wPanPos = panPos;
                    pos.wTiltPos = tiltPos;
                    pos.wZoomPos = zoomPos;
                    result = pos;
                }
                else if (dwCommand == NET_DVR_GET_PTZSCOPE)
                {
                    NET_DVR_PTZSCOPE scope = new NET_DVR_PTZSCOPE();
                    scope.wZoomPosMin = ZOOM_MIN;
                    scope.wZoomPosMax = ZOOM_MAX;
                    result = scope;
                }
                else
                {
                    return Fail(ERR_PARAMETER);
                }
                int size = Marshal.SizeOf(result);
                if (dwOutBufferSize < size)
                {
                    return Fail(ERR_PARAMETER);
                }
                Marshal.StructureToPtr(result, lpOutBuffer, false);
                lpBytesReturned = (uint)size;
                return true;
            }
        }

        /// <summary>
        /// Jog: 21 up, 22 down, 23 left, 24 right; dwStop 0 starts, 1 stops. While started the
        /// position moves dwSpeed tenths of a degree every 100 ms (up/right increase tilt/pan).
        /// </summary>
        public static bool NET_DVR_PTZControlWithSpeed(int lRealHandle, uint dwPTZCommand, uint dwStop, uint dwSpeed)
        {
            lock (sync)
            {
                // Only commands 21 to 24 are accepted in this stub. The SDK also takes zoom,
                // focus, iris and diagonal commands.
                if (!realHandles.ContainsKey(lRealHandle) || dwPTZCommand < 21 || dwPTZCommand > 24 || dwStop > 1)
                {
                    return Fail(ERR_PARAMETER);
                }
                if (dwStop == 1)
                {
                    StopJog();
                    return true;
                }
                jogHandle = lRealHandle;
                jogCommand = dwPTZCommand;
                jogSpeed = dwSpeed;
                if (jogTimer == null)
                {
                    jogTimer = new Timer(JogTick);
                }
                jogTimer.Change(100, 100);
                return true;
            }
        }

        private static void StopJog()
        {
            jogHandle = -1;
            if (jogTimer != null)
            {
                jogTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        private static void JogTick(object state)
        {
            lock (sync)
            {
                if (jogHandle < 0)
                {
                    return;
                }
                int step = (int)Math.Min(jogSpeed, 3600);
                int pan = Unpack(panPos);
                int tilt = Unpack(tiltPos);
                switch (jogCommand)
                {
                    case 21:
                        tilt += step;
                        break;
                    case 22:
                        tilt -= step;
                        break;
                    case 23:
                        pan -= step;
                        break;
                    case 24:
                        pan += step;
                        break;
                }
                panPos = Pack(((pan % 3600) + 3600) % 3600);
                tiltPos = Pack(Math.Max(0, Math.Min(900, tilt)));
            }
        }

        /// <summary>
        /// Tenths to packed form: 1234 -> 0x1234.
        /// </summary>
        private static ushort Pack(int tenths)
        {
            return Convert.ToUInt16(tenths.ToString(), 16);
        }

        /// <summary>
        /// Packed form to tenths: 0x1234 -> 1234; a value that is not decimal digits reads as 0.
        /// </summary>
        private static int Unpack(ushort packed)
        {
            int tenths;
            return int.TryParse(Convert.ToString(packed, 16), out tenths) ? tenths : 0;
        }
    }
}
