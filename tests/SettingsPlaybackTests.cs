/*
 * Tests interface language, authority levels and playback. The form tests run Form1 with chosen
 * settings and check captions, visibility and persisted settings across reloads and restarts.
 * Other tests build BLL_authority, BLL_PlayBack and the link parsers directly. Playback tests
 * write hand-built frames into CommInterface.DataFolder with Record, then replay them through the
 * form's file dialogs or straight into a parser. BLL_authority's current level is static, so a
 * test that raises it sets it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using SecureRadar.BLL.Authority;
using SecureRadar.BLL.PlayBack;
using Xunit;

namespace SecureRadar.Tests
{
    /// <summary>
    /// Language, authority and playback.
    /// </summary>
    public class SettingsPlaybackTests
    {
        [Fact]
        public void ChoosingTheCurrentLanguageDoesNothing()
        {
            Form1 form = App.Start(() =>
            {
                // Language index and name are stored before the form is built, so it opens already
                // in English.
                App.Setting("l_name", 1);
                App.Setting("language", "en");
            });
            Ui.Run(() =>
            {
                Assert.Equal("English", Reflect.Get<ComboBox>(form, "comboBox2").Text);
                Reflect.Handler(form, "Btn_Lang_Change_ItemClick");
                // The change item shows the language panel.
                Assert.True(Reflect.Get<DockPanel>(form, "Dock_SelectLang").Visible);
            });
            // Another choice would show SetSuccessForm and restart the program.
            Ui.Begin(() => Reflect.Handler(form, "ComboBox2_SelectedIndexChanged"));
            // No modal window appears within a second, so the program neither showed the success
            // form nor restarted.
            Assert.False(Ui.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal), 1000));
            // The stored language stays unchanged.
            Assert.Equal("en", App.Setting<string>("language"));
        }

        [Fact]
        public void CaptionsFollowTheUiCulture()
        {
            string[][] cases =
            {
                new[] { "zh-CN", "摄像头", "摄像头连接", "语言选择", "目标列表", "编号" },
                new[] { "en", "Camera", "Camera Link", "Select Language", "Target List", "No." },
                new[] { "uk", "Камера", "Підключення камери", "Вибір мови", "Список цілей", "№" }
            };
            // Each case is a culture name followed by the five captions expected in it; Skip(1)
            // drops the name.
            foreach (string[] c in cases)
            {
                // Culture and window on the UI thread in one go: Invoke does not keep a culture set in it.
                Assert.Equal(c.Skip(1), Ui.Run(() =>
                {
                    CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(c[0]);
                    try
                    {
                        // The form is built after the culture is set, so its localized resources
                        // load in that culture; it is disposed once the captions are read.
                        using (Form1 form = new Form1())
                        {
                            return new[]
                            {
                                Reflect.Get<RibbonPage>(form, "ribbonPage_camera").Text,
                                Reflect.Get<RibbonPageGroup>(form, "ribbonPageGroup_Camera").Text,
                                Reflect.Get<BarItem>(form, "Btn_Lang_Change").Caption,
                                Reflect.Get<DockPanel>(form, "dockPanel_Targets").Text,
                                Reflect.Get<GridColumn>(form, "gridColumn47").Caption
                            };
                        }
                    }
                    finally
                    {
                        // Restored even when building the form throws, so later tests keep the
                        // thread's original culture.
                        Thread.CurrentThread.CurrentUICulture = culture;
                    }
                }));
            }
        }

        [Fact]
        public void ProfessionalModeNeedsThePasswordAndSurvivesARestart()
        {
            Form1 form = App.Start();
            // In normal mode every professional-only item starts hidden.
            Assert.DoesNotContain(true, Ui.Run(() => Shown(form)));
            Ui.Begin(() => Reflect.Handler(form, "BarButtonItem_ProfessionalPattern_ItemClick"));
            Ui.Dialog(f => CameraTests.Press(f, "textBox_Password", "wrong"));
            // A wrong password shows an error message and changes nothing.
            Assert.Contains("密码输入错误", Ui.Click("OK"));
            Assert.DoesNotContain(true, Ui.Run(() => Shown(form)));
            Assert.Equal("普通模式", App.Setting<string>("authority"));

            Ui.Begin(() => Reflect.Handler(form, "BarButtonItem_ProfessionalPattern_ItemClick"));
            Ui.Dialog(f => CameraTests.Press(f, "textBox_Password", "123456"));
            // The accepted password shows all nine items.
            Assert.True(Ui.WaitFor(() => !Shown(form).Contains(false)));
            // UpdateShowIndex puts the shown columns back in their order.
            Assert.Equal(6, Reflect.Get<GridColumn>(form, "gridColumn51").VisibleIndex);
            // Reloading the settings proves the level was saved, not only held in memory.
            Reflect.Call(App.Settings, "Reload");
            Assert.Equal("专业模式", App.Setting<string>("authority"));
            form = App.Restart();
            // The level survives a restart.
            Assert.DoesNotContain(false, Ui.Run(() => Shown(form)));

            // Normal mode hides everything again and stores the normal level.
            Ui.Run(() => Reflect.Handler(form, "BarButtonItem_NormalPattern_ItemClick"));
            Assert.DoesNotContain(true, Ui.Run(() => Shown(form)));
            Assert.Equal("普通模式", App.Setting<string>("authority"));
        }

        [Fact]
        public void AuthorityShowsOnlyWhatTheCurrentLevelIsRegisteredFor()
        {
            Ui.Run(() =>
            {
                // BLL_authority invokes on the controls, so they need handles.
                Control pro = new Control(), both = new Control();
                // Reading Handle creates the control's handle; the value itself is not used.
                IntPtr handle = pro.Handle;
                handle = both.Handle;
                RibbonPage page = new RibbonPage();
                RibbonPageGroup group = new RibbonPageGroup();
                BarButtonItem item = new BarButtonItem();
                GridColumn column = new GridColumn { Visible = true };
                BLL_authority authority = new BLL_authority();
                authority.AddControl(pro, PermissionLevel.专业模式);
                authority.AddControl(both, PermissionLevel.普通模式);
                // Registered at both levels, so this control shows in either mode.
                authority.AddControl(both, PermissionLevel.专业模式);
                authority.AddControl(page, PermissionLevel.专业模式);
                authority.AddControl(group, PermissionLevel.专业模式);
                authority.AddControl(item, PermissionLevel.专业模式);
                authority.AddControl(column, PermissionLevel.专业模式);
                try
                {
                    // At the default normal level only the control registered for it is shown;
                    // every professional-only item is hidden.
                    authority.UpdateShowControl();
                    Assert.Equal(new[] { false, true, false, false, false, false },
                        new[] { pro.Visible, both.Visible, page.Visible, group.Visible, item.Visibility == BarItemVisibility.Always, column.Visible });
                    // Raising the level is static and affects every BLL_authority instance.
                    BLL_authority.SetAuthority(PermissionLevel.专业模式);
                    authority.UpdateShowControl();
                    Assert.Equal(new[] { true, true, true, true, true, true },
                        new[] { pro.Visible, both.Visible, page.Visible, group.Visible, item.Visibility == BarItemVisibility.Always, column.Visible });
                }
                finally
                {
                    // Set back in finally, so other tests start at the normal level even if an
                    // assertion fails.
                    BLL_authority.SetAuthority(PermissionLevel.普通模式);
                }
            });
        }

        [Fact]
        public void PlaybackReplaysARecordedFileWithTracksOnTheViewAndInTheGrid()
        {
            Form1 form = App.Start();
            // Ten frames of 55 bytes: the last whole 100-byte chunk (the fifth) ends in the tenth.
            Record("targets.dat", Enumerable.Range(0, 10).SelectMany(i => TargetFrame(3, 20 + i, 10)));
            Open(form, "BarButtonItem32_ItemClick", "targets.dat");
            BarItem receive = Reflect.Get<BarItem>(form, "barStaticReceive");
            // Waits until the receive caption shows the expected counts, which means playback has
            // finished.
            Assert.True(Ui.WaitFor(() => receive.Caption == "字节:4 帧:4 速率:4"));
            Ui.Run(() =>
            {
                Target t = Reflect.Get<RadarZone>(form, "polar").Targets[3];
                Assert.Equal(3, t.Number);
                // One track point a parsed frame: nine.
                Assert.Equal(9, t.Track.Count);
                DataRow row = Reflect.Get<DataTable>(form, "dtTargets").Rows.Cast<DataRow>().Single();
                // The grid keeps a single row holding the latest target, 28.0 m at 10.0°.
                Assert.Equal(new object[] { 3, "28.0", "10.0" }, new[] { row["number"], row["distance"], row["angle"] });
            });
        }

        [Fact]
        public void CfarPlaybackShowsTheFilesCfarPoints()
        {
            Form1 form = App.Start();
            // Bin 40 is 100 m and angle step 128 is 30 degrees; bin 20 is 50 m and step 448 is
            // asin(-0.25). Three 64-byte frames and 8 spare bytes make two chunks.
            byte[] frame = CfarFrame(5, 40, 128, 20, 448);
            Record("cfar.dat", frame.Concat(frame).Concat(frame).Concat(new byte[8]));
            Open(form, "BarButtonItem_PlayBackCfar_ItemClick", "cfar.dat");
            BarItem receive = Reflect.Get<BarItem>(form, "barStaticReceive");
            Assert.True(Ui.WaitFor(() => receive.Caption == "字节:1 帧:1 速率:1"));
            Ui.Run(() =>
            {
                Target[] points = Reflect.Get<RadarZone>(form, "polar").Cfar_Targets.Where(p => p != null).ToArray();
                // Points are numbered in frame order from 1.
                Assert.Equal(new[] { 1, 2 }, points.Select(p => p.Number));
                // The assertions read CPos2.Distance as r·cos θ: 100·cos 30° ≈ 86.60.
                Assert.Equal(100 * Math.Sqrt(3) / 2, points[0].CPos2.Distance, 9);
                Assert.Equal(50, points[0].CPos2.Angle, 9);
                // CPos2.Angle is read as r·sin θ: 100·sin 30° = 50 for the first point and
                // 50·(−0.25) = −12.5 for the second.
                Assert.Equal(-12.5, points[1].CPos2.Angle, 9);
            });
        }

        [Fact]
        public void PlaybackSendsWhole100ByteChunksToTheParser()
        {
            // Four 55-byte frames and 30 more bytes: 250 bytes, two chunks holding three whole frames.
            string file = Record("chunks.dat", Enumerable.Range(0, 4).SelectMany(i => TargetFrame(1, 10, 0)).Concat(new byte[30]));
            CommInterface comm = (CommInterface)Activator.CreateInstance(typeof(Form1).Assembly.GetType("SecureRadar.BLL.PlayBack.PureComm"), true);
            // Binds the parser's DataAnalyse method so replayed chunks go straight into it.
            AnalyseDataDelegate parse = (AnalyseDataDelegate)Delegate.CreateDelegate(typeof(AnalyseDataDelegate), comm, "DataAnalyse");
            List<int> chunks = new List<int>();
            BLL_PlayBack playBack = new BLL_PlayBack();
            // A short send interval lets both chunks go out well within the 300 ms wait below.
            playBack.sendInterval = 1;
            playBack.update = (bytes, frames, vel) =>
            {
                // The lock guards the list shared by both callbacks, which the test reads after
                // the wait.
                lock (chunks)
                {
                    chunks.Add(frames);
                }
            };
            playBack.StartPlayBack(file, data =>
            {
                lock (chunks)
                {
                    chunks.Add(data.Length);
                }
                parse(data);
            });
            Thread.Sleep(300);
            // Each chunk length is followed by the value passed to update, 0 after the first chunk
            // and 1 after the second.
            Assert.Equal(new[] { 100, 0, 100, 1 }, chunks);
            Assert.Equal(200UL, comm.ReceivedBytes);
            // Only bytes in whole chunks reach the parser: 200 bytes, three frames.
            Assert.Equal(3, comm.ReceivedFrames);
            // Shorter than one chunk: nothing is replayed.
            playBack.StartPlayBack(Record("short.dat", new byte[99]), parse);
            Thread.Sleep(300);
            // Neither callback runs again, and the byte count stays at 200.
            Assert.Equal(4, chunks.Count);
            Assert.Equal(200UL, comm.ReceivedBytes);
        }

        [Fact]
        public void CfarPartOfType37FramesReplacesTheLastPoints()
        {
            RadarZone polar = new RadarZone(60, 120, 400, 300);
            // BulkDataComm is created by name with its non-public constructor.
            object comm = Activator.CreateInstance(typeof(Form1).Assembly.GetType("MultiLaneVelocity.BulkDataComm"), true);
            Target[] cfar = new Target[1024];
            Reflect.Set(comm, "ATarget", new[] { new Target(polar) });
            // The parser fills the array passed in, so the test reads its points back from cfar.
            Reflect.Set(comm, "Cfar_aTarget", cfar);
            Reflect.Call(comm, "DataAnalyse_new", CfarFrame(5, 40, 128, 20, 448));
            // Type 5 with two points fills two slots.
            Assert.Equal(2, cfar.Count(p => p != null));
            // Type 37 with no target section: one CFAR point, bin 8 (20 m) straight ahead.
            Reflect.Call(comm, "DataAnalyse_new", CfarFrame(37, 8, 0));
            // The later frame's single point leaves exactly one filled slot, so the two earlier
            // points are gone.
            Target point = cfar.Single(p => p != null);
            Assert.Equal(1, point.Number);
            // Bin 40 is 100 m, so bin 8 is 20 m; step 0 puts it straight ahead with no sideways
            // offset.
            Assert.Equal(20, point.CPos2.Distance, 9);
            Assert.Equal(0, point.CPos2.Angle, 9);
        }

        static bool[] Shown(Form1 form)
        {
            // Six grid columns, then the radar ribbon page, the play group and the raw-data panel:
            // nine flags, all true only in professional mode.
            return new[] { "gridColumn51", "gridColumn52", "gridColumn53", "gridColumn54", "gridColumn55", "gridColumn57" }
                .Select(c => Reflect.Get<GridColumn>(form, c).Visible)
                .Concat(new[]
                {
                    Reflect.Get<RibbonPage>(form, "ribbonPage_RadarSet").Visible,
                    Reflect.Get<RibbonPageGroup>(form, "ribbonPageGroup_Play").Visible,
                    Reflect.Get<DockPanel>(form, "dockPanel_OriginalData").Visible
                }).ToArray();
        }

        /// <summary>
        /// Runs a playback item and picks the file by its bare name, which works only in the folder
        /// where the link records (the dialog's start folder).
        /// </summary>
        static void Open(Form1 form, string handler, string name)
        {
            Ui.Begin(() => Reflect.Handler(form, handler));
            Ui.Dialog(f =>
            {
                // The file-name box is the one editable plain ComboBox; subclasses and drop-down
                // lists are skipped.
                Ui.All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                // The Open click is started without waiting for it, because it closes the dialog.
                Ui.Begin(Ui.All(f).OfType<Button>().First(b => b.Text == "Open").PerformClick);
            });
        }

        static string Record(string name, IEnumerable<byte> data)
        {
            // Creates the folder first, since recording may not have made it yet.
            Directory.CreateDirectory(CommInterface.DataFolder);
            string file = Path.Combine(CommInterface.DataFolder, name);
            // Overwrites any earlier file of the same name.
            File.WriteAllBytes(file, data.ToArray());
            return file;
        }

        static byte[] Frame(int length, byte type)
        {
            byte[] f = new byte[length];
            // Every frame starts "TSHW", then its own total length at offset 4 and its type at
            // offset 12; all other bytes start at zero.
            Encoding.ASCII.GetBytes("TSHW").CopyTo(f, 0);
            BitConverter.GetBytes(length).CopyTo(f, 4);
            f[12] = type;
            return f;
        }

        /// <summary>
        /// A type 37 frame with one target: distance and angle in tenths at 39 and 41.
        /// </summary>
        static byte[] TargetFrame(byte number, double distance, double angle)
        {
            // Fifty-five bytes: a 38-byte head and one 17-byte target.
            byte[] f = Frame(55, 37);
            f[37] = 1;
            f[38] = number;
            BitConverter.GetBytes((ushort)Math.Round(distance * 10)).CopyTo(f, 39);
            BitConverter.GetBytes((short)Math.Round(angle * 10)).CopyTo(f, 41);
            // Copies the target's distance into the head at 26..27, as LinkTests' TargetFrame
            // does.
            Array.Copy(f, 39, f, 26, 2);
            return f;
        }

        /// <summary>
        /// A CFAR frame (type 5, or 37 with an empty target section) of (range bin, angle step) points.
        /// </summary>
        static byte[] CfarFrame(byte type, params int[] points)
        {
            int n = points.Length / 2;
            // A 32-byte head plus 16 bytes a point; the point count goes at offset 28.
            byte[] f = Frame(32 + 16 * n, type);
            BitConverter.GetBytes((ushort)n).CopyTo(f, 28);
            for (int i = 0; i < n; i++)
            {
                // Point i starts at 32 + 16i.
                int at = 32 + 16 * i;
                BitConverter.GetBytes(10).CopyTo(f, at);
                BitConverter.GetBytes(1000).CopyTo(f, at + 4);
                // The range bin goes at at+9 and the angle step at at+10..at+11.
                f[at + 9] = (byte)points[2 * i];
                BitConverter.GetBytes((ushort)points[2 * i + 1]).CopyTo(f, at + 10);
                f[at + 15] = 1;
            }
            return f;
        }
    }
}
