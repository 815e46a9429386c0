/*
 * Holds one target point as a metre distance and angle pair with an alarm flag. Target keeps a
 * list of these as the unprojected copy of its trail.
 */
namespace SecureRadar
{
    /// <summary>
    /// 目标点的位置信息
    /// </summary>
    public class Position
    {
        double distance;
        double angle;
        public bool isAlarm;

        public Position(double d, double a)
        {
            this.distance = d;
            this.angle = a;
        }
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }
        public double Distance
        {
            get { return distance; }
            set { distance = value; }
        }
    }
}
