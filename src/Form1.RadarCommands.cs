/*
 * Event handlers of the main ribbon form that send commands to the radar through iComm and netComm
 * and show the results in the UI. They cover alarm-zone readback and deletion in gridView11, kept
 * in step with lstAZ, plus PTZ calibration, detection and amplifier modes, GPS parameters,
 * language and permission switching, and file playback. Most radar commands follow one pattern:
 * return if iComm is null or a wait form is already open, open splashScreenManager1's wait form,
 * call the radar, set a success or failure caption, then close the form. UpdatePTZInfo,
 * UpdateOriginalData and UpdateShowIndex wrap their control updates in Invoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Linq;
using System.Threading;
using System.Drawing;
using SecureRadar.BLL.PlayBack;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using RALRANOR1_10LRadarATE;
using SecureRadar.BLL.Authority;
using DevExpress.XtraBars.Ribbon;
using SecureRadar.Properties;
using MultiLaneVelocity;

namespace SecureRadar
{
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// Reads back the focused zone from the radar after first offering to drop any other local
        /// entry in lstAZ that has the same ID. The focused grid row's data-source index is used
        /// directly as a position in lstAZ, so the grid rows and the list must stay in the same
        /// order.
        /// </summary>
        private void repositoryItemButtonEdit2_Click(object sender, EventArgs e)
        {
            int index = this.gridView11.GetFocusedDataSourceRowIndex();
            // Zone 0 is refused for readback, so the loop below never runs for ID 0.
            if (this.gridView11.GetRowCellValue(index, "ID").ToString() == "0")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("不可回读区域为0的防区！", "提示");
                return;
            }
            for (int i = 0; i < lstAZ.Count; i++)
            {
                // The ID is read again on each pass from the grid row at index, which is shifted
                // down in step with removals above it.
                int id = Convert.ToInt32(this.gridView11.GetRowCellValue(index, "ID"));
                if (lstAZ[i].Number == id && i != index)
                {
                    // The question is asked once for each duplicate found. Answering No keeps that
                    // duplicate, and the readback of the focused zone still happens when the loop
                    // reaches index.
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("该雷达防区将覆盖本地重复防区?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Removing shifts later items down by one: the focused position and the loop
                        // follow them, so the next item and the focused zone are still checked.
                        lstAZ.Remove(lstAZ[i]);
                        if (i < index)
                            index--;
                        i--;
                        UpdateRadarSlip(lstAZ);
                    }
                }
                else if (lstAZ[i].Number == id && i == index)
                {             
                    // Only the entry at the focused position triggers the readback. If the focused
                    // position is past the end of lstAZ, no readback happens.
                    ReadBackOnlySlip(id, false);
                }
            }
            return;
        }

        /// <summary>
        /// Copies the edited row's ID, enable and alarm flags back into lstAZ, using e.RowHandle as
        /// the list position. All three fields are refreshed whichever cell changed.
        /// </summary>
        private void gridView11_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            int index = e.RowHandle;
            lstAZ[index].Number = Convert.ToInt32(this.gridView11.GetRowCellValue(index, "ID"));
            lstAZ[index].IsEnable = Convert.ToBoolean(this.gridView11.GetRowCellValue(index, "isOpen"));
            lstAZ[index].IsAlarm = Convert.ToBoolean(this.gridView11.GetRowCellValue(index, "slipFlag"));
        }

        private void panelContainer2_Click(object sender, EventArgs e)
        {
            // Without a connected iComm, clicking the panel does nothing. Otherwise the radar
            // state is read back.
            if (iComm == null)
            {
                return;
            }
            ReadBackState();
        }

        private void dockPanel4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closing the alarm-info panel re-enables barButtonItem26, so the panel can be opened
        /// again.
        /// </summary>
        private void dockPanel_RadarAlarmInfo_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            this.barButtonItem26.Enabled = true;
        }

        private void barEditItem_AlarmVolume_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The About button stays disabled while the About panel is visible.
        /// dockPanel_About_ClosedPanel re-enables it.
        /// </summary>
        private void barButtonItem28_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.dockPanel_About.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
            this.barButtonItem28.Enabled = false;
        }

        private void dockPanel_About_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            this.dockPanel_About.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.barButtonItem28.Enabled = true;
        }

        private void barButtonItem29_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clears AlarmSound.isAlarmTarget, which is the only effect of this button.
            AlarmSound.isAlarmTarget = false;
        }

        /// <summary>
        /// Connection test: GetRadarState reports success and returns the radar version, which is
        /// shown in the status bar. On failure the caption shows N/A.
        /// </summary>
        private void barButtonItem30_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (iComm == null)
            {
                return;
            }
            // The visibility check keeps a second click from opening another wait form while a
            // command is still running.
            if (splashScreenManager1.IsSplashFormVisible)
            {
                return;
            }
            splashScreenManager1.ShowWaitForm();
            splashScreenManager1.SetWaitFormCaption("请稍后");
            splashScreenManager1.SetWaitFormDescription("正在连接测试......");

            string version = "";
            if (this.iComm.GetRadarState(out version))
            {
                splashScreenManager1.SetWaitFormCaption("雷达连接成功!");
                splashScreenManager1.SetWaitFormDescription("");
                this.stb_RadarVersion.Caption = "Radar Version: " + version;
            }
            else
            {
                splashScreenManager1.SetWaitFormCaption("雷达连接失败!");
                splashScreenManager1.SetWaitFormDescription("");
                this.stb_RadarVersion.Caption = "Radar Version: N/A";
            }

            // TimeOutWrapper.Delay sits between the result caption and CloseWaitForm, so the
            // caption stays on screen while the delay runs.
            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// 清除雷达端防区信息与警戒设置信息
        /// </summary>
        private void ClearRadarDefenceInfo()
        {
            // Sends an all-zero quadrilateral for every zone in lstAZ and then switches off zone
            // enables 1 through 8 and DEFENCES.All. Local lstAZ entries are left untouched.
            if (iComm == null)
            {
                return;
            }
            // Four vertices at (0,0) give the radar an empty zone shape. The same list is reused
            // for every zone.
            List<PointF> vertex = new List<PointF>();
            vertex.Add(new PointF(0f, 0f));
            vertex.Add(new PointF(0f, 0f));
            vertex.Add(new PointF(0f, 0f));
            vertex.Add(new PointF(0f, 0f));
            for (int i = 0; i < this.lstAZ.Count; i++)
            {
                //报警防区全0坐标
                iComm.SetDefence((DEFENCES)lstAZ[i].Number, vertex, this.lstAZ[i].IsAlarm == false ? DEFENCE_AlARM.clear : DEFENCE_AlARM.banned);
            }
            //关闭防区使能开关
            for (int i = 1; i <= 8; i++)
            {
                // Zone enables are cleared by numeric value 1 to 8 whatever Numbers lstAZ holds,
                // so zones missing from the list are switched off too.
                iComm.EnableDefence((DEFENCES)i, false);
            }
            iComm.EnableDefence(DEFENCES.All, false);
        }

        /// <summary>
        /// Deletes the focused zone both on the radar and locally. Each lstAZ entry with the
        /// focused ID is zeroed and disabled on the radar, then removed.
        /// </summary>
        private void repositoryItemButtonEdit7_Click(object sender, EventArgs e)
        {
            int index = this.gridView11.GetFocusedDataSourceRowIndex();
            if (this.gridView11.GetRowCellValue(index, "ID").ToString() == "0")
            {
                // Zone 0 cannot be deleted.
                DevExpress.XtraEditors.XtraMessageBox.Show("不可删除区域为0的防区！", "提示");
                return;
            }
            // The ID is read before the loop: once the focused row is removed, the grid row at
            // index is another zone.
            int id = Convert.ToInt32(this.gridView11.GetRowCellValue(index, "ID"));
            for (int i = 0; i < lstAZ.Count; i++)
            {
                if (lstAZ[i].Number == id)
                {
                    //清除
                    List<PointF> vertex = new List<PointF>();
                    vertex.Add(new PointF(0f, 0f));
                    vertex.Add(new PointF(0f, 0f));
                    vertex.Add(new PointF(0f, 0f));
                    vertex.Add(new PointF(0f, 0f));
                    // With no radar connection the entry is still removed locally and the change
                    // is saved, but the radar keeps its copy.
                    if (iComm != null)
                    {
                        iComm.SetDefence((DEFENCES)lstAZ[i].Number, vertex, this.lstAZ[i].IsAlarm == false ? DEFENCE_AlARM.clear : DEFENCE_AlARM.banned);
                        iComm.EnableDefence((DEFENCES)lstAZ[i].Number, false);
                    }
                    // The list is changed inside the loop, so after a removal the loop steps back
                    // to the item that moved into place; the list is saved after each removal.
                    lstAZ.Remove(lstAZ[i]);
                    i--;
                    UpdateRadarSlip(lstAZ);
                    SaveAlarmZone(lstAZ);
                }
            }
        }

        /// <summary>
        /// PTZ雷达标定开始
        /// </summary>
        private void btn_PTZ_Start_ItemClick(object sender, ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在启动标定......");

            // On success only the Stop button stays enabled, which keeps Start and Stop calls
            // paired.
            if (this.iComm.StartRadarPTZ())
            {
                splashScreenManager1.SetWaitFormCaption("启动标定成功!");
                splashScreenManager1.SetWaitFormDescription("");
                this.btn_PTZ_Start.Enabled = false;
                this.btn_PTZ_Stop.Enabled = true;
            }
            else
            {
                splashScreenManager1.SetWaitFormCaption("启动标定失败!");
                splashScreenManager1.SetWaitFormDescription("");
            }

            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// PTZ雷达标定停止
        /// </summary>
        private void btn_PTZ_Stop_ItemClick(object sender, ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在停止标定......");

            // Stopping calibration sends the current target angle and camera angle spin values to
            // SetRadarPTZ. Convert.ToSingle throws if either EditValue holds text that is not a
            // number.
            if (this.iComm.SetRadarPTZ(Convert.ToSingle(spe_PTZ_TargetAngle.EditValue), Convert.ToSingle(spe_PTZ_CameraAngle.EditValue)))
            {
                splashScreenManager1.SetWaitFormCaption("停止标定成功!");
                splashScreenManager1.SetWaitFormDescription("");
                this.btn_PTZ_Start.Enabled = true;
                this.btn_PTZ_Stop.Enabled = false;
            }
            else
            {
                splashScreenManager1.SetWaitFormCaption("停止标定失败!");
                splashScreenManager1.SetWaitFormDescription("");
            }

            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// PTZ雷达标定修改目标ID
        /// </summary>
        private void spe_PTZ_TargetID_EditValueChanged(object sender, EventArgs e)
        {
            // Global.ptz_TargetID follows the spin editor on every change.
            Global.ptz_TargetID = Convert.ToInt32(spe_PTZ_TargetID.EditValue);
        }

        /// <summary>
        /// 更新PTZ标定信息
        /// </summary>
        private void UpdatePTZInfo(double angle)
        {
            // Invoke runs the update on the UI thread and blocks the caller until it is done, so
            // this method may be called from a non-UI thread. The double angle is narrowed to
            // float for the spin editor.
            this.Invoke(new Action(() =>
            {
                this.spe_PTZ_TargetAngle.EditValue = Convert.ToSingle(angle);
            }));
        }

        private void Btn_Lang_Change_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Dock_SelectLang.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
        }

        /// <summary>
        /// Saves the selected language and restarts the application so the new language takes
        /// effect. Choosing the entry already stored in Settings.Default.l_name does nothing.
        /// </summary>
        private void ComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = Convert.ToString(comboBox2.Text);
            int index = this.comboBox2.Items.IndexOf(str);

            if (index == Settings.Default.l_name)
            {
                return;
            }

            if (str == Settings.Default.language)
            {
                return;
            }

            Settings.Default.l_name = index;

            // English and Chinese each match either of two display names, so the choice works
            // whichever language the combo box is currently shown in. Text matching none of the
            // three choices leaves Settings.Default.language unchanged, while l_name is still
            // updated.
            if (str == "English" || str == "英文")
            {
                Settings.Default.language = "en";
            }
            else if (str == "Chinese" || str == "中文")
            {
                Settings.Default.language = "zh-CN";
            }
            else if (str == "українська")
            {
                Settings.Default.language = "uk";
            }
                
            // The confirmation dialog is modal, so settings are saved only after the user closes
            // it.
            SetSuccessForm f = new SetSuccessForm();

            f.ShowDialog();

            Settings.Default.Save();
            Thread.Sleep(500);

            try
            {
                Application.ExitThread();
                Application.Exit();
            }
            catch
            {
            }
            finally
            {
                // Restart sits in finally, so it runs even if ExitThread or Exit throws and that
                // exception is swallowed.
                Application.Restart();
            }
        }

        /// <summary>
        /// 雷达模式设置
        /// </summary>
        private void btn_DetectionMode_Set_ItemClick(object sender, ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在设置模式......");
            // Ship mode checked sends mode 2; anything else sends mode 1.
            int model = barCheck_ShipMode.Checked == true ? 2 : 1;
            if (this.iComm.SetDetectionMode(model))
            {
                splashScreenManager1.SetWaitFormCaption("设置模式成功!");
                splashScreenManager1.SetWaitFormDescription("");
            }
            else
            {
                splashScreenManager1.SetWaitFormCaption("设置模式失败!");
                splashScreenManager1.SetWaitFormDescription("");
            }

            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// 雷达回读工作模式
        /// </summary>
        private void btn_DetectionMode_Debug_ItemClick(object sender, ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在回读模式......");
            if (this.iComm.GetDetectionMode())
            {
                splashScreenManager1.SetWaitFormCaption("回读模式成功!");
                splashScreenManager1.SetWaitFormDescription("");

                // Readback maps mode 1 to people mode and mode 2 to ship mode. Any other value
                // leaves both check items as they were.
                if (iComm.DetectionMode == 1)
                {
                    barCheck_ShipMode.Checked = false;
                    barCheck_PeopleMode.Checked = true;
                }
                else if (iComm.DetectionMode == 2)
                {
                    barCheck_ShipMode.Checked = true;
                    barCheck_PeopleMode.Checked = false;
                }
            }
            else
            {
                splashScreenManager1.SetWaitFormCaption("回读模式失败!");
                splashScreenManager1.SetWaitFormDescription("");
            }

            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// 雷达功放开关
        /// </summary>
        private void btn_AmplifierOnoff_Set_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在设置模式......");
            // The checked state maps to 1 (on) and unchecked to 0.
            int model = barCheck_AmplifierOnoff.Checked == true ? 1 : 0;
            if (this.iComm.SetAmplifierMode(model))
            {
                splashScreenManager1.SetWaitFormCaption("设置模式成功!");
                splashScreenManager1.SetWaitFormDescription("");
            }
            else
            {
                splashScreenManager1.SetWaitFormCaption("设置模式失败!");
                splashScreenManager1.SetWaitFormDescription("");
            }

            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// 雷达回读功放开关
        /// </summary>
        private void btn_AmplifierOnoff_Read_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在回读模式......");
            if (this.iComm.GetAmplifierMode())
            {
                splashScreenManager1.SetWaitFormCaption("回读模式成功!");
                splashScreenManager1.SetWaitFormDescription("");

                // Only the value 1 shows as checked; every other readback value shows the
                // amplifier as off.
                if (iComm.AmplifierMode == 1)
                {
                    barCheck_AmplifierOnoff.Checked = true;
                }
                else
                {
                    barCheck_AmplifierOnoff.Checked = false;
                }                
            }
            else
            {
                splashScreenManager1.SetWaitFormCaption("回读模式失败!");
                splashScreenManager1.SetWaitFormDescription("");
            }

            TimeOutWrapper.Delay(DELAY);
            splashScreenManager1.CloseWaitForm();
        }

        private void BarEditItem11_EditValueChanged(object sender, EventArgs e)
        {
            // FocusTargetIndex is the target number that GridView9_RowStyle highlights.
            this.FocusTargetIndex = Convert.ToInt32(this.barEditItem11.EditValue);
        }

        private void GridView9_RowStyle(object sender, RowStyleEventArgs e)
        {
            // The check skips group and new-item rows, whose handles are negative, and empty
            // grids. The "number" cell is cast straight to int, so that column must hold int
            // values.
            if (this.gridView9.RowCount > 0 && e.RowHandle > -1)
            {
                if ((int)this.gridView9.GetRowCellValue(e.RowHandle, "number") == this.FocusTargetIndex)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// Appends one line per received packet to the raw-data box: a time stamp in 【HH:mm:ss.fff】
        /// form, then each byte as two uppercase hex digits followed by a space. For example, bytes
        /// 0x0A and 0xFF give "0A FF ". Invoke moves the work onto the UI thread.
        /// </summary>
        private void UpdateOriginalData(byte[] data)
        {
            this.Invoke((MethodInvoker)delegate ()
            {
                string str = string.Format("【{0}】: ", DateTime.Now.ToString("HH:mm:ss.fff"));

                for (int i = 0; i < data.Length; i++)
                {
                    str += data[i].ToString("X2") + " ";
                }

                this.txb_OriginalData.AppendText(str);
                this.txb_OriginalData.AppendText(Environment.NewLine);
            });
        }

        private void txb_OriginalData_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click, confirmed with Yes, clears the raw-data log.
            if (e.Button == MouseButtons.Left)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("是否清除原始数据信息？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.txb_OriginalData.Clear();
                }
            }
        }

        /// <summary>
        /// 普通模式
        /// </summary>
        private void BarButtonItem_NormalPattern_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Normal mode is stored in the settings so it persists, then applied and the visible
            // controls refreshed.
            Settings.Default.authority = PermissionLevel.普通模式.ToString();
            Settings.Default.Save();
            BLL.Authority.BLL_authority.SetAuthority(PermissionLevel.普通模式);
            myBLL_authority.UpdateShowControl();
        }

        /// <summary>
        /// 专业模式
        /// </summary>
        private void BarButtonItem_ProfessionalPattern_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Professional mode requires the password dialog to return OK. A cancel is reported
            // the same way as a wrong password. After a success the column visibility set by
            // UpdateShowControl is turned into new column positions.
            Form InputPsw = new InputPsw();
            InputPsw.ShowDialog();
            if (InputPsw.DialogResult == DialogResult.OK)
            {
                myBLL_authority.UpdateShowControl();
                UpdateShowIndex();
            }
            else
            {
                XtraMessageBox.Show("密码输入错误", "消息");
            }
        }
        /// <summary>
        /// Renumbers the target grid columns so the visible ones sit in consecutive positions.
        /// Visible is recorded for each column before any change, because setting VisibleIndex to
        /// -1 hides a column, and reading Visible afterwards would then return false. For example,
        /// if three of the fourteen columns were visible, they get positions 0, 1 and 2 in
        /// enumeration order, and the others stay hidden.
        /// </summary>
        private void UpdateShowIndex()
        {
            int index = 0;
            // The index counter lives outside the delegate and is only incremented inside it.
            this.Invoke(new Action(() =>
            {
                Dictionary<GridColumn, bool> dic = new Dictionary<GridColumn, bool>();
                dic.Add(this.gridColumn47, this.gridColumn47.Visible);
                dic.Add(this.gridColumn48, this.gridColumn48.Visible);
                dic.Add(this.gridColumn49, this.gridColumn49.Visible);
                dic.Add(this.gridColumn73, this.gridColumn73.Visible);
                dic.Add(this.gridColumn72, this.gridColumn72.Visible);
                dic.Add(this.gridColumn50, this.gridColumn50.Visible);
                dic.Add(this.gridColumn51, this.gridColumn51.Visible);
                dic.Add(this.gridColumn52, this.gridColumn52.Visible);
                dic.Add(this.gridColumn53, this.gridColumn53.Visible);
                dic.Add(this.gridColumn54, this.gridColumn54.Visible);
                dic.Add(this.gridColumn55, this.gridColumn55.Visible);
                dic.Add(this.gridColumn56, this.gridColumn56.Visible);
                dic.Add(this.gridColumn57, this.gridColumn57.Visible);
                dic.Add(this.gridColumn71, this.gridColumn71.Visible);

                foreach (var item in dic)
                {
                    item.Key.VisibleIndex = -1;
                }
                foreach (var item in dic)
                {
                    if (item.Value == true)
                    {
                        item.Key.VisibleIndex = index++;
                    }
                }
            }));
        }

        /// <summary>
        /// A null version from GetSoftwareVersion is treated as a lost connection. When iComm is
        /// null the status bar is left unchanged.
        /// </summary>
        private void Timer_Connected_Tick(object sender, EventArgs e)
        {
            if (iComm != null)
            {
                string version = iComm.GetSoftwareVersion();
                if (version != null)
                {
                    this.stb_RadarVersion.Caption = "Radar Version: " + version;
                    this.barStaticDevice.Caption = "Status:Connected";
                }
                else
                {
                    this.stb_RadarVersion.Caption = "Radar Version: N/A";
                    this.barStaticDevice.Caption = "Status:Disconnected";
                }
            }
        }

        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        private void GridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //右键事件
            if (e.Button == MouseButtons.Right)
            {
                // The column-chooser dialog gets these twelve columns; gridColumn72 and
                // gridColumn73 are not included.
                List<GridColumn> listColumn = new List<GridColumn>() {
                    this.gridColumn47,this.gridColumn48,this.gridColumn49,
                    this.gridColumn50,this.gridColumn51,this.gridColumn52,
                    this.gridColumn53,this.gridColumn54,this.gridColumn55,
                    this.gridColumn56,this.gridColumn57,this.gridColumn71
                };
                ShowColumns pop = new ShowColumns(listColumn);
                pop.ShowDialog();
            }
        }

        private void BarButtonItem_SetLocalIP_ItemClick(object sender, ItemClickEventArgs e)
        {
            Frm_IPSet2 pop = new Frm_IPSet2();
            pop.ShowDialog();
        }

        /// <summary>
        /// Plays a recorded data file through a new PureComm parser, whose targets feed
        /// polar.Targets and raise UpdateTarget. The playback send interval is 100, compared with 1
        /// for the CFAR playback below.
        /// </summary>
        private void BarButtonItem32_ItemClick(object sender, ItemClickEventArgs e)
        {
            PureComm comm = new PureComm();
            comm.ATarget = this.polar.Targets;
            comm.UpdateDataEvent += this.UpdateTarget;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = CommInterface.DataFolder;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.myBLL_PlayBack.sendInterval = 100;
                this.myBLL_PlayBack.update = UpdateRecieve;
                this.myBLL_PlayBack.StartPlayBack(openFileDialog.FileName, comm.DataAnalyse);
            }
        }

        private void BarButtonItem_PlayBackCfar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // CFAR playback: BulkDataComm fills both the normal and the CFAR target sets and
            // raises the matching update event for each. Records are parsed with DataAnalyse_new.
            BulkDataComm bulkDataComm = new BulkDataComm();
            bulkDataComm.ATarget = this.polar.Targets;
            bulkDataComm.Cfar_aTarget = polar.Cfar_Targets;
            bulkDataComm.UpdateDataEvent += this.UpdateTarget;
            bulkDataComm.CFAR_UpdateDataEvent += this.UpdateTarget_CFAR;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = CommInterface.DataFolder;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // myBLL_PlayBack is shared by both playback handlers, so each one sets
                // sendInterval and update again before starting.
                this.myBLL_PlayBack.sendInterval = 1;
                this.myBLL_PlayBack.update = UpdateRecieve;
                this.myBLL_PlayBack.StartPlayBack(openFileDialog.FileName, bulkDataComm.DataAnalyse_new);
            }
        }

        /// <summary>
        /// 设置雷达GPS
        /// </summary>
        private void BarButtonItem_SetLngLatAngleN_ItemClick(object sender, ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在设置雷达GPS......");

            // Parsing with double.Parse throws on empty or non-numeric fields, or on a null
            // EditValue. The catch shows the exception message in the failure caption instead of
            // stopping the handler.
            try
            {
                double lng = double.Parse(this.barEditItem_lng.EditValue.ToString());
                double lat = double.Parse(this.barEditItem_lat.EditValue.ToString());
                double angleN = double.Parse(this.barEditItem_angleN.EditValue.ToString());

                if (this.netComm.SetRadarGPS(lng, lat, angleN))
                {
                    splashScreenManager1.SetWaitFormCaption("设置雷达GPS成功!");
                }
                else
                {
                    splashScreenManager1.SetWaitFormCaption("设置雷达GPS失败!");
                }
            }
            catch(Exception ex)
            {
                splashScreenManager1.SetWaitFormCaption("设置雷达GPS失败!" + ex.Message);
            }
          

            splashScreenManager1.SetWaitFormDescription("");
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// 读取雷达GPS
        /// </summary>
        private void BarButtonItem_ReadRadarGPS_ItemClick(object sender, ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在读取雷达GPS设置参数......");

            // The fields are cleared first, so a failed read leaves them empty rather than showing
            // stale values.
            this.barEditItem_lng.EditValue = "";
            this.barEditItem_lat.EditValue = "";
            this.barEditItem_angleN.EditValue = "";

            try
            {
                double lng = 0;
                double lat = 0;
                double angleN = 0;

                if (this.netComm.GetRadarGps(out lng, out lat, out angleN))
                {
                    // Values are shown with five decimals; for example, 120.1234567 becomes
                    // "120.12346".
                    this.barEditItem_lng.EditValue = lng.ToString("F5");
                    this.barEditItem_lat.EditValue = lat.ToString("F5");
                    this.barEditItem_angleN.EditValue = angleN.ToString("F5");
                    splashScreenManager1.SetWaitFormCaption("读取雷达GPS设置参数成功!");
                }
                else
                {
                    splashScreenManager1.SetWaitFormCaption("读取雷达GPS设置参数失败!");
                }
            }
            catch(Exception ex)
            {
                splashScreenManager1.SetWaitFormCaption("读取雷达GPS设置参数失败!" + ex.Message);
            }
           
            splashScreenManager1.SetWaitFormDescription("");
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// Reads the position and altitude from the GPS receiver into the same longitude and
        /// latitude fields, with altitude to one decimal. The fields are not cleared first, so a
        /// failed read leaves the previous values.
        /// </summary>
        private void BarButtonItem_PureGPS_ItemClick(object sender, ItemClickEventArgs e)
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
            splashScreenManager1.SetWaitFormDescription("正在读取GPS参数......");
            try
            {
                double lng = 0;
                double lat = 0;
                double alt = 0;

                if (this.netComm.GetPureGps(out lng, out lat, out alt))
                {
                    this.barEditItem_lng.EditValue = lng.ToString("F5");
                    this.barEditItem_lat.EditValue = lat.ToString("F5");
                    this.barEditItem_altitude.EditValue = alt.ToString("F1");
                    splashScreenManager1.SetWaitFormCaption("读取GPS参数成功!");
                }
                else
                {
                    splashScreenManager1.SetWaitFormCaption("读取GPS参数失败!");
                }
            }
            catch(Exception ex)
            {
                splashScreenManager1.SetWaitFormCaption("读取GPS参数失败!" + ex.Message);
            }
           
            splashScreenManager1.SetWaitFormDescription("");
            splashScreenManager1.CloseWaitForm();
        }

        /// <summary>
        /// Standard form disposal: the designer's components are released only on an explicit
        /// Dispose, not during finalization, and then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
