namespace VellaNia
{
    partial class frmConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSaveImage = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbView = new System.Windows.Forms.PictureBox();
            this.btnStartStop = new System.Windows.Forms.Button();
            this.pnlView = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbImageCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnClear = new System.Windows.Forms.ToolStripStatusLabel();
            this.cbZoomRatio = new System.Windows.Forms.ComboBox();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.btnTrigger = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lbGammaMinMax = new System.Windows.Forms.Label();
            this.lbGainMax = new System.Windows.Forms.Label();
            this.lbExpoMax = new System.Windows.Forms.Label();
            this.tbGamma = new System.Windows.Forms.TextBox();
            this.Gamma = new System.Windows.Forms.Label();
            this.tbBrightness = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbImageFormat = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.tbGain = new System.Windows.Forms.TextBox();
            this.gbROI = new System.Windows.Forms.GroupBox();
            this.btnMaxROI = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSetROI = new System.Windows.Forms.Button();
            this.tbROIHeight = new System.Windows.Forms.TextBox();
            this.tbROIWidth = new System.Windows.Forms.TextBox();
            this.tbROIY = new System.Windows.Forms.TextBox();
            this.tbROIX = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbCamResolution = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbCamID = new System.Windows.Forms.Label();
            this.lbCamType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbWhiteBalance = new System.Windows.Forms.GroupBox();
            this.lbBlue = new System.Windows.Forms.Label();
            this.lbRed = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.trackBlue = new System.Windows.Forms.TrackBar();
            this.trackRed = new System.Windows.Forms.TrackBar();
            this.tbExposure = new System.Windows.Forms.TextBox();
            this.tbTriggerDelay = new System.Windows.Forms.TextBox();
            this.gbCamInfo = new System.Windows.Forms.GroupBox();
            this.btnSetTriggerDelay = new System.Windows.Forms.Button();
            this.gbTrigger = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnDelRectify = new System.Windows.Forms.Button();
            this.btnRectify = new System.Windows.Forms.Button();
            this.chkRaw12 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).BeginInit();
            this.pnlView.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gbROI.SuspendLayout();
            this.gbWhiteBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackRed)).BeginInit();
            this.gbCamInfo.SuspendLayout();
            this.gbTrigger.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveImage.Location = new System.Drawing.Point(218, 685);
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(69, 32);
            this.btnSaveImage.TabIndex = 28;
            this.btnSaveImage.Text = "保存图片";
            this.btnSaveImage.UseVisualStyleBackColor = true;
            this.btnSaveImage.Click += new System.EventHandler(this.btnSaveImage_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(112, 685);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 32);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbView
            // 
            this.pbView.BackColor = System.Drawing.Color.White;
            this.pbView.Location = new System.Drawing.Point(0, 39);
            this.pbView.Name = "pbView";
            this.pbView.Size = new System.Drawing.Size(882, 871);
            this.pbView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbView.TabIndex = 0;
            this.pbView.TabStop = false;
            // 
            // btnStartStop
            // 
            this.btnStartStop.Location = new System.Drawing.Point(12, 7);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Size = new System.Drawing.Size(278, 22);
            this.btnStartStop.TabIndex = 27;
            this.btnStartStop.Text = "打开连续取图";
            this.btnStartStop.UseVisualStyleBackColor = true;
            this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
            // 
            // pnlView
            // 
            this.pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlView.AutoScroll = true;
            this.pnlView.Controls.Add(this.statusStrip1);
            this.pnlView.Controls.Add(this.pbView);
            this.pnlView.Location = new System.Drawing.Point(296, 12);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(700, 711);
            this.pnlView.TabIndex = 22;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lbImageCount,
            this.btnClear});
            this.statusStrip1.Location = new System.Drawing.Point(0, 910);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(882, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(92, 17);
            this.toolStripStatusLabel1.Text = "接收图像数量：";
            // 
            // lbImageCount
            // 
            this.lbImageCount.Name = "lbImageCount";
            this.lbImageCount.Size = new System.Drawing.Size(15, 17);
            this.lbImageCount.Text = "0";
            // 
            // btnClear
            // 
            this.btnClear.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.btnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(32, 17);
            this.btnClear.Text = "清除";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cbZoomRatio
            // 
            this.cbZoomRatio.FormattingEnabled = true;
            this.cbZoomRatio.Location = new System.Drawing.Point(296, -14);
            this.cbZoomRatio.Name = "cbZoomRatio";
            this.cbZoomRatio.Size = new System.Drawing.Size(104, 20);
            this.cbZoomRatio.TabIndex = 31;
            this.cbZoomRatio.SelectedIndexChanged += new System.EventHandler(this.cbZoomRatio_SelectedIndexChanged);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 50;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // btnTrigger
            // 
            this.btnTrigger.Location = new System.Drawing.Point(12, 32);
            this.btnTrigger.Name = "btnTrigger";
            this.btnTrigger.Size = new System.Drawing.Size(277, 23);
            this.btnTrigger.TabIndex = 12;
            this.btnTrigger.Text = "单 次 触 发";
            this.btnTrigger.UseVisualStyleBackColor = true;
            this.btnTrigger.Click += new System.EventHandler(this.btnTrigger_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(12, 685);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(69, 32);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "确  定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbGammaMinMax
            // 
            this.lbGammaMinMax.AutoSize = true;
            this.lbGammaMinMax.Location = new System.Drawing.Point(162, 150);
            this.lbGammaMinMax.Name = "lbGammaMinMax";
            this.lbGammaMinMax.Size = new System.Drawing.Size(41, 12);
            this.lbGammaMinMax.TabIndex = 42;
            this.lbGammaMinMax.Text = "MinMAX";
            // 
            // lbGainMax
            // 
            this.lbGainMax.AutoSize = true;
            this.lbGainMax.Location = new System.Drawing.Point(162, 104);
            this.lbGainMax.Name = "lbGainMax";
            this.lbGainMax.Size = new System.Drawing.Size(23, 12);
            this.lbGainMax.TabIndex = 40;
            this.lbGainMax.Text = "MAX";
            // 
            // lbExpoMax
            // 
            this.lbExpoMax.AutoSize = true;
            this.lbExpoMax.Location = new System.Drawing.Point(162, 81);
            this.lbExpoMax.Name = "lbExpoMax";
            this.lbExpoMax.Size = new System.Drawing.Size(23, 12);
            this.lbExpoMax.TabIndex = 39;
            this.lbExpoMax.Text = "MAX";
            // 
            // tbGamma
            // 
            this.tbGamma.Location = new System.Drawing.Point(80, 147);
            this.tbGamma.Name = "tbGamma";
            this.tbGamma.Size = new System.Drawing.Size(76, 21);
            this.tbGamma.TabIndex = 38;
            // 
            // Gamma
            // 
            this.Gamma.AutoSize = true;
            this.Gamma.Location = new System.Drawing.Point(6, 150);
            this.Gamma.Name = "Gamma";
            this.Gamma.Size = new System.Drawing.Size(41, 12);
            this.Gamma.TabIndex = 37;
            this.Gamma.Text = "Gamma:";
            // 
            // tbBrightness
            // 
            this.tbBrightness.Location = new System.Drawing.Point(80, 124);
            this.tbBrightness.Name = "tbBrightness";
            this.tbBrightness.Size = new System.Drawing.Size(76, 21);
            this.tbBrightness.TabIndex = 36;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 127);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 35;
            this.label7.Text = "亮度:";
            // 
            // cbImageFormat
            // 
            this.cbImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImageFormat.FormattingEnabled = true;
            this.cbImageFormat.Location = new System.Drawing.Point(77, 70);
            this.cbImageFormat.Name = "cbImageFormat";
            this.cbImageFormat.Size = new System.Drawing.Size(141, 20);
            this.cbImageFormat.TabIndex = 1;
            this.cbImageFormat.SelectedIndexChanged += new System.EventHandler(this.cbImageFormat_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 34;
            this.label6.Text = "图像格式:";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(80, 174);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(76, 21);
            this.btnSet.TabIndex = 29;
            this.btnSet.Text = "设 置";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // tbGain
            // 
            this.tbGain.Location = new System.Drawing.Point(80, 101);
            this.tbGain.Name = "tbGain";
            this.tbGain.Size = new System.Drawing.Size(76, 21);
            this.tbGain.TabIndex = 9;
            // 
            // gbROI
            // 
            this.gbROI.Controls.Add(this.btnMaxROI);
            this.gbROI.Controls.Add(this.label12);
            this.gbROI.Controls.Add(this.label11);
            this.gbROI.Controls.Add(this.label10);
            this.gbROI.Controls.Add(this.label8);
            this.gbROI.Controls.Add(this.btnSetROI);
            this.gbROI.Controls.Add(this.tbROIHeight);
            this.gbROI.Controls.Add(this.tbROIWidth);
            this.gbROI.Controls.Add(this.tbROIY);
            this.gbROI.Controls.Add(this.tbROIX);
            this.gbROI.Controls.Add(this.label3);
            this.gbROI.Controls.Add(this.lbCamResolution);
            this.gbROI.Location = new System.Drawing.Point(12, 480);
            this.gbROI.Name = "gbROI";
            this.gbROI.Size = new System.Drawing.Size(275, 144);
            this.gbROI.TabIndex = 58;
            this.gbROI.TabStop = false;
            this.gbROI.Text = "ROI";
            // 
            // btnMaxROI
            // 
            this.btnMaxROI.Location = new System.Drawing.Point(34, 105);
            this.btnMaxROI.Name = "btnMaxROI";
            this.btnMaxROI.Size = new System.Drawing.Size(76, 21);
            this.btnMaxROI.TabIndex = 51;
            this.btnMaxROI.Text = "最大化";
            this.btnMaxROI.UseVisualStyleBackColor = true;
            this.btnMaxROI.Click += new System.EventHandler(this.btnMaxROI_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(134, 81);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 50;
            this.label12.Text = "高度:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(134, 54);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 49;
            this.label11.Text = "宽度:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 81);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 48;
            this.label10.Text = "Y:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 47;
            this.label8.Text = "X:";
            // 
            // btnSetROI
            // 
            this.btnSetROI.Location = new System.Drawing.Point(181, 105);
            this.btnSetROI.Name = "btnSetROI";
            this.btnSetROI.Size = new System.Drawing.Size(76, 21);
            this.btnSetROI.TabIndex = 43;
            this.btnSetROI.Text = "设 置";
            this.btnSetROI.UseVisualStyleBackColor = true;
            this.btnSetROI.Click += new System.EventHandler(this.btnSetROI_Click);
            // 
            // tbROIHeight
            // 
            this.tbROIHeight.Location = new System.Drawing.Point(181, 78);
            this.tbROIHeight.Name = "tbROIHeight";
            this.tbROIHeight.ReadOnly = true;
            this.tbROIHeight.Size = new System.Drawing.Size(76, 21);
            this.tbROIHeight.TabIndex = 46;
            // 
            // tbROIWidth
            // 
            this.tbROIWidth.Location = new System.Drawing.Point(181, 51);
            this.tbROIWidth.Name = "tbROIWidth";
            this.tbROIWidth.ReadOnly = true;
            this.tbROIWidth.Size = new System.Drawing.Size(76, 21);
            this.tbROIWidth.TabIndex = 45;
            // 
            // tbROIY
            // 
            this.tbROIY.Location = new System.Drawing.Point(34, 78);
            this.tbROIY.Name = "tbROIY";
            this.tbROIY.ReadOnly = true;
            this.tbROIY.Size = new System.Drawing.Size(76, 21);
            this.tbROIY.TabIndex = 44;
            // 
            // tbROIX
            // 
            this.tbROIX.Location = new System.Drawing.Point(34, 51);
            this.tbROIX.Name = "tbROIX";
            this.tbROIX.ReadOnly = true;
            this.tbROIX.Size = new System.Drawing.Size(76, 21);
            this.tbROIX.TabIndex = 43;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "最大分辨率:";
            // 
            // lbCamResolution
            // 
            this.lbCamResolution.AutoSize = true;
            this.lbCamResolution.Location = new System.Drawing.Point(84, 26);
            this.lbCamResolution.Name = "lbCamResolution";
            this.lbCamResolution.Size = new System.Drawing.Size(35, 12);
            this.lbCamResolution.TabIndex = 6;
            this.lbCamResolution.Text = "0 X 0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "增益:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "曝光:";
            // 
            // lbCamID
            // 
            this.lbCamID.AutoSize = true;
            this.lbCamID.Location = new System.Drawing.Point(81, 52);
            this.lbCamID.Name = "lbCamID";
            this.lbCamID.Size = new System.Drawing.Size(53, 12);
            this.lbCamID.TabIndex = 5;
            this.lbCamID.Text = "相机型号";
            // 
            // lbCamType
            // 
            this.lbCamType.AutoSize = true;
            this.lbCamType.Location = new System.Drawing.Point(81, 27);
            this.lbCamType.Name = "lbCamType";
            this.lbCamType.Size = new System.Drawing.Size(23, 12);
            this.lbCamType.TabIndex = 4;
            this.lbCamType.Text = "aaa";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ID:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "相机型号:";
            // 
            // gbWhiteBalance
            // 
            this.gbWhiteBalance.Controls.Add(this.lbBlue);
            this.gbWhiteBalance.Controls.Add(this.lbRed);
            this.gbWhiteBalance.Controls.Add(this.label14);
            this.gbWhiteBalance.Controls.Add(this.label13);
            this.gbWhiteBalance.Controls.Add(this.trackBlue);
            this.gbWhiteBalance.Controls.Add(this.trackRed);
            this.gbWhiteBalance.Location = new System.Drawing.Point(12, 369);
            this.gbWhiteBalance.Name = "gbWhiteBalance";
            this.gbWhiteBalance.Size = new System.Drawing.Size(275, 103);
            this.gbWhiteBalance.TabIndex = 60;
            this.gbWhiteBalance.TabStop = false;
            this.gbWhiteBalance.Text = "白平衡";
            // 
            // lbBlue
            // 
            this.lbBlue.AutoSize = true;
            this.lbBlue.Location = new System.Drawing.Point(246, 70);
            this.lbBlue.Name = "lbBlue";
            this.lbBlue.Size = new System.Drawing.Size(11, 12);
            this.lbBlue.TabIndex = 5;
            this.lbBlue.Text = "0";
            // 
            // lbRed
            // 
            this.lbRed.AutoSize = true;
            this.lbRed.Location = new System.Drawing.Point(246, 33);
            this.lbRed.Name = "lbRed";
            this.lbRed.Size = new System.Drawing.Size(11, 12);
            this.lbRed.TabIndex = 2;
            this.lbRed.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 65);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 12);
            this.label14.TabIndex = 4;
            this.label14.Text = "蓝色:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 29);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "红色:";
            // 
            // trackBlue
            // 
            this.trackBlue.AutoSize = false;
            this.trackBlue.Location = new System.Drawing.Point(47, 65);
            this.trackBlue.Maximum = 100;
            this.trackBlue.Name = "trackBlue";
            this.trackBlue.Size = new System.Drawing.Size(196, 34);
            this.trackBlue.TabIndex = 3;
            this.trackBlue.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBlue.Scroll += new System.EventHandler(this.trackBlue_Scroll);
            // 
            // trackRed
            // 
            this.trackRed.AutoSize = false;
            this.trackRed.Location = new System.Drawing.Point(47, 29);
            this.trackRed.Maximum = 100;
            this.trackRed.Name = "trackRed";
            this.trackRed.Size = new System.Drawing.Size(196, 30);
            this.trackRed.TabIndex = 2;
            this.trackRed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackRed.Scroll += new System.EventHandler(this.trackRed_Scroll);
            // 
            // tbExposure
            // 
            this.tbExposure.Location = new System.Drawing.Point(80, 78);
            this.tbExposure.Name = "tbExposure";
            this.tbExposure.Size = new System.Drawing.Size(76, 21);
            this.tbExposure.TabIndex = 1;
            // 
            // tbTriggerDelay
            // 
            this.tbTriggerDelay.Location = new System.Drawing.Point(66, 20);
            this.tbTriggerDelay.Name = "tbTriggerDelay";
            this.tbTriggerDelay.Size = new System.Drawing.Size(44, 21);
            this.tbTriggerDelay.TabIndex = 5;
            this.tbTriggerDelay.Text = "0";
            // 
            // gbCamInfo
            // 
            this.gbCamInfo.Controls.Add(this.lbGammaMinMax);
            this.gbCamInfo.Controls.Add(this.lbGainMax);
            this.gbCamInfo.Controls.Add(this.lbExpoMax);
            this.gbCamInfo.Controls.Add(this.tbGamma);
            this.gbCamInfo.Controls.Add(this.Gamma);
            this.gbCamInfo.Controls.Add(this.tbBrightness);
            this.gbCamInfo.Controls.Add(this.label7);
            this.gbCamInfo.Controls.Add(this.btnSet);
            this.gbCamInfo.Controls.Add(this.tbGain);
            this.gbCamInfo.Controls.Add(this.tbExposure);
            this.gbCamInfo.Controls.Add(this.label5);
            this.gbCamInfo.Controls.Add(this.label4);
            this.gbCamInfo.Controls.Add(this.lbCamID);
            this.gbCamInfo.Controls.Add(this.lbCamType);
            this.gbCamInfo.Controls.Add(this.label2);
            this.gbCamInfo.Controls.Add(this.label1);
            this.gbCamInfo.Location = new System.Drawing.Point(12, 161);
            this.gbCamInfo.Name = "gbCamInfo";
            this.gbCamInfo.Size = new System.Drawing.Size(275, 200);
            this.gbCamInfo.TabIndex = 57;
            this.gbCamInfo.TabStop = false;
            this.gbCamInfo.Text = "相机参数";
            // 
            // btnSetTriggerDelay
            // 
            this.btnSetTriggerDelay.Location = new System.Drawing.Point(146, 20);
            this.btnSetTriggerDelay.Name = "btnSetTriggerDelay";
            this.btnSetTriggerDelay.Size = new System.Drawing.Size(60, 21);
            this.btnSetTriggerDelay.TabIndex = 34;
            this.btnSetTriggerDelay.Text = "设 置";
            this.btnSetTriggerDelay.UseVisualStyleBackColor = true;
            this.btnSetTriggerDelay.Click += new System.EventHandler(this.btnSetTriggerDelay_Click);
            // 
            // gbTrigger
            // 
            this.gbTrigger.Controls.Add(this.btnSetTriggerDelay);
            this.gbTrigger.Controls.Add(this.label9);
            this.gbTrigger.Controls.Add(this.tbTriggerDelay);
            this.gbTrigger.Location = new System.Drawing.Point(12, 103);
            this.gbTrigger.Name = "gbTrigger";
            this.gbTrigger.Size = new System.Drawing.Size(275, 52);
            this.gbTrigger.TabIndex = 59;
            this.gbTrigger.TabStop = false;
            this.gbTrigger.Text = "触发模式";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "延迟(ms)";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(112, 685);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 32);
            this.button1.TabIndex = 24;
            this.button1.Text = "取  消";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Location = new System.Drawing.Point(218, 685);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(69, 32);
            this.button2.TabIndex = 28;
            this.button2.Text = "保存图片";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnSaveImage_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnDelRectify);
            this.groupBox6.Controls.Add(this.btnRectify);
            this.groupBox6.Location = new System.Drawing.Point(12, 632);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(275, 52);
            this.groupBox6.TabIndex = 61;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "畸变纠正";
            // 
            // btnDelRectify
            // 
            this.btnDelRectify.Enabled = false;
            this.btnDelRectify.Location = new System.Drawing.Point(143, 19);
            this.btnDelRectify.Name = "btnDelRectify";
            this.btnDelRectify.Size = new System.Drawing.Size(83, 23);
            this.btnDelRectify.TabIndex = 7;
            this.btnDelRectify.Text = "删  除";
            this.btnDelRectify.UseVisualStyleBackColor = true;
            this.btnDelRectify.Click += new System.EventHandler(this.btnDelRectify_Click);
            // 
            // btnRectify
            // 
            this.btnRectify.Location = new System.Drawing.Point(21, 19);
            this.btnRectify.Name = "btnRectify";
            this.btnRectify.Size = new System.Drawing.Size(83, 23);
            this.btnRectify.TabIndex = 6;
            this.btnRectify.Text = "设  置";
            this.btnRectify.UseVisualStyleBackColor = true;
            this.btnRectify.Click += new System.EventHandler(this.btnRectify_Click);
            // 
            // chkRaw12
            // 
            this.chkRaw12.AutoSize = true;
            this.chkRaw12.Location = new System.Drawing.Point(224, 74);
            this.chkRaw12.Name = "chkRaw12";
            this.chkRaw12.Size = new System.Drawing.Size(54, 16);
            this.chkRaw12.TabIndex = 2;
            this.chkRaw12.Text = "RAW12";
            this.chkRaw12.UseVisualStyleBackColor = true;
            // 
            // frmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.chkRaw12);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.gbROI);
            this.Controls.Add(this.gbWhiteBalance);
            this.Controls.Add(this.gbCamInfo);
            this.Controls.Add(this.gbTrigger);
            this.Controls.Add(this.cbZoomRatio);
            this.Controls.Add(this.btnTrigger);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnSaveImage);
            this.Controls.Add(this.cbImageFormat);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnStartStop);
            this.Controls.Add(this.pnlView);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmConfig";
            this.Text = "frmConfig";
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).EndInit();
            this.pnlView.ResumeLayout(false);
            this.pnlView.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbROI.ResumeLayout(false);
            this.gbROI.PerformLayout();
            this.gbWhiteBalance.ResumeLayout(false);
            this.gbWhiteBalance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackRed)).EndInit();
            this.gbCamInfo.ResumeLayout(false);
            this.gbCamInfo.PerformLayout();
            this.gbTrigger.ResumeLayout(false);
            this.gbTrigger.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnSaveImage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pbView;
        private System.Windows.Forms.Button btnStartStop;
        private System.Windows.Forms.Panel pnlView;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbImageCount;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel btnClear;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Button btnTrigger;
        private System.Windows.Forms.ComboBox cbZoomRatio;
        private System.Windows.Forms.Label lbGammaMinMax;
        private System.Windows.Forms.Label lbGainMax;
        private System.Windows.Forms.Label lbExpoMax;
        private System.Windows.Forms.TextBox tbGamma;
        private System.Windows.Forms.Label Gamma;
        private System.Windows.Forms.TextBox tbBrightness;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbImageFormat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.TextBox tbGain;
        private System.Windows.Forms.GroupBox gbROI;
        private System.Windows.Forms.Button btnMaxROI;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSetROI;
        private System.Windows.Forms.TextBox tbROIHeight;
        private System.Windows.Forms.TextBox tbROIWidth;
        private System.Windows.Forms.TextBox tbROIY;
        private System.Windows.Forms.TextBox tbROIX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbCamResolution;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbCamID;
        private System.Windows.Forms.Label lbCamType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbWhiteBalance;
        private System.Windows.Forms.Label lbBlue;
        private System.Windows.Forms.Label lbRed;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TrackBar trackBlue;
        private System.Windows.Forms.TrackBar trackRed;
        private System.Windows.Forms.TextBox tbExposure;
        private System.Windows.Forms.TextBox tbTriggerDelay;
        private System.Windows.Forms.GroupBox gbCamInfo;
        private System.Windows.Forms.Button btnSetTriggerDelay;
        private System.Windows.Forms.GroupBox gbTrigger;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button btnDelRectify;
        private System.Windows.Forms.Button btnRectify;
        private System.Windows.Forms.CheckBox chkRaw12;
    }
}
