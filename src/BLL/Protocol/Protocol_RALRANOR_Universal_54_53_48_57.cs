/*
 * Decodes frames of one radar binary protocol from a byte buffer. CheckPackageIntegrity finds a
 * frame at a position by its four header bytes and a 32-bit length, and says whether the whole
 * frame already lies in [start, end]. GetPackage_internal_frames and PackageClassify read the
 * packet number and the type byte at fixed offsets. The Analyse methods turn records into
 * FrameContent arrays, and the target variants also fill an out mask of which numbers appeared.
 * Multi-byte fields are read with BitConverter in machine byte order or assembled low byte first.
 */
using SecureRadar.Protocol.Protocol_RALRANOR_GPS;
using System;
using System.Collections.Generic;

namespace SecureRadar.BLL.Protocol
{
    public class Protocol_RALRANOR_Universal_54_53_48_57
    {
        /// <summary>
        /// 6,553,600 bytes. A declared length above this, or at or below 0, is treated as a bad
        /// header.
        /// </summary>
        protected const int FRAMEMAXLEN = 100 * 1024 * 64;
        /// <summary>
        /// Compared byte for byte at start; any mismatch means no frame begins there.
        /// </summary>
        private byte[] headFrame = new byte[] { 84, 83, 72, 87 };
        /// <summary>
        /// 以54-53-48-57开始，接收帧长度大于0 小于等于FRAMEMAXLEN，帧为接收到的有效帧
        /// </summary>
        /// <param name="bytes">流缓冲区</param>
        /// <param name="start">开始位置</param>
        /// <param name="end">结束位置</param>
        /// <param name="isSkipHead">true表示跳过帧头</param>
        /// <returns></returns>
        public bool CheckPackageIntegrity(byte[] bytes, int start, int end, out int length, out bool isSkipHead)
        {
            length = 0;
            isSkipHead = false;
            // The start bound keeps the header and the length at start+4..start+7 inside the
            // array. A header mismatch gives false with length 0 and isSkipHead false. A bad
            // length gives false with isSkipHead true. A good length that does not fit yet gives
            // false with length set; otherwise the result is true. end is inclusive: start 0 and
            // end 99 hold 100 bytes, so len 100 passes and len 101 returns false.
            if ((start < bytes.Length - 8) &&
                bytes[start] == headFrame[0] &&
                bytes[start + 1] == headFrame[1] &&
                bytes[start + 2] == headFrame[2] &&
                bytes[start + 3] == headFrame[3])
            {
                int len = BitConverter.ToInt32(bytes, start + 4);
                if (len <= 0 || len > FRAMEMAXLEN)
                {
                    isSkipHead = true;
                    return false;
                }
                else
                {
                    length = len;
                    if (len <= end - start + 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取包编号
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public UInt32 GetPackage_internal_frames(byte[] bytes, int start, int end)
        {
            // Reads the packet number from the four bytes right after the length field, at
            // start+8.
            return BitConverter.ToUInt32(bytes, start + 8);
        }

        /// <summary>
        /// 判断包类型 0,CFAR; 2,专业模式; 3,设备状态信息;5,点迹信息;6,配置信息;7,音频信息;61,多目标,62航迹, 33,32,34,36,39,37,38
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public byte PackageClassify(byte[] bytes, int start, int end)
        {
            // The type is the single byte at start+12; end is not consulted.
            return bytes[start + 12];
        }
        #region CFAR 解析
        /// <summary>
        /// 解析主控板CFAR
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public FrameContent[] Analyse_05_CFAR(byte[] bytes, int start, int end)
        {
            // Works on a copy of end-start+1-8 bytes taken from array index 8, so every offset
            // below is relative to that copy.
            byte[] comBytes = new byte[end - start + 1 - 8];
            Array.Copy(bytes, 8, comBytes, 0, end - start + 1 - 8);
            // The record count is read low byte first and capped at 1024. It is then capped at the
            // number of whole 16-byte records after the 24-byte prefix: a 184-byte copy holds
            // (184-24)/16 = 10, so a declared 12 becomes 10.
            int Count = comBytes[20] + (comBytes[21] << 8);
            if (Count >= 1024)
            {
                Count = 1024;
            }
            int cfarFit = comBytes.Length >= 24 ? (comBytes.Length - 24) / 16 : 0;
            if (Count > cfarFit)
            {
                Count = cfarFit;
            }
            FrameContent[] frameContentArr = new FrameContent[Count];
            int count = 0;
            int POS = 24;//1024 CFAR数据开始字节
            int offset = 16;
            int realDetectCount = 0;//有效大小
            while (count < Count)
            {
                frameContentArr[realDetectCount] = new FrameContent();
                frameContentArr[realDetectCount].number = count + 1;
                // Each 16-byte record holds noise at 0 and signal-plus-noise at 4 as UInt32, the
                // velocity byte at 8 and the range byte at 9. The angle step sits at 10-11, low
                // byte first, the beam index at 12 and the valid flag at 15; bytes 13 and 14 are
                // not read.
                uint Noise = BitConverter.ToUInt32(comBytes, POS + count * offset);
                uint SignalPlusNoise = BitConverter.ToUInt32(comBytes, POS + 4 + count * offset);
                int velocity = comBytes[POS + 8 + count * offset];
                int range = comBytes[POS + 9 + count * offset];
                int angle_step = comBytes[POS + 10 + count * offset] + (comBytes[POS + 11 + count * offset] << 8);

                byte beam_index = comBytes[POS + 12 + count * offset];
                byte validFlag = comBytes[POS + 15 + count * offset];
                // Converted to decibels as 20·log10. A raw 0 gives negative infinity, and if both
                // raw values are 0 the difference sn is NaN.
                frameContentArr[realDetectCount].power = Math.Log10(SignalPlusNoise) * 20;
                frameContentArr[realDetectCount].noise = Math.Log10(Noise) * 20;
                frameContentArr[realDetectCount].sn = frameContentArr[realDetectCount].power - frameContentArr[realDetectCount].noise;
                // The velocity byte is two's complement: 200 becomes -56, giving -56 × 0.074 =
                // -4.144.
                frameContentArr[realDetectCount].speed = (velocity >= 128 ? (velocity - 256) : velocity) * 0.074;
                // Range bin times 2.5, so 40 gives 100.
                frameContentArr[realDetectCount].distance = range * (5.0 / 2.0);
                // Steps above 256 are taken as negative (step-512), and the angle is
                // asin(2·step/512) in degrees: 64 gives asin(0.25) ≈ 14.48, and 448 gives ≈
                // -14.48. Steps above 768 push the argument past 1, and Math.Asin then returns
                // NaN.
                frameContentArr[realDetectCount].angle = (angle_step > 256 ? Math.Asin(2 * (angle_step - 512) / 512.0) : Math.Asin(2 * (angle_step) / 512.0)) * 180 / Math.PI;
                // Polar to Cartesian with the angle taken from the y axis: distance 100 at 30°
                // gives x = 50 and y ≈ 86.6.
                double x = frameContentArr[realDetectCount].distance * Math.Sin(frameContentArr[realDetectCount].angle * Math.PI / 180);
                double y = frameContentArr[realDetectCount].distance * Math.Cos(frameContentArr[realDetectCount].angle * Math.PI / 180);
                // count and realDetectCount advance together, so these writes land on the element
                // created at the top of this pass.
                frameContentArr[count].x = x;
                frameContentArr[count].y = y;
                frameContentArr[count].validFlag = validFlag;
                frameContentArr[count].beam_index = beam_index;
                count++;
                realDetectCount++;
            }
            return frameContentArr;
        }
        #endregion

        #region 点迹解析
        /// <summary>
        /// 目标信息
        /// </summary>
        /// <param name="data">字节数组</param>
        /// <param name="start">开始位置</param>
        /// <param name="end">结束位置</param>
        /// <returns></returns>
        public FrameContent[] Analyse_37_38_Targets(byte[] bytes, int start, int end, out int[] mask)
        {
            byte[] comBytes = new byte[end - start + 1 - 8];
            Array.Copy(bytes, 8, comBytes, 0, end - start + 1 - 8);
            //获取距离
            int Dist_First = comBytes[18] + (comBytes[19] << 8);

            int Count;
            int offset = 17;
            int maxCount = 32;
            // A zero in bytes 18-19 means no targets: the count byte at 29 is ignored and an empty
            // array is returned.
            if (Dist_First == 0)
            {
                Count = 0;
            }
            else
            {
                Count = comBytes[29];
            }
            if (Count >= maxCount)
            {
                Count = maxCount;
            }
            // The count is capped at 32 and then at whole 17-byte records after byte 29. Each
            // record is read at 30..45 plus 17×index, so an 80-byte copy fits (80-29)/17 = 3.
            int targetFit = comBytes.Length >= 29 ? (comBytes.Length - 29) / offset : 0;
            if (Count > targetFit)
            {
                Count = targetFit;
            }
            FrameContent[] frameContentArr = new FrameContent[Count];
            // One slot per possible target-number byte. A slot becomes 1 when a record carries
            // that number, and a repeated number just sets it again.
            mask = new int[256];
            int number;
            int index = 0;
            int realDetectCount = 0;//有效大小
            while (index < Count)
            {
                frameContentArr[realDetectCount] = new FrameContent();
                frameContentArr[realDetectCount].number = comBytes[30 + index * offset];
                number = frameContentArr[realDetectCount].number;
                mask[number] = 1;
                // Distance is unsigned 16-bit with the high byte at 32: bytes 0x27 and 0x10 give
                // 10000, i.e. 1000.0. Angle and speed are cast to Int16 first, so a high byte 0xFF
                // with low byte 0x38 gives -200, i.e. -20.0.
                frameContentArr[realDetectCount].distance = ((comBytes[32 + index * offset] << 8) + comBytes[31 + index * offset]) * 0.1;
                frameContentArr[realDetectCount].angle = (Int16)((comBytes[34 + index * offset] << 8) + comBytes[33 + index * offset]) * 0.1;
                frameContentArr[realDetectCount].speed = (Int16)((comBytes[36 + index * offset] << 8) + comBytes[35 + index * offset]) * 0.1;
                // Power and sn are taken as raw bytes with no scaling, unlike in the CFAR methods.
                frameContentArr[realDetectCount].power = comBytes[37 + index * offset];
                frameContentArr[realDetectCount].sn = comBytes[38 + index * offset];
                frameContentArr[realDetectCount].RCS = ((comBytes[40 + index * offset] << 8) + comBytes[39 + index * offset]) * 0.1;
                frameContentArr[realDetectCount].eleNum = comBytes[41 + index * offset];
                frameContentArr[realDetectCount].bodyLen = comBytes[42 + index * offset];
                frameContentArr[realDetectCount].frames = comBytes[43 + index * offset];
                frameContentArr[realDetectCount].state = comBytes[44 + index * offset];
                frameContentArr[realDetectCount].areaID = comBytes[45 + index * offset];
                index++;
                realDetectCount++;
            }
            return frameContentArr;
        }
        /// <summary>
        /// 37，38 cfar模式
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="mask2"></param>
        /// <returns></returns>
        public FrameContent[] Analyse_37_38_cfarTargets(byte[] bytes, int start, int end, out int[] mask2)
        {
            int offset = 16;
            byte[] comBytes = new byte[end - start + 1 - 8];
            Array.Copy(bytes, 8, comBytes, 0, end - start + 1 - 8);
            // The 16-bit value at 18-19 is the number of bytes to skip after the 24-byte prefix
            // before the CFAR records start: 34 puts the first record at 58.
            int pointPackageNumber = comBytes[18] + (comBytes[19] << 8);
            int dataNumber = comBytes[20] + (comBytes[21] << 8);
            int maxDetect = 1024;
            mask2 = new int[maxDetect];
            int number;
            int cfarResultStartIndex = 24 + pointPackageNumber;
            int cfarFit = comBytes.Length >= cfarResultStartIndex ? (comBytes.Length - cfarResultStartIndex) / offset : 0;
            // The count is capped first by the whole 16-byte records after that point, then by
            // 1024, the mask size.
            if (dataNumber > cfarFit)
            {
                dataNumber = cfarFit;
            }
            if (dataNumber > maxDetect)
            {
                dataNumber = maxDetect;
            }
            FrameContent[] frameContentArr = new FrameContent[dataNumber];
            int index = 0;
            int realDetectCount = 0;//有效大小
            while (index < dataNumber)
            {
                frameContentArr[realDetectCount] = new FrameContent();
                frameContentArr[realDetectCount].number = index + 1;
                number = frameContentArr[realDetectCount].number - 1;
                // Numbers run from 1 to dataNumber, so mask2 ends with exactly its first
                // dataNumber slots set to 1.
                mask2[number] = 1;
                UInt32 Noise = BitConverter.ToUInt32(comBytes, cfarResultStartIndex + index * offset);
                UInt32 SignalPlusNoise = BitConverter.ToUInt32(comBytes, cfarResultStartIndex + 4 + index * offset);
                int velocity = comBytes[cfarResultStartIndex + 8 + index * offset];
                int range = comBytes[cfarResultStartIndex + 9 + index * offset];
                int angle_step = comBytes[cfarResultStartIndex + 10 + index * offset] + (comBytes[cfarResultStartIndex + 11 + index * offset] << 8);
                byte beam_index = comBytes[cfarResultStartIndex + 12 + index * offset];
                byte validFlag = comBytes[cfarResultStartIndex + 15 + index * offset];

                // Same record layout and conversions as Analyse_05_CFAR, read from
                // cfarResultStartIndex instead of 24.
                frameContentArr[realDetectCount].power = Math.Log10(SignalPlusNoise) * 20;
                frameContentArr[realDetectCount].noise = Math.Log10(Noise) * 20;
                frameContentArr[realDetectCount].sn = frameContentArr[realDetectCount].power - frameContentArr[realDetectCount].noise;
                frameContentArr[realDetectCount].speed = (velocity >= 128 ? (velocity - 256) : velocity) * 0.074;
                frameContentArr[realDetectCount].distance = range * (5.0 / 2.0);
                frameContentArr[realDetectCount].angle = (angle_step > 256 ? Math.Asin(2 * (angle_step - 512) / 512.0) : Math.Asin(2 * (angle_step) / 512.0)) * 180 / Math.PI;
                double x = frameContentArr[realDetectCount].distance * Math.Sin(frameContentArr[realDetectCount].angle * Math.PI / 180);
                double y = frameContentArr[realDetectCount].distance * Math.Cos(frameContentArr[realDetectCount].angle * Math.PI / 180);
                frameContentArr[index].x = x;
                frameContentArr[index].y = y;
                frameContentArr[index].validFlag = validFlag;
                frameContentArr[index].beam_index = beam_index;

                index++;
                realDetectCount++;

            }
            return frameContentArr;
        }
        #endregion

        #region ralranor.gps
        /// <summary>
        /// ralranor.gps格式解析目标信息
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        public FrameContent[] Analyse_00_Target(byte[] bytes, int start, int end, out int[] mask)
        {
            // Bytes read per record by Target_RALRANOR_GPS.Init, whatever stride the frame
            // declares.
            const int targetRecordLength = 48;
            List<Target_RALRANOR_GPS> tarList = new List<Target_RALRANOR_GPS>();
            mask = new int[256];
            // The last readable index, inclusive, limited by both end and the array. Using long
            // keeps the sums below from overflowing int.
            long last = Math.Min(end, bytes.Length - 1L);
            // The fixed header runs to start+31. A negative start or a shorter buffer returns an
            // empty array and a mask of zeros.
            if (start < 0 || start + 31L > last)
            {
                return TargetToFrameContent(tarList);
            }
            // User-data length at start+14: that many bytes sit between the 32-byte header and the
            // first record.
            ushort usrdatalen = BitConverter.ToUInt16(bytes, start + 14);
            byte targetType = bytes[start + 24];
            // Only type byte 5 yields targets; any other value returns an empty array.
            if (5 == targetType)
            {
                ushort targetDataLen = BitConverter.ToUInt16(bytes, start + 25);//偏移量1个字节
                byte agreeVer = bytes[start + 27];//偏移量  TargetDataLen+2个字节  1个字节
                ushort targetNum = BitConverter.ToUInt16(bytes, start + 28);//偏移量  TargetDataLen+2个字节  2个字节
                ushort totalNum = BitConverter.ToUInt16(bytes, start + 30);//偏移量  TargetDataLen+2个字节  2个字节
                for (int i = 0; i < targetNum; ++i)
                {
                    // Records begin at start+32+usrdatalen and are targetDataLen apart: start 0,
                    // usrdatalen 10 and stride 48 give 42, 90 and 138. The first record whose 48
                    // bytes run past last stops the loop, so later records are not tried.
                    long recordStart = (long)start + 32 + usrdatalen + (long)i * targetDataLen;
                    if (recordStart + targetRecordLength - 1 > last)
                    {
                        break;
                    }
                    Target_RALRANOR_GPS target = new Target_RALRANOR_GPS();
                    target.Init(bytes, (int)recordStart);//偏移量  UserDataLen+Offset个字节  TargetDataLen个字节
                    tarList.Add(target);
                    // Target_Num is 16-bit but the mask has 256 slots. A larger number still adds
                    // the target, only without a mask flag.
                    if (target.Target_Num < mask.Length)
                    {
                        mask[target.Target_Num] = 1;
                    }
                }
            }
            return TargetToFrameContent(tarList);

        }
        /// <summary>
        /// Scales raw target fields into FrameContent: most are divided by 10, and the course angle
        /// by 100.
        /// </summary>
        private FrameContent[] TargetToFrameContent(List<Target_RALRANOR_GPS> tarArr)
        {
            FrameContent[] frameContentArr = new FrameContent[tarArr.Count];
            for (int i = 0; i < tarArr.Count; ++i)
            {
                frameContentArr[i] = new FrameContent();
                // Numbers shift up by one here, so raw target 0 is shown as 1.
                frameContentArr[i].number = tarArr[i].Target_Num + 1;
                frameContentArr[i].updatetime = DateTime.Now;
                // Straight-line range from the three coordinates, then divided by 10: x 30, y 40,
                // z 0 gives 50 / 10 = 5.0.
                frameContentArr[i].distance = Math.Sqrt(tarArr[i].Target_X * tarArr[i].Target_X +
                    tarArr[i].Target_Y * tarArr[i].Target_Y +
                    tarArr[i].Target_Z * tarArr[i].Target_Z) / 10;
                frameContentArr[i].speed = tarArr[i].Target_RadialVelocity / 10.0f;
                frameContentArr[i].angle = tarArr[i].Target_CourseAngle / 100.0f;
                // Elevation in degrees as atan(z / horizontal range): z 10 with x 10 and y 0 gives
                // 45. With x and y both 0 the division gives ±infinity and so ±90, or NaN when z
                // is also 0.
                frameContentArr[i].pitchAngle = Math.Atan(tarArr[i].Target_Z / Math.Sqrt(tarArr[i].Target_X * tarArr[i].Target_X + tarArr[i].Target_Y * tarArr[i].Target_Y)) * 180 / Math.PI;
                frameContentArr[i].power = tarArr[i].Target_SignalIntensity / 10.0;
                frameContentArr[i].sn = tarArr[i].Target_SNR / 10.0;
                frameContentArr[i].RCS = tarArr[i].Target_RCS / 10.0;
                // Both trace_length and eleNum come from Target_ElementNum.
                frameContentArr[i].trace_length = tarArr[i].Target_ElementNum;
                frameContentArr[i].confidence = tarArr[i].Target_CF / 10.0;
                frameContentArr[i].eleNum = tarArr[i].Target_ElementNum;
                frameContentArr[i].state = tarArr[i].Target_TrackState;
                frameContentArr[i].bodyLen = tarArr[i].Target_Length / 10.0;
                frameContentArr[i].bodyWidth = tarArr[i].Target_Width / 10.0;
                frameContentArr[i].bodyHeight = tarArr[i].Target_Height / 10.0;
                // Casting to byte keeps only the low 8 bits, so target 300 becomes 44.
                frameContentArr[i].target_sn = (Byte)tarArr[i].Target_Num;
                frameContentArr[i].type = tarArr[i].Target_Type;
                frameContentArr[i].x = tarArr[i].Target_X / 10.0f;
                frameContentArr[i].y = tarArr[i].Target_Y / 10.0f;
                frameContentArr[i].z = tarArr[i].Target_Z / 10.0f;
                frameContentArr[i].timeOfDuration = tarArr[i].Target_TimeOfDuration / 10.0;
                // Formatted as text with the current culture's decimal separator: five decimals
                // for the coordinates, one for altitude.
                frameContentArr[i].lng = tarArr[i].Lng.ToString("F5");
                frameContentArr[i].lat = tarArr[i].Lat.ToString("F5");
                frameContentArr[i].altitude = tarArr[i].Altitude.ToString("F1");
            }
            return frameContentArr;
        }
        #endregion

    }
}
