/*
 * Defines int-backed enums for speed, defence zones, output modes, tracking strategy, track
 * drawing, and update and camera flags. It also defines field-only structs holding FTP server and
 * file settings, camera connection settings and a camera position. The explicit numeric values are
 * what casts to and from int rely on.
 */
using System;

namespace SecureRadar
{
    public enum VELOCITY : int
    {
        SLOW = 1,  //慢速
        MIDDLE = 2,  //中速
        FAST = 3,  //快速
    }

    public enum DEFENCES : int
    {
        All = 0,
        Def1 = 1,  //防区1
        Def2 = 2,  //防区2
        Def3 = 3,  //防区3
        Def4 = 4,  //防区4
        Def5 = 5,  //防区5
        Def6 = 6,  //防区6
        Def7 = 7,  //防区7
        Def8 = 8, //防区8
    }

    /// <summary>
    /// Pairs of members share the values 0 and 1, so casting 0 or 1 gives a value equal to several
    /// names, and ToString may print any of them.
    /// </summary>
    public enum DEFENCE_AlARM : int
    {
        Inside = 0,// 防区内
        Outside = 1,// 防区外
        PROTECTION = 0,// 防区
        SHIELDING = 1,// 屏蔽区
        IN_TRUSION = 0,// 入侵报警
        TAMPER = 1,// 不报警
        banned = 0,// 清除报警防区
        clear = 1,// 清除屏蔽区
    }
    /// <summary>
    /// The values are not contiguous. Casting an int such as 13 gives an OUTMODE value that matches
    /// no member, because enum casts do not check.
    /// </summary>
    public enum OUTMODE : int
    {
        M_TARGET = 11,    //雷达目标
        M_AD = 12,        //雷达原始数据
        M_CFAR = 14,      //雷达CFAR
        M_CLUSTER = 15,   //雷达凝集
        M_FFT = 35,       //雷达二通道频谱
        M_FFT_2D = 36,    //雷达二维频谱图
        M_FFT_3D = 70,    //雷达三维频谱图
        M_AD_CFAR = 71,   //原始数据C
        M_ALL = 72,       //综合数据
        M_CUSTOM = 74,    //自定义（Sig，AD）
        M_CFAR_FFT3D = 77,    //CFAR(14）和FFT3D(70）
        M_TARGET_CUSTOM = 157,  //目标+Sigc
        M_TARGET_CFAR = 158,    //目标+CFAR
    }

    public enum TraceStrategy : int
    {
        FGP = 0, // 先航迹后点迹[AnabranchPattern]
        IZP = 1  // 先点迹后航迹[IndependentAnalyzePattern]
    }
    public enum TrackType : int
    {
        Lines = 0,  // 线
        Points = 1  // 点
    }
    public enum UPDATE_FLAG : int
    {
        No =0,
        Yes =1
    }
    [Serializable]
    public struct Device_Flash_Param
    {
        public string FTPServer_IP;
        public string FTPServer_Port;
        public string user;
        public string password;
        public string file_path;
        public string file_name;

    }
    public enum CAMERAMODE : int
    {
        Enter = 1,// 进入摄像头模式
        Exit = 0,// 退出摄像头模式
    }
    /// <summary>
    /// Structs are copied on assignment, so changing a field on a copy leaves the original
    /// unchanged.
    /// </summary>
    public struct CameraConfig
    {
        public string ip;
        public int port;
        public string user;
        public string password;
        public int channel;
        public uint speed;
    }
    public struct CameraPos
    {
        public double pan;
        public double tilt;
        public double len;
    }
}
