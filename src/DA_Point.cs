/*
 * Holds one point's distance, angle, integer x and y, a number, an enable flag and an alarm mode,
 * and is marked serializable.
 */
using System;

namespace SecureRadar
{
    [Serializable()]
    public class DA_Point
    {

        public double distance;//距离
        public double angle;//角度
        public int x;
        public int y;
        public int number;//序号：报警时为目标编号，非报警时为模式编号（1,2,3,4）
        public Boolean enable;
        //报警状态
        public DEFENCE_AlARM mode;
    }
}
