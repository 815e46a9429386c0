namespace SecureRadar
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.Timer_Connected = new System.Windows.Forms.Timer(this.components);
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.BarButtonItem_SetLocalIP = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_Connect = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_SerialConnect = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_Disconnect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem30 = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem11 = new DevExpress.XtraBars.BarEditItem();
            this.barCheck_elim_t_outZone = new DevExpress.XtraBars.BarCheckItem();
            this.BarButtonItem32 = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItem_PlayBackCfar = new DevExpress.XtraBars.BarButtonItem();
            this.barCheck_DrawZone = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_ClearZones = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem27 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem29 = new DevExpress.XtraBars.BarButtonItem();
            this.barCheck_ShipMode = new DevExpress.XtraBars.BarCheckItem();
            this.barCheck_PeopleMode = new DevExpress.XtraBars.BarCheckItem();
            this.btn_DetectionMode_Set = new DevExpress.XtraBars.BarButtonItem();
            this.btn_DetectionMode_Debug = new DevExpress.XtraBars.BarButtonItem();
            this.barCheck_AmplifierOnoff = new DevExpress.XtraBars.BarCheckItem();
            this.btn_AmplifierOnoff_Set = new DevExpress.XtraBars.BarButtonItem();
            this.btn_AmplifierOnoff_Read = new DevExpress.XtraBars.BarButtonItem();
            this.spe_PTZ_TargetID = new DevExpress.XtraBars.BarEditItem();
            this.spe_PTZ_TargetAngle = new DevExpress.XtraBars.BarEditItem();
            this.spe_PTZ_CameraAngle = new DevExpress.XtraBars.BarEditItem();
            this.btn_PTZ_Start = new DevExpress.XtraBars.BarButtonItem();
            this.btn_PTZ_Stop = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_lng = new DevExpress.XtraBars.BarEditItem();
            this.barEditItem_lat = new DevExpress.XtraBars.BarEditItem();
            this.barEditItem_angleN = new DevExpress.XtraBars.BarEditItem();
            this.barEditItem_altitude = new DevExpress.XtraBars.BarEditItem();
            this.BarButtonItem_SetLngLatAngleN = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItem_ReadRadarGPS = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItem_PureGPS = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Camera_Connect = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Camera_disconnect = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_C_Up = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_C_Down = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_C_Left = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_C_Right = new DevExpress.XtraBars.BarButtonItem();
            this.barEdit_c_panangle = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barEdit_c_Titlangle = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.barEdit_c_zoom = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_SnapShot = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckAreaTracking = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckReleaseLock = new DevExpress.XtraBars.BarCheckItem();
            this.BarButtonItem_NormalPattern = new DevExpress.XtraBars.BarButtonItem();
            this.BarButtonItem_ProfessionalPattern = new DevExpress.XtraBars.BarButtonItem();
            this.Btn_Lang_Change = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem28 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticDevice = new DevExpress.XtraBars.BarStaticItem();
            this.stb_RadarVersion = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticReceive = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticInfo = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPage_Radar = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Link = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Target = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Play = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Zone = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Zone = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Alarm = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_RadarSet = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Mode = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Amplifier = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_PTZ = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_GPS = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_camera = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Camera = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_camera_control1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Jog = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_PTZ2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_camera_control2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Follow = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_System = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Authority = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Lang = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Help = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.pb_radar = new System.Windows.Forms.PictureBox();
            this.dockPanel_Targets = new DevExpress.XtraBars.Docking.DockPanel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn47 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn48 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn49 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn73 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn72 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn50 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn51 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn52 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn53 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn54 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn55 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn56 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn57 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn71 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelContainer2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.gridControl9 = new DevExpress.XtraGrid.GridControl();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_isOpen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_slipFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_Set = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_Read = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_Delete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dockPanel_RadarAlarmInfo = new DevExpress.XtraBars.Docking.DockPanel();
            this.panel_RadarInfo = new System.Windows.Forms.Panel();
            this.labelCard1 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_Enabled_1 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_AlarmState_1 = new System.Windows.Forms.Label();
            this.RadarInfo_tb_1 = new System.Windows.Forms.TextBox();
            this.labelCard2 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_Enabled_2 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_AlarmState_2 = new System.Windows.Forms.Label();
            this.RadarInfo_tb_2 = new System.Windows.Forms.TextBox();
            this.labelCard3 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_Enabled_3 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_AlarmState_3 = new System.Windows.Forms.Label();
            this.RadarInfo_tb_3 = new System.Windows.Forms.TextBox();
            this.labelCard4 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_Enabled_4 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_AlarmState_4 = new System.Windows.Forms.Label();
            this.RadarInfo_tb_4 = new System.Windows.Forms.TextBox();
            this.labelCard5 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_Enabled_5 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_AlarmState_5 = new System.Windows.Forms.Label();
            this.RadarInfo_tb_5 = new System.Windows.Forms.TextBox();
            this.labelCard6 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_Enabled_6 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_AlarmState_6 = new System.Windows.Forms.Label();
            this.RadarInfo_tb_6 = new System.Windows.Forms.TextBox();
            this.labelCard7 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_Enabled_7 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_AlarmState_7 = new System.Windows.Forms.Label();
            this.RadarInfo_tb_7 = new System.Windows.Forms.TextBox();
            this.labelCard8 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_Enabled_8 = new System.Windows.Forms.Label();
            this.RadarInfo_lb_AlarmState_8 = new System.Windows.Forms.Label();
            this.RadarInfo_tb_8 = new System.Windows.Forms.TextBox();
            this.dockPanel_OriginalData = new DevExpress.XtraBars.Docking.DockPanel();
            this.txb_OriginalData = new System.Windows.Forms.TextBox();
            this.dockPanel_Camera = new DevExpress.XtraBars.Docking.DockPanel();
            this.pb_camera = new System.Windows.Forms.PictureBox();
            this.lb_camerapos = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.Dock_SelectLang = new DevExpress.XtraBars.Docking.DockPanel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.dockPanel_About = new DevExpress.XtraBars.Docking.DockPanel();
            this.labelAbout = new System.Windows.Forms.Label();
            this.dockPanel_Targets.SuspendLayout();
            this.panelContainer2.SuspendLayout();
            this.dockPanel_RadarAlarmInfo.SuspendLayout();
            this.panel_RadarInfo.SuspendLayout();
            this.dockPanel_OriginalData.SuspendLayout();
            this.dockPanel_Camera.SuspendLayout();
            this.Dock_SelectLang.SuspendLayout();
            this.dockPanel_About.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer4
            // 
            this.timer4.Interval = 200;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // Timer_Connected
            // 
            this.Timer_Connected.Interval = 3000;
            this.Timer_Connected.Tick += new System.EventHandler(this.Timer_Connected_Tick);
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.DecimalPlaces = 1;
            this.repositoryItemSpinEdit2.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.MinValue = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            // 
            // repositoryItemSpinEdit3
            // 
            this.repositoryItemSpinEdit3.DecimalPlaces = 1;
            this.repositoryItemSpinEdit3.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            // 
            // repositoryItemSpinEdit4
            // 
            this.repositoryItemSpinEdit4.DecimalPlaces = 1;
            this.repositoryItemSpinEdit4.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // repositoryItemSpinEdit5
            // 
            this.repositoryItemSpinEdit5.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.repositoryItemSpinEdit5.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Click += new System.EventHandler(this.repositoryItemButtonEdit1_Click);
            // 
            // repositoryItemButtonEdit2
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit2, "repositoryItemButtonEdit2");
            this.repositoryItemButtonEdit2.Click += new System.EventHandler(this.repositoryItemButtonEdit2_Click);
            // 
            // repositoryItemButtonEdit7
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit7, "repositoryItemButtonEdit7");
            this.repositoryItemButtonEdit7.Click += new System.EventHandler(this.repositoryItemButtonEdit7_Click);
            // 
            // BarButtonItem_SetLocalIP
            // 
            resources.ApplyResources(this.BarButtonItem_SetLocalIP, "BarButtonItem_SetLocalIP");
            this.BarButtonItem_SetLocalIP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_SetLocalIP_ItemClick);
            // 
            // barButton_Connect
            // 
            resources.ApplyResources(this.barButton_Connect, "barButton_Connect");
            this.barButton_Connect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_Connect_ItemClick);
            // 
            // barButton_SerialConnect
            // 
            resources.ApplyResources(this.barButton_SerialConnect, "barButton_SerialConnect");
            this.barButton_SerialConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_SerialConnect_ItemClick);
            // 
            // barButton_Disconnect
            // 
            resources.ApplyResources(this.barButton_Disconnect, "barButton_Disconnect");
            this.barButton_Disconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_Disconnect_ItemClick);
            // 
            // barButtonItem30
            // 
            resources.ApplyResources(this.barButtonItem30, "barButtonItem30");
            this.barButtonItem30.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem30_ItemClick);
            // 
            // barEditItem11
            // 
            resources.ApplyResources(this.barEditItem11, "barEditItem11");
            this.barEditItem11.Edit = this.repositoryItemSpinEdit1;
            this.barEditItem11.EditValue = 0;
            this.barEditItem11.EditValueChanged += new System.EventHandler(this.BarEditItem11_EditValueChanged);
            // 
            // barCheck_elim_t_outZone
            // 
            resources.ApplyResources(this.barCheck_elim_t_outZone, "barCheck_elim_t_outZone");
            this.barCheck_elim_t_outZone.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem18_CheckedChanged_2);
            // 
            // BarButtonItem32
            // 
            resources.ApplyResources(this.BarButtonItem32, "BarButtonItem32");
            this.BarButtonItem32.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem32_ItemClick);
            // 
            // BarButtonItem_PlayBackCfar
            // 
            resources.ApplyResources(this.BarButtonItem_PlayBackCfar, "BarButtonItem_PlayBackCfar");
            this.BarButtonItem_PlayBackCfar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_PlayBackCfar_ItemClick);
            // 
            // barCheck_DrawZone
            // 
            resources.ApplyResources(this.barCheck_DrawZone, "barCheck_DrawZone");
            this.barCheck_DrawZone.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheck_DrawZone_CheckedChanged);
            // 
            // barButtonItem25
            // 
            resources.ApplyResources(this.barButtonItem25, "barButtonItem25");
            this.barButtonItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem25_ItemClick);
            // 
            // barButtonItem26
            // 
            resources.ApplyResources(this.barButtonItem26, "barButtonItem26");
            this.barButtonItem26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem26_ItemClick);
            // 
            // barButton_ClearZones
            // 
            resources.ApplyResources(this.barButton_ClearZones, "barButton_ClearZones");
            this.barButton_ClearZones.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_ClearZones_ItemClick);
            // 
            // barButtonItem27
            // 
            resources.ApplyResources(this.barButtonItem27, "barButtonItem27");
            this.barButtonItem27.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem27_ItemClick);
            // 
            // barButtonItem29
            // 
            resources.ApplyResources(this.barButtonItem29, "barButtonItem29");
            this.barButtonItem29.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem29_ItemClick);
            // 
            // barCheck_ShipMode
            // 
            resources.ApplyResources(this.barCheck_ShipMode, "barCheck_ShipMode");
            this.barCheck_ShipMode.GroupIndex = 1;
            // 
            // barCheck_PeopleMode
            // 
            resources.ApplyResources(this.barCheck_PeopleMode, "barCheck_PeopleMode");
            this.barCheck_PeopleMode.Checked = true;
            this.barCheck_PeopleMode.GroupIndex = 1;
            // 
            // btn_DetectionMode_Set
            // 
            resources.ApplyResources(this.btn_DetectionMode_Set, "btn_DetectionMode_Set");
            this.btn_DetectionMode_Set.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_DetectionMode_Set_ItemClick);
            // 
            // btn_DetectionMode_Debug
            // 
            resources.ApplyResources(this.btn_DetectionMode_Debug, "btn_DetectionMode_Debug");
            this.btn_DetectionMode_Debug.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_DetectionMode_Debug_ItemClick);
            // 
            // barCheck_AmplifierOnoff
            // 
            resources.ApplyResources(this.barCheck_AmplifierOnoff, "barCheck_AmplifierOnoff");
            // 
            // btn_AmplifierOnoff_Set
            // 
            resources.ApplyResources(this.btn_AmplifierOnoff_Set, "btn_AmplifierOnoff_Set");
            this.btn_AmplifierOnoff_Set.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_AmplifierOnoff_Set_ItemClick);
            // 
            // btn_AmplifierOnoff_Read
            // 
            resources.ApplyResources(this.btn_AmplifierOnoff_Read, "btn_AmplifierOnoff_Read");
            this.btn_AmplifierOnoff_Read.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_AmplifierOnoff_Read_ItemClick);
            // 
            // spe_PTZ_TargetID
            // 
            resources.ApplyResources(this.spe_PTZ_TargetID, "spe_PTZ_TargetID");
            this.spe_PTZ_TargetID.Edit = this.repositoryItemSpinEdit1;
            this.spe_PTZ_TargetID.EditValue = 0;
            this.spe_PTZ_TargetID.EditValueChanged += new System.EventHandler(this.spe_PTZ_TargetID_EditValueChanged);
            // 
            // spe_PTZ_TargetAngle
            // 
            resources.ApplyResources(this.spe_PTZ_TargetAngle, "spe_PTZ_TargetAngle");
            this.spe_PTZ_TargetAngle.Edit = this.repositoryItemSpinEdit2;
            this.spe_PTZ_TargetAngle.EditValue = 0;
            // 
            // spe_PTZ_CameraAngle
            // 
            resources.ApplyResources(this.spe_PTZ_CameraAngle, "spe_PTZ_CameraAngle");
            this.spe_PTZ_CameraAngle.Edit = this.repositoryItemSpinEdit2;
            this.spe_PTZ_CameraAngle.EditValue = 0;
            // 
            // btn_PTZ_Start
            // 
            resources.ApplyResources(this.btn_PTZ_Start, "btn_PTZ_Start");
            this.btn_PTZ_Start.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_PTZ_Start_ItemClick);
            // 
            // btn_PTZ_Stop
            // 
            resources.ApplyResources(this.btn_PTZ_Stop, "btn_PTZ_Stop");
            this.btn_PTZ_Stop.Enabled = false;
            this.btn_PTZ_Stop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_PTZ_Stop_ItemClick);
            // 
            // barEditItem_lng
            // 
            resources.ApplyResources(this.barEditItem_lng, "barEditItem_lng");
            this.barEditItem_lng.Edit = this.repositoryItemTextEdit1;
            this.barEditItem_lng.EditValue = "";
            // 
            // barEditItem_lat
            // 
            resources.ApplyResources(this.barEditItem_lat, "barEditItem_lat");
            this.barEditItem_lat.Edit = this.repositoryItemTextEdit1;
            this.barEditItem_lat.EditValue = "";
            // 
            // barEditItem_angleN
            // 
            resources.ApplyResources(this.barEditItem_angleN, "barEditItem_angleN");
            this.barEditItem_angleN.Edit = this.repositoryItemTextEdit1;
            this.barEditItem_angleN.EditValue = "";
            // 
            // barEditItem_altitude
            // 
            resources.ApplyResources(this.barEditItem_altitude, "barEditItem_altitude");
            this.barEditItem_altitude.Edit = this.repositoryItemTextEdit1;
            this.barEditItem_altitude.EditValue = "";
            // 
            // BarButtonItem_SetLngLatAngleN
            // 
            resources.ApplyResources(this.BarButtonItem_SetLngLatAngleN, "BarButtonItem_SetLngLatAngleN");
            this.BarButtonItem_SetLngLatAngleN.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_SetLngLatAngleN_ItemClick);
            // 
            // BarButtonItem_ReadRadarGPS
            // 
            resources.ApplyResources(this.BarButtonItem_ReadRadarGPS, "BarButtonItem_ReadRadarGPS");
            this.BarButtonItem_ReadRadarGPS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_ReadRadarGPS_ItemClick);
            // 
            // BarButtonItem_PureGPS
            // 
            resources.ApplyResources(this.BarButtonItem_PureGPS, "BarButtonItem_PureGPS");
            this.BarButtonItem_PureGPS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_PureGPS_ItemClick);
            // 
            // btn_Camera_Connect
            // 
            resources.ApplyResources(this.btn_Camera_Connect, "btn_Camera_Connect");
            this.btn_Camera_Connect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.simpleButton1_Click);
            // 
            // btn_Camera_disconnect
            // 
            resources.ApplyResources(this.btn_Camera_disconnect, "btn_Camera_disconnect");
            this.btn_Camera_disconnect.Enabled = false;
            this.btn_Camera_disconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Camera_disconnect_Click);
            // 
            // barButton_C_Up
            // 
            resources.ApplyResources(this.barButton_C_Up, "barButton_C_Up");
            this.barButton_C_Up.Name = "barButton_C_Up";
            this.barButton_C_Up.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);
            this.barButton_C_Up.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemPress);
            // 
            // barButton_C_Down
            // 
            resources.ApplyResources(this.barButton_C_Down, "barButton_C_Down");
            this.barButton_C_Down.Name = "barButton_C_Down";
            this.barButton_C_Down.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);
            this.barButton_C_Down.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemPress);
            // 
            // barButton_C_Left
            // 
            resources.ApplyResources(this.barButton_C_Left, "barButton_C_Left");
            this.barButton_C_Left.Name = "barButton_C_Left";
            this.barButton_C_Left.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);
            this.barButton_C_Left.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemPress);
            // 
            // barButton_C_Right
            // 
            resources.ApplyResources(this.barButton_C_Right, "barButton_C_Right");
            this.barButton_C_Right.Name = "barButton_C_Right";
            this.barButton_C_Right.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);
            this.barButton_C_Right.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemPress);
            // 
            // barEdit_c_panangle
            // 
            resources.ApplyResources(this.barEdit_c_panangle, "barEdit_c_panangle");
            this.barEdit_c_panangle.Edit = this.repositoryItemSpinEdit3;
            this.barEdit_c_panangle.EditValue = "0";
            // 
            // barButtonItem15
            // 
            resources.ApplyResources(this.barButtonItem15, "barButtonItem15");
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick_1);
            // 
            // barEdit_c_Titlangle
            // 
            resources.ApplyResources(this.barEdit_c_Titlangle, "barEdit_c_Titlangle");
            this.barEdit_c_Titlangle.Edit = this.repositoryItemSpinEdit4;
            this.barEdit_c_Titlangle.EditValue = "0";
            // 
            // barButtonItem16
            // 
            resources.ApplyResources(this.barButtonItem16, "barButtonItem16");
            this.barButtonItem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem16_ItemClick);
            // 
            // barEdit_c_zoom
            // 
            resources.ApplyResources(this.barEdit_c_zoom, "barEdit_c_zoom");
            this.barEdit_c_zoom.Edit = this.repositoryItemSpinEdit5;
            this.barEdit_c_zoom.EditValue = "1";
            // 
            // barButtonItem17
            // 
            resources.ApplyResources(this.barButtonItem17, "barButtonItem17");
            this.barButtonItem17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem17_ItemClick);
            // 
            // barButtonItem18
            // 
            resources.ApplyResources(this.barButtonItem18, "barButtonItem18");
            this.barButtonItem18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem18_ItemClick);
            // 
            // barButton_SnapShot
            // 
            resources.ApplyResources(this.barButton_SnapShot, "barButton_SnapShot");
            this.barButton_SnapShot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_SnapShot_ItemClick);
            // 
            // barButtonItem19
            // 
            resources.ApplyResources(this.barButtonItem19, "barButtonItem19");
            this.barButtonItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem19_ItemClick);
            // 
            // barCheckAreaTracking
            // 
            resources.ApplyResources(this.barCheckAreaTracking, "barCheckAreaTracking");
            this.barCheckAreaTracking.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem18_CheckedChanged);
            // 
            // barCheckReleaseLock
            // 
            resources.ApplyResources(this.barCheckReleaseLock, "barCheckReleaseLock");
            this.barCheckReleaseLock.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem18_CheckedChanged_1);
            // 
            // BarButtonItem_NormalPattern
            // 
            resources.ApplyResources(this.BarButtonItem_NormalPattern, "BarButtonItem_NormalPattern");
            this.BarButtonItem_NormalPattern.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_NormalPattern_ItemClick);
            // 
            // BarButtonItem_ProfessionalPattern
            // 
            resources.ApplyResources(this.BarButtonItem_ProfessionalPattern, "BarButtonItem_ProfessionalPattern");
            this.BarButtonItem_ProfessionalPattern.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem_ProfessionalPattern_ItemClick);
            // 
            // Btn_Lang_Change
            // 
            resources.ApplyResources(this.Btn_Lang_Change, "Btn_Lang_Change");
            this.Btn_Lang_Change.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_Lang_Change_ItemClick);
            // 
            // barButtonItem28
            // 
            resources.ApplyResources(this.barButtonItem28, "barButtonItem28");
            this.barButtonItem28.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem28_ItemClick);
            // 
            // barStaticDevice
            // 
            this.barStaticDevice.Caption = "Status:Disconnected";
            // 
            // stb_RadarVersion
            // 
            this.stb_RadarVersion.Caption = "Radar Version: N/A";
            // 
            // barStaticReceive
            // 
            this.barStaticReceive.Caption = "字节:0 帧:0 速率:0";
            // 
            // barStaticInfo
            // 
            // 
            // ribbonPageGroup_Link
            // 
            this.ribbonPageGroup_Link.ItemLinks.Add(this.BarButtonItem_SetLocalIP);
            this.ribbonPageGroup_Link.ItemLinks.Add(this.barButton_Connect);
            this.ribbonPageGroup_Link.ItemLinks.Add(this.barButton_SerialConnect);
            this.ribbonPageGroup_Link.ItemLinks.Add(this.barButton_Disconnect);
            this.ribbonPageGroup_Link.ItemLinks.Add(this.barButtonItem30);
            resources.ApplyResources(this.ribbonPageGroup_Link, "ribbonPageGroup_Link");
            // 
            // ribbonPageGroup_Target
            // 
            this.ribbonPageGroup_Target.ItemLinks.Add(this.barEditItem11);
            this.ribbonPageGroup_Target.ItemLinks.Add(this.barCheck_elim_t_outZone);
            resources.ApplyResources(this.ribbonPageGroup_Target, "ribbonPageGroup_Target");
            // 
            // ribbonPageGroup_Play
            // 
            this.ribbonPageGroup_Play.ItemLinks.Add(this.BarButtonItem32);
            this.ribbonPageGroup_Play.ItemLinks.Add(this.BarButtonItem_PlayBackCfar);
            resources.ApplyResources(this.ribbonPageGroup_Play, "ribbonPageGroup_Play");
            // 
            // ribbonPageGroup_Zone
            // 
            this.ribbonPageGroup_Zone.ItemLinks.Add(this.barCheck_DrawZone);
            this.ribbonPageGroup_Zone.ItemLinks.Add(this.barButtonItem25);
            this.ribbonPageGroup_Zone.ItemLinks.Add(this.barButtonItem26);
            this.ribbonPageGroup_Zone.ItemLinks.Add(this.barButton_ClearZones);
            resources.ApplyResources(this.ribbonPageGroup_Zone, "ribbonPageGroup_Zone");
            // 
            // ribbonPageGroup_Alarm
            // 
            this.ribbonPageGroup_Alarm.ItemLinks.Add(this.barButtonItem27);
            this.ribbonPageGroup_Alarm.ItemLinks.Add(this.barButtonItem29);
            resources.ApplyResources(this.ribbonPageGroup_Alarm, "ribbonPageGroup_Alarm");
            // 
            // ribbonPageGroup_Mode
            // 
            this.ribbonPageGroup_Mode.ItemLinks.Add(this.barCheck_ShipMode);
            this.ribbonPageGroup_Mode.ItemLinks.Add(this.barCheck_PeopleMode);
            this.ribbonPageGroup_Mode.ItemLinks.Add(this.btn_DetectionMode_Set);
            this.ribbonPageGroup_Mode.ItemLinks.Add(this.btn_DetectionMode_Debug);
            resources.ApplyResources(this.ribbonPageGroup_Mode, "ribbonPageGroup_Mode");
            // 
            // ribbonPageGroup_Amplifier
            // 
            this.ribbonPageGroup_Amplifier.ItemLinks.Add(this.barCheck_AmplifierOnoff);
            this.ribbonPageGroup_Amplifier.ItemLinks.Add(this.btn_AmplifierOnoff_Set);
            this.ribbonPageGroup_Amplifier.ItemLinks.Add(this.btn_AmplifierOnoff_Read);
            resources.ApplyResources(this.ribbonPageGroup_Amplifier, "ribbonPageGroup_Amplifier");
            // 
            // ribbonPageGroup_PTZ
            // 
            this.ribbonPageGroup_PTZ.ItemLinks.Add(this.spe_PTZ_TargetID);
            this.ribbonPageGroup_PTZ.ItemLinks.Add(this.spe_PTZ_TargetAngle);
            this.ribbonPageGroup_PTZ.ItemLinks.Add(this.spe_PTZ_CameraAngle);
            this.ribbonPageGroup_PTZ.ItemLinks.Add(this.btn_PTZ_Start);
            this.ribbonPageGroup_PTZ.ItemLinks.Add(this.btn_PTZ_Stop);
            resources.ApplyResources(this.ribbonPageGroup_PTZ, "ribbonPageGroup_PTZ");
            // 
            // ribbonPageGroup_GPS
            // 
            this.ribbonPageGroup_GPS.ItemLinks.Add(this.barEditItem_lng);
            this.ribbonPageGroup_GPS.ItemLinks.Add(this.barEditItem_lat);
            this.ribbonPageGroup_GPS.ItemLinks.Add(this.barEditItem_angleN);
            this.ribbonPageGroup_GPS.ItemLinks.Add(this.barEditItem_altitude);
            this.ribbonPageGroup_GPS.ItemLinks.Add(this.BarButtonItem_SetLngLatAngleN);
            this.ribbonPageGroup_GPS.ItemLinks.Add(this.BarButtonItem_ReadRadarGPS);
            this.ribbonPageGroup_GPS.ItemLinks.Add(this.BarButtonItem_PureGPS);
            resources.ApplyResources(this.ribbonPageGroup_GPS, "ribbonPageGroup_GPS");
            // 
            // ribbonPageGroup_Camera
            // 
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.btn_Camera_Connect);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.btn_Camera_disconnect);
            resources.ApplyResources(this.ribbonPageGroup_Camera, "ribbonPageGroup_Camera");
            // 
            // ribbonPageGroup_Jog
            // 
            this.ribbonPageGroup_Jog.ItemLinks.Add(this.barButton_C_Up);
            this.ribbonPageGroup_Jog.ItemLinks.Add(this.barButton_C_Down);
            this.ribbonPageGroup_Jog.ItemLinks.Add(this.barButton_C_Left);
            this.ribbonPageGroup_Jog.ItemLinks.Add(this.barButton_C_Right);
            resources.ApplyResources(this.ribbonPageGroup_Jog, "ribbonPageGroup_Jog");
            // 
            // ribbonPageGroup_PTZ2
            // 
            this.ribbonPageGroup_PTZ2.ItemLinks.Add(this.barEdit_c_panangle);
            this.ribbonPageGroup_PTZ2.ItemLinks.Add(this.barButtonItem15);
            this.ribbonPageGroup_PTZ2.ItemLinks.Add(this.barEdit_c_Titlangle);
            this.ribbonPageGroup_PTZ2.ItemLinks.Add(this.barButtonItem16);
            this.ribbonPageGroup_PTZ2.ItemLinks.Add(this.barEdit_c_zoom);
            this.ribbonPageGroup_PTZ2.ItemLinks.Add(this.barButtonItem17);
            this.ribbonPageGroup_PTZ2.ItemLinks.Add(this.barButtonItem18);
            this.ribbonPageGroup_PTZ2.ItemLinks.Add(this.barButton_SnapShot);
            resources.ApplyResources(this.ribbonPageGroup_PTZ2, "ribbonPageGroup_PTZ2");
            // 
            // ribbonPageGroup_Follow
            // 
            this.ribbonPageGroup_Follow.ItemLinks.Add(this.barButtonItem19);
            this.ribbonPageGroup_Follow.ItemLinks.Add(this.barCheckAreaTracking);
            this.ribbonPageGroup_Follow.ItemLinks.Add(this.barCheckReleaseLock);
            resources.ApplyResources(this.ribbonPageGroup_Follow, "ribbonPageGroup_Follow");
            // 
            // ribbonPageGroup_Authority
            // 
            this.ribbonPageGroup_Authority.ItemLinks.Add(this.BarButtonItem_NormalPattern);
            this.ribbonPageGroup_Authority.ItemLinks.Add(this.BarButtonItem_ProfessionalPattern);
            resources.ApplyResources(this.ribbonPageGroup_Authority, "ribbonPageGroup_Authority");
            // 
            // ribbonPageGroup_Lang
            // 
            this.ribbonPageGroup_Lang.ItemLinks.Add(this.Btn_Lang_Change);
            resources.ApplyResources(this.ribbonPageGroup_Lang, "ribbonPageGroup_Lang");
            // 
            // ribbonPageGroup_Help
            // 
            this.ribbonPageGroup_Help.ItemLinks.Add(this.barButtonItem28);
            resources.ApplyResources(this.ribbonPageGroup_Help, "ribbonPageGroup_Help");
            // 
            // ribbonPage_Radar
            // 
            this.ribbonPage_Radar.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Link,
            this.ribbonPageGroup_Target,
            this.ribbonPageGroup_Play});
            resources.ApplyResources(this.ribbonPage_Radar, "ribbonPage_Radar");
            // 
            // ribbonPage_Zone
            // 
            this.ribbonPage_Zone.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Zone,
            this.ribbonPageGroup_Alarm});
            resources.ApplyResources(this.ribbonPage_Zone, "ribbonPage_Zone");
            // 
            // ribbonPage_RadarSet
            // 
            this.ribbonPage_RadarSet.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Mode,
            this.ribbonPageGroup_Amplifier,
            this.ribbonPageGroup_PTZ,
            this.ribbonPageGroup_GPS});
            resources.ApplyResources(this.ribbonPage_RadarSet, "ribbonPage_RadarSet");
            // 
            // ribbonPage_camera
            // 
            this.ribbonPage_camera.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Camera});
            resources.ApplyResources(this.ribbonPage_camera, "ribbonPage_camera");
            // 
            // ribbonPage_camera_control1
            // 
            this.ribbonPage_camera_control1.Enabled = false;
            this.ribbonPage_camera_control1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Jog,
            this.ribbonPageGroup_PTZ2});
            resources.ApplyResources(this.ribbonPage_camera_control1, "ribbonPage_camera_control1");
            // 
            // ribbonPage_camera_control2
            // 
            this.ribbonPage_camera_control2.Enabled = false;
            this.ribbonPage_camera_control2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Follow});
            resources.ApplyResources(this.ribbonPage_camera_control2, "ribbonPage_camera_control2");
            // 
            // ribbonPage_System
            // 
            this.ribbonPage_System.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Authority,
            this.ribbonPageGroup_Lang,
            this.ribbonPageGroup_Help});
            resources.ApplyResources(this.ribbonPage_System, "ribbonPage_System");
            // 
            // ribbon
            // 
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarButtonItem_SetLocalIP,
            this.barButton_Connect,
            this.barButton_SerialConnect,
            this.barButton_Disconnect,
            this.barButtonItem30,
            this.barEditItem11,
            this.barCheck_elim_t_outZone,
            this.BarButtonItem32,
            this.BarButtonItem_PlayBackCfar,
            this.barCheck_DrawZone,
            this.barButtonItem25,
            this.barButtonItem26,
            this.barButton_ClearZones,
            this.barButtonItem27,
            this.barButtonItem29,
            this.barCheck_ShipMode,
            this.barCheck_PeopleMode,
            this.btn_DetectionMode_Set,
            this.btn_DetectionMode_Debug,
            this.barCheck_AmplifierOnoff,
            this.btn_AmplifierOnoff_Set,
            this.btn_AmplifierOnoff_Read,
            this.spe_PTZ_TargetID,
            this.spe_PTZ_TargetAngle,
            this.spe_PTZ_CameraAngle,
            this.btn_PTZ_Start,
            this.btn_PTZ_Stop,
            this.barEditItem_lng,
            this.barEditItem_lat,
            this.barEditItem_angleN,
            this.barEditItem_altitude,
            this.BarButtonItem_SetLngLatAngleN,
            this.BarButtonItem_ReadRadarGPS,
            this.BarButtonItem_PureGPS,
            this.btn_Camera_Connect,
            this.btn_Camera_disconnect,
            this.barButton_C_Up,
            this.barButton_C_Down,
            this.barButton_C_Left,
            this.barButton_C_Right,
            this.barEdit_c_panangle,
            this.barButtonItem15,
            this.barEdit_c_Titlangle,
            this.barButtonItem16,
            this.barEdit_c_zoom,
            this.barButtonItem17,
            this.barButtonItem18,
            this.barButton_SnapShot,
            this.barButtonItem19,
            this.barCheckAreaTracking,
            this.barCheckReleaseLock,
            this.BarButtonItem_NormalPattern,
            this.BarButtonItem_ProfessionalPattern,
            this.Btn_Lang_Change,
            this.barButtonItem28,
            this.barStaticDevice,
            this.stb_RadarVersion,
            this.barStaticReceive,
            this.barStaticInfo});
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage_Radar,
            this.ribbonPage_Zone,
            this.ribbonPage_RadarSet,
            this.ribbonPage_camera,
            this.ribbonPage_camera_control1,
            this.ribbonPage_camera_control2,
            this.ribbonPage_System});
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticDevice);
            this.ribbonStatusBar1.ItemLinks.Add(this.stb_RadarVersion);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticReceive);
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticInfo);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbon;
            // 
            // pb_radar
            // 
            this.pb_radar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(20)))), ((int)(((byte)(40)))));
            this.pb_radar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb_radar.Name = "pb_radar";
            this.pb_radar.Paint += new System.Windows.Forms.PaintEventHandler(this.pb_radar_Paint);
            this.pb_radar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb_radar_MouseDown);
            this.pb_radar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pb_radar_MouseMove);
            this.pb_radar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pb_radar_MouseUp);
            this.pb_radar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pb_radar_MouseDoubleClick);
            this.pb_radar.Resize += new System.EventHandler(this.pb_radar_Resize);
            // 
            // dockPanel_Targets
            // 
            this.dockPanel_Targets.Controls.Add(this.gridControl1);
            this.dockPanel_Targets.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockPanel_Targets.Name = "dockPanel_Targets";
            this.dockPanel_Targets.Size = new System.Drawing.Size(1280, 220);
            resources.ApplyResources(this.dockPanel_Targets, "dockPanel_Targets");
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView9;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GridControl1_MouseDoubleClick);
            // 
            // gridView9
            // 
            this.gridView9.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn47,
            this.gridColumn48,
            this.gridColumn49,
            this.gridColumn73,
            this.gridColumn72,
            this.gridColumn50,
            this.gridColumn51,
            this.gridColumn52,
            this.gridColumn53,
            this.gridColumn54,
            this.gridColumn55,
            this.gridColumn56,
            this.gridColumn57,
            this.gridColumn71});
            this.gridView9.GridControl = this.gridControl1;
            this.gridView9.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.GridView9_RowStyle);
            // 
            // gridColumn47
            // 
            resources.ApplyResources(this.gridColumn47, "gridColumn47");
            this.gridColumn47.FieldName = "number";
            this.gridColumn47.VisibleIndex = 0;
            // 
            // gridColumn48
            // 
            resources.ApplyResources(this.gridColumn48, "gridColumn48");
            this.gridColumn48.FieldName = "distance";
            this.gridColumn48.VisibleIndex = 1;
            // 
            // gridColumn49
            // 
            resources.ApplyResources(this.gridColumn49, "gridColumn49");
            this.gridColumn49.FieldName = "angle";
            this.gridColumn49.VisibleIndex = 2;
            // 
            // gridColumn73
            // 
            resources.ApplyResources(this.gridColumn73, "gridColumn73");
            this.gridColumn73.FieldName = "lng";
            this.gridColumn73.VisibleIndex = 3;
            // 
            // gridColumn72
            // 
            resources.ApplyResources(this.gridColumn72, "gridColumn72");
            this.gridColumn72.FieldName = "lat";
            this.gridColumn72.VisibleIndex = 4;
            // 
            // gridColumn50
            // 
            resources.ApplyResources(this.gridColumn50, "gridColumn50");
            this.gridColumn50.FieldName = "speed";
            this.gridColumn50.VisibleIndex = 5;
            // 
            // gridColumn51
            // 
            resources.ApplyResources(this.gridColumn51, "gridColumn51");
            this.gridColumn51.FieldName = "power";
            this.gridColumn51.VisibleIndex = 6;
            // 
            // gridColumn52
            // 
            resources.ApplyResources(this.gridColumn52, "gridColumn52");
            this.gridColumn52.FieldName = "sn";
            this.gridColumn52.VisibleIndex = 7;
            // 
            // gridColumn53
            // 
            resources.ApplyResources(this.gridColumn53, "gridColumn53");
            this.gridColumn53.FieldName = "RCS";
            this.gridColumn53.VisibleIndex = 8;
            // 
            // gridColumn54
            // 
            resources.ApplyResources(this.gridColumn54, "gridColumn54");
            this.gridColumn54.FieldName = "frames";
            this.gridColumn54.VisibleIndex = 9;
            // 
            // gridColumn55
            // 
            resources.ApplyResources(this.gridColumn55, "gridColumn55");
            this.gridColumn55.FieldName = "state";
            this.gridColumn55.VisibleIndex = 10;
            // 
            // gridColumn56
            // 
            resources.ApplyResources(this.gridColumn56, "gridColumn56");
            this.gridColumn56.FieldName = "areaID";
            this.gridColumn56.VisibleIndex = 11;
            // 
            // gridColumn57
            // 
            resources.ApplyResources(this.gridColumn57, "gridColumn57");
            this.gridColumn57.FieldName = "bodyLen";
            this.gridColumn57.VisibleIndex = 12;
            // 
            // gridColumn71
            // 
            resources.ApplyResources(this.gridColumn71, "gridColumn71");
            this.gridColumn71.FieldName = "altitude";
            this.gridColumn71.VisibleIndex = 13;
            // 
            // panelContainer2
            // 
            this.panelContainer2.Controls.Add(this.gridControl9);
            this.panelContainer2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelContainer2.Name = "panelContainer2";
            this.panelContainer2.Size = new System.Drawing.Size(330, 580);
            resources.ApplyResources(this.panelContainer2, "panelContainer2");
            this.panelContainer2.Click += new System.EventHandler(this.panelContainer2_Click);
            // 
            // gridControl9
            // 
            this.gridControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl9.MainView = this.gridView11;
            this.gridControl9.Name = "gridControl9";
            // 
            // gridView11
            // 
            this.gridView11.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_ID,
            this.gridColumn_isOpen,
            this.gridColumn_slipFlag,
            this.gridColumn_Set,
            this.gridColumn_Read,
            this.gridColumn_Delete});
            this.gridView11.GridControl = this.gridControl9;
            this.gridView11.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView11_CellValueChanged);
            this.gridView11.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView11_FocusedRowChanged);
            // 
            // gridColumn_ID
            // 
            resources.ApplyResources(this.gridColumn_ID, "gridColumn_ID");
            this.gridColumn_ID.FieldName = "ID";
            this.gridColumn_ID.VisibleIndex = 0;
            // 
            // gridColumn_isOpen
            // 
            resources.ApplyResources(this.gridColumn_isOpen, "gridColumn_isOpen");
            this.gridColumn_isOpen.FieldName = "isOpen";
            this.gridColumn_isOpen.VisibleIndex = 1;
            // 
            // gridColumn_slipFlag
            // 
            resources.ApplyResources(this.gridColumn_slipFlag, "gridColumn_slipFlag");
            this.gridColumn_slipFlag.FieldName = "slipFlag";
            this.gridColumn_slipFlag.VisibleIndex = 2;
            // 
            // gridColumn_Set
            // 
            resources.ApplyResources(this.gridColumn_Set, "gridColumn_Set");
            this.gridColumn_Set.ColumnEdit = this.repositoryItemButtonEdit1;
            this.gridColumn_Set.FieldName = "Set";
            this.gridColumn_Set.VisibleIndex = 3;
            // 
            // gridColumn_Read
            // 
            resources.ApplyResources(this.gridColumn_Read, "gridColumn_Read");
            this.gridColumn_Read.ColumnEdit = this.repositoryItemButtonEdit2;
            this.gridColumn_Read.FieldName = "Read";
            this.gridColumn_Read.VisibleIndex = 4;
            // 
            // gridColumn_Delete
            // 
            resources.ApplyResources(this.gridColumn_Delete, "gridColumn_Delete");
            this.gridColumn_Delete.ColumnEdit = this.repositoryItemButtonEdit7;
            this.gridColumn_Delete.VisibleIndex = 5;
            // 
            // dockPanel_RadarAlarmInfo
            // 
            this.dockPanel_RadarAlarmInfo.Controls.Add(this.panel_RadarInfo);
            this.dockPanel_RadarAlarmInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockPanel_RadarAlarmInfo.Name = "dockPanel_RadarAlarmInfo";
            this.dockPanel_RadarAlarmInfo.Size = new System.Drawing.Size(300, 580);
            resources.ApplyResources(this.dockPanel_RadarAlarmInfo, "dockPanel_RadarAlarmInfo");
            this.dockPanel_RadarAlarmInfo.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.dockPanel_RadarAlarmInfo.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockPanel_RadarAlarmInfo_ClosingPanel);
            // 
            // panel_RadarInfo
            // 
            this.panel_RadarInfo.AutoScroll = true;
            this.panel_RadarInfo.Controls.Add(this.labelCard1);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_Enabled_1);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_AlarmState_1);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_tb_1);
            this.panel_RadarInfo.Controls.Add(this.labelCard2);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_Enabled_2);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_AlarmState_2);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_tb_2);
            this.panel_RadarInfo.Controls.Add(this.labelCard3);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_Enabled_3);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_AlarmState_3);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_tb_3);
            this.panel_RadarInfo.Controls.Add(this.labelCard4);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_Enabled_4);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_AlarmState_4);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_tb_4);
            this.panel_RadarInfo.Controls.Add(this.labelCard5);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_Enabled_5);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_AlarmState_5);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_tb_5);
            this.panel_RadarInfo.Controls.Add(this.labelCard6);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_Enabled_6);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_AlarmState_6);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_tb_6);
            this.panel_RadarInfo.Controls.Add(this.labelCard7);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_Enabled_7);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_AlarmState_7);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_tb_7);
            this.panel_RadarInfo.Controls.Add(this.labelCard8);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_Enabled_8);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_lb_AlarmState_8);
            this.panel_RadarInfo.Controls.Add(this.RadarInfo_tb_8);
            this.panel_RadarInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_RadarInfo.Name = "panel_RadarInfo";
            // 
            // labelCard1
            // 
            this.labelCard1.Location = new System.Drawing.Point(8, 8);
            this.labelCard1.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.labelCard1, "labelCard1");
            // 
            // RadarInfo_lb_Enabled_1
            // 
            this.RadarInfo_lb_Enabled_1.Location = new System.Drawing.Point(72, 8);
            this.RadarInfo_lb_Enabled_1.Size = new System.Drawing.Size(60, 20);
            // 
            // RadarInfo_lb_AlarmState_1
            // 
            this.RadarInfo_lb_AlarmState_1.Location = new System.Drawing.Point(136, 8);
            this.RadarInfo_lb_AlarmState_1.Size = new System.Drawing.Size(80, 20);
            // 
            // RadarInfo_tb_1
            // 
            this.RadarInfo_tb_1.Location = new System.Drawing.Point(8, 30);
            this.RadarInfo_tb_1.Multiline = true;
            this.RadarInfo_tb_1.ReadOnly = true;
            this.RadarInfo_tb_1.Size = new System.Drawing.Size(260, 56);
            // 
            // labelCard2
            // 
            this.labelCard2.Location = new System.Drawing.Point(8, 96);
            this.labelCard2.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.labelCard2, "labelCard2");
            // 
            // RadarInfo_lb_Enabled_2
            // 
            this.RadarInfo_lb_Enabled_2.Location = new System.Drawing.Point(72, 96);
            this.RadarInfo_lb_Enabled_2.Size = new System.Drawing.Size(60, 20);
            // 
            // RadarInfo_lb_AlarmState_2
            // 
            this.RadarInfo_lb_AlarmState_2.Location = new System.Drawing.Point(136, 96);
            this.RadarInfo_lb_AlarmState_2.Size = new System.Drawing.Size(80, 20);
            // 
            // RadarInfo_tb_2
            // 
            this.RadarInfo_tb_2.Location = new System.Drawing.Point(8, 118);
            this.RadarInfo_tb_2.Multiline = true;
            this.RadarInfo_tb_2.ReadOnly = true;
            this.RadarInfo_tb_2.Size = new System.Drawing.Size(260, 56);
            // 
            // labelCard3
            // 
            this.labelCard3.Location = new System.Drawing.Point(8, 184);
            this.labelCard3.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.labelCard3, "labelCard3");
            // 
            // RadarInfo_lb_Enabled_3
            // 
            this.RadarInfo_lb_Enabled_3.Location = new System.Drawing.Point(72, 184);
            this.RadarInfo_lb_Enabled_3.Size = new System.Drawing.Size(60, 20);
            // 
            // RadarInfo_lb_AlarmState_3
            // 
            this.RadarInfo_lb_AlarmState_3.Location = new System.Drawing.Point(136, 184);
            this.RadarInfo_lb_AlarmState_3.Size = new System.Drawing.Size(80, 20);
            // 
            // RadarInfo_tb_3
            // 
            this.RadarInfo_tb_3.Location = new System.Drawing.Point(8, 206);
            this.RadarInfo_tb_3.Multiline = true;
            this.RadarInfo_tb_3.ReadOnly = true;
            this.RadarInfo_tb_3.Size = new System.Drawing.Size(260, 56);
            // 
            // labelCard4
            // 
            this.labelCard4.Location = new System.Drawing.Point(8, 272);
            this.labelCard4.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.labelCard4, "labelCard4");
            // 
            // RadarInfo_lb_Enabled_4
            // 
            this.RadarInfo_lb_Enabled_4.Location = new System.Drawing.Point(72, 272);
            this.RadarInfo_lb_Enabled_4.Size = new System.Drawing.Size(60, 20);
            // 
            // RadarInfo_lb_AlarmState_4
            // 
            this.RadarInfo_lb_AlarmState_4.Location = new System.Drawing.Point(136, 272);
            this.RadarInfo_lb_AlarmState_4.Size = new System.Drawing.Size(80, 20);
            // 
            // RadarInfo_tb_4
            // 
            this.RadarInfo_tb_4.Location = new System.Drawing.Point(8, 294);
            this.RadarInfo_tb_4.Multiline = true;
            this.RadarInfo_tb_4.ReadOnly = true;
            this.RadarInfo_tb_4.Size = new System.Drawing.Size(260, 56);
            // 
            // labelCard5
            // 
            this.labelCard5.Location = new System.Drawing.Point(8, 360);
            this.labelCard5.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.labelCard5, "labelCard5");
            // 
            // RadarInfo_lb_Enabled_5
            // 
            this.RadarInfo_lb_Enabled_5.Location = new System.Drawing.Point(72, 360);
            this.RadarInfo_lb_Enabled_5.Size = new System.Drawing.Size(60, 20);
            // 
            // RadarInfo_lb_AlarmState_5
            // 
            this.RadarInfo_lb_AlarmState_5.Location = new System.Drawing.Point(136, 360);
            this.RadarInfo_lb_AlarmState_5.Size = new System.Drawing.Size(80, 20);
            // 
            // RadarInfo_tb_5
            // 
            this.RadarInfo_tb_5.Location = new System.Drawing.Point(8, 382);
            this.RadarInfo_tb_5.Multiline = true;
            this.RadarInfo_tb_5.ReadOnly = true;
            this.RadarInfo_tb_5.Size = new System.Drawing.Size(260, 56);
            // 
            // labelCard6
            // 
            this.labelCard6.Location = new System.Drawing.Point(8, 448);
            this.labelCard6.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.labelCard6, "labelCard6");
            // 
            // RadarInfo_lb_Enabled_6
            // 
            this.RadarInfo_lb_Enabled_6.Location = new System.Drawing.Point(72, 448);
            this.RadarInfo_lb_Enabled_6.Size = new System.Drawing.Size(60, 20);
            // 
            // RadarInfo_lb_AlarmState_6
            // 
            this.RadarInfo_lb_AlarmState_6.Location = new System.Drawing.Point(136, 448);
            this.RadarInfo_lb_AlarmState_6.Size = new System.Drawing.Size(80, 20);
            // 
            // RadarInfo_tb_6
            // 
            this.RadarInfo_tb_6.Location = new System.Drawing.Point(8, 470);
            this.RadarInfo_tb_6.Multiline = true;
            this.RadarInfo_tb_6.ReadOnly = true;
            this.RadarInfo_tb_6.Size = new System.Drawing.Size(260, 56);
            // 
            // labelCard7
            // 
            this.labelCard7.Location = new System.Drawing.Point(8, 536);
            this.labelCard7.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.labelCard7, "labelCard7");
            // 
            // RadarInfo_lb_Enabled_7
            // 
            this.RadarInfo_lb_Enabled_7.Location = new System.Drawing.Point(72, 536);
            this.RadarInfo_lb_Enabled_7.Size = new System.Drawing.Size(60, 20);
            // 
            // RadarInfo_lb_AlarmState_7
            // 
            this.RadarInfo_lb_AlarmState_7.Location = new System.Drawing.Point(136, 536);
            this.RadarInfo_lb_AlarmState_7.Size = new System.Drawing.Size(80, 20);
            // 
            // RadarInfo_tb_7
            // 
            this.RadarInfo_tb_7.Location = new System.Drawing.Point(8, 558);
            this.RadarInfo_tb_7.Multiline = true;
            this.RadarInfo_tb_7.ReadOnly = true;
            this.RadarInfo_tb_7.Size = new System.Drawing.Size(260, 56);
            // 
            // labelCard8
            // 
            this.labelCard8.Location = new System.Drawing.Point(8, 624);
            this.labelCard8.Size = new System.Drawing.Size(60, 20);
            resources.ApplyResources(this.labelCard8, "labelCard8");
            // 
            // RadarInfo_lb_Enabled_8
            // 
            this.RadarInfo_lb_Enabled_8.Location = new System.Drawing.Point(72, 624);
            this.RadarInfo_lb_Enabled_8.Size = new System.Drawing.Size(60, 20);
            // 
            // RadarInfo_lb_AlarmState_8
            // 
            this.RadarInfo_lb_AlarmState_8.Location = new System.Drawing.Point(136, 624);
            this.RadarInfo_lb_AlarmState_8.Size = new System.Drawing.Size(80, 20);
            // 
            // RadarInfo_tb_8
            // 
            this.RadarInfo_tb_8.Location = new System.Drawing.Point(8, 646);
            this.RadarInfo_tb_8.Multiline = true;
            this.RadarInfo_tb_8.ReadOnly = true;
            this.RadarInfo_tb_8.Size = new System.Drawing.Size(260, 56);
            // 
            // dockPanel_OriginalData
            // 
            this.dockPanel_OriginalData.Controls.Add(this.txb_OriginalData);
            this.dockPanel_OriginalData.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockPanel_OriginalData.Name = "dockPanel_OriginalData";
            this.dockPanel_OriginalData.Size = new System.Drawing.Size(1280, 120);
            resources.ApplyResources(this.dockPanel_OriginalData, "dockPanel_OriginalData");
            // 
            // txb_OriginalData
            // 
            this.txb_OriginalData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txb_OriginalData.Multiline = true;
            this.txb_OriginalData.Name = "txb_OriginalData";
            this.txb_OriginalData.ReadOnly = true;
            this.txb_OriginalData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txb_OriginalData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txb_OriginalData_MouseDoubleClick);
            // 
            // dockPanel_Camera
            // 
            this.dockPanel_Camera.Controls.Add(this.label10);
            this.dockPanel_Camera.Controls.Add(this.lb_camerapos);
            this.dockPanel_Camera.Controls.Add(this.pb_camera);
            this.dockPanel_Camera.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockPanel_Camera.Name = "dockPanel_Camera";
            this.dockPanel_Camera.Size = new System.Drawing.Size(320, 580);
            resources.ApplyResources(this.dockPanel_Camera, "dockPanel_Camera");
            // 
            // pb_camera
            // 
            this.pb_camera.BackColor = System.Drawing.Color.Black;
            this.pb_camera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pb_camera.Name = "pb_camera";
            this.pb_camera.Size = new System.Drawing.Size(320, 240);
            // 
            // lb_camerapos
            // 
            this.lb_camerapos.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_camerapos.Name = "lb_camerapos";
            this.lb_camerapos.Size = new System.Drawing.Size(320, 20);
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(320, 20);
            // 
            // Dock_SelectLang
            // 
            this.Dock_SelectLang.Controls.Add(this.comboBox2);
            this.Dock_SelectLang.Dock = System.Windows.Forms.DockStyle.Left;
            this.Dock_SelectLang.Name = "Dock_SelectLang";
            this.Dock_SelectLang.Size = new System.Drawing.Size(200, 580);
            resources.ApplyResources(this.Dock_SelectLang, "Dock_SelectLang");
            this.Dock_SelectLang.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // comboBox2
            // 
            this.comboBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Items.AddRange(new object[] {
            "中文",
            "English",
            "українська"});
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.ComboBox2_SelectedIndexChanged);
            // 
            // dockPanel_About
            // 
            this.dockPanel_About.Controls.Add(this.labelAbout);
            this.dockPanel_About.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockPanel_About.Name = "dockPanel_About";
            this.dockPanel_About.Size = new System.Drawing.Size(260, 580);
            resources.ApplyResources(this.dockPanel_About, "dockPanel_About");
            this.dockPanel_About.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.dockPanel_About.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockPanel_About_ClosedPanel);
            // 
            // labelAbout
            // 
            this.labelAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAbout.Name = "labelAbout";
            resources.ApplyResources(this.labelAbout, "labelAbout");
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.pb_radar);
            this.Controls.Add(this.dockPanel_Targets);
            this.Controls.Add(this.dockPanel_OriginalData);
            this.Controls.Add(this.panelContainer2);
            this.Controls.Add(this.dockPanel_RadarAlarmInfo);
            this.Controls.Add(this.dockPanel_About);
            this.Controls.Add(this.Dock_SelectLang);
            this.Controls.Add(this.dockPanel_Camera);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbon);
            this.Name = "Form1";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar1;
            resources.ApplyResources(this, "$this");
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pb_radar_MouseWheel);
            this.dockPanel_Targets.ResumeLayout(false);
            this.panelContainer2.ResumeLayout(false);
            this.dockPanel_RadarAlarmInfo.ResumeLayout(false);
            this.panel_RadarInfo.ResumeLayout(false);
            this.panel_RadarInfo.PerformLayout();
            this.dockPanel_OriginalData.ResumeLayout(false);
            this.dockPanel_Camera.ResumeLayout(false);
            this.Dock_SelectLang.ResumeLayout(false);
            this.dockPanel_About.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.Timer Timer_Connected;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit7;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem BarButtonItem_SetLocalIP;
        private DevExpress.XtraBars.BarButtonItem barButton_Connect;
        private DevExpress.XtraBars.BarButtonItem barButton_SerialConnect;
        private DevExpress.XtraBars.BarButtonItem barButton_Disconnect;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private DevExpress.XtraBars.BarEditItem barEditItem11;
        private DevExpress.XtraBars.BarCheckItem barCheck_elim_t_outZone;
        private DevExpress.XtraBars.BarButtonItem BarButtonItem32;
        private DevExpress.XtraBars.BarButtonItem BarButtonItem_PlayBackCfar;
        private DevExpress.XtraBars.BarCheckItem barCheck_DrawZone;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarButtonItem barButton_ClearZones;
        private DevExpress.XtraBars.BarButtonItem barButtonItem27;
        private DevExpress.XtraBars.BarButtonItem barButtonItem29;
        private DevExpress.XtraBars.BarCheckItem barCheck_ShipMode;
        private DevExpress.XtraBars.BarCheckItem barCheck_PeopleMode;
        private DevExpress.XtraBars.BarButtonItem btn_DetectionMode_Set;
        private DevExpress.XtraBars.BarButtonItem btn_DetectionMode_Debug;
        private DevExpress.XtraBars.BarCheckItem barCheck_AmplifierOnoff;
        private DevExpress.XtraBars.BarButtonItem btn_AmplifierOnoff_Set;
        private DevExpress.XtraBars.BarButtonItem btn_AmplifierOnoff_Read;
        private DevExpress.XtraBars.BarEditItem spe_PTZ_TargetID;
        private DevExpress.XtraBars.BarEditItem spe_PTZ_TargetAngle;
        private DevExpress.XtraBars.BarEditItem spe_PTZ_CameraAngle;
        private DevExpress.XtraBars.BarButtonItem btn_PTZ_Start;
        private DevExpress.XtraBars.BarButtonItem btn_PTZ_Stop;
        private DevExpress.XtraBars.BarEditItem barEditItem_lng;
        private DevExpress.XtraBars.BarEditItem barEditItem_lat;
        private DevExpress.XtraBars.BarEditItem barEditItem_angleN;
        private DevExpress.XtraBars.BarEditItem barEditItem_altitude;
        private DevExpress.XtraBars.BarButtonItem BarButtonItem_SetLngLatAngleN;
        private DevExpress.XtraBars.BarButtonItem BarButtonItem_ReadRadarGPS;
        private DevExpress.XtraBars.BarButtonItem BarButtonItem_PureGPS;
        private DevExpress.XtraBars.BarButtonItem btn_Camera_Connect;
        private DevExpress.XtraBars.BarButtonItem btn_Camera_disconnect;
        private DevExpress.XtraBars.BarButtonItem barButton_C_Up;
        private DevExpress.XtraBars.BarButtonItem barButton_C_Down;
        private DevExpress.XtraBars.BarButtonItem barButton_C_Left;
        private DevExpress.XtraBars.BarButtonItem barButton_C_Right;
        private DevExpress.XtraBars.BarEditItem barEdit_c_panangle;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarEditItem barEdit_c_Titlangle;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarEditItem barEdit_c_zoom;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem barButton_SnapShot;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarCheckItem barCheckAreaTracking;
        private DevExpress.XtraBars.BarCheckItem barCheckReleaseLock;
        private DevExpress.XtraBars.BarButtonItem BarButtonItem_NormalPattern;
        private DevExpress.XtraBars.BarButtonItem BarButtonItem_ProfessionalPattern;
        private DevExpress.XtraBars.BarButtonItem Btn_Lang_Change;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraBars.BarStaticItem barStaticDevice;
        private DevExpress.XtraBars.BarStaticItem stb_RadarVersion;
        private DevExpress.XtraBars.BarStaticItem barStaticReceive;
        private DevExpress.XtraBars.BarStaticItem barStaticInfo;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Radar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Link;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Target;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Play;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Zone;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Zone;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Alarm;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_RadarSet;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Mode;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Amplifier;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_PTZ;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_GPS;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_camera;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Camera;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_camera_control1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Jog;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_PTZ2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_camera_control2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Follow;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_System;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Authority;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Lang;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Help;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private System.Windows.Forms.PictureBox pb_radar;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel_Targets;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn47;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn48;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn49;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn73;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn72;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn50;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn51;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn52;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn53;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn54;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn55;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn56;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn57;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn71;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer2;
        private DevExpress.XtraGrid.GridControl gridControl9;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_ID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_isOpen;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_slipFlag;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_Set;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_Read;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_Delete;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel_RadarAlarmInfo;
        private System.Windows.Forms.Panel panel_RadarInfo;
        private System.Windows.Forms.Label labelCard1;
        private System.Windows.Forms.Label RadarInfo_lb_Enabled_1;
        private System.Windows.Forms.Label RadarInfo_lb_AlarmState_1;
        private System.Windows.Forms.TextBox RadarInfo_tb_1;
        private System.Windows.Forms.Label labelCard2;
        private System.Windows.Forms.Label RadarInfo_lb_Enabled_2;
        private System.Windows.Forms.Label RadarInfo_lb_AlarmState_2;
        private System.Windows.Forms.TextBox RadarInfo_tb_2;
        private System.Windows.Forms.Label labelCard3;
        private System.Windows.Forms.Label RadarInfo_lb_Enabled_3;
        private System.Windows.Forms.Label RadarInfo_lb_AlarmState_3;
        private System.Windows.Forms.TextBox RadarInfo_tb_3;
        private System.Windows.Forms.Label labelCard4;
        private System.Windows.Forms.Label RadarInfo_lb_Enabled_4;
        private System.Windows.Forms.Label RadarInfo_lb_AlarmState_4;
        private System.Windows.Forms.TextBox RadarInfo_tb_4;
        private System.Windows.Forms.Label labelCard5;
        private System.Windows.Forms.Label RadarInfo_lb_Enabled_5;
        private System.Windows.Forms.Label RadarInfo_lb_AlarmState_5;
        private System.Windows.Forms.TextBox RadarInfo_tb_5;
        private System.Windows.Forms.Label labelCard6;
        private System.Windows.Forms.Label RadarInfo_lb_Enabled_6;
        private System.Windows.Forms.Label RadarInfo_lb_AlarmState_6;
        private System.Windows.Forms.TextBox RadarInfo_tb_6;
        private System.Windows.Forms.Label labelCard7;
        private System.Windows.Forms.Label RadarInfo_lb_Enabled_7;
        private System.Windows.Forms.Label RadarInfo_lb_AlarmState_7;
        private System.Windows.Forms.TextBox RadarInfo_tb_7;
        private System.Windows.Forms.Label labelCard8;
        private System.Windows.Forms.Label RadarInfo_lb_Enabled_8;
        private System.Windows.Forms.Label RadarInfo_lb_AlarmState_8;
        private System.Windows.Forms.TextBox RadarInfo_tb_8;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel_OriginalData;
        private System.Windows.Forms.TextBox txb_OriginalData;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel_Camera;
        private System.Windows.Forms.PictureBox pb_camera;
        private System.Windows.Forms.Label lb_camerapos;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraBars.Docking.DockPanel Dock_SelectLang;
        private System.Windows.Forms.ComboBox comboBox2;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel_About;
        private System.Windows.Forms.Label labelAbout;
    }
}
