/*
 * Keeps one radar alarm zone as a polygon in two parallel forms: screen points for drawing and hit
 * testing, and distance/angle points converted through the RadarZone. Points come in either all at
 * once from stored distance/angle data or one by one between Start and Stop while the user draws.
 * The polygon array has one more slot than there are points, and Draw writes the End point into
 * that slot, so while drawing the polygon closes through the moving End point. Update re-derives
 * the screen points from the stored distance/angle values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SecureRadar
{
    public class AlarmZone
    {
        private IList<Point> lstZone;           // zone에 해당하는 각 point 목록
        /// <summary>
        /// Same order as lstZone: index i here is the distance/angle form of lstZone[i], since both
        /// Add methods append to both lists together.
        /// </summary>
        private IList<DA_Point> lstZone2;       // DA_Point
        /// <summary>
        /// Last vertex of the drawn polygon. The setter only takes a value between Start and Stop;
        /// Stop and Update reset it to the last real point.
        /// </summary>
        private Point end;
        private Color color;                     // zone 색
        private int transparent;                 // zone 투명도
        private bool isStart;                    // zone 그리기 상태
        /// <summary>
        /// Sized points + 1. For three points the array is [p0, p1, p2, slot], and Draw fills the
        /// slot with End, so after Stop the polygon is p0, p1, p2, p2.
        /// </summary>
        private Point[] vetex;                 // zone의 연속 폴리곤 point
        private bool _isEnable;
        private bool _isAlarm;
        private int number;
        private RadarZone polar;

        public bool isAlarmSame = false;
        public string alarmDes = "";

        public Point[] Zone {
            get { return vetex; }
        }
        public IList<Point> ZoneList
        {
            set { lstZone = value; }
            get { return lstZone; }
        }

        public IList<DA_Point> ZoneList2
        {
            set { lstZone2 = value; }
            get { return lstZone2; }
        }
        public Point End { 
            set { if (isStart) { end = value; } } 
            get { return end; }
        }
        // zone 선택 점검/아님
        public bool IsSelected { set;get; }
        /// <summary>
        /// Setting it also writes the flag onto every stored distance/angle point.
        /// </summary>
        public bool IsEnable {
            get { return _isEnable; }
            set 
            {
                _isEnable = value;

                for (int i = 0; i < lstZone2.Count; i++)
                {
                    lstZone2[i].enable = _isEnable;
                }
            }
        }

        public bool IsAlarm
        {
            get { return _isAlarm; }
            set 
            {
                _isAlarm = value;

                for (int i = 0; i < lstZone2.Count; i++)
                {
                    // true maps to IN_TRUSION and false to TAMPER on each point.
                    lstZone2[i].mode = (_isAlarm) ? DEFENCE_AlARM.IN_TRUSION : DEFENCE_AlARM.TAMPER;
                }
            }
        }
        public Color Color { 
            set { color = value; } 
            get { return color; }
        }
        public int Transparent { 
            set { transparent = value; } 
            get { return transparent; }
        }
        /// <summary>
        /// Setting it pushes the new number onto every stored point. The backing field alone
        /// changes nothing on the points.
        /// </summary>
        public int Number
        {
            set { 
                number = value;
                for (int i = 0; i < lstZone2.Count; i++)
				{
                    lstZone2[i].number = number;
				}
            }
            get { return number; }
        }


        public AlarmZone(RadarZone _polar)
        {
            // The lists must exist before IsEnable and IsAlarm are set below, because those
            // setters loop over lstZone2.
            lstZone = new List<Point>();
            lstZone2 = new List<DA_Point>();

            isStart = false;
            color = Color.Green;
            // Used as the alpha in Color.FromArgb, so it must stay within 0 to 255.
            transparent = 128;
            polar = _polar;
            IsSelected = false;
            IsEnable = true;
            IsAlarm = true;
            number = 0;
        }

        // zone 영역 그리기 (실제 zone 영역으로 그림)


        
        public void Draw(Graphics g)
        {
            if (!IsEnable)
            {
                
                if (vetex != null)
                {
                    Color borderColor = Color.FromArgb(94, 81, 81, 78);
                    if (IsSelected) borderColor = Color.Orange;
                    
                    // This assigns the color field itself, so the value stays after this draw.
                    color = Color.DimGray;
                    SolidBrush brushZone = new SolidBrush(Color.FromArgb(transparent, color));
                    Pen penBorder = new Pen(borderColor);
                    penBorder.Width = 2;
                    // Writes End into the extra slot before drawing, closing the polygon through
                    // it.
                    vetex[vetex.Length-1] = end;
                    g.DrawPolygon(penBorder, vetex);
                    for (int i = 0; i < vetex.Length; i++)
                        g.DrawEllipse(penBorder, vetex[i].X - 3, vetex[i].Y - 3, 6, 6);
                    g.FillPolygon(brushZone, vetex);
                    brushZone.Dispose();
                    penBorder.Dispose();
                }

                return;
            }

            if (vetex != null)
            {
                Color borderColor = Color.Yellow;              // zone 표시 edge 색
                if (IsSelected) borderColor = Color.Orange;
                // Changes the stored fill color to cyan when the zone is in TAMPER mode.
                if (!IsAlarm) color = Color.Cyan;
                SolidBrush brushZone = new SolidBrush(Color.FromArgb(transparent, color)); // zone 에 대한 기본 brush( ARGB 조정 )
                Pen penBorder = new Pen(borderColor);
                penBorder.Width = 2;
                vetex[vetex.Length-1] = end;
                g.DrawPolygon(penBorder, vetex);       // zone 의 edge 그림

                for (int i = 0; i < vetex.Length; i++)
                    g.DrawEllipse(penBorder, vetex[i].X - 3, vetex[i].Y - 3, 6, 6);
                SolidBrush fontBrush = new SolidBrush(Color.White);
                Font drawFont = new Font("Consolas", 14);

                // The label is drawn at the first vertex, before the fill, so the translucent fill
                // is painted over it.
                if (Number > 0 && !isAlarmSame)
                {
                    g.DrawString(alarmDes, drawFont, fontBrush, vetex[0]);
                }
                g.FillPolygon(brushZone, vetex);        // zone 영역 브러쉬 칠함
                

                brushZone.Dispose();
                fontBrush.Dispose();
                penBorder.Dispose();
                drawFont.Dispose();
            }
        }
        // zone 에 대한 point 목차 추가
        
        public void Add(DA_Point[] _dp)
        {
            // An empty or null array leaves the zone unchanged, including End and the polygon.
            if (_dp == null || _dp.Length == 0) return;

            for (int i = 0; i < _dp.Length; i++)
            {
                // Screen positions are derived from distance and angle, so the stored values stay
                // the source for later Update calls.
                Point pos = polar.TranslateToPos(_dp[i].distance, _dp[i].angle);
                lstZone.Add(pos);
                lstZone2.Add(_dp[i]);
                _dp[i].number = Number;
            }

            // End starts at the last real point and the extra polygon slot stays empty until Draw.
            end = lstZone[lstZone.Count - 1];
            vetex = new Point[lstZone.Count + 1];
            lstZone.CopyTo(vetex, 0);
        }

        // zone 작성 중이면 point 추가하고 폴리곤 갱신
        public void Add(Point pt)
        {
            if (isStart)
            {
                lstZone.Add(pt);
                double d = 0, a = 0;
                double x = 0, y = 0;
                // Converts the screen point back to distance and angle. The x and y outputs are
                // not used.
                polar.CoverToDA(pt, out d, out a,out x,out y);
                DA_Point _dp = new DA_Point();
                _dp.distance = d;
                _dp.angle = a;
                _dp.number = Number;
                // The point carries the zone's state, as the setters push it, so a saved zone
                // loads back enabled and in its mode.
                _dp.enable = _isEnable;
                _dp.mode = (_isAlarm) ? DEFENCE_AlARM.IN_TRUSION : DEFENCE_AlARM.TAMPER;
                lstZone2.Add(_dp);
                vetex = new Point[lstZone.Count + 1];
                lstZone.CopyTo(vetex, 0);
            }
            
        }
        // zone의 위치정보 클리어
        public void Clear()
        {
            // The polygon array and End are not reset, so the old shape remains until new points
            // rebuild it.
            lstZone.Clear();
            lstZone2.Clear();
        }
        // zone의 작성 상태를 true로 한다
        public void Start() { if (!isStart) { Clear(); } isStart = true; }
        // zone zone의 작성 상태를 false로 한다
        // A zone stopped before its first point has no polygon, so End is left as it was.
        public void Stop() { isStart = false; if (vetex != null) { end = vetex[vetex.Length-2]; } }
        // point가 zone 폴리곤 안에 있는지 점검
        public bool Contain(PointF _pt)
        {
            bool isContain = false;
            // Fractions are truncated toward zero before the test.
            Point pt = new Point((int)_pt.X, (int)_pt.Y);
            // A zone still being drawn never reports a hit.
            if (vetex != null && !isStart)
            {
                using (GraphicsPath pathAlarm = new GraphicsPath())
                {
                    pathAlarm.AddPolygon(vetex);
                    if (pathAlarm.IsVisible(pt))
                        isContain = true;
                }
            }
            return isContain;
        }


        /// <summary>
        /// Rebuilds the screen positions from the stored distance/angle points. It relies on the
        /// polygon array already having a slot for each of them and at least two slots in total.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < lstZone2.Count; i++)
            {
                    Point p = polar.TranslateToPos(lstZone2[i].distance, lstZone2[i].angle);
                    vetex[i] = new Point(p.X, p.Y);
                
            }
            end = vetex[vetex.Length - 2];
        }
    }
}
