/*
 * Tests the radar link at two levels. Hand-built frames go straight into the playback parser and
 * bare commands go over UDP to a local Radar. Then the main form is driven through its ribbon
 * handlers against that radar, and the tests check captions, grid rows, check items and the
 * recording file. TargetFrame builds the byte layout the parser expects. Parse and Link create
 * link objects by reflection from the program's assembly. Connect starts the program pointed at a
 * radar and clicks connect, and every form test starts from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using Xunit;

namespace SecureRadar.Tests
{
    /// <summary>
    /// The radar link: CommInterface's parser and commands, and Form1's link and radar command items.
    /// </summary>
    public class LinkTests
    {
        /// <summary>
        /// Compared with what GetSoftwareVersion returns and with the version caption, so those
        /// tests expect the radar to report exactly this text.
        /// </summary>
        const string Version = "RadarSim 1.0";

        /// <summary>
        /// A type 37 frame as the radar sends it; each target is number, distance (m), angle (°).
        /// </summary>
        static byte[] TargetFrame(params double[] t)
        {
            // Each target takes three values, so a trailing value that does not complete a triple
            // is ignored.
            int n = t.Length / 3;
            // A 38-byte head plus 17 bytes a target: two targets give 38 + 34 = 72 bytes, one
            // gives 55.
            byte[] frame = new byte[38 + 17 * n];
            Encoding.ASCII.GetBytes("TSHW").CopyTo(frame, 0);
            // The length at offset 4 counts the whole frame, head included.
            BitConverter.GetBytes(frame.Length).CopyTo(frame, 4);
            frame[12] = 37;
            frame[37] = (byte)n;
            for (int k = 0; k < n; k++)
            {
                // Target k starts at 38 + 17k: number at o, distance at o+1..o+2, angle at
                // o+3..o+4; the other 12 bytes stay zero.
                int o = 38 + 17 * k;
                frame[o] = (byte)t[3 * k];
                // Distance and angle are stored in tenths, distance unsigned and angle signed:
                // 12.5 m gives 125 and -30.2° gives -302.
                BitConverter.GetBytes((ushort)Math.Round(t[3 * k + 1] * 10)).CopyTo(frame, o + 1);
                BitConverter.GetBytes((short)Math.Round(t[3 * k + 2] * 10)).CopyTo(frame, o + 3);
            }
            // The parser reads no targets when the first target's distance in the header is 0.
            Array.Copy(frame, 39, frame, 26, 2);
            return frame;
        }

        /// <summary>
        /// Feeds the chunks to a PureComm; returns the targets it reported and its bad frame count.
        /// </summary>
        static List<string> Parse(out int errors, params byte[][] chunks)
        {
            // The true argument lets Activator use a non-public constructor.
            CommInterface comm = (CommInterface)Activator.CreateInstance(typeof(Form1).Assembly.GetType("SecureRadar.BLL.PlayBack.PureComm"), true);
            List<string> seen = new List<string>();
            // Every reported target becomes "number distance angle" with one decimal, so targets
            // from all frames collect in order and compare as text.
            comm.UpdateDataEvent += frame => seen.AddRange(frame.Select(f => string.Format("{0} {1:F1} {2:F1}", f.number, f.distance, f.angle)));
            foreach (byte[] chunk in chunks)
            {
                // Each chunk is passed alone with its own length, so a frame cut between chunks
                // must be carried over by the parser itself.
                comm.ParseData(chunk, chunk.Length);
            }
            // Read after the last chunk, so it counts bad frames over the whole stream.
            errors = comm.errorFrame;
            return seen;
        }

        static byte[] Join(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        [Fact]
        public void FrameSplitAcrossCallsGivesSameTargets()
        {
            // Two frames of 72 and 55 bytes, 127 bytes in all, with three targets between them.
            byte[] data = Join(TargetFrame(1, 12.5, -30.2, 2, 48, 10), TargetFrame(3, 30, 5.5));
            int errors;
            List<string> whole = Parse(out errors, data);
            Assert.Equal(new[] { "1 12.5 -30.2", "2 48.0 10.0", "3 30.0 5.5" }, whole);
            // Inside the head, inside the length field, inside the targets, one byte short.
            foreach (int cut in new[] { 2, 6, 50, data.Length - 1 })
            {
                // Cut at 2 falls in "TSHW", at 6 in the length bytes 4..7, at 50 inside the first
                // target (38..54), and at 126 before the final byte; every split must give the
                // same three targets.
                Assert.Equal(whole, Parse(out errors, data.Take(cut).ToArray(), data.Skip(cut).ToArray()));
                // A frame carried across calls must not be counted as bad.
                Assert.Equal(0, errors);
            }
        }

        [Fact]
        public void TargetsBehindAndAtTheRadarArePlacedWhereTheyAre()
        {
            // 10 px a metre, the radar at (200, 200).
            RadarZone polar = new RadarZone(40, 120, 400, 400) { Center = new Point(200, 200) };
            CommInterface comm = (CommInterface)Activator.CreateInstance(typeof(Form1).Assembly.GetType("SecureRadar.BLL.PlayBack.PureComm"), true);
            // Three slots, so targets numbered 1 and 2 land in slots 1 and 2; the assertion skips
            // slot 0.
            comm.ATarget = Enumerable.Range(0, 3).Select(i => new Target(polar)).ToArray();
            byte[] frame = TargetFrame(1, 5, 126.87, 2, 0, 0);
            // At 10 px a metre, 4 m right moves X from 200 to 240 and 3 m behind moves Y from 200
            // to 230, so behind the radar is larger Y; target 2 at 0 m stays at (200, 200).
            comm.ParseData(frame, frame.Length);
            // 5 m at 126.87° is 4 m right and 3 m behind; a target at the radar is at its centre.
            Assert.Equal(new[] { 240f, 230f, 200f, 200f }, comm.ATarget.Skip(1).SelectMany(t => new[] { t.CPos.X, t.CPos.Y }).Select(v => (float)Math.Round(v)));
        }

        [Fact]
        public void FalseHeadIsSkippedAndNextFrameParses()
        {
            // Eleven bytes with a correct head and type but a length of int.MaxValue, which the
            // bytes that follow cannot fill.
            byte[] falseHead = Join(Encoding.ASCII.GetBytes("TSHW"), BitConverter.GetBytes(int.MaxValue), new byte[] { 37, 1, 2 });
            int errors;
            Assert.Equal(new[] { "7 20.0 -3.0" }, Parse(out errors, Join(falseHead, TargetFrame(7, 20, -3))));
            // The false head counts as exactly one bad frame, and the real frame after it still
            // parses.
            Assert.Equal(1, errors);
        }

        /// <summary>
        /// A NetComm bound to a free loopback port, receiving, that talks to the given port.
        /// </summary>
        static CommInterface Link(int port)
        {
            // Port 0 lets the system pick a free loopback port for the link's own end.
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            CommInterface comm = (CommInterface)Activator.CreateInstance(typeof(Form1).Assembly.GetType("SecureRadar.NetComm"), udp, "127.0.0.1", port);
            // Called before returning, because the tests send commands at once.
            comm.AutoConnection();
            return comm;
        }

        [Fact]
        public void CommandsReportReplyStateOrSilence()
        {
            using (Radar radar = new Radar())
            {
                CommInterface comm = Link(radar.Port);
                Assert.Equal(Version, comm.GetSoftwareVersion());
                Assert.True(comm.ResponseStatus);
                // A good reply leaves the state flag at 0.
                Assert.Equal(0, comm.GetStateFlag);
                // The radar answers defence 9 with state 2: the call returns null, yet
                // ResponseStatus stays true because a reply did arrive.
                Assert.Null(comm.GetDefencesPos((DEFENCES)9));
                Assert.True(comm.ResponseStatus);
                Assert.Equal(2, comm.GetStateFlag);
                comm.DisConnection();
            }
            // Nothing listens on a free port, so the command gets no reply at all.
            CommInterface none = Link(Radar.FreePort());
            Assert.False(none.GetDetectionMode());
            // With no reply the command returns false and ResponseStatus is false, unlike a reply
            // with a bad state.
            Assert.False(none.ResponseStatus);
            none.DisConnection();
        }

        [Fact]
        public void LinkSettingsRefuseBadAddressAndKeepTypedOne()
        {
            Form1 form = App.Start();
            Ui.Begin(() => Reflect.Handler(form, "BarButtonItem_SetLocalIP_ItemClick"));
            // 300 is outside the 0..255 range of an IPv4 part, so the save is refused with the
            // format message.
            Ui.Dialog(f => Save(f, "300.1.1.1"));
            Assert.Contains("IP 地址格式错误!", Ui.Click("OK"));
            // After the message box is dismissed the dialog is still open, so a second address can
            // be typed into it.
            Ui.Dialog(f => Save(f, "127.0.0.9"));
            // An accepted address closes the dialog.
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<RALRANOR1_10LRadarATE.Frm_IPSet2>().Any()));
            // Reload re-reads the stored settings, so the later check proves the address was
            // written out and not only kept in memory.
            Ui.Run(() => Reflect.Call(App.Settings, "Reload"));
            form = App.Restart();
            Ui.Begin(() => Reflect.Handler(form, "BarButtonItem_SetLocalIP_ItemClick"));
            // After a restart the reopened dialog still shows the typed address.
            Assert.Contains("|127.0.0.9|", Ui.Dialog(f => f.Close()));
        }

        static void Save(Form dialog, string radarIP)
        {
            Assert.IsType<RALRANOR1_10LRadarATE.Frm_IPSet2>(dialog);
            // The address is typed into the dialog's radar address box before saving.
            Reflect.Get<TextBox>(dialog, "textBox_RadarIP").Text = radarIP;
            // Begun, not run: a refused address shows a message box from the click.
            Ui.Begin(() => Reflect.Get<Button>(dialog, "button_Save").PerformClick());
        }

        /// <summary>
        /// Starts the program pointed at the radar and connects through the ribbon's connect item.
        /// </summary>
        static Form1 Connect(Radar radar)
        {
            // radar.Configure runs during start, so the program's settings point at this radar
            // before the form exists.
            Form1 form = App.Start(radar.Configure);
            // The handler is called straight away, with no click on the ribbon.
            Ui.Run(() => Reflect.Handler(form, "BarButtonItem_Connect_ItemClick"));
            return form;
        }

        /// <summary>
        /// Reads a form member by name, so tests reach designer fields and private state the form
        /// does not expose.
        /// </summary>
        static T Item<T>(Form1 form, string name)
        {
            return Reflect.Get<T>(form, name);
        }

        static string Caption(Form1 form, string name)
        {
            return Item<BarItem>(form, name).Caption;
        }

        static string WaitCaption(Form1 form)
        {
            // The command handlers report their outcome in the splash manager's wait-form caption,
            // so tests read success or failure there.
            return Item<SplashScreenManager>(form, "splashScreenManager1").WaitFormCaption;
        }

        static void Edit(Form1 form, string name, object value)
        {
            Item<BarEditItem>(form, name).EditValue = value;
        }

        static string Edited(Form1 form, string name)
        {
            // Convert.ToString makes numeric and text edit values compare alike.
            return Convert.ToString(Item<BarEditItem>(form, name).EditValue);
        }

        [Fact]
        public void ConnectShowsVersionTargetsAndRecordsUntilDisconnect()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Connect(radar);
                // The link the form holds is kept, so it can still be checked after disconnecting
                // clears the form's field.
                CommInterface comm = Ui.Run(() => Item<CommInterface>(form, "iComm"));
                Ui.Run(() =>
                {
                    Assert.Equal("Status:Connected", Caption(form, "barStaticDevice"));
                    Assert.Equal("Radar Version: " + Version, Caption(form, "stb_RadarVersion"));
                });
                // The radar's three targets must reach the target grid.
                Assert.True(Ui.WaitFor(() => Item<DataTable>(form, "dtTargets").Rows.Count == 3));
                // The receive counter must move off zero bytes.
                Assert.True(Ui.WaitFor(() => !Caption(form, "barStaticReceive").StartsWith("字节:0 ")));
                string file = comm.DataFileName;
                // While connected the link records to a file under DataFolder.
                Assert.StartsWith(CommInterface.DataFolder, file);
                long size = new FileInfo(file).Length;
                // The recording must keep growing while data arrives.
                Assert.True(Ui.WaitFor(() => new FileInfo(file).Length > size));

                Ui.Run(() => Reflect.Handler(form, "BarButtonItem_Disconnect_ItemClick"));
                Ui.Run(() =>
                {
                    Assert.Equal("Status:Disconnected", Caption(form, "barStaticDevice"));
                    // Disconnecting drops the form's link.
                    Assert.Null(Item<CommInterface>(form, "iComm"));
                });
                // The link forgets its recording file once disconnected.
                Assert.Null(comm.DataFileName);
                // Only a closed file can be opened for writing with no sharing.
                using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
        }

        [Fact]
        public void ConnectionTestShowsVersion()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Connect(radar);
                Ui.Run(() =>
                {
                    // The caption is cleared first, so a match proves the test handler wrote it
                    // again.
                    Item<BarItem>(form, "stb_RadarVersion").Caption = "";
                    Reflect.Handler(form, "barButtonItem30_ItemClick");
                    Assert.Equal("雷达连接成功!", WaitCaption(form));
                    Assert.Equal("Radar Version: " + Version, Caption(form, "stb_RadarVersion"));
                });
            }
        }

        [Fact]
        public void DetectionModeIsSetAndReadBack()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Connect(radar);
                foreach (bool ship in new[] { true, false })
                {
                    Ui.Run(() =>
                    {
                        // Checks the wanted mode and sends it to the radar.
                        Item<BarCheckItem>(form, ship ? "barCheck_ShipMode" : "barCheck_PeopleMode").Checked = true;
                        Reflect.Handler(form, "btn_DetectionMode_Set_ItemClick");
                        Assert.Equal("设置模式成功!", WaitCaption(form));
                        // The other mode is checked before reading back, so only the radar's
                        // answer can restore the wanted one.
                        Item<BarCheckItem>(form, ship ? "barCheck_PeopleMode" : "barCheck_ShipMode").Checked = true;
                        Reflect.Handler(form, "btn_DetectionMode_Debug_ItemClick");
                        Assert.Equal("回读模式成功!", WaitCaption(form));
                        // After readback exactly the mode that was set is checked.
                        Assert.Equal(ship, Item<BarCheckItem>(form, "barCheck_ShipMode").Checked);
                        Assert.Equal(!ship, Item<BarCheckItem>(form, "barCheck_PeopleMode").Checked);
                    });
                }
            }
        }

        [Fact]
        public void AmplifierIsSetAndReadBack()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Connect(radar);
                foreach (bool on in new[] { false, true })
                {
                    Ui.Run(() =>
                    {
                        BarCheckItem amplifier = Item<BarCheckItem>(form, "barCheck_AmplifierOnoff");
                        // Sends the wanted amplifier state.
                        amplifier.Checked = on;
                        Reflect.Handler(form, "btn_AmplifierOnoff_Set_ItemClick");
                        // The box is then flipped, so the readback must restore the state the
                        // radar holds.
                        amplifier.Checked = !on;
                        Reflect.Handler(form, "btn_AmplifierOnoff_Read_ItemClick");
                        Assert.Equal("回读模式成功!", WaitCaption(form));
                        Assert.Equal(on, amplifier.Checked);
                    });
                }
            }
        }

        [Fact]
        public void GpsIsSetReadBackAndRead()
        {
            using (Radar radar = new Radar())
            {
                Form1 form = Connect(radar);
                Ui.Run(() =>
                {
                    Edit(form, "barEditItem_lng", "116.123456");
                    Edit(form, "barEditItem_lat", "39.654321");
                    Edit(form, "barEditItem_angleN", "12.5");
                    Reflect.Handler(form, "BarButtonItem_SetLngLatAngleN_ItemClick");
                    Assert.Equal("设置雷达GPS成功!", WaitCaption(form));
                    // Longitude is cleared, so the readback must bring it back from the radar.
                    Edit(form, "barEditItem_lng", "0");
                    Reflect.Handler(form, "BarButtonItem_ReadRadarGPS_ItemClick");
                    // Read-back values are shown with five decimals: 116.123456 becomes 116.12346
                    // and 12.5 becomes 12.50000.
                    Assert.Equal(new[] { "116.12346", "39.65432", "12.50000" }, new[] { "lng", "lat", "angleN" }.Select(n => Edited(form, "barEditItem_" + n)));

                    // A value that is not a number makes the set fail before anything is sent.
                    Edit(form, "barEditItem_lng", "abc");
                    Reflect.Handler(form, "BarButtonItem_SetLngLatAngleN_ItemClick");
                    // The expected message comes from double.Parse on this thread, so the
                    // comparison holds in any UI language.
                    string message = Assert.ThrowsAny<FormatException>(() => double.Parse("abc")).Message;
                    Assert.Equal("设置雷达GPS失败!" + message, WaitCaption(form));

                    // Reads the radar's own GPS position, which also fills the altitude field.
                    Reflect.Handler(form, "BarButtonItem_PureGPS_ItemClick");
                    Assert.Equal("读取GPS参数成功!", WaitCaption(form));
                    // These values come from the radar, not from the fields set above.
                    Assert.Equal(new[] { "116.39128", "39.90750", "43.5" }, new[] { "lng", "lat", "altitude" }.Select(n => Edited(form, "barEditItem_" + n)));
                });
            }
        }

        [Fact]
        public void PtzCalibrationFollowsChosenTargetAndSendsAngles()
        {
            // Global is looked up by name; ptz_TargetID is read from the type as a static member.
            Type global = typeof(Form1).Assembly.GetType("SecureRadar.Global");
            using (Radar radar = new Radar())
            {
                Form1 form = Connect(radar);
                Ui.Run(() =>
                {
                    Reflect.Handler(form, "btn_PTZ_Start_ItemClick");
                    // Starting calibration disables Start and enables Stop until it ends.
                    Assert.False(Item<BarItem>(form, "btn_PTZ_Start").Enabled);
                    Assert.True(Item<BarItem>(form, "btn_PTZ_Stop").Enabled);
                    // Choosing a target id must reach the shared Global value at once.
                    Edit(form, "spe_PTZ_TargetID", 3);
                    Assert.Equal(3, Reflect.Get<int>(global, "ptz_TargetID"));
                });
                // The three stand-in targets keep angles far apart; target 3's is shown.
                Assert.True(Ui.WaitFor(() =>
                {
                    DataRow row = Item<DataTable>(form, "dtTargets").Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["number"] == 3);
                    double shown = Convert.ToDouble(Item<BarEditItem>(form, "spe_PTZ_TargetAngle").EditValue);
                    // Passes only when target 3 is in the grid, an angle is shown, and the two
                    // differ by less than a degree.
                    return row != null && shown != 0 && Math.Abs(double.Parse((string)row["angle"]) - shown) < 1;
                }));
                float target = 0;
                Ui.Run(() =>
                {
                    // The camera angle is set before Stop, because Stop sends the target and
                    // camera angles together.
                    Edit(form, "spe_PTZ_CameraAngle", 12.5f);
                    target = Convert.ToSingle(Item<BarEditItem>(form, "spe_PTZ_TargetAngle").EditValue);
                    Reflect.Handler(form, "btn_PTZ_Stop_ItemClick");
                    Assert.True(Item<BarItem>(form, "btn_PTZ_Start").Enabled);
                    Assert.False(Item<BarItem>(form, "btn_PTZ_Stop").Enabled);
                    // The target id is reset so the shared Global value does not carry over.
                    Edit(form, "spe_PTZ_TargetID", 0);
                });
                // The radar logs the angles it received; the target angle is the one shown just
                // before Stop.
                Assert.Contains(string.Format("set PTZ target {0} camera {1} -> state 0", target, 12.5f), radar.Output);
            }
        }

        [Fact]
        public void StoppedRadarGivesFailureCaptions()
        {
            Form1 form;
            // The radar is disposed right after connecting, so every later command goes
            // unanswered.
            using (Radar radar = new Radar())
            {
                form = Connect(radar);
            }
            Ui.Run(() =>
            {
                Reflect.Handler(form, "barButtonItem30_ItemClick");
                Assert.Equal("雷达连接失败!", WaitCaption(form));
                // With no reply the version caption falls back to N/A.
                Assert.Equal("Radar Version: N/A", Caption(form, "stb_RadarVersion"));

                List<AlarmZone> zones = Item<List<AlarmZone>>(form, "lstAZ");
                // One alarm zone, number 1, gives the zone readback something to ask the radar
                // for.
                zones.Add(new AlarmZone(Item<RadarZone>(form, "polar")) { Number = 1 });
                // Refreshes the zone list from lstAZ before the readback button is clicked.
                Reflect.Call(form, "UpdateRadarSlip", zones);
                Reflect.Handler(form, "repositoryItemButtonEdit2_Click");
                Assert.Equal("回读失败!雷达未回复", WaitCaption(form));
                // The info bar names the zone that failed.
                Assert.Equal("回读防区1失败！:雷达未回复", Caption(form, "barStaticInfo"));
            });
        }
    }
}
