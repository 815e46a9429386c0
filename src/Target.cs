/*
 * Represents one plotted target on a RadarZone. Each AddPos keeps the metre position in dtrack and
 * its screen point in track, in step, capped at hangover entries. Conversions go through the
 * owning zone, so after the zone's scale changes UpdateTrack re-projects every stored position and
 * moves cPos to the newest one. DrawTarget paints, in order, the optional trail, the current dot,
 * a blinking ring whose size and alpha advance on every call, and the number label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SecureRadar
{
    /// <summary>
    /// Description of Target.
    /// </summary>
    public class Target
    {
        /// <summary>
        /// Owning zone; its Center, pm_x/pm_y and Rotate decide where every stored position lands
        /// on screen.
        /// </summary>
        public RadarZone polar;
        /// <summary>
        /// Parallel lists: index i of track is the projection of index i of dtrack, and AddPos and
        /// ClearTrack change both together.
        /// </summary>
        IList<Position> dtrack;
        IList<PointF> track;
        TrackType tracktype;
        public IList<PointF> Track
        {
            get { return track; }
        }

        public TrackType Tracktype
        {
            get { return tracktype; }
            set { tracktype = value; }
        }

        PointF cPos;
        Position cPos2;
        int number;
        int number2;

        int tarcolor;
        /// <summary>
        /// Most points a trail holds; the 101st AddPos drops the oldest point from both lists.
        /// </summary>
        int hangover = 100;

        public PointF CPos
        {
            get { return cPos; }
            set { cPos = value; }
        }
        public Position CPos2
        {
            get { return cPos2; }
            set { cPos2 = value; }
        }
        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        public int Number2
        {
            get { return number2; }
            set { number2 = value; }
        }

        /// <summary>
        /// Indexes colors, so it must stay between 0 and 11; the lookup in DrawTarget is outside
        /// any try.
        /// </summary>
        public int TarColor
        {
            get { return tarcolor; }
            set { tarcolor = value; }
        }
        public int Hangover
        {
            get { return hangover; }
            set { hangover = value; }
        }
        public bool IsTrack
        {
            get { return isTrack; }
            set { isTrack = value; }
        }
        public bool IsBlink
        {
            set { isBlink = value; }
        }

        public bool IsCFar
        {
            set { isCFar = value; }
        }

        bool isTrack;
        bool isCFar;
        bool isBlink = true;
        int pointSize;
        public int PointSize
        {
            get { return pointSize; }
            // Integer division: 5 gives radius 2 and r_step 1, and 6 gives 3 and 2. Below 3,
            // r_step is 0, so the ring resets on every draw.
            set { pointSize = value;
                radius = pointSize / 2;
                r_step = pointSize / 3;
            }
        }


        FontFamily fontFamily;
        Font font;
        SolidBrush brush;
        Color[] colors =
        {
             Color.LightSkyBlue,
             Color.Yellow,
             Color.FromArgb(102, 255, 51),
             Color.LightSalmon, 
             Color.WhiteSmoke, 
             Color.FromArgb(0, 153, 255), 
             Color.FromArgb(153, 102, 255),
             Color.FromArgb(255, 204, 255),
             Color.FromArgb(0, 204, 0),
             Color.FromArgb(255, 51, 102),
             Color.FromArgb(255, 204, 0),
             Color.Aqua
        };

        Image myThumbnail;

        /// <summary>
        /// Abort callback that GetThumbnailImage requires; returning false lets the thumbnail
        /// finish.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }

		
		
        public Target(RadarZone polar)
        {
            this.polar = polar;
            IsTrack = false;
            tracktype = TrackType.Lines;
            
            track = new List<PointF>();
            dtrack = new List<Position>();
            fontFamily = new FontFamily("Consolas");
            font = new Font(fontFamily, 8, FontStyle.Regular);

            pointSize = 5;
            radius = pointSize / 2;
            r_step = pointSize / 3;
        }

        // The blink ring starts opaque.
        int tr = 255;
        /// <summary>
        /// radius serves as the ring's diameter and grows by r_step on each DrawTarget call until
        /// it passes 13·r_step.
        /// </summary>
        int radius;
        int r_step;
		//初始化目标数据
        public Target(RadarZone polar, double Distance, double Angle)
        {
            this.polar = polar;
            IsTrack = false;
            // The starting dot is placed by ConverToPos as a range and bearing, before any point
            // is in the trail.
            cPos = polar.ConverToPos(Distance, Angle);
            track = new List<PointF>();
            dtrack = new List<Position>();
            fontFamily = new FontFamily("Consolas");
            font = new Font(fontFamily, 8, FontStyle.Regular);

            PointSize = 5;

            // Loaded from the working directory on each construction; a missing file makes the
            // constructor throw.
            Image myImg = System.Drawing.Image.FromFile(@"person.png");
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            
            // Only the 30×30 thumbnail is kept, so the full image is disposed right away.
            myThumbnail = myImg.GetThumbnailImage(30, 30, myCallback, IntPtr.Zero);
            myImg.Dispose();
        }
        //添加新的点
        public void AddPos(double Distance, double Angle)
        {
            // The pair goes through ConverToPos2, so it is read as the two metre offsets described
            // there, not as range and bearing.
            cPos2 = new Position(Distance, Angle);

            dtrack.Add(cPos2);

            //二级坐标显示出来
            cPos = polar.ConverToPos2(Distance, Angle);

            Track.Add(cPos);

            // Only one point is removed per call. For example, with hangover 3, a fourth point
            // makes the count 4 > 3, and index 0 leaves both lists; after Hangover is lowered, the
            // trail shrinks one point per new position.
            if (Track.Count > hangover)
            {
                Track.RemoveAt(0);
                dtrack.RemoveAt(0);
            }
        }
        //清除目标的点
        public void ClearTrack()
        {
            Track.Clear();
            dtrack.Clear();
        }
        //更新目标的点
        public void UpdateTrack()
        {
            // Re-projects each stored metre position with the zone's current scale and rotation;
            // cPos ends at the newest point, and an empty trail leaves cPos unchanged.
            for (int i = 0; i < dtrack.Count; i++)
            {
                track[i] = polar.ConverToPos2(dtrack[i].Distance, dtrack[i].Angle);

                try
                {
                    cPos = track[i];
                }
                catch (Exception)
                {
                }
            }
        }
        //绘制目标的图像
        public void DrawTarget(Graphics g)
        {
            SolidBrush sb = new SolidBrush(colors[TarColor]);
            Pen p = new Pen(sb, 2);
            // A trail needs at least two points, as DrawLines requires; Track is copied to an
            // array before drawing.
            if (IsTrack && Track.Count > 1)
            {
                try
                {
                    PointF[] t_track = Track.ToArray();
                    switch (tracktype)
                    {
                        case TrackType.Lines:
                            g.DrawLines(p, t_track);
                            break;
                        case TrackType.Points:
                            for (int i = 0; i < t_track.Length; i++)
                            {
                                g.FillEllipse(sb, t_track[i].X - 2, t_track[i].Y - 2, 4, 4);
                            }
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }

            try
            {
                if (isCFar)
                {
                    // pointSize / 2 is integer division, so a 5 px dot starts 2 px left of and
                    // above cPos.
                    g.FillEllipse(sb, new RectangleF(cPos.X - pointSize / 2, cPos.Y - pointSize / 2, pointSize, pointSize));
                }
                else
                {
                    g.FillEllipse(sb, new RectangleF(cPos.X - pointSize / 2, cPos.Y - pointSize / 2, pointSize, pointSize));
                }
            }
            catch (Exception)
            {
            }

            if (isBlink)
            {
                // The ring uses the target colour at the current alpha tr.
                SolidBrush sb1 = new SolidBrush(Color.FromArgb(tr, sb.Color.R, sb.Color.G, sb.Color.B));
                g.FillEllipse(sb1, new RectangleF(cPos.X - radius / 2, cPos.Y - radius / 2, radius, radius));
                sb1.Dispose();
                // Each call grows the ring and fades it by 20 alpha, clamped at 0; once radius
                // passes 13·r_step it restarts at 2 and full opacity. With pointSize 6, a cycle
                // draws diameters 2, 4, … 26 while fading from 255 to 15.
                radius += r_step;
                tr -= 20;
                if (tr < 0)
                    tr = 0;

                if (radius > r_step * 13)
                {
                    radius = 2;
                    tr = 255;
                }
            }

            // Raw detection points get no number label.
            if (!isCFar)
            {
                g.DrawString(number.ToString(), font, sb, new PointF(cPos.X - 10, cPos.Y - 10 - pointSize / 2));
            }

            sb.Dispose();
            p.Dispose();
        }
    }

}
