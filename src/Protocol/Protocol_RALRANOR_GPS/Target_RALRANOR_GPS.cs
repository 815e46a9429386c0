using System;

namespace SecureRadar.Protocol.Protocol_RALRANOR_GPS
{
    /// <summary>
    /// One target record from a ralranor.gps frame. Init reads 48 bytes from the given start, and
    /// BitConverter uses machine byte order, which is little-endian on Windows x86/x64.
    /// </summary>
    public class Target_RALRANOR_GPS
    {
        public void Init(byte[] bytes, int start)
        {
            // start is moved back one so that each offset below counts from 1. Target_Num is at
            // the caller's start, Target_Type at start+2, and the position block at start+38.
            start--;
            Target_Num = BitConverter.ToUInt16(bytes, start + 1);
            Target_Type = bytes[start + 3];
            // Y, X and Z sit 4 bytes apart, but only two bytes of each are read, as Int16.
            Target_Y = BitConverter.ToInt16(bytes, start + 4);
            Target_X = BitConverter.ToInt16(bytes, start + 8);
            Target_Z = BitConverter.ToInt16(bytes, start + 12);
            Target_RadialVelocity = BitConverter.ToInt16(bytes, start + 16);
            Target_SignalIntensity = BitConverter.ToUInt16(bytes, start + 18);
            Target_SNR = BitConverter.ToUInt16(bytes, start + 20);
            Target_CF = BitConverter.ToUInt16(bytes, start + 22);
            Target_RCS = BitConverter.ToUInt16(bytes, start + 24);
            Target_ElementNum = BitConverter.ToUInt16(bytes, start + 26);
            Target_Length = BitConverter.ToUInt16(bytes, start + 28);
            Target_Width = BitConverter.ToUInt16(bytes, start + 30);
            Target_Height = BitConverter.ToUInt16(bytes, start + 32);
            Target_TimeOfDuration = BitConverter.ToUInt16(bytes, start + 34);
            Target_TrackState = bytes[start + 36];
            Target_CourseAngle = BitConverter.ToUInt16(bytes, start + 37);
            double lat, lng, alti;
            // The position block covers start+38 to start+47, which is why the record is 48 bytes
            // long.
            GetLatLngAngle(bytes, start + 39, out lng, out lat, out alti);
            Lat = lat;
            Lng = lng;
            Altitude = alti;
        }

