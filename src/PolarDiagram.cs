/*
 * Renders a top-down radar view with GDI+: a semicircular polar grid whose pole sits near the
 * bottom centre of the canvas, a fixed 0° direction arrow, and the targets held in two arrays. The
 * constructor and Update derive the shared geometry (plot length, pole position, pixels per metre,
 * tick spacing) from the canvas size and Range, and the drawing and conversion methods read those
 * fields, so Update must run after a resize or Range change before the next Draw. ConverToPos maps
 * range and bearing to pixels, with 0° straight up and positive bearings to the right, and
 * CoverToDA maps a pixel back. Track mode, point size and hangover are pushed into each non-null
 * target when set.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Drawing.Drawing2D;

namespace SecureRadar
{
    public class PolarDiagram
    {

        /// <summary>
        /// Total horizontal padding; the plot spans the canvas width minus 40, leaving 20 pixels on
        /// each side.
        /// </summary>
        private const int MARGIN = 40;

        private int cvWidth;
        private int cvHeight;
        private int length;
        private Point origin;

        private float range;
        private float angle;
        private float scale;

        /// <summary>
        /// Derived as length / Range; with an 840-pixel length and Range 400 this is 2.1 pixels per
        /// metre.
        /// </summary>
        private float pixelPerMeter;

        private Color scaleColor = Color.FromArgb(0, 51, 102);
        private Color polarColor = Color.FromArgb(0, 51, 102);
        private Color scaleWordColor = Color.FromArgb(0, 51, 102);
        private Color scanColor = Color.FromArgb(102, 204, 255);

        /// <summary>
        /// Pixel position of the radar itself, the pole of every polar conversion; screen y grows
        /// downward, so "forward" means smaller y.
        /// </summary>
        private Point center;

        private FontFamily fontFamily;
        private Font font;

        /// <summary>
        /// Fixed 64 slots for tracked targets; empty slots stay null and are skipped everywhere.
        /// </summary>
        private Target[] targets = new Target[64];
        /// <summary>
        /// 1024 slots for CFAR detections, drawn without the Number filter applied to the tracked
        /// targets.
        /// </summary>
        private Target[] cfar_targets = new Target[1024];

        private bool isTrack;
        private int pointSize;
        private int radarStatus;

        public Color ScaleColor
        {
            get { return this.scaleColor; }
            set { scaleColor = value; }
        }

        public Color PolarColor
        {
            get { return polarColor; }
            set { polarColor = value; }
        }

        public Color ScaleWordColor
        {
            get { return scaleWordColor; }
            set { scaleWordColor = value; }
        }

        public Color ScanColor
        {
            get { return scanColor; }
            set { scanColor = value; }
        }

        /// <summary>
        /// The setter replaces zero or negative values with 1 so the later length / Range division
        /// never divides by zero. It does not recompute pixelPerMeter or scale; those change only
        /// in the constructor and Update.
        /// </summary>
        public float Range
        {
            get { return this.range; }
            set
            {
                range = value;

                if (range <= 0.0f)
                {
                    range = 1.0f;
                }
            }
        }

        public float Angle
        {
            get { return this.angle; }
            set { this.angle = value; }
        }

        /// <summary>
        /// Assigning a new array does not reapply the current IsTrack, PointSize or hangover to its
        /// elements.
        /// </summary>
        public Target[] Targets
        {
            get { return targets; }
            set { targets = value; }
        }

        public Target[] Cfar_Targets
        {
            get { return this.cfar_targets; }
            set { cfar_targets = value; }
        }

        /// <summary>
        /// Propagates only to the tracked targets array, not to cfar_targets.
        /// </summary>
        public bool IsTrack
        {
            get { return isTrack; }
            set
            {
                isTrack = value;

                for (int i = 0; i < targets.Length; i++)
                {
                    if (targets[i] != null)
                    {
                        targets[i].IsTrack = this.IsTrack;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike IsTrack, this reaches both arrays, so CFAR points and tracked targets share one
        /// marker size.
        /// </summary>
        public int PointSize
        {
            get { return pointSize; }
            set
            {
                pointSize = value;

                for (int i = 0; i < targets.Length; i++)
                {
                    if (targets[i] != null)
                    {
                        targets[i].PointSize = pointSize;
                    }
                }

                for (int j = 0; j < cfar_targets.Length; j++)
                {
                    if (cfar_targets[j] != null)
                    {
                        cfar_targets[j].PointSize = pointSize;
                    }
                }
            }
        }

        public int RadarStatus
        {
            set { this.radarStatus = value; }            
        }

        /// <summary>
        /// Sets up the same geometry Update computes, but with Range fixed at 400; for a width of
        /// 880 the plot length is 840 and center.X is 20 + 420 = 440.
        /// </summary>
        public PolarDiagram(int width, int height)
        {
            cvWidth = width;
            cvHeight = height;

            length = cvWidth - MARGIN;     //长度
            origin.X = MARGIN / 2;
            origin.Y = MARGIN / 2;

            center.X = origin.X + length / 2;
            // 26 pixels above the bottom, where Update places it too.
            center.Y = cvHeight - 26;

            this.Range = 400.0f;

            pixelPerMeter = length / Range;
            // Tick spacing in metres: one hundredth of Range, 4 m at the default 400.
            scale = Range / 100;

            fontFamily = new FontFamily("Consolas");
            font = new Font(fontFamily, 8, FontStyle.Regular);
        }

        /// <summary>
        /// 绘制方向
        /// </summary>
        public void DrawDirection(Graphics g)
        {
            // Drawn at fixed pixel coordinates, so the arrow and label stay in the top-left corner
            // whatever the canvas size.
            SolidBrush brush1 = new SolidBrush(Color.LimeGreen);
            Point pt1 = new Point(25, 100);

            AdjustableArrowCap customHeadCap = new AdjustableArrowCap(4, 10, true);
            Pen pen = new Pen(Color.LimeGreen, 3);
            // The cap sits on the start point (60,20), the upper end, so the arrowhead points up
            // toward 0°.
            pen.CustomStartCap = customHeadCap;

            g.DrawString("0° Direction", this.font, brush1, pt1);

            Point dirPt1 = new Point(60, 20);
            Point dirPt2 = new Point(60, 90);

            g.DrawLine(pen, dirPt1, dirPt2);

            pen.Dispose();
            brush1.Dispose();
            customHeadCap.Dispose();
        }

        /// <summary>
        /// 绘制坐标背景
        /// </summary>
        /// <param name="g"></param>
        private void DrawTestDiagram(Graphics g)
        {
            int countC = 10;
            float lenC;
            SolidBrush Brush = new SolidBrush(ScaleWordColor);

            countC = 10;
            // Ring spacing in pixels: half the range split into 10 rings, so the outermost ring's
            // radius is range/2 * pixelPerMeter, half the plot length.
            lenC = range / 2 / (countC) * pixelPerMeter;

            Pen pen = new Pen(polarColor, 1.0f);

            for (int i = 1; i <= countC; i++)
            {
                // GDI+ angles run clockwise from the positive x-axis with y downward, so starting
                // at 180° and sweeping 180° traces the upper half of each circle.
                g.DrawArc(pen, new RectangleF(center.X - i * lenC, center.Y - i * lenC, lenC * 2 * i, lenC * 2 * i), 180, 180);
            }

            float angle = 10;


            for (int i = 0; i < 9; i++)
            {
                // Each ray ends at range/2, on the outermost ring; positive bearings land right of
                // center, and their labels sit just above the end point.
                Point ptest = this.ConverToPos(range / 2, angle);

                g.DrawLine(pen, center, ptest);

                g.DrawString(String.Format("{0}°", angle), this.font, Brush, new PointF(ptest.X, ptest.Y - 10));

                angle += 10;
            }

            angle = -10;

            for (int i = 0; i < 9; i++)
            {
                Point ptest = this.ConverToPos(range / 2, angle);

                g.DrawLine(pen, center, this.ConverToPos(range / 2, angle));

                // Left-side labels are shifted 20 pixels further left so the longer negative text
                // stays outside the ray.
                g.DrawString(String.Format("{0}°", angle), this.font, Brush, new PointF(ptest.X - 20, ptest.Y - 10));

                angle -= 10;
            }

            Pen pen1 = new Pen(ScaleColor, 1.0f);

            // Ticks per half-axis; since scale is Range / 100, range/2 / scale rounds to 50
            // whenever both were set from the same Range.
            countC = (int)Math.Round(range / 2 / scale);

            g.DrawLine(pen1, new Point(origin.X, center.Y), new Point(origin.X + length, center.Y));

            // Pixel gap between ticks; at 4 m per tick and 2.1 px/m this is 8.4 pixels, so 50
            // ticks reach exactly half the plot length.
            lenC = pixelPerMeter * scale;

            for (int i = 1; i <= countC; i++)
            {
                // Every fifth tick is long (±7 px) and labelled with its distance, e.g. i = 5 at
                // scale 4 prints "20m" on both sides; others are short (±3 px).
                if (i % 5 == 0)
                {
                    g.DrawLine(pen1, new PointF(center.X - i * lenC, center.Y - 7), new PointF(center.X - i * lenC, center.Y + 7));
                    g.DrawLine(pen1, new PointF(center.X + i * lenC, center.Y - 7), new PointF(center.X + i * lenC, center.Y + 7));

                    g.DrawString(String.Format("{0:F0}m", i * scale), this.font, Brush,new PointF(center.X - i * lenC-13, center.Y + 5));
                    g.DrawString(String.Format("{0:F0}m", i * scale), this.font, Brush, new PointF(center.X + i * lenC-13, center.Y + 5));
                }
                else
                {
                    g.DrawLine(pen1, new PointF(center.X - i * lenC, center.Y - 3), new PointF(center.X - i * lenC, center.Y + 3));
                    g.DrawLine(pen1, new PointF(center.X + i * lenC, center.Y - 3), new PointF(center.X + i * lenC, center.Y + 3));
                }
            }

            // Vertical 0° axis from the pole up to half the plot length, matching the ring radius.
            g.DrawLine(pen1, new Point(center.X, center.Y), new Point(center.X, center.Y - length / 2));

            g.DrawString("0°", this.font, Brush, new PointF(center.X-3, center.Y- length / 2 - 12));



            for (int i = 1; i <= countC; i++)
            {
                if (i % 5 == 0)
                {
                    g.DrawLine(pen1, new PointF(center.X - 7, center.Y - i * lenC), new PointF(center.X + 7, center.Y - i * lenC));

                    g.DrawString(String.Format("{0:F0}m", i * scale), this.font, Brush, new PointF(center.X + 8, center.Y - i * lenC - 5));
                }
                else
                {
                    g.DrawLine(pen1, new PointF(center.X - 3, center.Y - i * lenC), new PointF(center.X + 3, center.Y - i * lenC));
                }
            }

            string text;

            // Codes 0x01 to 0x04 each select a fixed status label; any other value, including the
            // initial 0, selects the unknown label.
            switch (radarStatus)
            {
                case 0x01:
                    text = "雷达状态:正常(01h)";
                    break;

                case 0x02:
                    text = "雷达状态:大型物体遮挡(02h)";
                    break;

                case 0x03:
                    text = "雷达状态:被物体遮盖(03h)";
                    break;

                case 0x04:
                    text = "雷达状态:CFAR(04h)";
                    break;

                default:
                    text = "雷达状态:未知";
                    break;
            }

            // Anchored 300 pixels in from the right edge so the label follows the canvas width.
            g.DrawString(text, new Font("Consolas", 14f), Brush, new PointF(cvWidth - 300, origin.Y + 20));

            pen1.Dispose();
            pen.Dispose();
            Brush.Dispose();
        }




        private void DrawPolarDiagram(Graphics g)
        {
        }

        /// <summary>
        /// 绘制目标
        /// </summary>
        /// <param name="g"></param>
        private void DrawTargets(Graphics g)
        {
            for (int i = 0; i < targets.Length; i++)
            {
               // Slots whose Number is 0 are treated as empty and not drawn.
               if (targets[i] != null &&targets[i].Number!=0)
                {
                    targets[i].DrawTarget(g);
                }
            }

            


            for (int i = 0; i < cfar_targets.Length; i++)
            {
               
                    if (cfar_targets[i] != null )
                    {
                        cfar_targets[i].DrawTarget(g);
                    }
                
            
            }
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="g">GDI对象</param>
        public void Draw(Graphics g)
        {
            // Painting order matters: targets come last so they appear over the direction arrow.
            DrawDirection(g);
            DrawPolarDiagram(g);
            DrawTargets(g);
        }

        /// <summary>
        /// 更新尺寸
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public void Update(int width, int height)
        {
            cvWidth = width;
            cvHeight = height;

            length = cvWidth - MARGIN;     //长度
            origin.X = MARGIN / 2;
            origin.Y = MARGIN / 2;

            center.X = origin.X + length / 2;
            center.Y = cvHeight - 26;

            // Recomputes scale from the current Range, which is where a Range change first affects
            // drawing and conversions.
            pixelPerMeter = length / Range;
            scale = Range / 100;

            // Only tracked targets get UpdateTrack; CFAR detections are not touched here.
            for (int i = 0; i < targets.Length; i++)
            {
                if (targets[i] != null)
                {
                    targets[i].UpdateTrack();
                }
            }
        }

        /// <summary>
        /// 清除轨迹
        /// </summary>
        public void ClearTrack()
        {
            for (int i = 0; i < targets.Length; i++)
            {
                if (targets[i] != null)
                {
                    targets[i].ClearTrack();
                }
            }
        }

        /// <summary>
        /// 设置拖尾
        /// </summary>
        /// <param name="hang">拖尾周期</param>
        public void SetHangOver(int hang)
        {
            // Applied to existing non-null tracked targets only; targets placed in the array later
            // keep their own hangover.
            for (int i = 0; i < targets.Length; i++)
            {
                if (targets[i] != null)
                {
                    targets[i].Hangover = hang;
                }
            }
        }

        /// <summary>
        /// 距离角度值转坐标位置
        /// </summary>
        /// <param name="Distance">距离</param>
        /// <param name="Angle">角度</param>
        /// <returns>转换后坐标</returns>
        public Point ConverToPos(double Distance, double Angle)
        {
            int x;
            int y;

            // Converts a bearing measured clockwise from straight up into a standard math angle
            // measured counter-clockwise from the x-axis.
            double angle = 90 - Angle;
            double len = pixelPerMeter * Distance;

            // Worked example: Distance 100, Angle 30, 2 px/m gives len 200 and math angle 60°, so
            // tx = round(200·cos 60°) = 100 and ty = round(200·sin 60°) = 173.
            int tx = (int)Math.Round(len * Math.Cos(angle * Math.PI / 180));
            int ty = (int)Math.Round(len * Math.Sin(angle * Math.PI / 180));

            x = center.X + tx;
            // Subtracting ty puts points ahead of the radar above the pole, because screen y
            // increases downward.
            y = center.Y - ty;

            return new Point(x, y);
        }

        /// <summary>
        /// 距离角度值转坐标位置
        /// </summary>
        /// <param name="Distance">距离</param>
        /// <param name="Angle">角度</param>
        /// <returns>转换后坐标</returns>
        public Point ConverToPos2(double Distance, double Angle)
        {
            int x;
            int y;

            // Treats the second argument as a lateral offset at the same pixels-per-metre scale,
            // not as an angle; the int cast truncates toward zero, so 8.25 px becomes 8.
            int tx = (int)(pixelPerMeter * Angle);
            int ty = (int)(pixelPerMeter * Distance);

            x = center.X + tx;
            y = center.Y - ty;

            return new Point(x, y);
        }

        /// <summary>
        /// 坐标位置转距离角度
        /// </summary>
        /// <param name="pt">坐标位置</param>
        /// <param name="distance">距离</param>
        /// <param name="angle">角度</param>
        /// <returns>是否正常</returns>
        public int CoverToDA(Point pt, out double distance, out double angle)
        {
            int xD = pt.X;
            int yD = pt.Y;

            // Points below the pole lie behind the radar and yield distance 0 and angle 0.
            if (pt.Y > center.Y)
            {
                distance = 0;
                angle = 0;
                return 0;
            }

            double len;

            int dx = xD - center.X;
            int dy = center.Y - yD;

            len = Math.Sqrt(dx * dx + dy * dy);

            // Guards the dy / len division below when the point is the pole itself.
            if (len < 0.00001)
            {
                distance = 0;
                angle = 0;
                return 0;
            }

            distance = len / pixelPerMeter;

            // Asin gives the elevation above the horizontal in degrees; for dx = 100, dy = 173,
            // len ≈ 199.7 and the result is about 60°.
            double tempAngle = Math.Asin(dy / len) * 180 / Math.PI;

            if (dx >= 0 && dy >= 0)
            {
                // Right half: bearing is 90 minus the elevation, so the example becomes 30°,
                // inverting ConverToPos; a point straight above the pole gives 0°.
                angle = 90 - tempAngle;
            }
            else if (dx <= 0 && dy >= 0)
            {
                // Left half yields negative bearings, e.g. an elevation of 60° gives -30°.
                angle = tempAngle - 90;
            }
            else
            {
                angle = 0;
            }

            // Returns 0 on every path, so callers cannot tell a rejected point from a valid one by
            // the result.
            return 0;
        }
    }
}
