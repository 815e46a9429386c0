using System;

namespace SecureRadar
{
    /// <summary>
    /// One decoded target report made of plain public fields with no checks. The ranges noted on
    /// beamNum and eleNum are not enforced, and updatetime stays DateTime.MinValue until assigned.
    /// </summary>
    public class FrameContent
    {
        public int number;
        public double distance;//距离 单位 m
        public double angle;//角度
        public double power; //功率谱
        public double noise; //噪声次数
        public double sn;    //信噪比 db
        public double speed; //速度 m/s
        public int counters; //检测到目标的次数
        public int lpower;
        public int amp;
        public int lnosie;
        public int frame;
        public int flag;
        public double RCS;
        public double org_distance;//距离 单位 m
        public double org_angle;//角度
        public int isDetection;//是否是 大疆
        public int exp_flag; //异常标志
        public double pre_range; //先前的 距离
        public double pre_angle; //先前的 角度
        public double pre_speed; //先前的 速度
        public double x; //人体x坐标位置
        public double y; //人体y坐标位置
        public int beamNum; /*波束号 [-1, 6]*/
        public double azimuth; /*方位擡升角 单位： (°) */
        public int eleNum; /* 擡升角方向的波位数 [-1, 5] */
        public double bodyLen; /*物体的长度*/
        public int frames;   //目标存在帧数
        /** 目标状态: -1: 初始态 0: 快速算法找到 1:找新目标 2:确认目标 3:丢失目标*/
        public int state;
        /** 区域ID（当进入设防区域后计数器重回0） */
        public int areaID;
        /** 目标有效标志 */
        public byte validFlag;
        /** 当前波束标记 */
        public byte beam_index;
        /** 目标更新时间 */
        public DateTime updatetime;
        public double pitchAngle;
        /** 跟踪轨迹长度 */
        public int trace_length;
        public double confidence;   //目标确认率
        /** 目标的存在时间 */
        public double timeOfDuration;
        /** 人体宽度 （单位：m） */
        public double bodyWidth;
        /** 人体高度 （单位：m） */
        public double bodyHeight;
        public byte target_sn;
        /** 软件算法的目标类型，0-人 1-车 2-其它 */
        public byte type;
        /** 人体 Z 位位置 */
        public double z;
        /** 经度  */
        public string lng;
        /** 纬度  */
        public string lat;
        /** 海拔  */
        public string altitude;
    }
}