        /// <summary>
        /// 目标编号
        /// </summary>
        public ushort Target_Num { get; set; }
        /// <summary>
        /// 目标类型
        /// </summary>
        public byte Target_Type { get; set; }
        /// <summary>
        /// 目标Y位置
        /// </summary>
        public Int32 Target_Y { get; set; }
        /// <summary>
        /// 目标x位置
        /// </summary>
        public Int32 Target_X { get; set; }
        /// <summary>
        /// 目标Z位置
        /// </summary>
        public Int32 Target_Z { get; set; }
        /// <summary>
        /// 目标径向速度
        /// </summary>
        public Int16 Target_RadialVelocity { get; set; }
        /// <summary>
        /// 目标信号强度
        /// </summary>
        public ushort Target_SignalIntensity { get; set; }
        /// <summary>
        /// 目标信噪比
        /// </summary>
        public ushort Target_SNR { get; set; }
        /// <summary>
        /// 目标置信度
        /// </summary>
        public ushort Target_CF { get; set; }
        /// <summary>
        /// 目标RCS
        /// </summary>
        public ushort Target_RCS { get; set; }
        /// <summary>
        /// 目标航迹单元数
        /// </summary>
        public ushort Target_ElementNum { get; set; }
        /// <summary>
        /// 目标长
        /// </summary>
        public ushort Target_Length { get; set; }
        /// <summary>
        /// 目标宽
        /// </summary>
        public ushort Target_Width { get; set; }
        /// <summary>
        /// 目标 高
        /// </summary>
        public ushort Target_Height { get; set; }
        /// <summary>
        /// 目标持续时间
        /// </summary>
        public ushort Target_TimeOfDuration { get; set; }
        /// <summary>
        /// 目标运动状态
        /// </summary>
        public byte Target_TrackState { get; set; }
        /// <summary>
        /// 目标运动方向角
        /// </summary>
        public ushort Target_CourseAngle { get; set; }
        /// <summary>
        /// 目标纬度标识
        /// </summary>
        public byte Lat_flag { get; set; }
        /// <summary>
        /// 目标纬度
        /// </summary>
        public double Lat { get; set; }
        /// <summary>
        /// 目标经度标识
        /// </summary>
        public byte Lng_flag { get; set; }
        /// <summary>
        /// 目标经度
        /// </summary>
        public double Lng { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public double Altitude { get; set; }
        /// <summary>
        /// 解析经纬度角度值
        /// </summary>
        /// <param name="bytes">包数据</param>
        /// <param name="start">开始位置</param>
        /// <param name="lng">经度</param>
        /// <param name="lat">纬度</param>
        /// <param name="alti">高度</param>
        public void GetLatLngAngle(byte[] bytes, int start, out double lng, out double lat, out double alti)
        {
            // Latitude and longitude are signed 32-bit integers in units of 1e-5 degree, so
            // 3990000 becomes 39.9. The division is done in float before widening to double, so
            // only about seven significant digits remain.
            lat = BitConverter.ToInt32(bytes, start) / (float)1e5;
            lng = BitConverter.ToInt32(bytes, start + 4) / (float)1e5;
            // Altitude is an unsigned 16-bit value, low byte first, in tenths. Bytes 0x10, 0x27
            // give 10000, which is 1000.0.
            alti = (bytes[start + 9] << 8) + bytes[start + 8];
            alti = alti / 10;
        }
        /// <summary>
        /// 解析经纬度bcd值
        /// </summary>
        /// <param name="bytes">包数据</param>
        /// <param name="start">开始位置</param>
        /// <param name="lng">经度</param>
        /// <param name="lat">纬度</param>
        /// <param name="alti">高度</param>
        public void GetLatLngAlti(byte[] bytes, int start, out double lat, out byte lat_flag, out double lng, out byte lng_flag, out double alti)
        {
            // Each block's sign flag goes with that block's value.
            GetBCDValue(bytes, start, out lng, out lng_flag);
            GetBCDValue(bytes, start + 4, out lat, out lat_flag);
            // This BCD form reads altitude high byte first, the reverse of GetLatLngAngle.
            alti = (bytes[start + 8] << 8) + bytes[start + 9];
            alti = alti / 10;
        }
        /// <summary>
        /// 获取bcd码的值
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="start"></param>
        /// <param name="value"></param>
        /// <param name="firstflag"></param>
        private void GetBCDValue(byte[] bytes, int start, out double value, out byte firstflag)
        {
            firstflag = 0;
            // The top bit of the first byte is the sign flag. It is removed before the BCD digits
            // are read, so the flag is kept only in firstflag.
            if (bytes[start] >= 128)
            {
                firstflag = 1;
            }
            // 最高字节的最高位为正负标志位
            byte[] bytes1 = new byte[4];
            for (int i = 0; i < 4; ++i)
            {
                if (i == 0)
                {
                    if (firstflag == 1)
                    {
                        bytes1[0] = (byte)(bytes[start] - 128);
                    }
                    else
                    {
                        bytes1[0] = bytes[start];
                    }
                }
                else
                {
                    bytes1[i] = bytes[start + i];
                }
            }
            // Each byte becomes two hex digits. Bytes 11 62 34 56 give "11", "62", "34", "56", and
            // these are joined as "116.23456".
            string[] strs = BitConverter.ToString(bytes1).Split('-');
            // 最高位为整数位
            string str = strs[0];
            // 小数点后 又高位和低位部分
            str += strs[1].ToCharArray()[0].ToString();
            // 加小数点
            str += ".";
            // 加小数点后 又低位部分
            str += strs[1].ToCharArray()[1].ToString();
            str += strs[2];
            str += strs[3];
            // The text always has a dot, whatever the culture.
            value = Double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
