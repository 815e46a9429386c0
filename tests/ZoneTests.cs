/*
 * Tests of alarm zones as they are drawn, saved, written to the radar and read back. Zones wraps
 * the form's private zone list, zone grid and communication object, and turns the tests' flat
 * number lists into points. AlarmZone holds (distance, angle) pairs in metres and degrees, while
 * the radar takes (x, y) in metres. A typical test connects a Radar object, writes zones to it
 * with OnRadar, adds local ones with Add, presses a grid button cell, then reads the radar back
 * with Read and compares within 0.01. Buttons that first ask a question are driven through Yes,
 * which answers the message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Xunit;

namespace SecureRadar.Tests
{
    /// <summary>
    /// The program linked to the radar stand-in, its zones, and the radar's side of them.
    /// </summary>
    static class Zones
    {
        /// <summary>
        /// Starts the program against the radar and connects it through the connect item.
        /// </summary>
        public static Form1 Connect(Radar radar, BLL.Authority.PermissionLevel level = BLL.Authority.PermissionLevel.普通模式)
        {
            // Radar configuration and the permission level are handed to App.Start as one setup
            // action. The default level is 普通模式.
            Form1 form = App.Start(() =>
            {
                radar.Configure();
                BLL.Authority.BLL_authority.SetAuthority(level);
            });
            Ui.Run(() => Reflect.Handler(form, "BarButtonItem_Connect_ItemClick"));
            // A null iComm after the connect click fails the test here, so later helpers can use
            // Comm without checking it.
            Assert.NotNull(Comm(form));
            return form;
        }

        public static void Disconnect(Form1 form)
        {
            Ui.Run(() => Reflect.Handler(form, "BarButtonItem_Disconnect_ItemClick"));
        }

        public static CommInterface Comm(Form1 form)
        {
            // iComm is fetched on every call instead of being cached, so each use sees the form's
            // current value.
            return Ui.Run(() => Reflect.Get<CommInterface>(form, "iComm"));
        }

        public static List<AlarmZone> Of(Form1 form)
        {
            // Returns the form's own list, so adding or removing entries changes the program's
            // zones directly. Such changes are paired with UpdateRadarSlip to refresh the grid.
            return Reflect.Get<List<AlarmZone>>(form, "lstAZ");
        }

        public static GridView Grid(Form1 form)
        {
            return Reflect.Get<GridView>(form, "gridView11");
        }

        /// <summary>
        /// An enabled protection zone of (distance, angle) pairs added to the program's zones and grid (on the UI thread).
        /// </summary>
        public static AlarmZone Add(Form1 form, int number, params double[] da)
        {
            AlarmZone az = new AlarmZone(Reflect.Get<RadarZone>(form, "polar"));
            // Values are read in pairs, distance first and then angle. Integer division drops an
            // odd trailing value, so 7 values give 3 points.
            az.Add(Enumerable.Range(0, da.Length / 2).Select(i => new DA_Point { distance = da[2 * i], angle = da[2 * i + 1], enable = true }).ToArray());
            az.Number = number;
            Of(form).Add(az);
            // UpdateRadarSlip is given the whole list so that the zones grid gains a row for the
            // new zone.
            Reflect.Call(form, "UpdateRadarSlip", Of(form));
            return az;
        }

        /// <summary>
        /// Clicks the button cell of a zones grid column as a user would; returns when the handler is done.
        /// </summary>
        public static void Click(Form1 form, int row, string column)
        {
            Ui.Run(() => Press(form, row, column));
        }

        public static void Press(Form1 form, int row, string column)
        {
            // The inner DataGridView is reached through gridControl9's Grid member. The button
            // column is the one whose Tag is the form field named by column.
            DataGridView grid = Reflect.Get<DataGridView>(Reflect.Get<object>(form, "gridControl9"), "Grid");
            DataGridViewColumn cell = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == Reflect.Get<object>(form, column));
            // Press makes no Ui call of its own, so callers run it either inside Ui.Run (Click) or
            // from a Ui.Begin action (Yes).
            Reflect.Call(grid, "OnCellClick", new DataGridViewCellEventArgs(cell.Index, row));
        }

        /// <summary>
        /// Writes a zone of metre (x, y) points straight to the radar.
        /// </summary>
        public static void OnRadar(Form1 form, int number, bool enable, DEFENCE_AlARM mode, params float[] xy)
        {
            // Flat values become PointF in (x, y) pairs, so 3, 4, -3, 4, 0, 10 gives three points.
            // Both radar calls must report success.
            List<PointF> points = Enumerable.Range(0, xy.Length / 2).Select(i => new PointF(xy[2 * i], xy[2 * i + 1])).ToList();
            // The zone number is cast straight to the DEFENCES enum, so zone 1 is enum value 1.
            Assert.True(Comm(form).SetDefence((DEFENCES)number, points, mode));
            Assert.True(Comm(form).EnableDefence((DEFENCES)number, enable));
        }

        public static DefenceInfo Read(Form1 form, int number)
        {
            return Comm(form).GetDefencesPos((DEFENCES)number);
        }

        public static void Points(IEnumerable<PointF> points, params float[] xy)
        {
            // Points are flattened to x, y, x, y and compared pairwise with Near, so the number of
            // points must match exactly.
            Assert.Equal(xy, points.SelectMany(p => new[] { p.X, p.Y }).ToArray(), new Near());
        }

        public static void DA(AlarmZone az, params double[] da)
        {
            // Distances and angles are both narrowed to float before comparing, so an expected
            // 36.8699 matches a stored angle within 0.01 degrees.
            Assert.Equal(da.Select(v => (float)v), az.ZoneList2.SelectMany(p => new[] { (float)p.distance, (float)p.angle }), new Near());
        }

        class Near : IEqualityComparer<float>
        {
            public bool Equals(float a, float b)
            {
                // Values count as equal when they differ by less than 0.01, which absorbs rounding
                // in the angle and coordinate conversions.
                return Math.Abs(a - b) < 0.01;
            }

            public int GetHashCode(float f)
            {
                // A constant hash makes near values that differ in their bits hash alike, as
                // Equals requires.
                return 0;
            }
        }
    }

    public class ZoneTests
    {
        /// <summary>
        /// Works like the ViewTests helper but takes a click count, so a double click can reach
        /// both the mouse-down and double-click handlers.
        /// </summary>
        static void Mouse(Form1 form, string handler, MouseButtons button, Point p, int clicks = 1)
        {
            Reflect.Call(form, handler, Reflect.Get<PictureBox>(form, "pb_radar"), new MouseEventArgs(button, clicks, p.X, p.Y, 0));
        }

        [Fact]
        public void DrawnZonesJoinGridAndFileAndSurviveRestart()
        {
            Form1 form = App.Start();
            double[] first = null;
            Ui.Run(() =>
            {
                Point c = Reflect.Get<RadarZone>(form, "polar").Center;
                BarCheckItem draw = Reflect.Get<BarCheckItem>(form, "barCheck_DrawZone");
                draw.Checked = true;
                // A rectangle 80 pixels wide, centred on the view's vertical axis, lying 60 to 120
                // pixels above the centre. Each press follows a hover move, as real input would.
                foreach (Point p in new[] { new Point(c.X - 40, c.Y - 120), new Point(c.X + 40, c.Y - 120), new Point(c.X + 40, c.Y - 60), new Point(c.X - 40, c.Y - 60) })
                {
                    Mouse(form, "pb_radar_MouseMove", MouseButtons.None, p);
                    Mouse(form, "pb_radar_MouseDown", MouseButtons.Left, p);
                }
                // A right click ends the zone.
                Mouse(form, "pb_radar_MouseDown", MouseButtons.Right, c);
                Assert.False(draw.Checked);
                // A double click ends the next one at its last point.
                draw.Checked = true;
                Point last = new Point(c.X + 60, c.Y - 60);
                Mouse(form, "pb_radar_MouseDown", MouseButtons.Left, new Point(c.X + 60, c.Y - 120));
                Mouse(form, "pb_radar_MouseDown", MouseButtons.Left, new Point(c.X + 120, c.Y - 120));
                Mouse(form, "pb_radar_MouseDown", MouseButtons.Left, last);
                // The double click is fed as its real sequence: a press with a click count of 2,
                // then the double-click event, both at the last point.
                Mouse(form, "pb_radar_MouseDown", MouseButtons.Left, last, 2);
                Mouse(form, "pb_radar_MouseDoubleClick", MouseButtons.Left, last, 2);
                List<AlarmZone> zones = Zones.Of(form);
                Assert.Equal(new[] { 1, 2 }, zones.Select(z => z.Number));
                // Zones are numbered from 1 in drawing order. The second zone keeps 3 points, so
                // the repeated presses at its last point add no extra point.
                Assert.Equal(new[] { 4, 3 }, zones.Select(z => z.ZoneList2.Count));
                Assert.Equal(2, Zones.Grid(form).RowCount);
                // A click inside the second zone selects it and focuses its row.
                Mouse(form, "pb_radar_MouseDown", MouseButtons.Left, new Point(c.X + 90, c.Y - 100));
                // (c.X + 90, c.Y − 100) lies inside the second zone. That triangle's long side
                // runs where the x offset plus the y offset is 0, and 90 − 100 = −10 is on its
                // inner side.
                Assert.Equal(new[] { false, true }, zones.Select(z => z.IsSelected));
                Assert.Equal(1, Zones.Grid(form).FocusedRowHandle);
                // The first zone's distances and angles are captured here to compare with what the
                // restarted form loads.
                first = zones[0].ZoneList2.SelectMany(p => new[] { p.distance, p.angle }).ToArray();
            });
            // No explicit save is called, so the restart shows that finishing a zone already
            // stored it. The reloaded zones come back enabled and alarming.
            form = App.Restart();
            Ui.Run(() =>
            {
                List<AlarmZone> zones = Zones.Of(form);
                Assert.Equal(new[] { 1, 2 }, zones.Select(z => z.Number));
                Assert.All(zones, z => Assert.True(z.IsEnable && z.IsAlarm));
                Zones.DA(zones[0], first);
                Assert.Equal(2, Zones.Grid(form).RowCount);
            });
        }

        [Fact]
        public void ZoneFileKeepsNumberEnableAndMode()
        {
            Form1 form = App.Start();
            Ui.Run(() =>
            {
                // Zone 3 is switched off in both enable and alarm while zone 5 stays on, so the
                // file must carry each flag per zone.
                AlarmZone off = Zones.Add(form, 3, 10, -20, 10, 20, 20, 0);
                off.IsEnable = false;
                off.IsAlarm = false;
                Zones.Add(form, 5, 30, 0, 30, 40, 40, 20);
                Reflect.Call(form, "SaveAlarmZone");
            });
            form = App.Restart();
            Ui.Run(() =>
            {
                List<AlarmZone> zones = Zones.Of(form);
                Assert.Equal(new[] { 3, 5 }, zones.Select(z => z.Number));
                Assert.Equal(new[] { false, true }, zones.Select(z => z.IsEnable));
                Assert.Equal(new[] { false, true }, zones.Select(z => z.IsAlarm));
                Zones.DA(zones[0], 10, -20, 10, 20, 20, 0);
            });
        }

        [Fact]
        public void ContainHitsOnlyInsideAFinishedZone()
        {
            // A standalone RadarZone with its centre set by hand. Contain is checked against raw
            // pixel coordinates.
            RadarZone polar = new RadarZone(60, 120, 400, 400) { Center = new Point(200, 380) };
            AlarmZone az = new AlarmZone(polar);
            Assert.False(az.Contain(new PointF(150, 150)));
            // Stopped before its first point: no polygon, no hit.
            az.Start();
            az.Stop();
            Assert.False(az.Contain(new PointF(150, 150)));
            // Points added while drawing is still in progress give no hit; only Stop closes the
            // polygon.
            az.Start();
            foreach (Point p in new[] { new Point(100, 100), new Point(200, 100), new Point(200, 200), new Point(100, 200) })
            {
                az.Add(p);
            }
            Assert.False(az.Contain(new PointF(150, 150)));
            az.Stop();
            // A point at y 199.5, just inside the bottom edge, counts as inside. Points at x 250
            // or y 99 fall outside the 100 to 200 square.
            Assert.True(az.Contain(new PointF(150.7f, 199.5f)));
            Assert.False(az.Contain(new PointF(250, 150)));
            Assert.False(az.Contain(new PointF(150, 99)));
        }

        [Fact]
        public void SetWritesZoneInRadarCoordinates()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Zones.Connect(radar);
                // Row 0 is the only zone, so the Set button writes zone 1. No duplicate question
                // is expected, so Zones.Click is used.
                Ui.Run(() => Zones.Add(form, 1, 5, 36.8699, 5, -36.8699, 10, 0));
                Zones.Click(form, 0, "gridColumn_Set");
                // x = d·sin a, y = d·cos a: (5, 36.87°) is (3, 4), a negative angle a negative x.
                DefenceInfo di = Zones.Read(form, 1);
                Zones.Points(di.boundaries, 3, 4, -3, 4, 0, 10);
                // The zone was added enabled and as a protection zone, so enable reads back as 1
                // and the mode as PROTECTION.
                Assert.Equal(1, di.enable);
                Assert.Equal(DEFENCE_AlARM.PROTECTION, di.alarm_mode);
                // A confirmed local duplicate before the row goes, and only the row's zone is written.
                Zones.OnRadar(form, 5, true, DEFENCE_AlARM.PROTECTION, 1, 1, 2, 1, 2, 2);
                // The rows become 1, 3, 3, 5. Pressing Set on row 2, the second zone 3, confirms
                // dropping the earlier duplicate and writes only that zone.
                Ui.Run(() =>
                {
                    Zones.Add(form, 3, 5, 0, 5, 30, 8, 10);
                    Zones.Add(form, 3, 5, 36.8699, 5, -36.8699, 10, 0);
                    Zones.Add(form, 5, 20, 0, 20, 30, 30, 10);
                });
                Press(form, 2, "gridColumn_Set");
                Zones.Points(Zones.Read(form, 3).boundaries, 3, 4, -3, 4, 0, 10);
                // The radar's zone 5 keeps the points written by OnRadar even though a local zone
                // 5 now exists.
                Zones.Points(Zones.Read(form, 5).boundaries, 1, 1, 2, 1, 2, 2);
                Ui.Run(() => Assert.Equal(new[] { 1, 3, 5 }, Zones.Of(form).Select(z => z.Number)));
                // Zone 0 is refused before the radar is asked.
                Ui.Run(() =>
                {
                    // Renumbering to 0 and refreshing the grid sets up the refused case.
                    Zones.Of(form)[0].Number = 0;
                    Reflect.Call(form, "UpdateRadarSlip", Zones.Of(form));
                });
                // Zones.Press is used directly because no duplicate question comes before the
                // refusal.
                Ui.Begin(() => Zones.Press(form, 0, "gridColumn_Set"));
                Assert.Contains("不可设置区域为0的防区", Ui.Click("OK"));
                Zones.Disconnect(form);
            }
        }

        [Fact]
        public void ReadBringsRadarPointsBack()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Zones.Connect(radar);
                // The radar holds zone 2 disabled as a shielding zone, and both local zone 2
                // entries differ from it.
                Zones.OnRadar(form, 2, false, DEFENCE_AlARM.SHIELDING, 3, 4, -3, 4, 0, 0);
                // A local duplicate before the row goes once confirmed, and the row is read back.
                Ui.Run(() =>
                {
                    Zones.Add(form, 2, 30, 0, 30, 20, 40, 10);
                    Zones.Add(form, 2, 20, 0, 20, 30, 30, 10);
                });
                // Row 1 is the second local zone 2. Once confirmed, the earlier duplicate is
                // dropped and the row takes the radar's points, which leaves one zone.
                Press(form, 1, "gridColumn_Read");
                Ui.Run(() =>
                {
                    AlarmZone az = Zones.Of(form).Single();
                    // (3, 4) is (5, 36.87°), negative x a negative angle, the origin (0, 0°).
                    Zones.DA(az, 5, 36.8699, 5, -36.8699, 0, 0);
                    // A disabled shielding zone reads back with IsEnable and IsAlarm both false.
                    Assert.False(az.IsEnable);
                    Assert.False(az.IsAlarm);
                });
                Zones.Disconnect(form);
            }
        }

        [Fact]
        public void DeleteClearsRadarGridAndFile()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Zones.Connect(radar);
                Zones.OnRadar(form, 2, true, DEFENCE_AlARM.PROTECTION, 3, 4, -3, 4, 0, 10);
                Ui.Run(() =>
                {
                    Zones.Add(form, 2, 5, 36.8699, 5, -36.8699, 10, 0);
                    // Saving first means the restart below shows that Delete also removes the zone
                    // from the file.
                    Reflect.Call(form, "SaveAlarmZone");
                });
                Zones.Click(form, 0, "gridColumn_Delete");
                // A deleted zone reads back as four origin points and disabled.
                // GetDefencesEnableStatus is indexed from 0, so [1] is zone 2.
                Zones.Points(Zones.Read(form, 2).boundaries, 0, 0, 0, 0, 0, 0, 0, 0);
                Assert.Equal(0, Zones.Comm(form).GetDefencesEnableStatus()[1]);
                Ui.Run(() => Assert.Empty(Zones.Of(form)));
                Assert.Equal(0, Ui.Run(() => Zones.Grid(form).RowCount));
                Zones.Disconnect(form);
                form = App.Restart();
                Ui.Run(() => Assert.Empty(Zones.Of(form)));
            }
        }

        [Fact]
        public void ReadAllListsRadarZonesAndFillsCards()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Zones.Connect(radar);
                Zones.OnRadar(form, 1, true, DEFENCE_AlARM.PROTECTION, 3, 4, -3, 4, 0, 10);
                Zones.OnRadar(form, 2, false, DEFENCE_AlARM.SHIELDING, 1, 1, 2, 1, 2, 2);
                // A cleared zone (all points at the origin, disabled) is not listed.
                Zones.OnRadar(form, 3, false, DEFENCE_AlARM.PROTECTION, 0, 0, 0, 0, 0, 0, 0, 0);
                // ReadAll answers its question with Yes and allows 20 seconds for the reads.
                ReadAll(form);
                Ui.Run(() =>
                {
                    List<AlarmZone> zones = Zones.Of(form);
                    Assert.Equal(new[] { 1, 2 }, zones.Select(z => z.Number));
                    Zones.DA(zones[0], 5, 36.8699, 5, -36.8699, 10, 0);
                    Assert.Equal(new[] { true, false }, zones.Select(z => z.IsEnable));
                    Assert.Equal(new[] { true, false }, zones.Select(z => z.IsAlarm));
                    Assert.Equal(2, Zones.Grid(form).RowCount);
                    Assert.True(Reflect.Get<Control>(form, "dockPanel_RadarAlarmInfo").Visible);
                    // Each zone's status card shows its enable state, its mode, and its points as
                    // "x,y；" pairs. The card of the unlisted zone 3 stays empty.
                    Assert.Equal("开", Reflect.Get<Label>(form, "RadarInfo_lb_Enabled_1").Text);
                    Assert.Equal("关", Reflect.Get<Label>(form, "RadarInfo_lb_Enabled_2").Text);
                    Assert.Equal("防区", Reflect.Get<Label>(form, "RadarInfo_lb_AlarmState_1").Text);
                    Assert.Equal("屏蔽区", Reflect.Get<Label>(form, "RadarInfo_lb_AlarmState_2").Text);
                    Assert.Equal("3,4；-3,4；0,10；", Reflect.Get<TextBox>(form, "RadarInfo_tb_1").Text);
                    Assert.Equal("", Reflect.Get<TextBox>(form, "RadarInfo_tb_3").Text);
                    // The zone panel reads every zone back one by one.
                    Reflect.Handler(form, "panelContainer2_Click");
                    // Clicking panelContainer2 reads every zone without a question, cleared ones
                    // included, so the numbers run from 1 to 8.
                    Assert.Equal(Enumerable.Range(1, 8), Zones.Of(form).Select(z => z.Number));
                    Zones.DA(Zones.Of(form)[0], 5, 36.8699, 5, -36.8699, 10, 0);
                });
                Zones.Disconnect(form);
            }
        }

        /// <summary>
        /// Runs a handler that first asks a yes/no question, answers yes, waits for the handler.
        /// </summary>
        static void Yes(Action handler, string question, int ms)
        {
            // done is set only after the handler returns, so the wait also covers the work the
            // handler does after the message box closes.
            bool done = false;
            Ui.Begin(() =>
            {
                handler();
                done = true;
            });
            Assert.Contains(question, Ui.Click("Yes"));
            Assert.True(Ui.WaitFor(() => done, ms));
        }

        /// <summary>
        /// Presses a zone button that first asks to drop a local duplicate.
        /// </summary>
        static void Press(Form1 form, int row, string column)
        {
            // Hides Zones.Press within ZoneTests; calls that expect no question name Zones.Press
            // explicitly.
            Yes(() => Zones.Press(form, row, column), "该雷达防区将覆盖本地重复防区", 10000);
        }

        static void ReadAll(Form1 form)
        {
            Yes(() => Reflect.Handler(form, "barButtonItem26_ItemClick"), "是否读取所有防区", 20000);
        }

        [Fact]
        public void FailedReadAllLeavesRadarCommandsWorking()
        {
            Form1 form;
            int port;
            using (Radar radar = new Radar())
            {
                form = Zones.Connect(radar);
                // The radar is disposed right after connecting but its port is kept, so the first
                // ReadAll gets no reply.
                port = radar.Port;
            }
            ReadAll(form);
            Ui.Run(() =>
            {
                // The failure shows both in the wait form caption and in the status bar item,
                // which names zone 1 as the first zone that failed.
                Assert.Equal("回读失败!", Reflect.Get<SplashScreenManager>(form, "splashScreenManager1").WaitFormCaption);
                Assert.Equal("回读防区1失败！:雷达未回复", Reflect.Get<BarItem>(form, "barStaticInfo").Caption);
            });
            // A new Radar on the same port is reached by the form without another connect click.
            using (Radar radar = new Radar(port))
            {
                Zones.OnRadar(form, 1, true, DEFENCE_AlARM.PROTECTION, 3, 4, -3, 4, 0, 10);
                ReadAll(form);
                // The second ReadAll must issue exactly eight zone reads, as counted in the
                // radar's output.
                Assert.Equal(8, Regex.Matches(radar.Output, "read zone").Count);
                Ui.Run(() =>
                {
                    Assert.Equal(new[] { 1 }, Zones.Of(form).Select(z => z.Number));
                    Assert.Equal("开", Reflect.Get<Label>(form, "RadarInfo_lb_Enabled_1").Text);
                });
                Zones.Disconnect(form);
            }
        }

        [Fact]
        public void DialogWritesSelectedZone()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Zones.Connect(radar);
                Ui.Begin(() => Reflect.Handler(form, "barButtonItem25_ItemClick"));
                // With no zones present, the dialog item first refuses with a message box.
                Assert.Contains("请确保创建了至少一个区域", Ui.Click("OK"));
                Ui.Run(() => Zones.Add(form, 1, 5, 36.8699, 5, -36.8699, 10, 0).IsSelected = true);
                Ui.Begin(() => Reflect.Handler(form, "barButtonItem25_ItemClick"));
                Ui.Dialog(f =>
                {
                    // The dialog's single number box, combo box and check box set zone number 4,
                    // mode index 1 and enable off.
                    Ui.All(f).OfType<NumericUpDown>().Single().Value = 4;
                    Ui.All(f).OfType<ComboBox>().Single().SelectedIndex = 1;
                    Ui.All(f).OfType<CheckBox>().Single().Checked = false;
                    Ui.Begin(() => Ui.All(f).OfType<Button>().Single().PerformClick());
                });
                // Two modal forms are visible once the result message box opens over the dialog,
                // and after OK no modal form remains.
                Assert.True(Ui.WaitFor(() => Application.OpenForms.Cast<Form>().Count(f => f.Modal && f.Visible) == 2));
                Assert.Contains("设置成功", Ui.Click("OK"));
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f.Modal)));
                DefenceInfo di = Zones.Read(form, 4);
                Zones.Points(di.boundaries, 3, 4, -3, 4, 0, 10);
                Assert.Equal(0, di.enable);
                Assert.Equal(DEFENCE_AlARM.SHIELDING, di.alarm_mode);
                // The grid row's ID follows the new number and holds the text "4".
                Ui.Run(() => Assert.Equal("4", Zones.Grid(form).GetRowCellValue(0, "ID")));
                Zones.Disconnect(form);
            }
        }

        [Fact]
        public void ClearZonesClearsAndDisablesRadar()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Zones.Connect(radar);
                Zones.OnRadar(form, 1, true, DEFENCE_AlARM.PROTECTION, 3, 4, -3, 4, 0, 10);
                Zones.OnRadar(form, 6, true, DEFENCE_AlARM.SHIELDING, 1, 1, 2, 1, 2, 2);
                Ui.Run(() =>
                {
                    Zones.Add(form, 1, 5, 36.8699, 5, -36.8699, 10, 0);
                    // Zone 6 is added with IsAlarm off, matching its shielding mode on the radar,
                    // and clearing must still wipe it.
                    Zones.Add(form, 6, 5, 0, 5, 30, 8, 10).IsAlarm = false;
                    Reflect.Handler(form, "BarButtonItem_ClearZones_ItemClick");
                });
                Zones.Points(Zones.Read(form, 1).boundaries, 0, 0, 0, 0, 0, 0, 0, 0);
                Zones.Points(Zones.Read(form, 6).boundaries, 0, 0, 0, 0, 0, 0, 0, 0);
                // All eight enable flags must read 0 after clearing, not only those of zones 1 and
                // 6.
                Assert.Equal(new int[8], Zones.Comm(form).GetDefencesEnableStatus());
                Zones.Disconnect(form);
            }
        }
    }
}
