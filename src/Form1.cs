/*
 * Runs a radar console on one form: it restores the saved view layout and alarm zones, connects to
 * the radar over UDP or a serial port through a CommInterface, and turns each received frame into
 * a target grid, a redrawn radar picture and a set of alarm targets. The fields polar and lstAZ
 * are shared by drawing, mouse editing, saving and the zone read-back and write paths; every
 * AlarmZone and Target is built on polar, and polar.Update must follow any change to its center,
 * rotation or range. UpdateTarget fills alarmTargets and its order queue, timer4 picks a lock
 * target from them and steers the camera, and a background thread beeps while isAlarming is set.
 * Zones can be drawn with the mouse, read back from the radar, or written to it from the zone
 * grid, whose rows follow lstAZ index for index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

using System.Security.Cryptography;
using System.IO.Ports;
using System.Drawing.Imaging;

using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SecureRadar.BLL.Authority;
using SecureRadar.BLL.PlayBack;
using DevExpress.XtraGrid.Columns;


using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Docking;
using Newtonsoft.Json;



namespace SecureRadar
{
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// WaitFormDelay passed to TimeOutWrapper.Delay before each wait form closes, so the last
        /// caption stays on screen for a second.
        /// </summary>
        private const int DELAY = 1000;//等待窗口停留时间（毫秒）
        /// <summary>
        /// The zone file holds a BinaryFormatter list of DA_Point arrays, one array per zone.
        /// SaveAlarmZone rewrites the whole file and LoadAlarmZone reads it back.
        /// </summary>
        private static readonly string ZoneFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlarmZone.dat");
        /// <summary>
        /// Whether this JSON file exists decides two things: the constructor restores the view from
        /// it, and OnLoad places the radar at its default position only when it is absent.
        /// </summary>
        private static readonly string LayoutFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RadarZoneInfo.json");

        /// <summary>
        /// The one coordinate system of the view. Every AlarmZone and Target is built on it, so a
        /// change of center, rotation or range reaches all of them once UpdateRadarView runs.
        /// </summary>
        private RadarZone polar;
        /// <summary>
        /// Local zones. UpdateRadarSlip builds the zone grid rows in this order, so the grid
        /// handlers treat a row handle and a list index as the same number.
        /// </summary>
        private List<AlarmZone> lstAZ = new List<AlarmZone>();
        /// <summary>
        /// Non-null only from the first click in draw mode until StopDrawZone. While it is set,
        /// MouseMove moves the rubber-band end and does not pan or rotate.
        /// </summary>
        private AlarmZone drawingZone;//正在绘制的防区
        /// <summary>
        /// The drag values are taken at MouseDown, and each MouseMove computes from them. The
        /// offset is measured from the press, so it is not summed move by move.
        /// </summary>
        private Point mouseStart;
        private double rotateStart;
        /// <summary>
        /// The centre at the moment of the press; the pan sets polar.Center to this point plus the
        /// mouse offset.
        /// </summary>
        private Point centerStart;
        private float rotateAtStart;

        /// <summary>
        /// The active link. Non-null means connected: it blocks a second connect, gates camera
        /// following in timer4 and is required by the zone read and write commands.
        /// </summary>
        private CommInterface iComm;
        private NetComm netComm;
        private NetComm netComm2;
        private UdpClient udpClient;
        private SerialPort serialPort;
        /// <summary>
        /// The target grid's data source, emptied and refilled on every frame.
        /// </summary>
        private DataTable dtTargets;

        /// <summary>
        /// Set only after InitCamera succeeds and cleared on disconnect, so timer4 follows only
        /// while a camera is running.
        /// </summary>
        private HikCamera hc;
        /// <summary>
        /// Alarm targets by target number. UpdateAlarmTargets clears every isAlarm flag each frame,
        /// and timer4 drops the entries that stay false.
        /// </summary>
        private Dictionary<int, Position> alarmTargets = new Dictionary<int, Position>();
        /// <summary>
        /// Target numbers in the order they first raised an alarm, without duplicates. FGP follows
        /// the first one and IZP the last.
        /// </summary>
        private List<int> alarmTargetsPorityQueue = new List<int>();
        /// <summary>
        /// volatile because the beep thread polls it while the UI thread writes it after each
        /// frame.
        /// </summary>
        private volatile bool isAlarming;
        /// <summary>
        /// The position the camera follows in area-tracking mode. It is reset to (0,0) when no
        /// alarm target remains.
        /// </summary>
        private Position lock_target = new Position(0, 0);
        private bool isFollow = true;
        /// <summary>
        /// The distance at which the follow zoom reaches hc.MaxZoom; zoom grows in proportion up to
        /// it.
        /// </summary>
        private double max_distance;
        /// <summary>
        /// The follow threshold. It sets theta, the smallest change of angle that moves the camera,
        /// which shrinks as the target gets farther away.
        /// </summary>
        private double L;
        private TraceStrategy tracestrategy;
        private double theta;
        /// <summary>
        /// The target angle sent with the last camera command; a new command is sent only when the
        /// angle moves more than theta from it.
        /// </summary>
        private double _last_angle;
        private double _follow_angle;
        /// <summary>
        /// The camera pan that matches radar angle zero. It is added to every follow angle and set
        /// from the camera's current pan by barButtonItem18.
        /// </summary>
        private double _zero_offset;
        private int FocusTargetIndex;

        private BLL_authority myBLL_authority = new BLL_authority();
        private BLL_PlayBack myBLL_PlayBack = new BLL_PlayBack();

        public Form1()
        {
            InitializeComponent();

            // polar is built for the box size. A saved layout then replaces its centre, rotation,
            // length, angle and range, and Update recomputes the view from them.
            polar = new RadarZone(60, 120, pb_radar.Width, pb_radar.Height);
            if (File.Exists(LayoutFile))
            {
                RadarZoneInfo info = JsonConvert.DeserializeObject<RadarZoneInfo>(File.ReadAllText(LayoutFile));
                polar.Center = new Point(info.center_x, info.center_y);
                polar.Rotate = info.rotate;
                polar.Length = info.length;
                polar.Angle = info.Angle;
                polar.Range = info.scale;
            }
            polar.Update(pb_radar.Width, pb_radar.Height);
            // Each target slot gets its own Target on polar. The colour index cycles through 12
            // values, so slot 0 and slot 12 share a colour.
            for (int i = 0; i < polar.Targets.Length; i++)
            {
                polar.Targets[i] = new Target(polar);
                polar.Targets[i].TarColor = i % 12;
            }
            // The zones are loaded before UpdateRadarSlip runs, so the zone grid lists them from
            // the start.
            LoadAlarmZone();
            UpdateRadarSlip(lstAZ);

            // The number column is typed int. The other columns default to string, which is why
            // distance, angle and speed are formatted to one decimal before they go in.
            dtTargets = new DataTable();
            dtTargets.Columns.Add("number", typeof(int));
            foreach (string name in new string[] { "distance", "angle", "lng", "lat", "speed", "power", "sn", "RCS", "frames", "state", "areaID", "bodyLen", "altitude" })
            {
                dtTargets.Columns.Add(name);
            }
            gridControl1.DataSource = dtTargets;

            // The follow settings are read once here and again only after the camera config dialog
            // returns OK.
            max_distance = Properties.Settings.Default.max_distance;
            L = Properties.Settings.Default.followThreshold;
            tracestrategy = (TraceStrategy)Properties.Settings.Default.followMethod;
            _zero_offset = Properties.Settings.Default.cameraZero;
            barCheckAreaTracking.Checked = Properties.Settings.Default.isAearTracking;
            barCheck_elim_t_outZone.Checked = Properties.Settings.Default.isElim_T_outZone;

            // The handler is detached while the saved index is restored, so setting SelectedIndex
            // at start-up does not run ComboBox2_SelectedIndexChanged; it is attached again
            // afterwards.
            comboBox2.SelectedIndexChanged -= ComboBox2_SelectedIndexChanged;
            comboBox2.SelectedIndex = Properties.Settings.Default.l_name;
            comboBox2.SelectedIndexChanged += ComboBox2_SelectedIndexChanged;

            // 专业模式才显示的内容
            myBLL_authority.AddControl(ribbonPage_RadarSet, PermissionLevel.专业模式);
            // The controls are only registered here. OnLoad applies the permission once the
            // handles exist.
            myBLL_authority.AddControl(ribbonPageGroup_Play, PermissionLevel.专业模式);
            myBLL_authority.AddControl(dockPanel_OriginalData, PermissionLevel.专业模式);
            foreach (GridColumn column in new GridColumn[] { gridColumn51, gridColumn52, gridColumn53, gridColumn54, gridColumn55, gridColumn57 })
            {
                myBLL_authority.AddControl(column, PermissionLevel.专业模式);
            }

            // Polls every 200 ms and beeps (800, 300) only while both the manual alarm-sound flag
            // and isAlarming are set. As a background thread it does not keep the process alive
            // after the form closes.
            Thread beep = new Thread(() =>
            {
                while (true)
                {
                    if (AlarmSound.isAlarmTarget && isAlarming)
                    {
                        AlarmSound.Beep(800, 300);
                    }
                    Thread.Sleep(200);
                }
            });
            beep.IsBackground = true;
            beep.Start();
            // timer4 drives the choice of lock target and the camera follow for the whole life of
            // the form.
            timer4.Start();
        }

        /// <summary>
        /// The authority is applied once the controls have their handles (BLL_authority invokes on
        /// them), and the default layout once the view has its size.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            myBLL_authority.UpdateShowControl();
            if (!File.Exists(LayoutFile))
            {
                // Without a saved layout the radar sits at the bottom middle of the laid-out view:
                // the form is laid out first, whatever panels the authority left shown.
                PerformLayout();
                // Default placement: centred across, 20 px above the bottom, with a length that
                // leaves 20 px at the top. For an 800×600 box that is centre (400,580) and length
                // 560. It is not saved until the user pans, rotates or zooms.
                polar.Center = new Point(pb_radar.Width / 2, pb_radar.Height - 20);
                polar.Length = pb_radar.Height - 40;
                UpdateRadarView();
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it posts itself and returns, so the
        /// caption changes later and the caller does not wait.
        /// </summary>
        private void UpdateInfo(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(UpdateInfo), msg);
                return;
            }
            barStaticInfo.Caption = msg;
        }

        private void UpdateRecieve(ulong bytes, int frames, double vel)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateReceive(UpdateRecieve), bytes, frames, vel);
                return;
            }
            // Shows the byte count, the frame count and the rate with no decimals.
            barStaticReceive.Caption = string.Format("字节:{0} 帧:{1} 速率:{2:F0}", bytes, frames, vel);
        }

        /// <summary>
        /// 更新目标：重绘雷达图、目标列表与告警目标
        /// </summary>
        private void UpdateTarget(FrameContent[] frame)
        {
            // Frames arrive on the link's receive thread and are posted to the UI thread, since
            // the grid and the picture box can only be changed there.
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateData(UpdateTarget), new object[] { frame });
                return;
            }
            // The grid is rebuilt from scratch for each frame, so a target missing from a frame
            // disappears from the list at once.
            dtTargets.Rows.Clear();
            foreach (FrameContent fc in frame)
            {
                dtTargets.Rows.Add(fc.number, fc.distance.ToString("F1"), fc.angle.ToString("F1"), fc.lng, fc.lat, fc.speed.ToString("F1"), fc.power, fc.sn,
                    fc.RCS, fc.frames, fc.state, fc.areaID, fc.bodyLen, fc.altitude);
            }
            // Alarms are computed from polar.Targets, the array given to the link as ATarget, not
            // from the frame rows.
            UpdateAlarmTargets();
            pb_radar.Invalidate();
        }

        private void UpdateTarget_CFAR(FrameContent[] frame)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateData(UpdateTarget_CFAR), new object[] { frame });
                return;
            }
            // CFAR frames only trigger a repaint; the grid and the alarms are left as they are.
            pb_radar.Invalidate();
        }

        /// <summary>
        /// 进入使能的防区（非屏蔽区）的目标为告警目标
        /// </summary>
        private void UpdateAlarmTargets()
        {
            // Zone texts and target flags are reset first. A target that has left every zone keeps
            // its entry with isAlarm false, and timer4 removes it later.
            foreach (AlarmZone az in lstAZ)
            {
                az.alarmDes = "";
            }
            foreach (Position p in alarmTargets.Values)
            {
                p.isAlarm = false;
            }
            bool alarming = false;
            foreach (Target t in polar.Targets)
            {
                bool inside = false;
                foreach (AlarmZone az in lstAZ)
                {
                    // A number of 0 marks an empty slot. A zone counts only if it is enabled and
                    // in alarm mode. A target inside two zones is added to both zones' texts.
                    if (t.Number != 0 && az.IsEnable && az.IsAlarm && az.Contain(t.CPos))
                    {
                        inside = true;
                        az.alarmDes += string.Format("目标{0}入侵防区{1} ", t.Number, az.Number);
                    }
                }
                if (inside)
                {
                    // The membership test uses CPos, but the stored position comes from CPos2's
                    // distance and angle; this is the value timer4 copies into lock_target.
                    Position p = new Position(t.CPos2.Distance, t.CPos2.Angle);
                    p.isAlarm = true;
                    // The latest position replaces the old one, while the queue keeps the order of
                    // first entry and adds each number only once.
                    alarmTargets[t.Number] = p;
                    if (!alarmTargetsPorityQueue.Contains(t.Number))
                    {
                        alarmTargetsPorityQueue.Add(t.Number);
                    }
                    alarming = true;
                }
            }
            // Assigned once after the loop, so the beep thread never sees a half-computed value.
            isAlarming = alarming;
        }

        private void SaveAlarmZone()
        {
            SaveAlarmZone(lstAZ);
        }

        /// <summary>
        /// 保存防区：每个防区的点迹（含编号、使能、模式）
        /// </summary>
        private void SaveAlarmZone(List<AlarmZone> list)
        {
            // Each zone is stored as its ZoneList2 points. FileMode.Create truncates the file, so
            // zones removed from lstAZ disappear from the file too.
            List<DA_Point[]> zones = list.Select(z => z.ZoneList2.ToArray()).ToList();
            using (FileStream fs = new FileStream(ZoneFile, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, zones);
            }
        }

        private void LoadAlarmZone()
        {
            if (!File.Exists(ZoneFile))
            {
                return;
            }
            using (FileStream fs = new FileStream(ZoneFile, FileMode.Open))
            {
                // Empty arrays are skipped. A zone's number, enable flag and mode come from its
                // first point. IsAlarm is true only for IN_TRUSION here, while the read-back paths
                // set it for PROTECTION.
                foreach (DA_Point[] points in (List<DA_Point[]>)new BinaryFormatter().Deserialize(fs))
                {
                    if (points.Length == 0)
                    {
                        continue;
                    }
                    AlarmZone az = new AlarmZone(polar);
                    az.Number = points[0].number;
                    az.Add(points);
                    az.IsEnable = points[0].enable;
                    az.IsAlarm = points[0].mode == DEFENCE_AlARM.IN_TRUSION;
                    lstAZ.Add(az);
                }
            }
        }

        private void SaveRadarZoneInfo()
        {
            RadarZoneInfo info = new RadarZoneInfo();
            info.center_x = polar.Center.X;
            info.center_y = polar.Center.Y;
            info.rotate = polar.Rotate;
            info.length = polar.Length;
            // The angle is truncated to int when saved, so 45.7 is stored as 45.
            info.Angle = (int)polar.Angle;
            // x_rot and y_rot are the centre's offsets from the default position used in OnLoad.
            // With an 800×600 box and the centre at (410,570) they are 10 and −10. The constructor
            // does not read them back.
            info.x_rot = polar.Center.X - pb_radar.Width / 2;
            info.y_rot = polar.Center.Y - (pb_radar.Height - 20);
            info.scale = polar.Range;
            File.WriteAllText(LayoutFile, JsonConvert.SerializeObject(info));
        }

        /// <summary>
        /// 坐标系变化后重新计算目标航迹和防区位置
        /// </summary>
        private void UpdateRadarView()
        {
            polar.Update(pb_radar.Width, pb_radar.Height);
            foreach (AlarmZone az in lstAZ)
            {
                // Zones whose Zone is still null are skipped, such as those read back from the
                // radar with no boundary.
                if (az.Zone != null)
                {
                    az.Update();
                }
            }
            pb_radar.Invalidate();
        }

        private void pb_radar_Paint(object sender, PaintEventArgs e)
        {
            // Zones are drawn first, then the zone being drawn, then the radar itself on top of
            // both.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (AlarmZone az in lstAZ)
            {
                az.Draw(e.Graphics);
            }
            if (drawingZone != null)
            {
                drawingZone.Draw(e.Graphics);
            }
            polar.Draw(e.Graphics);
        }

        private void pb_radar_Resize(object sender, EventArgs e)
        {
            // Resize can fire before the constructor has assigned polar, so nothing is recomputed
            // until it exists.
            if (polar != null)
            {
                UpdateRadarView();
            }
        }

        private void pb_radar_MouseDown(object sender, MouseEventArgs e)
        {
            // In draw mode the right button ends the zone and the left button adds a vertex; no
            // panning or selecting happens.
            if (barCheck_DrawZone.Checked)
            {
                if (e.Button == MouseButtons.Right)
                {
                    StopDrawZone();
                    return;
                }
                // The second press of a double click ends the zone (MouseDoubleClick) and adds no point.
                if (e.Clicks > 1)
                {
                    return;
                }
                if (drawingZone == null)
                {
                    drawingZone = new AlarmZone(polar);
                    // The zone takes the lowest number from 1 to 8 not yet in use; with zones 1, 2
                    // and 4 it gets 3. When all eight are taken, FirstOrDefault gives 0, which the
                    // zone grid refuses to send.
                    drawingZone.Number = Enumerable.Range(1, 8).FirstOrDefault(n => !lstAZ.Any(z => z.Number == n));
                    drawingZone.Start();
                }
                // Every click adds a vertex and pins the rubber-band end to it until the mouse
                // moves again.
                drawingZone.Add(e.Location);
                drawingZone.End = e.Location;
                pb_radar.Invalidate();
                return;
            }
            mouseStart = e.Location;
            centerStart = polar.Center;
            rotateAtStart = polar.Rotate;
            if (e.Button == MouseButtons.Right)
            {
                // A right drag rotates the view. The angle of the press point is kept, and
                // MouseMove rotates by how far the pointer's angle has turned since the press.
                polar.CoverToAngle(e.Location, out rotateStart);
                polar.IsStartRotate = true;
                return;
            }
            // Overlapping zones resolve to the first one in lstAZ. A click on empty space leaves
            // no zone selected and starts a pan.
            AlarmZone selected = lstAZ.FirstOrDefault(z => z.Contain(e.Location));
            foreach (AlarmZone az in lstAZ)
            {
                az.IsSelected = az == selected;
            }
            if (selected != null)
            {
                // Focuses the grid row of the newly selected zone, so the list follows the mouse
                // selection.
                JudgeRowsColorEvent();
            }
            else
            {
                polar.IsStartMove = true;
            }
            pb_radar.Invalidate();
        }

        private void pb_radar_MouseMove(object sender, MouseEventArgs e)
        {
            if (drawingZone != null)
            {
                drawingZone.End = e.Location;
                pb_radar.Invalidate();
            }
            else if (polar.IsStartMove)
            {
                // The offset is measured from the press point: a drag of (+30,−10) moves the
                // centre from where it was at the press to 30 px right and 10 px up.
                polar.Center = new Point(centerStart.X + e.X - mouseStart.X, centerStart.Y + e.Y - mouseStart.Y);
                UpdateRadarView();
            }
            else if (polar.IsStartRotate)
            {
                double angle;
                polar.CoverToAngle(e.Location, out angle);
                // The turn is measured from the press. With a rotation of 10 at the press, a press
                // at 30 and the pointer now at 45, Rotate becomes 25.
                polar.Rotate = rotateAtStart + (float)(angle - rotateStart);
                UpdateRadarView();
            }
        }

        private void pb_radar_MouseUp(object sender, MouseEventArgs e)
        {
            // The layout is saved once at the end of a pan or rotation, not on every move.
            if (polar.IsStartMove || polar.IsStartRotate)
            {
                polar.IsStartMove = false;
                polar.IsStartRotate = false;
                SaveRadarZoneInfo();
            }
        }

        private void pb_radar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (drawingZone != null)
            {
                StopDrawZone();
            }
        }

        /// <summary>
        /// Mono sends the wheel to the focused control, which hands it on to its parents up to this
        /// form; the view can't take the focus, so the form's wheel zooms while the mouse is over it.
        /// </summary>
        private void pb_radar_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!pb_radar.ClientRectangle.Contains(pb_radar.PointToClient(MousePosition)))
            {
                return;
            }
            // Wheel up multiplies the range by 0.8 and wheel down by 1.25. Since 0.8 × 1.25 = 1,
            // one notch each way returns to the same range. Every notch is saved.
            polar.Range = e.Delta > 0 ? polar.Range * 0.8f : polar.Range * 1.25f;
            UpdateRadarView();
            SaveRadarZoneInfo();
        }

        /// <summary>
        /// 结束绘制防区：至少三个点的防区加入防区列表并保存
        /// </summary>
        private void StopDrawZone()
        {
            // A zone with fewer than three points is discarded without being saved.
            if (drawingZone != null && drawingZone.ZoneList.Count >= 3)
            {
                drawingZone.Stop();
                lstAZ.Add(drawingZone);
                UpdateRadarSlip(lstAZ);
                SaveAlarmZone();
            }
            // drawingZone is cleared before the check box is unchecked. Its CheckedChanged handler
            // then finds no zone and does not call StopDrawZone again.
            drawingZone = null;
            barCheck_DrawZone.Checked = false;
            pb_radar.Invalidate();
        }

        private void barCheck_DrawZone_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Unchecking draw mode in the middle of a zone ends that zone the same way a right
            // click does.
            if (!barCheck_DrawZone.Checked && drawingZone != null)
            {
                StopDrawZone();
            }
        }

        private void BarButtonItem_ClearZones_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClearRadarDefenceInfo();
        }

        private void BarButtonItem_SnapShot_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The file name is stamped to the second, so two snapshots taken in the same second
            // share one name.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SnapShot");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png");
            HKTakeSnapShot(file);
            UpdateInfo("抓图已保存：" + file);
        }

        /// <summary>
        /// 网络连接雷达
        /// </summary>
        private void BarButtonItem_Connect_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only one link exists at a time; a connect click while connected is ignored.
            if (iComm != null)
            {
                return;
            }
            try
            {
                // Binds the local endpoint from the settings. If binding fails, for example on a
                // malformed IP or a port in use, a message is shown and no link is created.
                udpClient = new UdpClient(new IPEndPoint(IPAddress.Parse(Properties.Settings.Default.Local_IP), Properties.Settings.Default.Local_Port));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "错误");
                return;
            }
            netComm = new NetComm(udpClient, Properties.Settings.Default.Radar_IP, Properties.Settings.Default.Radar_Port);
            StartLink(netComm);
        }

        /// <summary>
        /// 串口连接雷达
        /// </summary>
        private void BarButtonItem_SerialConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (iComm != null)
            {
                return;
            }
            // On a failed open the port is cleared, so a later disconnect does not try to close
            // it.
            serialPort = new SerialPort(Properties.Settings.Default.Serial_Port);
            try
            {
                serialPort.Open();
            }
            catch (Exception ex)
            {
                serialPort = null;
                XtraMessageBox.Show(ex.Message, "错误");
                return;
            }
            StartLink(new SerialComm(serialPort));
        }

        private void StartLink(CommInterface comm)
        {
            // The targets and every handler are attached before AutoConnection, so the first
            // frames already have a receiver. iComm is set before connecting because the handlers
            // and timers test it.
            comm.ATarget = polar.Targets;
            comm.IsValidAlarmZone = Properties.Settings.Default.isElim_T_outZone;
            comm.UpdateDataEvent += UpdateTarget;
            comm.UpdateReceiveEvent += UpdateRecieve;
            // The receive thread hands on without waiting, so a command waiting for its reply on
            // the UI thread never blocks the receive path. Raw frames go to the raw-data panel
            // only while it is shown.
            comm.OriginalDataEvent += data =>
            {
                if (dockPanel_OriginalData.Visible)
                {
                    BeginInvoke(new Action(() => UpdateOriginalData(data)));
                }
            };
            // The locked angle arrives off the UI thread and is posted to it without waiting.
            comm.LockTargetAngleEvent += angle => BeginInvoke(new Action(() => UpdatePTZInfo(angle)));
            iComm = comm;
            comm.AutoConnection();
            Timer_Connected.Start();
            // Runs the status tick once at once instead of waiting for the first interval.
            Timer_Connected_Tick(Timer_Connected, EventArgs.Empty);
        }

        private void BarButtonItem_Disconnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (iComm == null)
            {
                return;
            }
            // The status timer is stopped before the link closes, and every field is cleared
            // afterwards so the next connect starts fresh.
            Timer_Connected.Stop();
            iComm.DisConnection();
            if (udpClient != null)
            {
                udpClient.Close();
            }
            if (serialPort != null)
            {
                serialPort.Close();
            }
            iComm = null;
            netComm = null;
            udpClient = null;
            serialPort = null;
            barStaticDevice.Caption = "Status:Disconnected";
            stb_RadarVersion.Caption = "Radar Version: N/A";
            // No target of the closed link stays: the view and grid empty after any frame still
            // queued, and the alarm recomputed without them.
            foreach (Target t in polar.Targets)
            {
                t.Number = 0;
                t.ClearTrack();
            }
            BeginInvoke(new UpdateData(UpdateTarget), new object[] { new FrameContent[0] });
        }

        private void HKTakeSnapShot(string BMPfileName)
        {
            // Invoke waits for the capture, so the file is already written when the caller reports
            // the path.
            pb_camera.Invoke(new Action(() =>
            {
                int width = pb_camera.Width;
                int height = pb_camera.Height;
                // CopyFromScreen takes screen coordinates: the camera box's own corner on screen.
                Point formPoint_camera = pb_camera.PointToScreen(new Point(0, 0));
                using (Bitmap bitmap = new Bitmap(width, height))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The copied region is exactly the same width and height as pb_camera.
                    g.CopyFromScreen(formPoint_camera, new Point(0, 0), new Size(width, height));
                    // The file format follows Bitmap.Save with no format argument.
                    bitmap.Save(BMPfileName);
                }
            }));
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            var dlg = new HKCameraForm();
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The camera renders into the pb_camera window handle, and its messages go to the
            // status bar.
            hc = new HikCamera(pb_camera.Handle);
            hc.OutInfo += UpdateInfo;
            CameraConfig config = new CameraConfig();
            config.ip = Properties.Settings.Default.HKCamara_IP;
            // The stored port is converted to int here, so a non-numeric value throws at this
            // point.
            config.port = Convert.ToInt32(Properties.Settings.Default.HKCamara_Port);
            config.user = Properties.Settings.Default.HKCamara_UserName;
            config.password = Properties.Settings.Default.HKCamara_PW;
            config.channel = 1;
            config.speed = 4;
            if (!hc.InitCamera(config))
            {
                // A camera that failed to start is not kept, so timer4 does not steer it.
                hc = null;
                MessageBox.Show("摄像头初始化失败!");
                return;
            }
            btn_Camera_Connect.Enabled = false;
            btn_Camera_disconnect.Enabled = true;
            ribbonPage_camera_control1.Enabled = true;
            ribbonPage_camera_control2.Enabled = true;
        }

        private void btn_Camera_disconnect_Click(object sender, EventArgs e)
        {
            if (!hc.DeinitCamera())
            {
                MessageBox.Show("摄像头关闭失败!");
                return;
            }
            hc = null;
            btn_Camera_Connect.Enabled = true;
            btn_Camera_disconnect.Enabled = false;
            ribbonPage_camera_control1.Enabled = false;
            ribbonPage_camera_control2.Enabled = false;
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
            // FGP follows the oldest alarm target and IZP the newest. Entries whose isAlarm is
            // false are removed from both the dictionary and the queue until an alarming one is
            // found or none remain. Any other strategy leaves lock_target as it was.
            switch (tracestrategy)
            {
                case TraceStrategy.FGP:
                    while (alarmTargets.Count > 0)
                    {
                        int id = alarmTargetsPorityQueue[0];
                        if (alarmTargets[id].isAlarm)
                        {
                            lock_target.Distance = alarmTargets[id].Distance;
                            lock_target.Angle = alarmTargets[id].Angle;
                            break;
                        }
                        else
                        {
                            alarmTargets.Remove(id);
                            alarmTargetsPorityQueue.Remove(id);
                        }
                    }
                    if (alarmTargets.Count <= 0)
                    {
                        // With no alarm target left, the lock falls back to a fresh (0,0).
                        lock_target = new Position(0, 0);
                    }
                    break;
                case TraceStrategy.IZP:
                    while (alarmTargets.Count > 0)
                    {
                        int id = alarmTargetsPorityQueue.Last();
                        if (alarmTargets[id].isAlarm)
                        {
                            lock_target.Distance = alarmTargets[id].Distance;
                            lock_target.Angle = alarmTargets[id].Angle;
                            break;
                        }
                        else
                        {
                            alarmTargets.Remove(id);
                            alarmTargetsPorityQueue.Remove(id);
                        }
                    }
                    if (alarmTargets.Count <= 0)
                    {
                        lock_target = new Position(0, 0);
                    }
                    break;
            }

            // The camera follows only when a camera and a link both exist and the lock has not
            // been released.
            if (hc != null && iComm != null && isFollow)
            {
                double _angle = 0;
                double distance = 0;
                double _follow_zoom = 0;
                // Without area tracking the link's own locked target is followed; with it,
                // lock_target from the alarm queue is followed.
                if (!Properties.Settings.Default.isAearTracking)
                {
                    // The angle field is used as x and the distance field as y. For distance 30
                    // and angle 40 this gives a bearing of 53.13° and a range of 50. The zoom is
                    // the distance field scaled so max_distance gives MaxZoom: with max_distance
                    // 100 and MaxZoom 20, 30 gives zoom 6.
                    _angle = Math.Atan(iComm.Lock_Target.angle / iComm.Lock_Target.distance) * 180 / Math.PI;
                    distance = Math.Sqrt(iComm.Lock_Target.distance * iComm.Lock_Target.distance + iComm.Lock_Target.angle * iComm.Lock_Target.angle);
                    _follow_zoom = (iComm.Lock_Target.distance * hc.MaxZoom) / max_distance;
                }
                else
                {
                    _angle = Math.Atan(lock_target.Angle / lock_target.Distance) * 180 / Math.PI;
                    distance = Math.Sqrt(lock_target.Distance * lock_target.Distance + lock_target.Angle * lock_target.Angle);
                    _follow_zoom = (lock_target.Distance * hc.MaxZoom) / max_distance;
                }
                // The dead band narrows with range. For L = 5 at range 50, theta = atan(5/51) ≈
                // 5.6°, and the camera moves only when the bearing changes by more than that since
                // the last command.
                theta = Math.Atan(L / (distance + 1)) * 180 / Math.PI;
                if (Math.Abs((_angle - _last_angle)) > theta)
                {
                    // The zero offset is added, then the result is wrapped into 0–360: 350 + 20 =
                    // 370 becomes 10, and −30 becomes 330.
                    _follow_angle = _zero_offset + _angle;
                    _last_angle = _angle;
                    if (_follow_angle < 0)
                        _follow_angle = 360 + _follow_angle;
                    if (_follow_angle > 360)
                        _follow_angle -= 360;
                    hc.SetPos(_follow_angle, 1, _follow_zoom);
                }
                // The labels update on every tick, even when no command is sent.
                label10.Text = string.Format("distance {0:F2}, angle:{1:F2} alarm:{2}", distance, _angle, lock_target.isAlarm);
                lb_camerapos.Text = string.Format("t_angle {0:F2}, angle:{1:F2} Zoom:{2:F2}", _angle, _follow_angle, _follow_zoom);
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
        }

        private void barCheckItem18_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // timer4 reads this setting directly, so the change takes effect on the next tick.
            Properties.Settings.Default.isAearTracking = barCheckAreaTracking.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// One handler serves all four direction buttons by item name: a press sends true and a
        /// click sends false. Other item names are ignored.
        /// </summary>
        private void barButtonItem15_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarItem bi = e.Item;
            if (bi.Name == "barButton_C_Up")
            {
                hc.SetDotMove_Up(false);
            }
            else if (bi.Name == "barButton_C_Down")
            {
                hc.SetDotMove_Down(false);
            }
            else if (bi.Name == "barButton_C_Left")
            {
                hc.SetDotMove_Left(false);
            }
            else if (bi.Name == "barButton_C_Right")
            {
                hc.SetDotMove_Right(false);
            }
        }

        private void barButtonItem15_ItemPress(object sender, ItemClickEventArgs e)
        {
            BarItem bi = e.Item;
            if (bi.Name == "barButton_C_Up")
            {
                hc.SetDotMove_Up(true);
            }
            else if (bi.Name == "barButton_C_Down")
            {
                hc.SetDotMove_Down(true);
            }
            else if (bi.Name == "barButton_C_Left")
            {
                hc.SetDotMove_Left(true);
            }
            else if (bi.Name == "barButton_C_Right")
            {
                hc.SetDotMove_Right(true);
            }
        }

        private void barButtonItem19_ItemClick(object sender, ItemClickEventArgs e)
        {
            CameraConfigForm dlg = new CameraConfigForm();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The follow values are re-read only when the dialog returns OK; the camera zero
                // is not re-read here.
                max_distance = Properties.Settings.Default.max_distance;
                L = Properties.Settings.Default.followThreshold;
                tracestrategy = (TraceStrategy)Properties.Settings.Default.followMethod;
            }
        }


        private void barButtonItem15_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            // The spin editors hold only numbers in the camera's range (zoom whole numbers), which
            // Convert reads here and in the tilt and zoom handlers below.
            double pan_angle = Convert.ToDouble(barEdit_c_panangle.EditValue);
            hc.SetHorAngle(pan_angle);
        }

        private void barButtonItem16_ItemClick(object sender, ItemClickEventArgs e)
        {
            double _angle = Convert.ToDouble(barEdit_c_Titlangle.EditValue);
            hc.SetVelAngle(_angle);
        }

        private void barButtonItem17_ItemClick(object sender, ItemClickEventArgs e)
        {
            int _zoom = Convert.ToInt32(barEdit_c_zoom.EditValue);
            hc.SetFocalLen(_zoom);
        }

        private void barButtonItem18_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The camera's current pan becomes the zero offset, which is applied to follow angles
            // from the next tick on and saved for later sessions.
            if (hc != null)
            {
                CameraPos cp = new CameraPos();
                if (hc.GetCameraPos(out cp))
                {
                    _zero_offset = cp.pan;
                    Properties.Settings.Default.cameraZero = _zero_offset;
                    Properties.Settings.Default.Save();
                }
            }

        }

        private void barCheckItem18_CheckedChanged_1(object sender, ItemClickEventArgs e)
        {
            // Checking release lock stops camera following until it is unchecked again.
            isFollow = !barCheckReleaseLock.Checked;
        }

        private void barCheckItem18_CheckedChanged_2(object sender, ItemClickEventArgs e)
        {
            // The setting goes to the current link, and to netComm2 when that exists, before it is
            // saved.
            Properties.Settings.Default.isElim_T_outZone = barCheck_elim_t_outZone.Checked;
            if (iComm != null)
            {
                iComm.IsValidAlarmZone = Properties.Settings.Default.isElim_T_outZone;
            }
            if (netComm2 != null)
            {
                netComm2.IsValidAlarmZone = Properties.Settings.Default.isElim_T_outZone;
            }
            Properties.Settings.Default.Save();
        }

        private void barButtonItem25_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A config dialog opens in turn for each selected zone. The grid and the file are
            // refreshed only if at least one zone was selected.
            if (iComm == null)
            {
                MessageBox.Show("请先连接上雷达！");
                return;
            }

            int count = 0;
            foreach (var alarmZone in lstAZ)
            {
                if (alarmZone.IsSelected)
                {
                    count++;
                    var form = new RadarDefenceConfig(alarmZone, iComm, polar);
                    form.ShowDialog(this);
                }
            }
            if (count == 0)
            {
                MessageBox.Show("请确保创建了至少一个区域，并用鼠标点击选中一个区域！");
            }
            else
            {
                // The dialog may change a zone's number, mode or enable: the grid and file follow.
                UpdateRadarSlip(lstAZ);
                SaveAlarmZone();
            }
        }


        /// <summary>
        /// Reads one zone from the radar into lstAZ and slipList. It returns 0 when the zone was
        /// read or exists empty, and −1 on failure, which ends ReadBackRadarArea.
        /// </summary>
        private int GetAllDefenseZone(int _zone_num)
        {
            float X, Y;
            int n;
            DA_Point[] pos;

            bool _isEnterCoordZero;

            DefenceInfo di = iComm.GetDefencesPos((DEFENCES)_zone_num);
            if (di != null)
            {
                PointF[] pfs = di.boundaries.ToArray();
                n = pfs.Length;
                // Only the first seven boundary points are kept.
                if (n > 7)//超过节点数
                    n = 7;
                pos = new DA_Point[n];
                _isEnterCoordZero = false;
                for (int index = 0; index < n; ++index)
                {
                    X = pfs[index].X;
                    Y = pfs[index].Y;
                    pos[index] = new DA_Point();
                    // A Y of nearly zero is replaced with 1, so the point (0,0) becomes (0,1) and
                    // is caught by the check below as an unset point; other points are converted
                    // as received, so (5,0) is 90°.
                    if (Math.Abs(Y) < 1e-06)
                        Y = 1f;
                    if (X == 0 && Y == 1)
                    {
                        pos[index].distance = 0.0f;
                        pos[index].angle = 0.0f;
                        _isEnterCoordZero = true;
                    }
                    else
                    {
                        // Points are converted with the angle measured from +Y, negative when X <
                        // 0: (3,4) gives distance 5 and 36.87°, and (−3,4) gives −36.87°.
                        pos[index].distance = Math.Sqrt(X * X + pfs[index].Y * pfs[index].Y);
                        if (pfs[index].X < 0)
                            pos[index].angle = -Math.Acos(pfs[index].Y / pos[index].distance) * 180.0 / Math.PI;
                        else
                            pos[index].angle = (Math.Acos(pfs[index].Y / pos[index].distance)) * 180.0 / Math.PI;
                        _isEnterCoordZero = false;
                    }
                }
                // _isEnterCoordZero is reset for every point, so it reflects only the last one.
                // The zone is dropped only when that last point is the origin and the zone is
                // disabled.
                if ((!_isEnterCoordZero) || di.enable == 1)
                {
                    if (pos.Length > 0)//pos不为0说明 有数据
                    {
                        AlarmZone az = new AlarmZone(polar);
                        az.Clear();          //清空 队列
                        az.Add(pos);
                        az.Number = _zone_num;
                        // Here IsAlarm is true for PROTECTION.
                        az.IsAlarm = (di.alarm_mode == DEFENCE_AlARM.PROTECTION) ? true : false;
                        //防区报警标志
                        az.IsEnable = (di.enable == 1) ? true : false;
                        lstAZ.Add(az);
                    }
                }
                // A slip entry is added in every case; its points are kept under the same
                // condition that decides whether the zone is added.
                RadarSlip rs = new RadarSlip();
                rs.Id = _zone_num;
                rs.isOpen = (di.enable == 1) ? true : false;//区域使能
                rs.alarmFlag = (int)di.alarm_mode;

                if ((!_isEnterCoordZero) || di.enable == 1)
                {
                    rs.pointArrays = pfs;
                }
                else
                {
                    rs.pointArrays = new PointF[0];
                }

                slipList.Add(rs);

                return 0;
            }
            else
            {
                // No data but a reply with state 0 means the zone exists and has no boundary, so
                // an empty entry is still listed, disabled and in protection mode.
                if ((iComm.ResponseStatus) && (iComm.GetStateFlag == 0))
                {
                    di = new DefenceInfo();
                    var az = new AlarmZone(polar);
                    az.Clear();          //清空 队列
                    az.Number = _zone_num;
                    az.IsAlarm = (di.alarm_mode == DEFENCE_AlARM.PROTECTION) ? true : false;
                    //防区报警标志
                    az.IsEnable = (di.enable == 1) ? true : false;
                    lstAZ.Add(az);

                    var rs = new RadarSlip();
                    rs.Id = _zone_num;
                    rs.isOpen = (di.enable == 1) ? true : false;//区域使能
                    rs.alarmFlag = (int)di.alarm_mode;
                    rs.pointArrays = new PointF[0];
                    slipList.Add(rs);


                    return 0;
                }
                else
                {
                    // No reply gives its own message, but a state flag of 2, 3 or 4 replaces it.
                    // Any other flag keeps whatever text was set before.
                    string errmsg = "";
                    if (!iComm.ResponseStatus)
                    {
                        errmsg = "雷达未回复";
                    }
                    if (iComm != null)
                        switch (iComm.GetStateFlag)
                        {
                            case 2:
                                errmsg = "指令中防区编号超范围";
                                break;
                            case 3:
                                errmsg = "指令长度不对";
                                break;
                            case 4:
                                errmsg = "指令校验和不对";
                                break;
                        }
                    UpdateInfo(string.Format("回读防区{0}失败！:{1}", _zone_num, errmsg));
                    return -1;
                }
            }
        }

        private void barButtonItem26_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (iComm == null)
            {
                return;
            }
            lstAZ.Clear();
            ReadBackRadarArea();
            UpdateRadarSlip(lstAZ);
        }

        /// <summary>
        /// 回读防区
        /// </summary>
        private void ReadBackRadarArea()
        {
            // Zones 1 to 8 are read in order and reading stops at the first failure. Zones read
            // before it stay in lstAZ and slipList but are not saved to the file.
            if (MessageBox.Show("是否读取所有防区?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // A visible wait form means another read or write is already running, so this
                // request is dropped.
                if (splashScreenManager1.IsSplashFormVisible)
                {
                    return;
                }
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("请稍后");
                slipList.Clear();

                for (int i = 0; i < 8; i++)
                {
                    splashScreenManager1.SetWaitFormDescription(string.Format("正在回读防区{0}......", i + 1));
                    UpdateInfo(string.Format("正在回读防区{0}......", i + 1));

                    if (GetAllDefenseZone(i + 1) < 0)
                    {
                        splashScreenManager1.SetWaitFormCaption("回读失败!");
                        splashScreenManager1.SetWaitFormDescription("");
                        splashScreenManager1.CloseWaitForm();
                        return;
                    }
                }

                UpdateInfo("回读成功");
                splashScreenManager1.SetWaitFormCaption("获取成功!");
                splashScreenManager1.SetWaitFormDescription("");
                // The pause keeps the success caption on screen before the form closes.
                TimeOutWrapper.Delay(DELAY);
                splashScreenManager1.CloseWaitForm();

                dockPanel_RadarAlarmInfo.Visibility = DockVisibility.Visible;
                UpdateSlipListInfo();//雷达卡片显示
                // The zone file is overwritten with the zones just read back.
                SaveAlarmZone();
            }
        }


        /// <summary>
        /// 更新雷达卡片窗口
        /// </summary>
        private void UpdateSlipListInfo()
        {
            // Each slip fills the controls whose names end in its Id: the enable label shows 开 or
            // 关, the mode label shows 防区 for flag 0 and 屏蔽区 otherwise, and the text box shows the
            // points.
            for (int i = 0; i < slipList.Count; i++)
            {
                if (slipList[i].isOpen)
                {
                    FindControlEvent("RadarInfo_lb_Enabled_", slipList[i].Id, false, "开");
                }
                else
                {
                    FindControlEvent("RadarInfo_lb_Enabled_", slipList[i].Id, false, "关");
                }
                if (slipList[i].alarmFlag == 0)
                {
                    FindControlEvent("RadarInfo_lb_AlarmState_", slipList[i].Id, false, "防区");
                }
                else
                {
                    FindControlEvent("RadarInfo_lb_AlarmState_", slipList[i].Id, false, "屏蔽区");
                }

                string tmp = "";
                for (int index = 0; index < slipList[i].pointArrays.Length; index++)
                {
                    // The points are written as "x,y；" pairs, so (1,2) and (3,4) become
                    // "1,2；3,4；".
                    string tmp_2 = slipList[i].pointArrays[index].X.ToString() + "," +
                                   slipList[i].pointArrays[index].Y.ToString() + "；";
                    tmp += tmp_2;
                }
                FindControlEvent("RadarInfo_tb_", slipList[i].Id, true, tmp);
            }
        }

        /// <summary>
        /// 属性控件赋值
        /// </summary>
        /// <param name="controlNameHeader"></param>
        /// <param name="num"></param>
        /// <param name="isTextBox"></param>
        /// <param name="content"></param>
        private void FindControlEvent(string controlNameHeader, int num, bool isTextBox, string content)
        {
            //1、不区分大小写，2、域是私有实例域
            string textBox_name = controlNameHeader + num.ToString();//控件名
            // Looks up a private instance field named prefix + number, ignoring case. If an Id has
            // no matching field, GetField returns null and GetValue throws.
            Type type = GetType();
            object obj = type.GetField(textBox_name, (System.Reflection.BindingFlags.IgnoreCase
            | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)).GetValue(this);

            if (isTextBox)
            {
                TextBox TB = (TextBox)obj;
                TB.Text = "";
                TB.AppendText(content);
            }
            else
            {
                Label lb = (Label)obj;
                lb.Text = content;
                // 开 is shown green and 关 red; any other text keeps its current colour.
                if (content == "开")
                {
                    lb.ForeColor=System.Drawing.Color.Green;
                }
                else if (content == "关")
                {
                    lb.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// 更新雷达列表（回读防区和设置防区）
        /// </summary>
        /// <param name="list"></param>
        private void UpdateRadarSlip(IList<AlarmZone> list)
        {
            // Posts itself to the grid's thread when needed. The rows are then built from lstAZ in
            // list order, which keeps row index and lstAZ index equal.
            UpdateSlip update = new UpdateSlip(UpdateRadarSlip);//声明委托类
            if (gridControl9.InvokeRequired)
            {
                gridControl9.BeginInvoke(update, new object[] { list });                  //异步执行
                return;
            }
            DataTable dt = new DataTable();

            //列
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("isOpen", typeof(bool));
            dt.Columns.Add("slipFlag", typeof(bool));
            // Set and Read are left empty in each row.
            dt.Columns.Add("Set");
            dt.Columns.Add("Read");

            for (int i = 0; i < lstAZ.Count; i++)
            {
                DataRow newRow = dt.NewRow();

                newRow["ID"] = lstAZ[i].Number.ToString();
                newRow["isOpen"] = lstAZ[i].IsEnable;
                newRow["slipFlag"] = lstAZ[i].IsAlarm;
                dt.Rows.Add(newRow);
            }

            gridControl9.DataSource = dt;//绑定数据
        }

        /// <summary>
        /// 告警提示
        /// </summary>
        private void barButtonItem27_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only raises the flag; the beep thread then sounds while isAlarming is also set.
            AlarmSound.isAlarmTarget = true;
        }

        private void dockPanel3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 回读防区状态和使能
        /// </summary>
        private void ReadBackState()
        {
            lstAZ.Clear();
            // A first value of 0 adds the "all zones off" note. Each index then triggers its own
            // ReadBackOnlySlip, which appends a new zone.
            int[] bb = iComm.GetDefencesEnableStatus();//防区使能
            if (bb != null)
            {
                StringBuilder tmm = new StringBuilder();
                if (bb[0] == 0)
                {
                    tmm.Append("所有防区失效");
                }

                for (int i = 0; i < bb.Length; i++)
                {
                    // Each call opens and closes its own wait form with a one-second pause, so n
                    // zones take at least n seconds.
                    ReadBackOnlySlip(i + 1, true);//回读防区
                }

                UpdateRadarSlip(lstAZ);
                UpdateInfo("回读防区使能成功！" + tmm.ToString());
            }
            else
            {
                UpdateInfo("回读防区使能失败！");
            }
        }

        /// <summary>
        /// 回读一个防区
        /// </summary>
        /// <param name="id"></param>
        private void ReadBackOnlySlip(int id, bool isReadEnabled)
        {
            // Needs a link, and nothing may already be running, which the visible wait form shows.
            if (iComm == null)
            {
                return;
            }
            if (splashScreenManager1.IsSplashFormVisible)
            {
                return;
            }
            splashScreenManager1.ShowWaitForm();
            splashScreenManager1.SetWaitFormCaption("请稍后");
            splashScreenManager1.SetWaitFormDescription("正在回读防区......");

            UpdateInfo("正在回读防区......");

            DefenceInfo di = iComm.GetDefencesPos((DEFENCES)id);//接受数据包
            if (di != null)
            {
                UpdateInfo("回读防区成功！");
                splashScreenManager1.SetWaitFormCaption("回读成功!");
                splashScreenManager1.SetWaitFormDescription("");
                PointF[] fs = di.boundaries.ToArray();
                int n = fs.Length;
                // Only the first seven points are kept, as in GetAllDefenseZone.
                if (n > 7)
                    n = 7;
                DA_Point[] dis = new DA_Point[n];
                for (int j = 0; j < n; j++)
                {
                    float _x = fs[j].X;
                    float _y = fs[j].Y;
                    dis[j] = new DA_Point();
                    // Here the range is computed first and a Y of nearly zero is taken as 0, so the
                    // origin gets distance 0 and angle 0, and (0.5,0) is 90°.
                    dis[j].distance = Math.Sqrt(_x * _x + _y * _y);
                    if (Math.Abs(_y) < 1e-06)
                        _y = 0f;
                    if (_x < 0)
                    {
                        if (dis[j].distance == 0)
                            dis[j].angle = 0;
                        else
                            dis[j].angle = -Math.Acos(_y / dis[j].distance) * 180.0 / Math.PI;
                    }
                    else
                    {
                        if (dis[j].distance == 0)
                            dis[j].angle = 0;
                        else
                            dis[j].angle = Math.Acos(_y / dis[j].distance) * 180.0 / Math.PI;
                    }
                }

                // When isReadEnabled is false, the first local zone with that id is updated in
                // place, and nothing changes if there is none. When true, a new zone is appended.
                if (!isReadEnabled)
                {
                    for (int i = 0; i < lstAZ.Count; i++)
                    {
                        if (lstAZ[i].Number == id)
                        {
                            lstAZ[i].Clear();
                            lstAZ[i].Add(dis);
                            lstAZ[i].Number = id;
                            lstAZ[i].IsAlarm = di.alarm_mode == DEFENCE_AlARM.PROTECTION ? true : false;
                            lstAZ[i].IsEnable = (di.enable == 1) ? true : false;
                            break;
                        }
                    }
                }
                else
                {
                    AlarmZone al = new AlarmZone(polar);
                    al.Clear();
                    al.Add(dis);
                    al.Number = id;
                    al.IsAlarm = di.alarm_mode == DEFENCE_AlARM.PROTECTION ? true : false;
                    al.IsEnable = (di.enable == 1) ? true : false;
                    lstAZ.Add(al);
                }

                // On success the grid and the zone file both follow the new data.
                UpdateRadarSlip(lstAZ);
                SaveAlarmZone();
            }
            else
            {
                if ((iComm.ResponseStatus) && (iComm.GetStateFlag == 0))
                {
                    // No boundary data: the zone is taken as empty, disabled and in protection mode.
                    di = new DefenceInfo();
                    splashScreenManager1.SetWaitFormCaption("回读成功!");
                    splashScreenManager1.SetWaitFormDescription("");
                    // Every local zone with that id is emptied, not just the first. The slip
                    // records the zone as empty, but the file is not saved on this path.
                    foreach (var item in lstAZ)
                    {
                        if (item.Number == id)
                        {
                            item.Clear();
                            item.Number = id;
                            item.IsAlarm = (di.alarm_mode == DEFENCE_AlARM.PROTECTION) ? true : false;
                            item.IsEnable = (di.enable == 1) ? true : false;
                        }
                    }
                    RadarSlip rs = new RadarSlip();
                    rs.Id = id;
                    rs.isOpen = (di.enable == 1) ? true : false;
                    rs.alarmFlag = (int)di.alarm_mode;
                    rs.pointArrays = new PointF[0];

                    slipList.Add(rs);
                }
                else
                {
                    string errmsg = "";
                    if (!iComm.ResponseStatus)
                    {
                        errmsg = "雷达未回复";
                    }
                    if (iComm != null)
                        switch (iComm.GetStateFlag)
                        {
                            case 2:
                                errmsg = "指令中防区编号超范围";
                                break;
                            case 3:
                                errmsg = "指令长度不对";
                                break;
                            case 4:
                                errmsg = "指令校验和不对";
                                break;
                        }
                    UpdateInfo(string.Format("回读防区{0}失败！:{1}", id, errmsg));
                    splashScreenManager1.SetWaitFormCaption("回读失败!" + errmsg);
                    splashScreenManager1.SetWaitFormDescription("");
                }
            }
            // Every path that showed the wait form pauses and then closes it.
            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// 设置防区（包括网格控件的列表设置数据）
        /// </summary>
        private void SetOnlyStateSlip(int rowhandle)
        {
            if (iComm == null)
            {
                return;
            }
            if (splashScreenManager1.IsSplashFormVisible)
            {
                return;
            }

            splashScreenManager1.ShowWaitForm();
            splashScreenManager1.SetWaitFormCaption("请稍后");
            splashScreenManager1.SetWaitFormDescription("正在设置防区......");
            UpdateInfo("正在设置防区......");

            // slipFlag true means PROTECTION and false means SHIELDING.
            int zone = Convert.ToInt32(gridView11.GetRowCellValue(rowhandle, "ID"));
            DEFENCE_AlARM _alarm = (bool)gridView11.GetRowCellValue(rowhandle, "slipFlag") ?
                DEFENCE_AlARM.PROTECTION : DEFENCE_AlARM.SHIELDING;
            int _rowhandle = rowhandle;

            // The last local zone with this number is used. If none matches, the row handle itself
            // is used as the lstAZ index.
            for (int index = 0; index < lstAZ.Count; index++)//雷达列表防区
            {
                if (lstAZ[index].Number == zone)
                {
                    _rowhandle = index;
                }
            }

            DA_Point[] bb = lstAZ[_rowhandle].ZoneList2.ToArray();
            int n = bb.Length;
            if (n > 7)
                n = 7;
            PointF[] _fpoints = new PointF[n];//防区点迹

            for (int j = 0; j < n; j++)
            {
                // This reverses the read-back conversion: distance 5 at 36.87° gives about (3,4).
                // Only the first seven points are sent.
                float _x = (float)(bb[j].distance * Math.Sin(bb[j].angle * Math.PI / 180));
                float _y = (float)(bb[j].distance * Math.Cos(bb[j].angle * Math.PI / 180));
                _fpoints[j] = new PointF(_x, _y);
            }
            List<PointF> _lstPointf = new List<PointF>(_fpoints);//定义list

            // Only when the radar accepts the zone is the local copy updated and the file saved.
            if (iComm.SetDefence((DEFENCES)zone, _lstPointf, _alarm))
            {
                UpdateInfo("设置防区成功！");
                splashScreenManager1.SetWaitFormCaption("设置成功!");
                splashScreenManager1.SetWaitFormDescription("");
                lstAZ[_rowhandle].Number = zone;
                lstAZ[_rowhandle].IsEnable = true;
                lstAZ[_rowhandle].IsAlarm = _alarm == DEFENCE_AlARM.PROTECTION ? true : false;
                SaveAlarmZone();
            }
            else
            {
                UpdateInfo("设置防区失败！");
                splashScreenManager1.SetWaitFormCaption("设置失败!");
                splashScreenManager1.SetWaitFormDescription("");
            }

            // The enable command follows the row's isOpen cell and is sent whether or not
            // SetDefence succeeded.
            if ((bool)gridView11.GetRowCellValue(rowhandle, "isOpen"))
            {
                if (iComm.EnableDefence((DEFENCES)zone, true))
                {
                    splashScreenManager1.SetWaitFormCaption("设置防区使能成功!");
                    splashScreenManager1.SetWaitFormDescription("");
                }
                else
                {
                    splashScreenManager1.SetWaitFormCaption("设置防区使能失败!");
                    splashScreenManager1.SetWaitFormDescription("");
                }
            }
            else
            {
                if (iComm.EnableDefence((DEFENCES)zone, false))
                {
                    splashScreenManager1.SetWaitFormCaption("设置防区使能成功!");
                    splashScreenManager1.SetWaitFormDescription("");
                }
                else
                {
                    splashScreenManager1.SetWaitFormCaption("设置防区使能失败!");
                    splashScreenManager1.SetWaitFormDescription("");
                }
            }

            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }


        private void gridView11_RowStyle(object sender, RowStyleEventArgs _e)
        {
        }

        /// <summary>
        /// Focuses the row whose index equals the selected zone's index in lstAZ. Changing the
        /// focus raises FocusedRowChanged, which selects that same zone again.
        /// </summary>
        private void JudgeRowsColorEvent()
        {
            if (lstAZ == null)
            {
                return;
            }
            int jj = 0;
            foreach (var item in lstAZ)
            {
                if (item.IsSelected)
                {
                    gridView11.FocusedRowHandle = jj;
                }
                jj++;
            }
        }

        private void gridView11_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Selects only the zone at the focused data-source index. An index of −1 or out of
            // range leaves every zone unselected.
            int SelectedIndex = gridView11.GetFocusedDataSourceRowIndex();
            if (lstAZ == null)
            {
                return;
            }
            for (int i = 0; i < lstAZ.Count; i++)
            {
                if (i != SelectedIndex)
                {
                    lstAZ[i].IsSelected = false;
                }
                else
                {
                    lstAZ[i].IsSelected = true;
                }
            }
        }
        private void repositoryItemButtonEdit1_Click(object sender, EventArgs e)
        {
            // The first selected row is sent. Zone 0 is refused; a drawn zone gets 0 when numbers
            // 1 to 8 are all taken.
            int RowHandle = gridView11.GetSelectedRows()[0];
            if (gridView11.GetRowCellValue(RowHandle, "ID").ToString() == "0")
            {
                XtraMessageBox.Show("不可设置区域为0的防区！", "提示");
                return;
            }
            bool isHasSameZone = false;
            int tmp_zone = 0;
            for (int i = 0; i < lstAZ.Count; i++)
            {
                // Another entry with the same zone number can be removed, after the user confirms,
                // before the row is sent. The row and the loop follow the items that move down;
                // the list is re-sorted once the loop is done.
                if (lstAZ[i].Number == Convert.ToInt32(gridView11.GetRowCellValue(RowHandle, "ID")) && i != RowHandle)
                {
                    if (XtraMessageBox.Show("该雷达防区将覆盖本地重复防区?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        tmp_zone = lstAZ[i].Number;
                        lstAZ.Remove(lstAZ[i]);
                        if (i < RowHandle)
                            RowHandle--;
                        i--;
                        UpdateRadarSlip(lstAZ);
                        isHasSameZone = true;
                        gridControl9.Refresh();
                    }
                }
                else if (lstAZ[i].Number == Convert.ToInt32(gridView11.GetRowCellValue(RowHandle, "ID")) && i == RowHandle)
                {
                    // The row's own zone is sent as soon as the loop reaches it, so if it comes
                    // before a duplicate it is sent before that duplicate is handled.
                    SetOnlyStateSlip(i);
                }
            }
            if (isHasSameZone)
            {
                // Once any duplicate has been removed, the list is sorted by number and the grid
                // rebuilt. Every row carrying tmp_zone is then sent, where tmp_zone is the number
                // of the last duplicate removed. The Sleep holds the UI thread for half a second
                // first.
                lstAZ = lstAZ.OrderBy(f => f.Number).ToList();
                UpdateRadarSlip(lstAZ);
                System.Threading.Thread.Sleep(500);
                for (int kk = 0; kk < gridView11.RowCount; kk++)
                {

                    if (int.Parse(gridView11.GetRowCellValue(kk, gridView11.VisibleColumns[0]).ToString()) == tmp_zone)
                    {
                        SetOnlyStateSlip(kk);
                    }
                }
            }
        }
    }
}
