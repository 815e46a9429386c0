/*
 * Drives Form1's camera control and camera follow through reflection: tests call private handlers
 * by name and read private fields, ribbon pages and bar items, filling dialogs through Press and
 * matching message box text. ConnectCamera comes first in most tests, since pan, tilt and follow
 * checks read the position back from the connected HikCamera through Pos. Follow tests either run
 * a Radar and lock target 1, or use Follow to swap in a PureComm link with timer4 stopped, so that
 * each Tick runs one follow step against a locked target the test edits.
 * PanTiltZoomArePackedAsTenthsInHexDigits works on a HikCamera alone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Xunit;

namespace SecureRadar.Tests
{
    /// <summary>
    /// The camera (the CHCNetSDK stand-in, admin / 12345) from the ribbon, and camera follow.
    /// </summary>
    public class CameraTests
    {
        [Fact]
        public void ConnectRefusesWrongPasswordThenConnectsAndDisconnects()
        {
            Form1 form = App.Start();
            // A wrong password must give a message box, the login error code in the status
            // caption, a disabled camera control page and no camera object on the form.
            ConnectCamera(form, "bad");
            Assert.Contains("摄像头初始化失败!", Ui.Click("OK"));
            Ui.Run(() =>
            {
                Assert.Contains("NET_DVR_Login_V30 failed, error code= 1", Reflect.Get<BarItem>(form, "barStaticInfo").Caption);
                Assert.False(Reflect.Get<RibbonPage>(form, "ribbonPage_camera_control1").Enabled);
                Assert.Null(Reflect.Get<HikCamera>(form, "hc"));
            });
            // The right password enables both control pages and disables the connect item; the
            // disconnect handler then reverses this and leaves no camera object.
            ConnectCamera(form, "12345");
            Ui.Run(() =>
            {
                Assert.True(Reflect.Get<RibbonPage>(form, "ribbonPage_camera_control1").Enabled);
                Assert.True(Reflect.Get<RibbonPage>(form, "ribbonPage_camera_control2").Enabled);
                Assert.False(Reflect.Get<BarItem>(form, "btn_Camera_Connect").Enabled);
                Reflect.Handler(form, "btn_Camera_disconnect_Click");
                Assert.False(Reflect.Get<RibbonPage>(form, "ribbonPage_camera_control1").Enabled);
                Assert.True(Reflect.Get<BarItem>(form, "btn_Camera_Connect").Enabled);
                Assert.Null(Reflect.Get<HikCamera>(form, "hc"));
            });
        }

        [Fact]
        public void CameraFormRefusesEmptyFieldAndBadAddress()
        {
            Form1 form = App.Start();
            Ui.Begin(() => Reflect.Handler(form, "simpleButton1_Click"));
            // One dialog serves every attempt, checked in order: an empty address, an octet above
            // 255, then a negative port; each refusal keeps the dialog open for the next one.
            Ui.Dialog(f => Press(f, "textEdit_IP", ""));
            Assert.Contains("输入值不可为空！", Ui.Click("OK"));
            Ui.Dialog(f => Press(f, "textEdit_IP", "300.1.1.1"));
            Assert.Contains("IP 地址格式错误!", Ui.Click("OK"));
            Ui.Dialog(f => Press(f, "textEdit_IP", "127.0.0.1", "textEdit_Port", "-1"));
            Assert.Contains("Port格式错误!", Ui.Click("OK"));
            Ui.Dialog(f => f.Close());
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f.Modal)));
            Ui.Run(() => Assert.Null(Reflect.Get<HikCamera>(form, "hc")));
            // The port is still 8000, so the refused -1 was not stored, and no camera was created.
            Assert.Equal("127.0.0.1", App.Setting<string>("HKCamara_IP"));
            Assert.Equal(8000, App.Setting<int>("HKCamara_Port"));
        }

        [Fact]
        public void JogPanTiltZoomZeroAndSnapshot()
        {
            Form1 form = App.Start();
            ConnectCamera(form, "12345");
            Ui.Run(() =>
            {
                // Tilt 10 and zoom 12 go in through their edit items and apply handlers; Pos reads
                // them back from the camera.
                Edit(form, "barEdit_c_Titlangle", "barButtonItem16_ItemClick", "10");
                Edit(form, "barEdit_c_zoom", "barButtonItem17_ItemClick", "12");
            });
            Assert.Equal(10, Pos(form).tilt);
            Assert.Equal(12, Pos(form).len);
            // Held "up" raises the tilt until the button is released.
            BarItem up = Reflect.Get<BarItem>(form, "barButton_C_Up");
            // OnPress, called by reflection, starts the hold and PerformClick stands for the
            // release; the 300 ms wait after it checks that the tilt no longer moves.
            Ui.Run(() => Reflect.Call(up, "OnPress"));
            Thread.Sleep(500);
            Ui.Run(() => up.PerformClick());
            double tilt = Pos(form).tilt;
            Assert.True(tilt > 10);
            Thread.Sleep(300);
            Assert.Equal(tilt, Pos(form).tilt);

            Ui.Run(() =>
            {
                Edit(form, "barEdit_c_panangle", "barButtonItem15_ItemClick_1", "123.4");
                // Pan 123.4, then barButtonItem18_ItemClick; after a settings reload and restart
                // the new form's _zero_offset is 123.4, so the handler saved the current pan as
                // the zero offset.
                Reflect.Handler(form, "barButtonItem18_ItemClick");
            });
            Assert.Equal(123.4, Pos(form).pan);
            Reflect.Call(App.Settings, "Reload");
            form = App.Restart();
            Assert.Equal(123.4, Reflect.Get<double>(form, "_zero_offset"));
            PictureBox box = Reflect.Get<PictureBox>(form, "pb_camera");
            // The saved file's path is the caption after its prefix; corners are sampled two
            // pixels in, at (2, 2) and (width - 3, height - 3), so any border or neighbouring
            // control in the capture would fail the colour check.
            string caption = Ui.Run(() =>
            {
                Reflect.Handler(form, "BarButtonItem_SnapShot_ItemClick");
                return Reflect.Get<BarItem>(form, "barStaticInfo").Caption;
            });
            Assert.StartsWith("抓图已保存：" + App.Dir, caption);
            // The black camera box (the stand-in draws no video), not what lies beside it.
            using (Bitmap shot = new Bitmap(caption.Substring("抓图已保存：".Length)))
            {
                Assert.Equal(Ui.Run(() => box.Size), shot.Size);
                Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(2, 2).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(shot.Width - 3, shot.Height - 3).ToArgb());
            }
        }

        [Fact]
        public void PanTiltZoomArePackedAsTenthsInHexDigits()
        {
            // Works on a HikCamera directly, without a window.
            HikCamera hc = new HikCamera(IntPtr.Zero);
            CameraConfig config = new CameraConfig { ip = "127.0.0.1", port = 8000, user = "admin", password = "12345", channel = 1, speed = 4 };
            Assert.True(hc.InitCamera(config));
            try
            {
                // The stand-in's zoom range is 0x10..0x300.
                Assert.Equal(1, hc.MinZoom, 9);
                Assert.Equal(30, hc.MaxZoom, 9);
                hc.SetHorAngle(123.4);
                hc.SetVelAngle(45.6);
                hc.SetFocalLen(7.8);
                // 123.4 is 1234 tenths written as the hex digits 0x1234; likewise 45.6 gives 0x456
                // and 7.8 gives 0x78, one decimal digit per nibble.
                Assert.Equal(new ushort[] { 0x1234, 0x456, 0x78 }, Raw());
                CameraPos cp;
                Assert.True(hc.GetCameraPos(out cp));
                Assert.Equal(123.4, cp.pan);
                Assert.Equal(45.6, cp.tilt);
                Assert.Equal(7.8, cp.len);
                // Tenths are rounded: 359.96 -> 3600, 0.04 -> 0.
                hc.SetPos(359.96, 1, 0.04);
                // Zoom 1 packs as 0x10, the same value MinZoom is read from.
                Assert.Equal(new ushort[] { 0x3600, 0x10, 0 }, Raw());
            }
            finally
            {
                // Deinit runs in finally so that a failed assertion still closes the session
                // before the login check below.
                hc.DeinitCamera();
            }
            // Once closed, the camera logs in anew: a wrong password is refused.
            config.password = "bad";
            Assert.False(hc.InitCamera(config));
        }

        [Fact]
        public void FollowSteersCameraToLockedRadarTargetUntilReleased()
        {
            using (Radar radar = new Radar())
            {
                // App.Start takes radar.Configure, and the using block disposes the Radar when the
                // test ends.
                Form1 form = App.Start(radar.Configure);
                ConnectCamera(form, "12345");
                // max_distance divides the zoom: 0 is refused. Threshold 0: no dead band.
                Ui.Begin(() => Reflect.Handler(form, "barButtonItem19_ItemClick"));
                Ui.Dialog(f => Press(f, "textBox_MaxDistance", "0"));
                Assert.Contains("请输入有效的数值！", Ui.Click("OK"));
                Ui.Dialog(f => Press(f, "textBox_MaxDistance", "300", "textBox_Threshold", "0"));
                Assert.True(Ui.WaitFor(() => Reflect.Get<double>(form, "L") == 0));
                Ui.Run(() =>
                {
                    // Connects the radar and locks target 1 through the spinner; the wait below
                    // holds until the label shows a position without NaN.
                    Reflect.Handler(form, "BarButtonItem_Connect_ItemClick");
                    Reflect.Get<BarEditItem>(form, "spe_PTZ_TargetID").EditValue = 1m;
                });
                Label label = Reflect.Get<Label>(form, "lb_camerapos");
                Assert.True(Ui.WaitFor(() => label.Text != "" && !label.Text.Contains("NaN")));
                // The target keeps moving, so the label 1.5 s later must differ; each CheckFollow
                // also matches the camera pan to the angle shown.
                string first = Ui.Run(() => CheckFollow(form));
                Thread.Sleep(1500);
                Assert.NotEqual(first, Ui.Run(() => CheckFollow(form)));

                // After the lock is released, pan and label must stay the same for a second; the
                // radar is then disconnected.
                Ui.Run(() => Reflect.Get<BarItem>(form, "barCheckReleaseLock").PerformClick());
                double pan = Pos(form).pan;
                string last = Ui.Run(() => label.Text);
                Thread.Sleep(1000);
                Assert.Equal(pan, Pos(form).pan);
                Assert.Equal(last, Ui.Run(() => label.Text));
                Ui.Run(() => Reflect.Handler(form, "BarButtonItem_Disconnect_ItemClick"));
            }
        }

        [Fact]
        public void FollowTurnsPastTheDeadBandAndWrapsPanIntoOneTurn()
        {
            FrameContent locked;
            Form1 form = Follow(out locked);
            Ui.Run(() => Reflect.Set(form, "_zero_offset", 350.0));
            // Lateral 3, forward 4: bearing atan(3/4) = 36.87, range 5; 350 + 36.87 wraps to 26.87;
            // zoom 4 * MaxZoom 30 / max_distance 300.
            locked.distance = 4;
            locked.angle = 3;
            Assert.Equal("t_angle 36.87, angle:26.87 Zoom:0.40", Tick(form));
            // Pan is held in tenths, so 26.87 reads back as 26.9.
            Assert.Equal(26.9, Pos(form).pan);
            Assert.Equal(0.4, Pos(form).len);
            // 41.19 is within the dead band atan(L 2 / (range + 1)) = 18 of 36.87: no move.
            locked.angle = 3.5;
            Assert.Equal("t_angle 41.19, angle:26.87 Zoom:0.40", Tick(form));
            // Pan is still 26.9: the first tick's move was the last one.
            Assert.Equal(26.9, Pos(form).pan);
            Ui.Run(() => Reflect.Set(form, "_zero_offset", 10.0));
            locked.angle = -3;
            // Offset 10 plus -36.87 is -26.87, and adding 360 gives 333.13.
            Assert.Equal("t_angle -36.87, angle:333.13 Zoom:0.40", Tick(form));
            Assert.Equal(333.1, Pos(form).pan);
        }

        [Fact]
        public void AreaTrackingFollowsTheAlarmTargetTheStrategyPicks()
        {
            FrameContent locked;
            Form1 form = Follow(out locked);
            // These are the form's own collections, so the edits below reach what the follow step
            // reads.
            Dictionary<int, Position> targets = Reflect.Get<Dictionary<int, Position>>(form, "alarmTargets");
            List<int> queue = Reflect.Get<List<int>>(form, "alarmTargetsPorityQueue");
            Ui.Run(() =>
            {
                Reflect.Get<BarItem>(form, "barCheckAreaTracking").PerformClick();
                // Position(4, 3) and (4, -3) give bearings 36.87 and -36.87 as in the test above,
                // so the label's bearing tells targets 5 and 7 apart.
                targets[2] = new Position(4, 3);
                targets[5] = new Position(4, 3) { isAlarm = true };
                targets[7] = new Position(4, -3) { isAlarm = true };
                queue.AddRange(new[] { 2, 5, 7 });
            });
            Assert.True(App.Setting<bool>("isAearTracking"));
            // FGP: the first alarming id; 2 no longer alarms and is dropped.
            Assert.StartsWith("t_angle 36.87,", Tick(form));
            Assert.Equal(new[] { 5, 7 }, queue);
            Ui.Run(() => Reflect.Set(form, "tracestrategy", TraceStrategy.IZP));
            // With IZP the label shows -36.87, so target 7 is followed while both still alarm.
            Assert.StartsWith("t_angle -36.87,", Tick(form));
            Ui.Run(() => targets[7].isAlarm = false);
            // Once 7 stops alarming it leaves the queue and follow returns to 5.
            Assert.StartsWith("t_angle 36.87,", Tick(form));
            Assert.Equal(new[] { 5 }, queue);
        }

        /// <summary>
        /// Runs the camera connect item: HKCameraForm with the given password, then InitCamera.
        /// </summary>
        static void ConnectCamera(Form1 form, string password)
        {
            Ui.Begin(() => Reflect.Handler(form, "simpleButton1_Click"));
            Ui.Dialog(f => Press(f, "textEdit_PW", password));
            // Only the right password waits for the disconnect item to turn on; with a wrong one
            // the caller answers the error box itself.
            if (password == "12345")
            {
                Assert.True(Ui.WaitFor(() => Reflect.Get<BarItem>(form, "btn_Camera_disconnect").Enabled));
            }
        }

        /// <summary>
        /// Fills the dialog's named fields (name, text, ...) and clicks its first button later, so
        /// that a message box it opens does not block the UI thread.
        /// </summary>
        internal static void Press(Form dialog, params string[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2)
            {
                Reflect.Get<Control>(dialog, fields[i]).Text = fields[i + 1];
            }
            // The first Button in the order Ui.All lists them is pressed, so this relies on the
            // accept button coming first there.
            Button ok = Ui.All(dialog).OfType<Button>().First();
            Ui.Begin(ok.PerformClick);
        }

        static void Edit(Form1 form, string editor, string handler, string value)
        {
            // The value goes in as text and the apply handler that reads it runs next, as an edit
            // and then a button click in the ribbon would.
            Reflect.Get<BarEditItem>(form, editor).EditValue = value;
            Reflect.Handler(form, handler);
        }

        static CameraPos Pos(Form1 form)
        {
            CameraPos cp;
            // Fails the test if the camera cannot report its position; callers use pan, tilt and
            // len.
            Assert.True(Reflect.Get<HikCamera>(form, "hc").GetCameraPos(out cp));
            return cp;
        }

        /// <summary>
        /// The stand-in's packed pan, tilt and zoom.
        /// </summary>
        static ushort[] Raw()
        {
            // Reads the static panPos, tiltPos and zoomPos in that order, the order of the
            // expected arrays.
            return new[] { "panPos", "tiltPos", "zoomPos" }.Select(n => Reflect.Get<ushort>(typeof(HikvisionCamera.CHCNetSDK), n)).ToArray();
        }

        /// <summary>
        /// Checks on the UI thread that lb_camerapos shows the locked target's bearing and that the
        /// camera's pan is the follow angle shown; returns the text.
        /// </summary>
        static string CheckFollow(Form1 form)
        {
            string text = Reflect.Get<Label>(form, "lb_camerapos").Text;
            // A text such as "t_angle 36.87, angle:26.87 Zoom:0.40" splits into t_angle, 36.87, an
            // empty part, angle, 26.87, Zoom, 0.40, so parts[1] is the bearing and parts[4] the
            // follow angle.
            string[] parts = text.Split(' ', ',', ':');
            double bearing = double.Parse(parts[1], CultureInfo.InvariantCulture);
            double follow = double.Parse(parts[4], CultureInfo.InvariantCulture);
            FrameContent t = Reflect.Get<CommInterface>(form, "iComm").Lock_Target;
            // The bearing must be within one degree of atan(angle / distance) of the locked
            // target, in degrees.
            Assert.InRange(bearing, Math.Atan(t.angle / t.distance) * 180 / Math.PI - 1, Math.Atan(t.angle / t.distance) * 180 / Math.PI + 1);
            // Pan is held in tenths, so it can differ from the two-decimal follow angle by up to
            // 0.05; the 0.06 bound allows for that.
            Assert.InRange(Pos(form).pan, follow - 0.06, follow + 0.06);
            return text;
        }

        /// <summary>
        /// A main window with the stand-in camera and a radar link without transport, timer4 stopped
        /// so that the test runs its ticks; locked is the link's locked target.
        /// </summary>
        static Form1 Follow(out FrameContent locked)
        {
            Form1 form = App.Start();
            ConnectCamera(form, "12345");
            // The true argument lets Activator use PureComm's non-public constructor; the form's
            // iComm is then replaced by it.
            object comm = Activator.CreateInstance(typeof(Form1).Assembly.GetType("SecureRadar.BLL.PlayBack.PureComm"), true);
            Ui.Run(() =>
            {
                // timer4 is stopped before the swap so that no timer tick runs on its own; Tick
                // calls timer4_Tick by hand instead.
                Reflect.Get<System.Windows.Forms.Timer>(form, "timer4").Stop();
                Reflect.Set(form, "iComm", comm);
            });
            // The tests set this object's distance and angle between ticks.
            locked = ((CommInterface)comm).Lock_Target;
            return form;
        }

        static string Tick(Form1 form)
        {
            // Runs one follow step and returns the label it wrote, in the format CheckFollow
            // parses.
            return Ui.Run(() =>
            {
                Reflect.Handler(form, "timer4_Tick");
                return Reflect.Get<Label>(form, "lb_camerapos").Text;
            });
        }
    }
}
