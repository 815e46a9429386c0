/*
 * End-to-end tests of the radar view and the target grid. Most tests connect a Radar object to the
 * form and poll until targets arrive, then check drawn pixels, grid rows, row colouring and
 * raw-data text. Mouse input is passed straight to the PictureBox handlers, and a wheel turn is
 * sent through the Windows Forms platform layer by reflection. The alarm tests combine the Zones
 * helpers with the form's private alarm fields. Every connected test calls Zones.Disconnect before
 * the using block disposes the radar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace SecureRadar.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// Calls a private mouse handler of the form with the radar PictureBox as sender. The click
        /// count is always 1 and the wheel delta 0.
        /// </summary>
        static void Mouse(Form1 form, string handler, MouseButtons button, Point p)
        {
            Reflect.Call(form, handler, Reflect.Get<PictureBox>(form, "pb_radar"), new MouseEventArgs(button, 1, p.X, p.Y, 0));
        }

        static int[] Numbers(GridView view)
        {
            // Reads the number cell of each row in display order. The cast to int throws if a cell
            // holds null or any non-int value.
            return Enumerable.Range(0, view.RowCount).Select(i => (int)view.GetRowCellValue(i, "number")).ToArray();
        }

        [Fact]
        public void RadarTargetsReachViewAndGrid()
        {
            using (Radar radar = new Radar())
            {
                // Raw frames are shown in professional mode, which shows the raw-data panel.
                Form1 form = Zones.Connect(radar, BLL.Authority.PermissionLevel.专业模式);
                RadarZone polar = Reflect.Get<RadarZone>(form, "polar");
                GridView view = Reflect.Get<GridView>(form, "gridView9");
                // Polls both the grid row count and the length of target 1's track, so the checks
                // below see a filled grid and a target that has a track to draw.
                Assert.True(Ui.WaitFor(() => view.RowCount == 3 && polar.Targets[1].Track.Count > 3));
                Ui.Run(() =>
                {
                    Assert.Equal(new[] { 1, 2, 3 }, Numbers(view));
                    Target t = polar.Targets[1];
                    Assert.True(t.Number == 1 && t.IsTrack);
                    PictureBox pb = Reflect.Get<PictureBox>(form, "pb_radar");
                    using (Bitmap bmp = new Bitmap(pb.Width, pb.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            Reflect.Call(form, "pb_radar_Paint", pb, new PaintEventArgs(g, pb.ClientRectangle));
                        }
                        // Target 1 is drawn in its colour, yellow, where its last position is.
                        Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel((int)t.CPos.X, (int)t.CPos.Y).ToArgb());
                    }
                    // The highlighted number's row turns yellow.
                    Reflect.Get<BarEditItem>(form, "barEditItem11").EditValue = 2;
                    // RowStyle is raised by hand for rows 0 to 2. Only row 1, which holds number
                    // 2, gets a yellow back colour; the other rows keep Color.Empty.
                    Color[] colors = Enumerable.Range(0, 3).Select(i =>
                    {
                        RowStyleEventArgs e = new RowStyleEventArgs(i);
                        Reflect.Call(form, "GridView9_RowStyle", view, e);
                        return e.Appearance.BackColor;
                    }).ToArray();
                    Assert.Equal(new[] { Color.Empty, Color.Yellow, Color.Empty }, colors);
                    // The raw-data text box is filled only in the professional mode chosen above,
                    // and it must contain this byte sequence from the radar's frames.
                    Assert.Contains("54 53 48 57", Reflect.Get<TextBox>(form, "txb_OriginalData").Text);
                });
                Zones.Disconnect(form);
            }
        }

        [Fact]
        public void ColumnChooserHidesColumnAndRawDataClears()
        {
            Form1 form = App.Start();
            // A right double-click on the grid opens a column chooser. Unticking its second entry
            // must hide gridColumn48.
            Ui.Begin(() => Reflect.Call(form, "GridControl1_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Right, 2, 5, 5, 0)));
            Ui.Dialog(f =>
            {
                Ui.All(f).OfType<CheckedListBox>().Single().SetItemChecked(1, false);
                f.Close();
            });
            Ui.Run(() => Assert.False(Reflect.Get<GridColumn>(form, "gridColumn48").Visible));
            // The text is seeded first so the clear request has something to remove. A
            // double-click asks for confirmation, and answering Yes empties the box.
            Ui.Run(() => Reflect.Get<TextBox>(form, "txb_OriginalData").Text = "54 53 48 57");
            Ui.Begin(() => Reflect.Handler(form, "txb_OriginalData_MouseDoubleClick"));
            Assert.Contains("是否清除原始数据信息", Ui.Click("Yes"));
            Assert.True(Ui.WaitFor(() => Reflect.Get<TextBox>(form, "txb_OriginalData").Text == ""));
        }

        /// <summary>
        /// A wheel turn over the view as Mono's X11 driver delivers it: to the focused window.
        /// </summary>
        static void Wheel(Control view, Point p, int delta)
        {
            // The cursor is placed over p on screen because the message carries no position of its
            // own: its lParam is zero.
            Cursor.Position = view.PointToScreen(p);
            Assembly forms = typeof(Form).Assembly;
            // The message goes to the window that holds X11 focus, read from the driver's static
            // FocusWindow field.
            IntPtr focus = Reflect.Get<IntPtr>(forms.GetType("System.Windows.Forms.XplatUIX11"), "FocusWindow");
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            // 0x020A is WM_MOUSEWHEEL, and the delta sits in the high word of wParam. A delta of
            // 120 becomes 120 << 16 = 7864320, which is one forward notch.
            forms.GetType("System.Windows.Forms.XplatUI").GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { focus, Enum.ToObject(msg, 0x020A), (IntPtr)(delta << 16), IntPtr.Zero });
        }

        [Fact]
        public void DragRotateAndZoomSurviveRestart()
        {
            // Professional mode shows more panels: the default layout still fits the laid-out view.
            Form1 form = App.Start(() => BLL.Authority.BLL_authority.SetAuthority(BLL.Authority.PermissionLevel.专业模式));
            RadarZone polar = Reflect.Get<RadarZone>(form, "polar");
            PictureBox pb = Reflect.Get<PictureBox>(form, "pb_radar");
            Point moved = Point.Empty;
            Ui.Run(() =>
            {
                Point c = polar.Center;
                // In the default layout the radius Length is height − 40. With the centre 20
                // pixels above the bottom, the outer ring ends 20 pixels below the top.
                Assert.Equal(new Point(pb.Width / 2, pb.Height - 20), c);
                Assert.Equal(pb.Height - 40, polar.Length);
                moved = new Point(c.X + 30, c.Y - 20);
                // The left drag starts 50 pixels above the centre and still moves the centre by
                // the full drag vector (+30, −20), so the press need not land on the centre.
                Mouse(form, "pb_radar_MouseDown", MouseButtons.Left, new Point(c.X, c.Y - 50));
                Mouse(form, "pb_radar_MouseMove", MouseButtons.Left, new Point(c.X + 30, c.Y - 70));
                Mouse(form, "pb_radar_MouseUp", MouseButtons.Left, new Point(c.X + 30, c.Y - 70));
                Assert.Equal(moved, polar.Center);
                // Dragging with the right button from east to south turns the view a quarter.
                Mouse(form, "pb_radar_MouseDown", MouseButtons.Right, new Point(moved.X + 100, moved.Y));
                // Both right-drag points are 100 pixels from the moved centre, so only the angle
                // between them changes.
                Mouse(form, "pb_radar_MouseMove", MouseButtons.Right, new Point(moved.X, moved.Y + 100));
                Mouse(form, "pb_radar_MouseUp", MouseButtons.Right, new Point(moved.X, moved.Y + 100));
                Assert.Equal(90, polar.Rotate, 3);
                Wheel(pb, moved, 120);
                // One forward notch over the moved centre must leave Range at 48. All three view
                // values are checked again after the restart.
                Assert.Equal(48, polar.Range, 3);
            });
            // App.Restart returns a new form, so the RadarZone is fetched again from it.
            polar = Reflect.Get<RadarZone>(App.Restart(), "polar");
            Ui.Run(() =>
            {
                Assert.Equal(moved, polar.Center);
                Assert.Equal(90, polar.Rotate, 3);
                Assert.Equal(48, polar.Range, 3);
            });
        }

        [Fact]
        public void TargetInEnabledZoneAlarms()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Zones.Connect(radar);
                // Target 1 walks at 12 m ahead, within 7.2 m to either side: inside this zone.
                Zones.OnRadar(form, 1, true, DEFENCE_AlARM.PROTECTION, -7.07f, 7.07f, 7.07f, 7.07f, 14.14f, 14.14f, -14.14f, 14.14f);
                // The local zone spans 10 to 20 m at ±45°. This matches the radar's zone 1 written
                // just above, whose corners (±7.07, 7.07) and (±14.14, 14.14) lie at 10 m and 20
                // m.
                Ui.Run(() => Zones.Add(form, 1, 10, -45, 10, 45, 20, 45, 20, -45));
                Dictionary<int, Position> alarms = Reflect.Get<Dictionary<int, Position>>(form, "alarmTargets");
                // The dictionary is fetched once and then polled. The wait needs the form's
                // isAlarming flag, key 1 and that entry's isAlarm all to be true.
                Assert.True(Ui.WaitFor(() => Reflect.Get<bool>(form, "isAlarming") && alarms.ContainsKey(1) && alarms[1].isAlarm));
                Ui.Run(() =>
                {
                    Assert.Equal(new[] { 1 }, alarms.Keys);
                    Assert.Equal(new[] { 1 }, Reflect.Get<List<int>>(form, "alarmTargetsPorityQueue"));
                    Assert.Equal("目标1入侵防区1 ", Zones.Of(form)[0].alarmDes);
                    // Item 27 switches the target alarm sound on and item 29 switches it off, as
                    // seen through the static AlarmSound.isAlarmTarget flag.
                    Reflect.Handler(form, "barButtonItem27_ItemClick");
                    Assert.True(AlarmSound.isAlarmTarget);
                    Reflect.Handler(form, "barButtonItem29_ItemClick");
                    Assert.False(AlarmSound.isAlarmTarget);
                });
                Assert.Equal(1, AlarmSound.Beep(800, 10));
                // With the zone off the target no longer alarms (and timer4 drops it).
                Ui.Run(() => Zones.Of(form)[0].IsEnable = false);
                // The alarm has ended only when three things hold: the form flag is off, target 1
                // is either gone or not alarming, and the zone's alarmDes is empty again.
                Assert.True(Ui.WaitFor(() => !Reflect.Get<bool>(form, "isAlarming") && !(alarms.ContainsKey(1) && alarms[1].isAlarm) && Zones.Of(form)[0].alarmDes == ""));
                // Eliminating targets outside zones keeps only the one the radar reports in zone 1.
                GridView view = Reflect.Get<GridView>(form, "gridView9");
                // With elimination switched on, targets 2 and 3 must leave the grid, and the radar
                // must report a valid alarm zone.
                Ui.Run(() => Reflect.Get<BarCheckItem>(form, "barCheck_elim_t_outZone").Checked = true);
                Assert.True(Ui.WaitFor(() => Numbers(view).SequenceEqual(new[] { 1 })));
                Assert.True(Zones.Comm(form).IsValidAlarmZone);
                Zones.Disconnect(form);
            }
        }

        [Fact]
        public void DisconnectLeavesNoTargetsNorAlarm()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Zones.Connect(radar);
                Ui.Run(() => Zones.Add(form, 1, 10, -45, 10, 45, 20, 45, 20, -45));
                GridView view = Reflect.Get<GridView>(form, "gridView9");
                // Three listed targets and a raised alarm are required before disconnecting, so
                // the later check shows that disconnect cleared both.
                Assert.True(Ui.WaitFor(() => view.RowCount == 3 && Reflect.Get<bool>(form, "isAlarming")));
                Zones.Disconnect(form);
                Assert.True(Ui.WaitFor(() => view.RowCount == 0 && !Reflect.Get<bool>(form, "isAlarming")));
                // After disconnect, every target slot must read Number 0.
                Ui.Run(() => Assert.All(Reflect.Get<RadarZone>(form, "polar").Targets, t => Assert.Equal(0, t.Number)));
            }
        }
    }
}
