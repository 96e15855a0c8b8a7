/*
 * Runs a camera settings dialog that shows single or continuous frames from a Camera and writes
 * exposure, gain, gamma, brightness, trigger delay, pixel format, white balance, ROI and
 * rectification settings back to it. Frames arrive through the camera's ImageReadyEventHandler,
 * are cloned into m_pcBmp under _lckBmp, and are drawn by PbView_Paint, which timerRefresh
 * triggers every 50 ms while continuous capture runs. 16-bit gray frames are converted to an 8-bit
 * indexed gray bitmap before they are drawn or saved. Each parameter setter raises
 * CameraParameterChangedEventHandler, which the form subscribes to itself so pbView is resized to
 * the current ROI times the zoom ratio. btnCancel_Click reloads the parameters read at
 * construction.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


namespace VellaNia
{
    internal partial class frmConfig : Form 
    {
        /// <summary>
        /// Latest frame, owned by this form; the frame handler replaces and disposes it under
        /// _lckBmp, and btnTrigger_Click fills it directly.
        /// </summary>
        Bitmap m_pcBmp = null;

        /// <summary>
        /// Frames received since the count was last cleared; every increment and reset runs on the
        /// UI thread.
        /// </summary>
        private int _nImageCount = 0;

        /// <summary>
        /// Set only by the public constructor; the designer constructor leaves it null.
        /// </summary>
        private Camera _camera = null;


        /// <summary>
        /// Camera parameters as they were when the dialog was built, restored by btnCancel_Click.
        /// </summary>
        private CameraParameter _lastParm;


        /// <summary>
        /// Guards m_pcBmp and m_pcBmp8, because frame events may arrive off the UI thread (the
        /// handler marshals its label update with BeginInvoke) while painting and saving run on it.
        /// </summary>
        private readonly object _lckBmp = new object();
        /// <summary>
        /// Reusable 8-bit gray copy of a 16-bit frame for display; rebuilt only when the frame size
        /// changes.
        /// </summary>
        Bitmap m_pcBmp8 = null;

        /// <summary>
        /// Designer only, DO NOT use it in code.
        /// </summary>
        internal frmConfig()
        {
            // This call is required by the Windows Form Designer. 
            InitializeComponent();
        }

        public frmConfig(Camera camera)
        {
            InitializeComponent();

            // The paint handler is attached here rather than in the designer, so the designer-only
            // constructor never draws camera frames.
            this.pbView.Paint += new System.Windows.Forms.PaintEventHandler(this.PbView_Paint);
            // The form listens to its own parameter-change event, so every setter below also
            // resizes the preview to the camera's current ROI.
            this.CameraParameterChangedEventHandler += new EventHandler(this.plCamParam_CameraParameterChangedEventHandler);

            _camera = camera;

            _camera.ImageReadyEventHandler += new EventHandler<ImageReadyEventArgs>(
                _camera_ImageReadyEventHandler);

            pbView.SizeMode = PictureBoxSizeMode.Zoom;
            pnlView.AutoScroll = true;
            // Zoom factors from 0.1 to 1.0; the selection drives cbZoomRatio_SelectedIndexChanged,
            // which scales pbView from _sizeInitial.
            cbZoomRatio.DataSource = new float[]
            {
                0.1f,0.2f,0.3f,0.4f,0.5f,
                0.6f,0.7f,0.8f,0.9f,1.0f
            };
            // Selecting the last entry (1.0) fires SelectedIndexChanged while _sizeInitial is
            // still 0 x 0, so pbView is 0 x 0 until OnShown sets the real ROI size.
            cbZoomRatio.SelectedIndex =cbZoomRatio.Items.Count - 1;
            cbZoomRatio.DropDownStyle = ComboBoxStyle.DropDownList;

            // Captured before any edit in this dialog so that Cancel can restore it.
            camera.GetParameter(out _lastParm);

            // Rectification state is kept per camera serial number parsed as an int, so a
            // non-numeric serial throws here. Exactly one of the two buttons ends up enabled,
            // depending on whether a rectify string is stored.
            if (Rectifty.Rectify.getInstance(int.Parse(_camera.SerialNumber)).HaveRectifyString)
            {
                btnRectify.Enabled = false;
                btnDelRectify.Enabled = true;
            }
            else
            {
                btnRectify.Enabled = true;
                btnDelRectify.Enabled = false;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Places the zoom combo over the top-left corner of the preview panel and in front of
            // it.
            cbZoomRatio.Location = pnlView.Location;
            cbZoomRatio.BringToFront();

            this.Text = _camera == null ? "相机为空" : _camera.SerialNumber;

            // With a closed or missing camera UpdateParams is not called, so the fields keep their
            // designer values.
            if ((_camera != null) && (_camera.IsOpen))
            {
                Rectangle rect;
                _camera.GetROI(out rect);
                // The ROI size becomes the zoom 1.0 base; the zoom and parameter-change handlers
                // multiply _sizeInitial by the chosen ratio.
                pbView.Size = rect.Size;
                _sizeInitial = rect.Size;
                UpdateParams();
            }
        }


        /// <summary>
        /// Stores a clone of e.Bmp rather than the event's bitmap itself, so m_pcBmp is owned and
        /// disposed by this form alone.
        /// </summary>
        private void _camera_ImageReadyEventHandler(object sender, ImageReadyEventArgs e)
        {
            lock (_lckBmp)
            {
                // The previous frame is disposed under the same lock PbView_Paint holds, so
                // painting never draws a disposed bitmap.
                if (m_pcBmp != null)
                    m_pcBmp.Dispose();
                m_pcBmp = e.Bmp.Clone() as System.Drawing.Bitmap;
            }

            // BeginInvoke needs a window handle, so before one exists the count update is skipped;
            // the frame is still stored.
            if (this.IsHandleCreated == false)
                return;

            // The increment runs inside the marshalled call, so it and the resets in
            // btnClear_Click happen on one thread.
            this.BeginInvoke(new Action(() =>
            {
                lbImageCount.Text = (++_nImageCount).ToString();
            }));
        }

        /// <summary>
        /// Draws the latest frame stretched over pbView's whole area; since pbView.Size is the ROI
        /// size times the zoom ratio, this is where the zoom takes effect. Any exception is shown
        /// in a message box instead of leaving the paint event.
        /// </summary>
        private void PbView_Paint(object sender, PaintEventArgs e)
        {
            try
            {

           
            lock (_lckBmp)
            {
                if (m_pcBmp != null)
                {
                    // A 16-bit gray frame is converted to an 8-bit indexed copy first, and that
                    // copy is what gets drawn.
                    if (m_pcBmp.PixelFormat == PixelFormat.Format16bppGrayScale)
                    {
                        if (m_pcBmp8 != null)
                        {
                            if (m_pcBmp8.Width != m_pcBmp.Width ||
                                m_pcBmp8.Height != m_pcBmp.Height)
                            {
                                m_pcBmp8.Dispose();
                                m_pcBmp8 = null;
                            }
                        }

                        if (m_pcBmp8 == null)
                        {
                            // Entry i of the palette is set to gray level i (0 to 255) so pixel
                            // values show as intensities; Palette returns a copy, so the edited
                            // copy must be assigned back.
                            m_pcBmp8 = new Bitmap(m_pcBmp.Width, m_pcBmp.Height, PixelFormat.Format8bppIndexed);
                            ColorPalette pal = m_pcBmp8.Palette;
                            for (int i = 0; i < pal.Entries.Length; i++)
                            {
                                pal.Entries[i] = Color.FromArgb(i, i, i);
                            }
                            m_pcBmp8.Palette = pal;
                        }
                        // Both bitmaps are locked so the converter can work on raw Scan0 pointers
                        // with each bitmap's own stride; both are unlocked again before the 8-bit
                        // copy is drawn.
                        BitmapData cData8 = m_pcBmp8.LockBits(new Rectangle(0, 0, m_pcBmp8.Width, m_pcBmp8.Height), ImageLockMode.ReadWrite, m_pcBmp8.PixelFormat);

                        BitmapData cData16 = m_pcBmp.LockBits(new Rectangle(0, 0, m_pcBmp.Width, m_pcBmp.Height), ImageLockMode.ReadWrite, m_pcBmp.PixelFormat);
                        // The RAW12 box picks the converter used for the 16-bit samples,
                        // Gray12_To_Gray8 when checked and Gray16_To_Gray8 otherwise; saving makes
                        // the same choice.
                        if (chkRaw12.Checked)
                        {
                            PictureFormatTransformCaller.PictureFormatTransform.Instance.Gray12_To_Gray8(cData16.Scan0, cData8.Scan0, cData16.Stride, cData8.Stride, cData16.Width, cData16.Height);
                        }
                        else
                        {
                            PictureFormatTransformCaller.PictureFormatTransform.Instance.Gray16_To_Gray8(cData16.Scan0, cData8.Scan0, cData16.Stride, cData8.Stride, cData16.Width, cData16.Height);
                        }
                        m_pcBmp8.UnlockBits(cData8);
                        m_pcBmp.UnlockBits(cData16);

                        // Source is the whole bitmap and destination is pbView's size: a 1000 x
                        // 800 ROI at zoom 0.5 gives a 500 x 400 pbView, and the frame is scaled to
                        // that.
                        e.Graphics.DrawImage(m_pcBmp8, new Rectangle(Point.Empty,pbView.Size), new Rectangle(Point.Empty, m_pcBmp8.Size), GraphicsUnit.Pixel);

                    }
                    else
                    {
                        e.Graphics.DrawImage(m_pcBmp, new Rectangle(Point.Empty, pbView.Size), new Rectangle(Point.Empty, m_pcBmp.Size), GraphicsUnit.Pixel);
                    }
                }
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Grabs one frame with FetchImage, and only while continuous capture is off; the lock
        /// keeps the frame handler and painting away from m_pcBmp while it is replaced.
        /// </summary>
        private void btnTrigger_Click(object sender, EventArgs e)
        {
            lock(_lckBmp)
            {
                if (_camera.IsGrabbingImage == false)
                {
                    if (!_camera.FetchImage(ref m_pcBmp, 2000))
                    {
                        MessageBox.Show(_camera.LastError);
                        return;
                    }
                    // Invalidate only queues a repaint, which runs after this handler returns and
                    // the lock is released.
                    pbView.Invalidate();
                    ++_nImageCount;
                    // Updated directly, because a click handler already runs on the UI thread.
                    lbImageCount.Text = _nImageCount.ToString();
                }
            }
        }

        /// <summary>
        /// Capture and the timer are stopped and the frame handler detached, so no repaint or frame
        /// handling runs against a closed form and the camera does not keep it alive.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if(_camera.IsGrabbingImage)
            {
                _camera.StopVideoCapture();
                btnStartStop.Text = "打开连续取图";
            }
            timerRefresh.Stop();
            _camera.ImageReadyEventHandler -= _camera_ImageReadyEventHandler;
        }

        /// <summary>
        /// The button's caption doubles as the capture state, with the designer caption meaning
        /// stopped; any change to that text has to be made everywhere it is set or compared,
        /// OnClosed included.
        /// </summary>
        private void btnStartStop_Click(object sender, EventArgs e)
        {
            if (btnStartStop.Text == "打开连续取图")
            {
                // On failure the caption and timer stay as they were, so they keep matching the
                // camera's state.
                if (!_camera.StartVideoCapture())
                {
                    MessageBox.Show(_camera.LastError);
                    return;
                }
                btnStartStop.Text = "关闭连续取图";
                // The timer only drives repaints; the frames themselves come through the
                // ImageReady event.
                timerRefresh.Start();
            }
            else
            {
                if (!_camera.StopVideoCapture())
                {
                    MessageBox.Show(_camera.LastError);
                    return;
                }
                btnStartStop.Text = "打开连续取图";
                timerRefresh.Stop();

            }

        }

        /// <summary>
        /// Resets the received-frame count and its label to zero.
        /// </summary>
        private void btnClearImageCount_ButtonClick(object sender, EventArgs e)
        {
            _nImageCount = 0;
            lbImageCount.Text = "0";
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            _nImageCount = 0;
            lbImageCount.Text = "0";
        }

        /// <summary>
        /// Each 50 ms tick repaints whatever frame is newest at that moment, and only while the
        /// form is visible and has a handle.
        /// </summary>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            if (this.Visible && this.IsHandleCreated)
                pbView.Invalidate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
               
        }

        /// <summary>
        /// Reloads the parameters captured in the constructor; the button's DialogResult of Cancel
        /// then closes the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _camera.LoadParameter(_lastParm);
        }

        /// <summary>
        /// Saves the latest frame as a BMP from a clone taken under the lock, so new frames can
        /// replace m_pcBmp while the file dialog is open. A 16-bit gray frame is saved as 8-bit
        /// indexed gray, converted the same way as for display; other formats are saved unchanged.
        /// </summary>
        private void btnSaveImage_Click(object sender, EventArgs e)
        {
            try
            {
            if (m_pcBmp != null)
            {
                // The format is read under the lock, since a frame may replace and dispose the
                // bitmap meanwhile.
                PixelFormat format;
                lock (_lckBmp) format = m_pcBmp.PixelFormat;
                if (format == PixelFormat.Format16bppGrayScale)
                {
                    Bitmap cBmp = null;
                    lock (_lckBmp)
                    {
                        // The using below disposes the clone on every path, a cancelled dialog
                        // included.
                        cBmp = m_pcBmp.Clone() as Bitmap;
                    }
                    using (cBmp)
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        sfd.Filter = "*.bmp|*.bmp";
                        // The 8-bit bitmap is built only after a file name is confirmed, so a
                        // cancelled dialog creates nothing.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        using (Bitmap _Bmp = new Bitmap(cBmp.Width, cBmp.Height, PixelFormat.Format8bppIndexed))
                        {
                            // Same gray ramp as the display copy, so the saved file looks like the
                            // preview.
                            ColorPalette pal = _Bmp.Palette;
                            for (int i = 0; i < pal.Entries.Length; i++)
                            {
                                pal.Entries[i] = Color.FromArgb(i, i, i);
                            }
                            _Bmp.Palette = pal;

                            BitmapData ColorBmpData = _Bmp.LockBits(new Rectangle(0, 0, _Bmp.Width, _Bmp.Height), ImageLockMode.ReadWrite, _Bmp.PixelFormat);

                            BitmapData bmpData = cBmp.LockBits(new Rectangle(0, 0, cBmp.Width, cBmp.Height), ImageLockMode.ReadWrite, cBmp.PixelFormat);
                            if (chkRaw12.Checked)
                            {
                                PictureFormatTransformCaller.PictureFormatTransform.Instance.Gray12_To_Gray8(bmpData.Scan0, ColorBmpData.Scan0, bmpData.Stride, ColorBmpData.Stride, bmpData.Width, bmpData.Height);
                            }
                            else
                            {
                                PictureFormatTransformCaller.PictureFormatTransform.Instance.Gray16_To_Gray8(bmpData.Scan0, ColorBmpData.Scan0, bmpData.Stride, ColorBmpData.Stride, bmpData.Width, bmpData.Height);
                            }
                            _Bmp.UnlockBits(ColorBmpData);
                            cBmp.UnlockBits(bmpData);
                            
                            // Only the 8-bit data is written; the 16-bit samples are not kept in
                            // the file.
                            _Bmp.Save(sfd.FileName, ImageFormat.Bmp);
                        }
                    }
                }
                else
                {
                    Bitmap cBmp = null;
                    lock (_lckBmp)
                    {
                        cBmp = m_pcBmp.Clone() as Bitmap;
                    }
                    using (cBmp)
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        sfd.Filter = "*.bmp|*.bmp";
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            cBmp.Save(sfd.FileName, ImageFormat.Bmp);
                        }
                    }
                }
            }
            else
                MessageBox.Show("没有采集到最新的图片！");
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
    }

        

        #region Camera Parameters

        /// <summary>
        /// Preview size at zoom 1.0, which is the current ROI size; 0 x 0 until OnShown or a
        /// parameter change sets it.
        /// </summary>
        private Size _sizeInitial = new Size();
        /// <summary>
        /// Sizes truncate toward zero: a 1280 x 1024 base at ratio 0.3 gives 384 x 307.
        /// </summary>
        private void cbZoomRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sRatio = cbZoomRatio.SelectedItem.ToString();
            float fRatio = float.Parse(sRatio);
             pbView.Size = new Size((int)(_sizeInitial.Width * fRatio), (int)(_sizeInitial.Height * fRatio));
        }

        /// <summary>
        /// Runs after every parameter change this form raises: it rereads the ROI and rescales
        /// pbView with the current zoom, so a change that leaves the ROI alone simply reapplies the
        /// same size.
        /// </summary>
        private void plCamParam_CameraParameterChangedEventHandler(object sender, EventArgs e)
        {
            Rectangle rect;
            _camera.GetROI(out rect);
        
           // With no zoom selected the method returns before _sizeInitial is updated, so the old
           // base size is kept.
           if(cbZoomRatio.SelectedItem == null)
               return;
            string sRatio = cbZoomRatio.SelectedItem.ToString();
            float fRatio = float.Parse(sRatio);
            _sizeInitial = rect.Size;
            pbView.Size = new Size((int)(_sizeInitial.Width * fRatio),(int) (_sizeInitial.Height * fRatio));

        }

        /// <summary>
        /// Handlers test this for null before they write any parameter.
        /// </summary>
        public Camera Camera
        {
            get { return _camera; }
        }

        #endregion

        /// <summary>
        /// Raised through OnCameraParameterChanged by each parameter setter; the form itself
        /// subscribes in the constructor.
        /// </summary>
        public event EventHandler CameraParameterChangedEventHandler;

        /// <summary>
        /// Fills every field from the camera, or only disables the four parameter groups when no
        /// open camera is present. Supported formats are listed before the current one is selected,
        /// since SelectedItem can only pick an existing item; when it matches, the selection change
        /// runs cbImageFormat_SelectedIndexChanged, which sets that format on the camera again and
        /// raises the change event.
        /// </summary>
        public void UpdateParams()
        {
            if (_camera == null || !_camera.IsOpen)
            {
                gbCamInfo.Enabled = false;
                gbROI.Enabled = false;
                gbWhiteBalance.Enabled = false;
                gbTrigger.Enabled = false;
                return;
            }

            gbTrigger.Enabled = true;
            gbCamInfo.Enabled = true;
            gbROI.Enabled = true;
            gbWhiteBalance.Enabled = true;

            lbCamID.Text = _camera.SerialNumber;
            lbCamType.Text = _camera.Name;
            
            tbBrightness.Text = _camera.Brightness.ToString();
            tbGain.Text = _camera.Gain.ToString();
            tbExposure.Text = _camera.Exposure.ToString();
            tbGamma.Text = _camera.Gamma.ToString();

            lbGainMax.Text = "Max:" + _camera.GainMax.ToString();
            lbGammaMinMax.Text = "Min:" + _camera.GammaMin.ToString() + Environment.NewLine +
                "Max:" + _camera.GammaMax.ToString();

            lbExpoMax.Text = "Max:" + _camera.ExposureMax.ToString();


            lbCamResolution.Text = _camera.Resolution.Width + " X " + _camera.Resolution.Height;

            Rectangle rect;
            if(_camera.GetROI(out rect))
            {
                tbROIHeight.Text = rect.Height.ToString();
                tbROIWidth.Text = rect.Width.ToString();
                tbROIX.Text = rect.X.ToString();
                tbROIY.Text = rect.Y.ToString();
            }
            else
            {
                MessageBox.Show("获取ROI失败！");
            }

            tbTriggerDelay.Text = _camera.TriggerDelay.ToString();

            // Cleared first so that repeated calls do not duplicate the format list.
            cbImageFormat.Items.Clear();
            for (int i = 0; i < _camera.SupportedImageTypes.Count; i++)
            {
                cbImageFormat.Items.Add(_camera.SupportedImageTypes[i]);
            }
            PixelFormat iPixelFormat;
            if (_camera.GetImageFormat(out iPixelFormat))
            {
                cbImageFormat.SelectedItem = iPixelFormat;
            }
            else
            {
                MessageBox.Show("获取图像格式失败！");
            }
            // Here any format other than 8-bit indexed enables white balance.
            if (iPixelFormat == PixelFormat.Format8bppIndexed)
            {
                gbWhiteBalance.Enabled = false;
            }
            else
            {
                gbWhiteBalance.Enabled = true;
            }

            // TrackBar.Value throws outside the bar's range, which the designer sets to 0 through
            // 100.
            trackBlue.Value = _camera.BalanceB;
            trackRed.Value = _camera.BalanceR;
            lbRed.Text = _camera.BalanceR.ToString();
            lbBlue.Text = _camera.BalanceB.ToString();
        }

        /// <summary>
        /// Non-integer text throws FormatException, which ends in the message box; an integer goes
        /// to the camera with no range check here.
        /// </summary>
        private void btnSetTriggerDelay_Click(object sender, EventArgs e)
        {
            if (this.Camera == null)
                return;

            try
            {
                int nDelay = int.Parse(tbTriggerDelay.Text);
                _camera.TriggerDelay = nDelay;
                OnCameraParameterChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// All four fields are parsed before any value is written, so a field that fails to parse
        /// leaves the camera unchanged. Exposure and gain are clamped to their maxima only, gamma
        /// to both limits, and brightness not at all; with GammaMax 200, an entry of 250 writes
        /// 200, and the box then shows 200.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            if (this.Camera == null)
                return;

            try
            {
                int expo = int.Parse(tbExposure.Text);
                int gain = int.Parse(tbGain.Text);
                int gamma = int.Parse(tbGamma.Text);
                int brightness = int.Parse(tbBrightness.Text);


                if (expo > _camera.ExposureMax)
                    expo = _camera.ExposureMax;
                if (gain > _camera.GainMax)
                    gain = _camera.GainMax;
                if (gamma > _camera.GammaMax)
                    gamma = _camera.GammaMax;
                if (gamma < _camera.GammaMin)
                    gamma = _camera.GammaMin;


                _camera.Exposure = expo;
                _camera.Gain = gain;
                _camera.Gamma = gamma;
                _camera.Brightness = brightness;

                tbExposure.Text = expo.ToString();
                tbGain.Text = gain.ToString();
                tbGamma.Text = gamma.ToString();
                tbBrightness.Text = brightness.ToString();
                OnCameraParameterChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enum.Parse maps the item's text back to a PixelFormat, so items must print as
        /// PixelFormat names. If the camera refuses the format, the combo is reset to the camera's
        /// actual format, which runs this handler again with that value.
        /// </summary>
        private void cbImageFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Camera == null)
                return;

            string sFormat = cbImageFormat.SelectedItem.ToString();
            PixelFormat format = (PixelFormat)Enum.Parse(typeof(PixelFormat), sFormat);
            if (!_camera.SetImageFormat(format))
            {
                MessageBox.Show(_camera.LastError);
                PixelFormat iFormat = PixelFormat.Format8bppIndexed;
                if (_camera.GetImageFormat(out iFormat))
                    cbImageFormat.SelectedItem = iFormat;
                return;
            }
            // Formats other than these two leave the group's enabled state as it was.
            if(format == PixelFormat.Format8bppIndexed)
            {
                gbWhiteBalance.Enabled = false;
            }
            else if(format == PixelFormat.Format24bppRgb)
            {
                gbWhiteBalance.Enabled = true;
            }
            // Sliders and labels are refreshed from the camera after the format change.
            trackBlue.Value = _camera.BalanceB;
            trackRed.Value = _camera.BalanceR;
            lbRed.Text = trackRed.Value.ToString();
            lbBlue.Text = trackBlue.Value.ToString();
           
            OnCameraParameterChanged();

        }

        /// <summary>
        /// Each scroll step writes the red balance at once; the label shows BalanceR as read back
        /// from the camera, not the slider value.
        /// </summary>
        private void trackRed_Scroll(object sender, EventArgs e)
        {
            if (this.Camera == null)
                return;

            try
            {
                int balanceRed =trackRed.Value;
                _camera.BalanceR = balanceRed;
                lbRed.Text = _camera.BalanceR.ToString();
                OnCameraParameterChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void trackBlue_Scroll(object sender, EventArgs e)
        {
            if (this.Camera == null)
                return;

            try
            {
                int balanceBlue = trackBlue.Value;
                _camera.BalanceB = balanceBlue;
                lbBlue.Text = _camera.BalanceB.ToString();
                OnCameraParameterChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets the ROI to the full resolution at origin 0,0. The boxes change only on success, but
        /// the change event is raised in both cases.
        /// </summary>
        private void btnMaxROI_Click(object sender, EventArgs e)
        {
            if (this.Camera == null)
                return;

            try
            {
                Size sizeMax = _camera.Resolution;
                Rectangle rectROI = new Rectangle(Point.Empty, sizeMax);
                if (!_camera.SetROI(rectROI))
                {
                    MessageBox.Show(_camera.LastError);
                }
                else
                {
                    tbROIHeight.Text = sizeMax.Height.ToString();
                    tbROIWidth.Text = sizeMax.Width.ToString();
                    tbROIX.Text = "0";
                    tbROIY.Text = "0";
                }
                OnCameraParameterChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Lets the user draw a new ROI on a full-resolution frame: it parses the read-only boxes,
        /// refuses while capture runs, sets the full ROI, grabs one frame, shows frmIntercept
        /// seeded with the current rectangle, and then sets the chosen area. The frame is grabbed
        /// after the ROI is maximised, so its coordinates are sensor coordinates. If the dialog is
        /// cancelled, the camera stays at the full ROI while the boxes keep their old values.
        /// </summary>
        private void btnSetROI_Click(object sender, EventArgs e)
        {
            if (this.Camera == null)
                return;

            try
            {
                Rectangle rect = new Rectangle();
                rect.X = int.Parse(tbROIX.Text);
                rect.Y = int.Parse(tbROIY.Text);
                rect.Width = int.Parse(tbROIWidth.Text);
                rect.Height = int.Parse(tbROIHeight.Text);

                // Checked after parsing but before the camera is touched, so a running capture
                // leaves the ROI as it was.
                if (this.Camera.IsGrabbingImage)
                {
                    MessageBox.Show("请停止相机取图！");
                    return;
                }


                Rectangle rectMax = new Rectangle(Point.Empty, this.Camera.Resolution);
                if (!this.Camera.SetROI(rectMax))
                {
                    MessageBox.Show(this.Camera.LastError);
                    return;
                }
                // Passed by ref to receive the grabbed frame, which the using below then disposes.
                Bitmap bmpMax = null;
                if (!this.Camera.FetchImage(ref bmpMax, 1000))
                {
                    MessageBox.Show(this.Camera.LastError);
                    return;
                }

                using (bmpMax)
                using (frmIntercept frmIntercept = new frmIntercept(bmpMax, rect))
                {
                    // An empty rectangle counts as no selection, and an area the camera refuses
                    // leaves the boxes as they were.
                    if (frmIntercept.ShowDialog() == DialogResult.OK
                        && frmIntercept.InterceptArea != Rectangle.Empty)
                    {
                        rect = frmIntercept.InterceptArea;
                        if (!this.Camera.SetROI(rect))
                        {
                            MessageBox.Show(this.Camera.LastError);
                            return;
                        }
                        tbROIX.Text = rect.X.ToString();
                        tbROIY.Text = rect.Y.ToString();
                        tbROIWidth.Text = rect.Width.ToString();
                        tbROIHeight.Text = rect.Height.ToString();
                        OnCameraParameterChanged();
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Raises with this form as sender; with no handler attached nothing is raised.
        /// </summary>
        private void OnCameraParameterChanged()
        {
            if (CameraParameterChangedEventHandler != null)
                CameraParameterChangedEventHandler(this, EventArgs.Empty);
        }

        private void trackBlue_Scroll_1(object sender, EventArgs e)
        {

        }

        private void btnMaxROI_Click_1(object sender, EventArgs e)
        {

        }

        private void btnSetROI_Click_1(object sender, EventArgs e)
        {

        }

        private void cbImageFormat_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }

        private void btnSetTriggerDelay_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the rectification setup on the current frame. The timer and the frame handler are
        /// paused first, so m_pcBmp is neither replaced nor repainted while the window uses it, and
        /// the lock is held as well. Afterwards the buttons follow HaveRectifyString, the camera is
        /// told with refreshRectify, and frames and repaints resume.
        /// </summary>
        private void btnRectify_Click(object sender, EventArgs e)
        {
            if (m_pcBmp == null) {
                MessageBox.Show("图片不存在.");
                return;
            }

            this.timerRefresh.Enabled = false;
            this._camera.ImageReadyEventHandler -= this._camera_ImageReadyEventHandler;
            
            lock(this._lckBmp){
                Rectifty.Rectify.getInstance(int.Parse(this._camera.SerialNumber)).showConfigWindow(this.m_pcBmp);
            }
            
            if (Rectifty.Rectify.getInstance(int.Parse(this._camera.SerialNumber)).HaveRectifyString)
            {
                this.btnRectify.Enabled = false;
                this.btnDelRectify.Enabled = true;
            }
            else {
                this.btnRectify.Enabled = true;
                this.btnDelRectify.Enabled = false;
            }

            // Runs before the frame handler is attached again, so frames resume only after the
            // camera has been told of the new setting.
            this._camera.refreshRectify();
            this._camera.ImageReadyEventHandler += new EventHandler<ImageReadyEventArgs>(this._camera_ImageReadyEventHandler);
            this.timerRefresh.Enabled = true;
        }

        /// <summary>
        /// Clears the stored setting by writing an empty rectify string, then sets the buttons from
        /// HaveRectifyString as read back rather than assuming it is now false.
        /// </summary>
        private void btnDelRectify_Click(object sender, EventArgs e) {
            Rectifty.Rectify.getInstance(int.Parse(this._camera.SerialNumber)).setRectifyString("");
            if (Rectifty.Rectify.getInstance(int.Parse(this._camera.SerialNumber)).HaveRectifyString)
            {
                this.btnRectify.Enabled = false;
                this.btnDelRectify.Enabled = true;
            }
            else
            {
                this.btnRectify.Enabled = true;
                this.btnDelRectify.Enabled = false;
            }
            // Any image assigned to pbView.Image is disposed and detached; the live preview itself
            // is painted from m_pcBmp.
            if (this.pbView.Image != null) {
                this.pbView.Image.Dispose();
                this.pbView.Image = null;
            }
        }

    }
}
