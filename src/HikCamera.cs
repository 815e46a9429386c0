/*
 * Drives a networked pan-tilt-zoom camera through the CHCNetSDK wrapper. The constructor
 * initialises the SDK; InitCamera then logs in, starts live view into the window handle given at
 * construction and reads the zoom limits, and DeinitCamera stops the preview and logs out.
 * Absolute moves all build on the shared m_struPtzCfg and send it through _SetMove under the login
 * ID, while the nudge methods use the preview handle and the stored speed. Positions travel to and
 * from the device as decimal digits packed into hex.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using HikvisionCamera;

using CHCNetSDK = HikvisionCamera.CHCNetSDK;

namespace SecureRadar
{
public class HikCamera : AbstractCamera
{
    /// <summary>
    /// Reads the lens zoom range after login and stores it, in the same tenths units as
    /// SetFocalLen, in _minZoom and _maxZoom; on failure both keep their old values and only a
    /// message is raised.
    /// </summary>
    private void GetCameraConfig()
    {
        ushort m_wZoomPosMax; //变倍终止位置
        ushort m_wZoomPosMin; //变倍起始位置

        uint dwReturn = 0;

        CHCNetSDK.NET_DVR_PTZSCOPE m_struPtzScope = new CHCNetSDK.NET_DVR_PTZSCOPE();
        int nSize = Marshal.SizeOf(m_struPtzScope); //返回缓冲区大小

        IntPtr ptrCfg = Marshal.AllocHGlobal(nSize); //返回缓冲区地址
        // The SDK fills this unmanaged buffer; it is freed on both the failure and the success
        // path.
        Marshal.StructureToPtr(m_struPtzScope, ptrCfg, false);

        //获取镜头变倍控制的起始和终止位置
        if (!CHCNetSDK.NET_DVR_GetDVRConfig(m_lUserID, CHCNetSDK.NET_DVR_GET_PTZSCOPE, -1, ptrCfg, (uint)nSize, ref dwReturn))
        {
            iLastErr = CHCNetSDK.NET_DVR_GetLastError();
            str = "NET_DVR_SetDVRConfig failed, error code= " + iLastErr;
            UpdateInfo(str);
            Marshal.FreeHGlobal(ptrCfg);
            return;
        }
        else       //将缓冲区数据按结构体格式转换为结构体
        {

            CHCNetSDK.NET_DVR_PTZSCOPE m_struPtzSetZoomPos = (CHCNetSDK.NET_DVR_PTZSCOPE)Marshal.PtrToStructure(ptrCfg, typeof(CHCNetSDK.NET_DVR_PTZSCOPE));
            // The raw word holds decimal digits in hex form: 0x0200 prints as "200" in base 16,
            // which parses as 200 and becomes 20.0 below.
            m_wZoomPosMax = Convert.ToUInt16(Convert.ToString(m_struPtzSetZoomPos.wZoomPosMax, 16));
            m_wZoomPosMin = Convert.ToUInt16(Convert.ToString(m_struPtzSetZoomPos.wZoomPosMin, 16));
            _maxZoom = m_wZoomPosMax * 0.1;
            _minZoom = m_wZoomPosMin * 0.1;
            Marshal.FreeHGlobal(ptrCfg);
        }
    }


    /// <summary>
    /// Last SDK error code and message text, overwritten by each failing call.
    /// </summary>
    uint iLastErr;
    bool m_bInitSDK;
    string str;
    IntPtr hwnd;
    /// <summary>
    /// Speed sent with every nudge command; set from the config at login or by SetSpeed.
    /// </summary>
    uint speed;

    /// <summary>
    /// -1 means no login; set by NET_DVR_Login_V30 and put back to -1 after logout.
    /// </summary>
    int m_lUserID = -1;
    /// <summary>
    /// -1 means no live view; the nudge methods pass this handle, so they need InitCamera to have
    /// succeeded first.
    /// </summary>
    int m_lRealHandle = -1;
    /// <summary>
    /// Kept between calls: each absolute move changes only its own fields, so later moves resend
    /// values left by earlier ones.
    /// </summary>
    CHCNetSDK.NET_DVR_PTZPOS m_struPtzCfg;

    public int M_IUserID
    {
        get { return m_lUserID; }
    }
    public HikCamera(IntPtr _hwnd)
    {
        hwnd = _hwnd;
        // isOpen belongs to this camera; a new camera starts closed.
        isOpen = false;
        m_bInitSDK = CHCNetSDK.NET_DVR_Init();
        if (!m_bInitSDK)
        {
            UpdateInfo("NET_DVR_Init error!");
            return;
        }
        else
        {
            //保存SDK日志 To save the SDK log
            CHCNetSDK.NET_DVR_SetLogToFile(3, "C:\\SdkLog\\", true);
        }
    }
    /// <summary>
    /// Returns true at once if already open. Login comes first, then preview; if preview fails the
    /// login is undone. The zoom-range read at the end does not affect the result.
    /// </summary>
    override public bool InitCamera(CameraConfig _config)
    {
        if (isOpen)
        {
            return true;
        }
        string DVRIPAddress = _config.ip; //设备IP地址
        Int16 DVRPortNumber = (Int16)(_config.port);//设备服务端口
        string DVRUserName = _config.user;//设备登录用户名
        string DVRPassword = _config.password;//设备登录密码
        speed = _config.speed;

        //登录设备 Login the device

        CHCNetSDK.NET_DVR_DEVICEINFO_V30 DeviceInfo = new CHCNetSDK.NET_DVR_DEVICEINFO_V30();
        m_lUserID = CHCNetSDK.NET_DVR_Login_V30(DVRIPAddress, DVRPortNumber, DVRUserName, DVRPassword, ref DeviceInfo);
        if (m_lUserID < 0)
        {
            iLastErr = CHCNetSDK.NET_DVR_GetLastError();
            str = "NET_DVR_Login_V30 failed, error code= " + iLastErr; //登录失败，输出错误号 Failed to login and output the error code
            UpdateInfo(str);
            return false;
        }

        //启动预览并设置回调数据流
        CHCNetSDK.NET_DVR_PREVIEWINFO lpPreviewInfo = new CHCNetSDK.NET_DVR_PREVIEWINFO();
        // The preview draws into the window handle given to the constructor, on the config's
        // channel.
        lpPreviewInfo.hPlayWnd = hwnd;//预览窗口
        lpPreviewInfo.lChannel = _config.channel;// 预览的设备通道
        lpPreviewInfo.dwStreamType = 1;//码流类型：0-主码流，1-子码流，2-码流3，3-码流4，以此类推
        lpPreviewInfo.dwLinkMode = 0;//连接方式：0- TCP方式，1- UDP方式，2- 多播方式，3- RTP方式，4- RTP/RTSP，5- RSTP/HTTP
        lpPreviewInfo.bBlocked = true; //0- 非阻塞取流，1- 阻塞取流
        lpPreviewInfo.dwDisplayBufNum = 1; //播放库显示缓冲区最大帧数
        lpPreviewInfo.byProtoType = 0;
        lpPreviewInfo.byPreviewMode = 0;

        //打开预览 Start live view 
        m_lRealHandle = CHCNetSDK.NET_DVR_RealPlay_V40(m_lUserID, ref lpPreviewInfo, null, IntPtr.Zero);
        if (m_lRealHandle < 0)
        {
            iLastErr = CHCNetSDK.NET_DVR_GetLastError();
            str = "NET_DVR_RealPlay_V40 failed, error code= " + iLastErr; //预览失败，输出错误号 failed to start live view, and output the error code.
            UpdateInfo(str);
            // The login is ended too, so a retry starts from a new login.
            CHCNetSDK.NET_DVR_Logout(m_lUserID);
            m_lUserID = -1;
            return false;
        }
        else
        {
            //预览成功
            isOpen = true;
        }
        GetCameraConfig();
        return true;
    }
    /// <summary>
    /// Returns false when not open. A failed stop of live view is only reported and logout still
    /// runs; a failed logout returns false and leaves isOpen set, so the camera still counts as
    /// open.
    /// </summary>
    override public bool DeinitCamera()
    {//注销登录 Logout the device
        if (isOpen)
        {//停止预览 Stop live view 
            if (!CHCNetSDK.NET_DVR_StopRealPlay(m_lRealHandle))
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                str = "NET_DVR_StopRealPlay failed, error code= " + iLastErr; //停止预览失败，输出错误号 failed to stop live view, and output the error code.
                UpdateInfo(str);
            }
            m_lRealHandle = -1;
            if (!CHCNetSDK.NET_DVR_Logout(m_lUserID))
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                str = "NET_DVR_Logout failed, error code= " + iLastErr;
                UpdateInfo(str);
                return false;
            }
            m_lUserID = -1;
            isOpen = false;
        }
        else     
        {
                return false;
        }
        return true;
    }

    /// <summary>
    /// Only stores the value for the next nudge commands; always returns 0.
    /// </summary>
    override public int SetSpeed(uint _speed)
    {
        speed = _speed;
        return 0;
    }

    /// <summary>
    /// Copies the position struct into unmanaged memory and sends it as NET_DVR_SET_PTZPOS on
    /// channel 1 under the given login; the buffer is freed whether the call succeeds or not.
    /// </summary>
    private bool _SetMove(int handle, CHCNetSDK.NET_DVR_PTZPOS _cfg)
    {
        int nSize = Marshal.SizeOf(_cfg);//返回缓冲区大小

        IntPtr ptrCfg = Marshal.AllocHGlobal(nSize);//返回缓冲区地址
        Marshal.StructureToPtr(_cfg, ptrCfg, false);

        //控制镜头移动
        if (!CHCNetSDK.NET_DVR_SetDVRConfig(handle, CHCNetSDK.NET_DVR_SET_PTZPOS, 1, ptrCfg, (uint)nSize))
        {
            iLastErr = CHCNetSDK.NET_DVR_GetLastError();
            str = "NET_DVR_SetDVRConfig failed, error code= " + iLastErr;
            UpdateInfo(str);
            Marshal.FreeHGlobal(ptrCfg);
            return false;
        }
        Marshal.FreeHGlobal(ptrCfg);
        return true;
    }
    override public int SetHorAngle(double angle)
    {
        // The value becomes tenths and its decimal digits are read as hex: 45.6 gives 456, text
        // "456", stored as 0x0456.
        string pan = Convert.ToString((int)Math.Round(angle * 10));

        m_struPtzCfg.wAction = 2;
        m_struPtzCfg.wPanPos = Convert.ToUInt16(pan, 16);
        if (!_SetMove(m_lUserID, m_struPtzCfg))
        {
            return -1;
        }
        return 0;
    }
    override public int SetVelAngle(double angle)
    {
        string tilt = Convert.ToString((int)Math.Round(angle * 10));
        // Same encoding as SetHorAngle, written to the tilt field with its own wAction value.
        m_struPtzCfg.wAction = 3;
        m_struPtzCfg.wTiltPos = Convert.ToUInt16(tilt, 16);
        if (!_SetMove(m_lUserID, m_struPtzCfg))
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Zoom uses the same tenths-in-hex encoding; MinZoom and MaxZoom give the range read at login
    /// in the same units.
    /// </summary>
    override public int SetFocalLen(double len)
    {
        string zoom = Convert.ToString((int)Math.Round(len * 10));

        m_struPtzCfg.wAction = 4;
        m_struPtzCfg.wZoomPos = Convert.ToUInt16(zoom, 16);
        if (!_SetMove(m_lUserID, m_struPtzCfg))
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Sets pan, tilt and zoom in one call, each encoded as in SetHorAngle, and returns -1 if the
    /// SDK refuses it.
    /// </summary>
    public int SetPos(double angle, double tilt, double zoom)
    {
        string pan = Convert.ToString((int)Math.Round(angle * 10));
        string tlt = Convert.ToString((int)Math.Round(tilt * 10));
        string zom = Convert.ToString((int)Math.Round(zoom * 10));
        m_struPtzCfg.wAction = 1;
        m_struPtzCfg.wPanPos = Convert.ToUInt16(pan, 16);
        m_struPtzCfg.wTiltPos = Convert.ToUInt16(tlt, 16);
        m_struPtzCfg.wZoomPos = Convert.ToUInt16(zom, 16);

        if (!_SetMove(m_lUserID, m_struPtzCfg))
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Sends a continuous move on the live-view handle: 0 as the second argument on start, 1 on
    /// stop, at the stored speed. The SDK result is not checked, so this always returns 0.
    /// </summary>
    override public int SetDotMove_Left(bool isStart)
    {
        if (isStart)
        {
            CHCNetSDK.NET_DVR_PTZControlWithSpeed(m_lRealHandle, 23, 0, speed);
        }
        else
        {
            CHCNetSDK.NET_DVR_PTZControlWithSpeed(m_lRealHandle, 23, 1, speed);
        }

        return 0;
    }
    /// <summary>
    /// Same start and stop pattern as SetDotMove_Left with a different command code.
    /// </summary>
    override public int SetDotMove_Right(bool isStart)
    {
        if (isStart)
        {
            CHCNetSDK.NET_DVR_PTZControlWithSpeed(m_lRealHandle, 24, 0, speed);
        }
        else
        {
            CHCNetSDK.NET_DVR_PTZControlWithSpeed(m_lRealHandle, 24, 1, speed);
        }
        return 0;
    }
    override public int SetDotMove_Down(bool isStart)
    {
        if (isStart)
        {
            CHCNetSDK.NET_DVR_PTZControlWithSpeed(m_lRealHandle, 22, 0, speed);
        }
        else
        {
            CHCNetSDK.NET_DVR_PTZControlWithSpeed(m_lRealHandle, 22, 1, speed);
        }
        return 0;
    }
    override public int SetDotMove_Up(bool isStart)
    {
        if (isStart)
        {
            CHCNetSDK.NET_DVR_PTZControlWithSpeed(m_lRealHandle, 21, 0, speed);
        }
        else
        {
            CHCNetSDK.NET_DVR_PTZControlWithSpeed(m_lRealHandle, 21, 1, speed);
        }
        return 0;
    }

    /// <summary>
    /// Zoom limits filled by GetCameraConfig; 0 until a login has read them.
    /// </summary>
    double _maxZoom, _minZoom;

    public double MaxZoom { get { return _maxZoom; } }
    public double MinZoom { get { return _minZoom; } }

    /// <summary>
    /// Set while this camera is logged in and previewing.
    /// </summary>
    bool isOpen;
    public bool IsOpen { get { return isOpen; } }


    /// <summary>
    /// pos is assigned a new CameraPos before any check, so it is set even when false is returned.
    /// </summary>
    override public bool GetCameraPos(out CameraPos pos)
    {
        pos = new CameraPos();
        if (!isOpen)
            return false;

        uint dwReturn = 0;

        CHCNetSDK.NET_DVR_PTZPOS ptzPos = new CHCNetSDK.NET_DVR_PTZPOS();
        int nSize = Marshal.SizeOf(ptzPos); //返回缓冲区大小

        IntPtr ptrCfg = Marshal.AllocHGlobal(nSize); //返回缓冲区地址
        Marshal.StructureToPtr(ptzPos, ptrCfg, false);

        if (!CHCNetSDK.NET_DVR_GetDVRConfig(m_lUserID, CHCNetSDK.NET_DVR_GET_PTZPOS, -1, ptrCfg, (uint)nSize, ref dwReturn))
        {
            iLastErr = CHCNetSDK.NET_DVR_GetLastError();
            str = "NET_DVR_SetDVRConfig failed, error code= " + iLastErr;

            UpdateInfo(str);
            Marshal.FreeHGlobal(ptrCfg);
            return false;
        }
        else       //将缓冲区数据按结构体格式转换为结构体
        {
            CHCNetSDK.NET_DVR_PTZPOS m_struPtzSetPos = (CHCNetSDK.NET_DVR_PTZPOS)Marshal.PtrToStructure(ptrCfg, typeof(CHCNetSDK.NET_DVR_PTZPOS));

            // Reverses the setters' encoding: wPanPos 0x0456 prints as "456" in hex and parses as
            // 456, giving 45.6.
            pos.pan = Convert.ToUInt16(Convert.ToString(m_struPtzSetPos.wPanPos, 16)) / 10.0;
            pos.tilt = Convert.ToUInt16(Convert.ToString(m_struPtzSetPos.wTiltPos, 16)) / 10.0;
            pos.len = Convert.ToUInt16(Convert.ToString(m_struPtzSetPos.wZoomPos, 16)) / 10.0;

            Marshal.FreeHGlobal(ptrCfg);
            return true;

        }

    }

}
}
