/*
 * Draws a radar fan on a Graphics surface and converts between radar readings and screen pixels.
 * The constructor derives the pixels-per-metre factor pm_x/pm_y from Length and Range. Center,
 * Rotate and that factor drive every conversion, so Update must run after a range or size change
 * to recompute them and re-project each tracked target. Draw stores the inverse of the surface
 * transform, paints the fan with its ten rings and labels, and then paints the targets held in two
 * fixed arrays. Setters such as IsTrack and PointSize, and SetHangOver, push their value only to
 * targets already in the arrays, so targets placed later keep their own values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SecureRadar
{
	/// <summary>
	/// Description of RadarZone.
	/// </summary>
	public class RadarZone
	{
		private const int MARGIN = 40;
		int cvWidth;
		int cvHeight;
		float range;
		float angle;
		/// <summary>
		/// Ring spacing in metres, range / 10, so the tenth ring always lies at full range; for
		/// example, range 50 gives rings every 5 m.
		/// </summary>
		float scale;
		float pixelPerMeter;
		/// <summary>
		/// Screen pixel of the radar origin; every conversion and drawing step measures from it.
		/// </summary>
		Point center;
		
        Color scaleColor = Color.FromArgb(0, 51, 102);
        Color polarColor = Color.FromArgb(0, 51, 102);

        public Color ScaleColor
        {
            get { return scaleColor; }
            set { scaleColor = value; }
        }
        public Color PolarColor
        {
            get { return polarColor; }
            set { polarColor = value; }
        }

        /// <summary>
        /// Pixels per metre on each axis; both are set to Length / Range, so Length 500 and Range
        /// 50 give 10 px per metre.
        /// </summary>
        double pm_x;
        double pm_y;
        /// <summary>
        /// Clockwise screen rotation of the whole fan in degrees, applied by TranslateToPos and
        /// added to the arc start angles and to ConverToPos2 bearings.
        /// </summary>
        float rotate;

		FontFamily fontFamily;
		Font font;
		
		public float Range
		{
			get { return range; }
			set {
				// Values below 1 become 1, which keeps later divisions by range finite; scale and
				// pm_x/pm_y keep their old values until Update runs.
				if (value < 1) value = 1;
				range = value;
			}
		}
        
		public float Angle
		{
			get { return angle; }
			set { angle = value; }
		}
		
		
		/// <summary>
		/// Fixed slots for tracked targets (256) and raw detection points (1024); empty slots stay
		/// null and every loop skips them.
		/// </summary>
		Target[] targets = new Target[256];
        Target[] cfar_targets = new Target[1024];
        public Point Center
        {
            get { return center; }
            set { center = value; }
        }
        public float Rotate
        {
            get { return rotate; }
            set { rotate = value; }
        }

        public double Pm_x
        {
            get { return pm_x; }
            set { pm_x = value; }
        }

        public double Pm_y
        {
            get { return pm_y; }
            set { pm_y = value; }
        }

        public Target[] Targets
        {
            get { return targets; }
            set { targets = value; }
        }

        public Target[] Cfar_Targets
        {
            get { return cfar_targets; }
            set { cfar_targets = value; }
        }

		bool isTrack;
		
		public bool IsTrack
		{
		    get { return isTrack; }
		    // Pushes the flag to each non-null slot of targets but not of cfar_targets.
		    set { isTrack = value;
		        for (int i = 0; i < targets.Length; i++)
                {
                    if (targets[i] != null)
                    {
                        targets[i].IsTrack = IsTrack;
                    }
                }
		    }
		}
		
		int pointSize;

        public int PointSize
        {
            get { return pointSize; }
            // Unlike IsTrack, the new size goes to both arrays.
            set { pointSize = value;
                for (int i = 0; i < targets.Length; i++)
                {
                    if (targets[i] != null)
                    {
                        targets[i].PointSize = pointSize;
                    }
                }
                for (int i = 0; i < cfar_targets.Length; i++)
                {
                    if (cfar_targets[i] != null)
                    {
                        cfar_targets[i].PointSize = pointSize;
                    }
                }
            }
        }

		bool isStartMove;
        bool isStartRotate;

        public bool IsStartMove
        {
            get { return isStartMove; }
            set { isStartMove = value; }
        }
        public bool IsStartRotate
        {
            get { return isStartRotate; }
            set { isStartRotate = value; }
        }
        /// <summary>
        /// Pixel length that stands for Range metres; it is set to the canvas height at
        /// construction, and a change only takes effect at the next Update.
        /// </summary>
        int length;

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

	
	    Matrix _matrix;
        /// <summary>
        /// Inverse of the surface transform captured at the last Draw, for mapping device points
        /// back; it is null until Draw has run once.
        /// </summary>
        public Matrix Matrix
        {
            get { return _matrix; }
        }

		/// <summary>
		/// al is the fan's opening angle in degrees. Only height feeds the scale: pm_y = height /
		/// range, and pm_x is set equal to it so circles stay round.
		/// </summary>
		public RadarZone(int range, int al, int width, int height)
		{
			cvWidth = width;
			cvHeight = height;
			this.range = range;
			this.angle = al;
			this.length = cvHeight;
            pm_y = length * 1.0 / range * 1f;
            pm_x = pm_y;
			this.scale = range / 10.0f;
			fontFamily = new FontFamily("Consolas");
			font = new Font(fontFamily, 8, FontStyle.Regular);
		}
		
		private void DrawZone(Graphics g) {
		    
            // End points of the fan's right edge, left edge and centre line at full range, placed
            // unrotated by ConverToPos and then turned by rotate about the centre.
            Point p_rin = TranslateToPos(ConverToPos(range, angle / 2), center, rotate);
            Point p_lin = TranslateToPos(ConverToPos(range, -angle / 2), center, rotate);
            Point p_center = TranslateToPos(ConverToPos(range, 0), center, rotate);

			//Draw Polar System 
			//===========================
			Pen pen = new Pen(Color.FromArgb(82,240,255,255));
			pen.Width = 1.5f;
			
			//Draw Arc every meter 
            float s_angle = (270 - angle / 2) + rotate;
            // GDI+ arcs start at the positive x axis and sweep clockwise, and with y pointing down
            // 270° is straight up, so s_angle centres the sweep on north; for example, angle 120
            // and rotate 0 sweep from 210° to 330°.
            for (int i = 1; i <= 10; i++)
			{
                // Ring radius in pixels; scale 5 m and 10 px/m give 50 px for the first ring and
                // 500 px for the tenth.
                float disX = (float)(scale * i * pm_x);
                float disY = (float)(scale * i * pm_y);
                RectangleF rectsys = new RectangleF(center.X - disX, center.Y - disY, 2 * disX, 2 * disY);
                g.DrawArc(pen, rectsys, s_angle, angle);

                //辅助线文字
                int dx = (int)(disX * Math.Sin(angle / 2 * Math.PI / 180));
                int dy = (int)(disY * Math.Cos(angle / 2 * Math.PI / 180));

                // dx and dy locate where ring i meets the fan's right edge before rotation. One
                // label sits 2 px past that point, and the other sits at the mirrored left edge,
                // 22 px further out to leave room for the text; both are then turned by rotate.
                Point p_left = TranslateToPos(new Point(center.X + dx + 2, center.Y - dy), center, rotate);
                Point p_right = TranslateToPos(new Point(center.X - dx - 22, center.Y - dy), center, rotate);
                // F0 prints whole metres, so range 12 gives scale 1.2 and ring 2 at 2.4 m reads
                // 2m.
                string str = string.Format("{0:F0}m", i * scale);
                g.DrawString(str, font, Brushes.Silver, p_left);
                g.DrawString(str, font, Brushes.Silver, p_right);
			}

            // Bounding box of the full-range circle; FillPie uses the same start and sweep as the
            // rings to shade the fan.
            Rectangle r1 = new Rectangle((int)(center.X - range * pm_x), (int)(center.Y - range * pm_y), (int)(2 * range * pm_x), (int)(2 * range * pm_y));

            using (SolidBrush sector = new SolidBrush(Color.FromArgb(24, 135, 206, 250)))
                g.FillPie(sector, r1, s_angle, angle);
            g.DrawLine(pen, center, p_rin);
            g.DrawLine(pen, center, p_lin);

			// The same pen, made faint and dashed, draws the centre line, so this change must come
			// after the two edge lines.
			pen.Color = Color.FromArgb(20,255,255,0);
			pen.DashStyle = DashStyle.Dash;
			g.DrawLine(pen, center, p_center);
			
            //Radar center
            using (SolidBrush dot = new SolidBrush(Color.FromArgb(0, 153, 255)))
                g.FillEllipse(dot, center.X - 5, center.Y - 5, 10, 10);
            g.FillEllipse(Brushes.Red, center.X - 2, center.Y - 2, 4, 4);

            // Five small arcs, 8 to 20 px in radius, each sweep 60° from 240° + rotate, centred on
            // the same north as the fan.
            for (int i = 0; i < 5; i++)
            {
                g.DrawArc(Pens.OrangeRed, center.X - (8 + i * 3), center.Y - (8 + i * 3), 16 + i * 6, 16 + i * 6, 240 + rotate, 60);
            }

			pen.Dispose();
		}
		
		private void DrawTargets(Graphics g) {
			for (int i = 0; i < targets.Length; i++) {
				// Tracked targets with Number 0 are skipped, while raw detection points are drawn
				// whenever their slot is filled.
				if (targets[i] != null && targets[i].Number !=0) {
				    targets[i].DrawTarget(g);
				}
			}
            for (int i = 0; i < cfar_targets.Length; i++)
            {
                if (cfar_targets[i] != null)
                {
                    cfar_targets[i].DrawTarget(g);
                }
            }
		}
		
		public void Draw(Graphics g) {
            // Graphics.Transform returns a copy, so inverting it leaves g unchanged. The inverse
            // maps device points back into zone coordinates and is refreshed on every paint; the
            // previous one is disposed.
            if (_matrix != null)
                _matrix.Dispose();
            _matrix = g.Transform;
            _matrix.Invert();
			// The zone is painted first so dots and trails lie on top of the grid.
			DrawZone(g);
			DrawTargets(g);
		}
		
		/// <summary>
		/// Recomputes scale and pm_x/pm_y from Length and Range; width and height are only stored.
		/// Then each tracked target's stored metre positions are re-projected so existing trails
		/// follow the new scale. cfar_targets are not re-projected.
		/// </summary>
		public void Update(int width,int height) {
			cvWidth = width;
			cvHeight = height;
			this.scale = range / 10.0f;
            pm_y = length * 1.0 / range * 1f;
            pm_x = pm_y;
			
			for (int i = 0; i < targets.Length; i++) {
				if (targets[i] != null) {
                    targets[i].UpdateTrack();
				}
			}
		}
		
		/// <summary>
		/// Empties the trails of tracked targets only; cfar_targets keep theirs.
		/// </summary>
		public void ClearTrack() {
			for (int i = 0; i < targets.Length; i++) {
				if (targets[i] != null) {
				    targets[i].ClearTrack();
				}
			}
		}

        /// <summary>
        /// hang is the most points each tracked target keeps; lowering it trims a trail by one
        /// point per later AddPos, not all at once.
        /// </summary>
        public void SetHangOver(int hang)
        {
            for (int i = 0; i < targets.Length; i++)
            {
                if (targets[i] != null)
                {
                    targets[i].Hangover = hang;
                }
            }
        }

        /// <summary>
        /// Rotates p1 about l_center by l_angle degrees. Because screen y grows downward, the turn
        /// is clockwise on screen: a point 10 px above the centre turned by 90 ends 10 px to its
        /// right. The result is truncated to whole pixels.
        /// </summary>
        public Point TranslateToPos(Point p1, Point l_center, double l_angle)
        {
            Point p2 = new Point(0, 0);
            double dAngleSin = Math.Sin((l_angle) * Math.PI / 180);
            double dAngleCos = Math.Cos((l_angle) * Math.PI / 180);
        
            double x = (p1.X - l_center.X) * dAngleCos - (p1.Y - l_center.Y) * dAngleSin + l_center.X;                   
            double y = (p1.X - l_center.X) * dAngleSin + (p1.Y - l_center.Y) * dAngleCos + l_center.Y;
        
            p2.X = (int)x;
            p2.Y = (int)y;         
            return p2;
        }
        
        public Point TranslateToPos(double Distance, double Angle)
        {
            // The reading is placed unrotated by ConverToPos and then turned by rotate about
            // center.
            return TranslateToPos(ConverToPos(Distance, Angle), center, rotate); 
        } 
        
        /// <summary>
        /// 转换 Radar 表盘 为系统坐标
        /// </summary>
        /// <param name="Distance">距离</param>
        /// <param name="Angle">角度</param>
        /// <returns></returns>
        public Point ConverToPos(double Distance, double Angle)
        {
            int x, y;
            // Angle is a bearing clockwise from north, so 90 − Angle makes it a math angle: the
            // horizontal offset is Distance·sin(Angle) and the vertical offset is
            // Distance·cos(Angle). For example, 10 m at 30° with 10 px/m lands 50 px right and 87
            // px up. rotate is not applied here.
            double dAngle = 90.0 - Angle;
            double dHDis = Distance * Math.Cos(dAngle * Math.PI / 180);
            double dVDis = Distance * Math.Sin(dAngle * Math.PI / 180);
            
            x = center.X + (int)Math.Round(dHDis  * pm_x);
            // Subtracting moves the point up because screen y grows downward.
            y = center.Y - (int)Math.Round(dVDis  * pm_y);


            return new Point(x, y);
        }

        /// <summary>
        /// Treats the inputs as perpendicular metre offsets, the first toward north and the second
        /// to the right, then turns them by rotate. (3, 4) gives _d = 5 at 53.13°, which is 4·pm_x
        /// right and 3·pm_y up; (-3, 4) is 4·pm_x right and 3·pm_y down, (0, 0) the centre.
        /// </summary>
        public PointF ConverToPos2(double _distance, double _angle)
        {
            float x, y, hDis, vDis;

            double _d = Math.Sqrt(_distance * _distance + _angle * _angle);
            // Adding rotate to the bearing turns the point clockwise, the same sense
            // TranslateToPos uses, without a separate rotation step; the result keeps its
            // fractional pixels.
            double _angle2 = (Math.Atan2(_angle, _distance) * 180.0 / Math.PI) + rotate;

            hDis = (float)(pm_x * _d * Math.Sin(_angle2 * Math.PI / 180.0));//中心点距离		
            vDis = (float)(pm_y * _d * Math.Cos(_angle2 * Math.PI / 180.0));

            x = center.X + hDis;
            y = center.Y - vDis;

            return new PointF(x, y);
        }
        
        /// <summary>
        /// 计算点和 中心点的角度
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public double CalcAngle(Point pt)
        {
            double v1, v2, dot, ang;

            Point tmp = new Point(center.X, center.Y - 100);//正北方向进行判断 坐标系从上到下为y坐标增加
			tmp = TranslateToPos(tmp, center, rotate);

            // The reference vector is north turned by rotate. The unsigned angle comes from the
            // dot product and the sign from the cross product pdd, which is positive for points
            // clockwise of north, so results run from −180 to 180. For example, with rotate 0 and
            // a point level with the centre on its right, dot is 0, giving 90°, and pdd = 100·dx >
            // 0, giving +90.
            v1 = Math.Sqrt((tmp.X - center.X) * (tmp.X - center.X) + (tmp.Y - center.Y) * (tmp.Y - center.Y));
            v2 = Math.Sqrt((pt.X - center.X) * (pt.X - center.X) + (pt.Y - center.Y) * (pt.Y - center.Y));
            dot = (pt.X - center.X) * (tmp.X - center.X) + (pt.Y - center.Y) * (tmp.Y - center.Y);
            double pdd = (pt.Y - center.Y) * (tmp.X - center.X) - (pt.X - center.X) * (tmp.Y - center.Y);
            // A point on the centre makes v2 zero and the quotient NaN, so the angle comes back
            // NaN; CoverToDA returns before calling this in that case.
            ang = Math.Acos(dot / (v1 * v2)) * 180 / Math.PI;
            if (pdd < 0)
                ang = ang * -1 ;

            return ang;
        }

        /// <summary>
        /// 坐标转换
        /// </summary>
        /// <param name="pt">屏幕坐标坐标</param>
        /// <param name="distance">距离，单位米</param>
        /// <param name="l_angle">角度，单位度</param>
        public int CoverToDA(Point pt, out double distance, out double l_angle, out double mouse_dis_x, out double mouse_dis_y)
        {
            int x;
            int y;
            double tmpdis;
            x = pt.X;
            y = pt.Y;
            int tmpx = x - center.X;
            // tmpy is flipped so that positive means up, matching the metre convention of
            // ConverToPos.
            int tmpy = center.Y - y;

            // These offsets are in metres along the screen axes and ignore rotate, unlike l_angle.
            mouse_dis_x = tmpx / pm_x;//鼠标移动距离
            mouse_dis_y = tmpy / pm_y;

            tmpdis = Math.Sqrt(tmpx * tmpx + tmpy * tmpy);
            // At the centre, distance and angle are forced to 0, which also keeps CalcAngle from
            // dividing by zero.
            if (tmpdis < 0.00001)
            {
                distance = 0.0;
                l_angle = 0.0;
                return 0;
            }
            // Only pm_x scales the radial distance, relying on pm_x equalling pm_y as the
            // constructor and Update set them. Both paths return 0.
            distance = tmpdis / pm_x;
            l_angle = CalcAngle(pt);
            return 0;
        }		
        
        /// <summary>
        /// 坐标转换
        /// </summary>
        /// <param name="pt">屏幕坐标坐标</param>
        /// <param name="angle">角度，单位度</param>
        public int CoverToAngle(Point pt, out double angle)
        {
            int x;
            int y;
            double tmpdis;

            x = pt.X;
            y = pt.Y;
            int tmpx = x - center.X;
            int tmpy = center.Y - y;

            tmpdis = Math.Sqrt(tmpx * tmpx + tmpy * tmpy);

            if (tmpdis < 0.00001)
            {
                angle = 0.0;
                return 0;
            }

            // asin gives −90..90 from the vertical share alone, so the sign of tmpx picks the
            // half: the right half uses 90 − tmpAngle and the left half 270 + tmpAngle, giving
            // 0..360 clockwise from screen north with rotate ignored. For example, a point 10 px
            // left and level gives 270; straight down with tmpx 0 gives 90 − (−90) = 180.
            double tmpAngle = Math.Asin(tmpy / tmpdis) * 180 / Math.PI;

            if (tmpx >= 0 && tmpy >= 0)
            {
                angle = 90.0 - tmpAngle;
            }
            else if (tmpx >= 0 && tmpy <= 0)
            {
                angle = 90.0 - tmpAngle;
            }
            else if (tmpx <= 0 && tmpy <= 0)
            {
                angle = 270 + tmpAngle;
            }
            else
            {
                angle = 270 + tmpAngle;
            } 

            return 0;
        }	
    }
}
