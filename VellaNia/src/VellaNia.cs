/*
 * Drives one camera through the Camera base class, addressing it by an integer id parsed from its
 * serial string and forwarding almost every control, ROI and pixel-format read or write to
 * VellaNiaDll calls. Frames arrive by two paths. fetchImage starts one exposure, polls its status
 * and then copies the data into a Bitmap. StartVideoCapture starts a background thread that loops
 * FetchBitmap and passes each frame to OnImageReady until _isContinuesShot is cleared. Both paths
 * size the bitmap from GetROI and _pixelFormat, and both run the rectification step afterwards
 * when m_bRectify is set; IsGrabbingImage blocks ROI and format changes while a capture runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace VellaNia
{
    class VellaNia : Camera
    {
        /// <summary>
        /// Filled by Open from GetCameraProperties; Name, IsColorSupport, Resolution and
        /// SupportedImageTypes read only this copy, so before Open they see a default struct.
        /// </summary>
        VellaNiaDll.LORVILOR_CAMERA_INFO _info;
        /// <summary>
        /// Pixel format every new Bitmap is created with. Only SetImageFormat changes it, so until
        /// that is called it can differ from the type the camera actually delivers.
        /// </summary>
        PixelFormat _pixelFormat = PixelFormat.Format8bppIndexed;
        /// <summary>
        /// Parsed once in the constructor and passed to every VellaNiaDll call and to
        /// Rectify.getInstance.
        /// </summary>
        int _id;
        /// <summary>
        /// Loop condition of the grab thread: StartVideoCapture sets it, and StopVideoCapture or
        /// the thread's own error handler clears it. fetchImage refuses to run while it is set.
        /// </summary>
        bool _isContinuesShot = false;
        System.Threading.Thread _thdGrabImage = null;
        /// <summary>
        /// Last exposure written through the Exposure setter, or -1 if none was written.
        /// FetchBitmap's timeout is _nExposure * 2 + 500: 10000 gives 20500, and -1 gives 498.
        /// </summary>
        int _nExposure = -1;
        Bitmap m_pcBmpColor;
        //校正是否生效

        bool m_bRectify;

        //图像格式转换，将彩色图转换为灰度图，使用此方法是为了提高运算速度。
        [DllImport("PictureFormatTransform.dll", EntryPoint = "DIB_To_Gray8", CallingConvention = CallingConvention.Cdecl)]
        protected static extern void DIB_To_Gray8Dll(bool bGrayAligned, IntPtr puchDIB, IntPtr puchGray, int nWidth, int nHeight);

        /// <summary>
        /// int.Parse throws on a non-numeric id, so construction fails before anything touches the
        /// camera; a zero TriggerDelay makes fetchImage's pre-exposure sleep a no-op.
        /// </summary>
        public VellaNia(string id)
        {
            SerialNumber = id;
            _id = int.Parse(id);
            TriggerDelay = 0;
        }

        #region Camera参数

        /// <summary>
        /// Getters query the camera live with no caching. Each setter here and below first reads
        /// the current value and skips the write when it already matches.
        /// </summary>
        public override int BalanceB
        {
            get
            {
                return VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_WB_B);
            }
            set
            {
                if (VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_WB_B) == value) return;

                VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_WB_B, value);

            }
        }

        public override int BalanceR
        {
            get
            {
                return VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_WB_R);
            }
            set
            {
                if (VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_WB_R) == value) return;

                VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_WB_R, value);

            }
        }

        public override int Exposure
        {
            get
            {
                return VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_EXPOSURE);
            }
            set
            {
                if (VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_EXPOSURE) == value) return;

                VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_EXPOSURE, value);
                // Updated only when a write happened, so if the camera already held the value,
                // _nExposure keeps its previous value, including -1.
                _nExposure = value;
            }
        }

        public override int Brightness
        {
            get
            {
                return VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_BRIGHTNESS);
            }
            set
            {
                if (VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_BRIGHTNESS) == value) return;

                VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_BRIGHTNESS, value);
            }
        }

        public override int Gamma
        {
            get
            {
                return VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_GAMMA);
            }
            set
            {
                if (VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_GAMMA) == value) return;

                VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_GAMMA, value);
            }
        }

        /// <summary>
        /// Fixed range 1..100 rather than a value queried from the camera; the setter discards
        /// anything assigned.
        /// </summary>
        public override int GammaMax
        {
            get
            {
                return 100;
            }
            protected set
            {
            }
        }

        public override int GammaMin
        {
            get
            {
                return 1;
            }
        }

        public override int Gain
        {
            get
            {
                return  VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_GAIN);
            }
            set
            {
                if (VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_GAIN) == value) return;

                VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_GAIN, value);
            }
        }
        public override int BandWidthOverload
        {
            get
            {
                return VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_BANDWIDTHOVERLOAD);
            }
            set
            {
                if (VellaNiaDll.GetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_BANDWIDTHOVERLOAD) == value) return;

                VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_BANDWIDTHOVERLOAD, value);
            }
        }
        #endregion

        #region ROI FORMAT 相关
        public override bool SetROI(Rectangle roi)
        {
            // An empty rectangle is treated as "no change" and reported as success without
            // touching the camera.
            if (roi == Rectangle.Empty) return true;

            try
            {
                Rectangle rct = new Rectangle();
                GetROI(out rct);
                // An identical ROI returns true before the grabbing check, so reapplying the
                // current ROI works even during capture.
                if (rct == roi) return true;

                if (IsGrabbingImage)
                {
                    LastError = ("抓图过程中禁止更改图片格式！");
                    return false;
                }

                //roi为RGB图像，长度必须为8的倍数。
                roi.Width = roi.Width - roi.Width % 8;
                //高度必须为2的倍数。
                roi.Height = roi.Height - roi.Height % 2;

                // The two lines above round down, so a request of 1023 x 767 becomes 1016 x 766.
                // The current bin and image type are read back so that SetROIFormat changes only
                // the size.
                int nBin;
                VellaNiaDll.LORVILOR_IMG_TYPE trueFormat;
                VellaNiaDll.GetROIFormat(_id, out nBin, out trueFormat);

                VellaNiaDll.SetROIFormat(_id, roi, nBin, trueFormat);
                // The origin is written separately through SetStartPos after the size and format.
                VellaNiaDll.SetStartPos(_id, roi.Location);

                return true;
            }
            catch (Exception ex)
            {
                LastError = (ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Size comes from GetROIFormat and origin from GetStartPos. Most other methods size
        /// buffers through this, and on any exception roi is Empty and false is returned.
        /// </summary>
        public override bool GetROI(out Rectangle roi)
        {
            try
            {
                int nBin;
                VellaNiaDll.LORVILOR_IMG_TYPE trueFormat;
                Size size = VellaNiaDll.GetROIFormat(_id, out nBin, out trueFormat);
                Point loc = VellaNiaDll.GetStartPos(_id);
                roi = new Rectangle(loc, size);

                return true;
            }
            catch (Exception ex)
            {
                roi = Rectangle.Empty;
                LastError = (ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Refused while grabbing. The switch writes the chosen type with the current ROI. Any
        /// format outside the three cases throws, and the catch turns that into LastError and
        /// false.
        /// </summary>
        public override bool SetImageFormat(PixelFormat format)
        {
            try
            {
                if (IsGrabbingImage)
                {
                    LastError = ("抓图过程中禁止更改图片格式！");
                    return false;
                }

                //IMG_Y8，IMG_RGB24 & MONO16会根据当前设置的ROI，属性被自动设置到对应值。
                int nBin;
                VellaNiaDll.LORVILOR_IMG_TYPE trueFormat;
                VellaNiaDll.GetROIFormat(_id, out nBin, out trueFormat);
                // If the camera already delivers the requested type, nothing is written to it, so
                // calling this repeatedly stays cheap and is allowed even for an unchanged format;
                // the bitmaps still take that format.
                if (trueFormat == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RGB24 && format == PixelFormat.Format24bppRgb) { _pixelFormat = format; return true; }
                if (trueFormat == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_Y8 && format == PixelFormat.Format8bppIndexed) { _pixelFormat = format; return true; }
                if (trueFormat == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RAW16 && format == PixelFormat.Format16bppGrayScale) { _pixelFormat = format; return true; }

                switch (format)
                {
                    case PixelFormat.Format8bppIndexed:
                    case PixelFormat.Format16bppGrayScale:
                    case PixelFormat.Format24bppRgb:

                        Rectangle rct = new Rectangle();
                        if (GetROI(out rct) == false)
                        {
                            return false;
                        }

                        // Binning is forced to 1 here, whereas SetROI keeps whatever bin the
                        // camera reports.
                        if (format == PixelFormat.Format24bppRgb)
                        {
                            VellaNiaDll.SetROIFormat(_id, rct, 1, VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RGB24);
                        }
                        else if (format == PixelFormat.Format8bppIndexed)
                        {
                            VellaNiaDll.SetROIFormat(_id, rct, 1, VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_Y8);
                        }
                        else if (format == PixelFormat.Format16bppGrayScale)
                        {
                            VellaNiaDll.SetROIFormat(_id, rct, 1, VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RAW16);
                        }

                        _pixelFormat = format;

                        break;

                    default:
                        throw new Exception("unsupported pixel format!" + format.ToString());
                }

                return true;


            }
            catch (Exception ex)
            {
                LastError = (ex.Message);
                return false;
            }
        }

        public override bool GetImageFormat(out PixelFormat format)
        {
            // Maps the camera's type back to a PixelFormat. An unrecognized type is replaced by Y8
            // through SetImageFormat and read again; if it is still not Y8, format stays Undefined
            // while true is returned.
            format = PixelFormat.Undefined;

            try
            {
                int nBin;
                VellaNiaDll.LORVILOR_IMG_TYPE trueFormat;
                VellaNiaDll.GetROIFormat(_id, out nBin, out trueFormat);
                if (trueFormat == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RGB24) format = PixelFormat.Format24bppRgb;
                else if (trueFormat == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_Y8) format = PixelFormat.Format8bppIndexed;
                else if (trueFormat == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RAW16) format = PixelFormat.Format16bppGrayScale;
                else
                {
                    //default setting
                    SetImageFormat(PixelFormat.Format8bppIndexed);

                    VellaNiaDll.GetROIFormat(_id, out nBin, out trueFormat);
                    if (trueFormat == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_Y8) format = PixelFormat.Format8bppIndexed;
                }

                return true;
            }
            catch (Exception ex)
            {
                format = PixelFormat.Undefined;
                LastError = (ex.Message);
                return false;
            }
        }
        #endregion

        public override string Name
        {
            get
            {
                return _info.Name;
            }
        }

        /// <summary>
        /// Any value other than LORVILOR_FALSE counts as a color camera.
        /// </summary>
        public bool IsColorSupport
        {
            get
            {
                return _info.IsColorCam != VellaNiaDll.LORVILOR_BOOL.LORVILOR_FALSE;
            }
        }

        public override Size Resolution
        {
            get
            {
                return new Size(_info.MaxWidth, _info.MaxHeight);
            }
            protected set
            {
            }
        }

        /// <summary>
        /// Each supported type reported by the camera maps to at most one PixelFormat, with a zero
        /// entry treated like Y8. The Contains checks keep duplicates out, so the list has at most
        /// three formats in first-seen order, and other types are skipped.
        /// </summary>
        public override List<PixelFormat> SupportedImageTypes
        {
            get
            {
                List<PixelFormat> formats = new List<PixelFormat>();
                foreach (VellaNiaDll.LORVILOR_IMG_TYPE f in _info.SupportedVideoFormat)
                {
                    if (f == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_Y8 || f == 0)
                    {
                        if (!formats.Contains(PixelFormat.Format8bppIndexed))
                            formats.Add(PixelFormat.Format8bppIndexed);
                    }
                    else if (f == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RGB24)
                    {
                        if (!formats.Contains(PixelFormat.Format24bppRgb))
                            formats.Add(PixelFormat.Format24bppRgb);
                    }
                    else if (f == VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RAW16)
                    {
                        if (!formats.Contains(PixelFormat.Format16bppGrayScale))
                            formats.Add(PixelFormat.Format16bppGrayScale);
                    }
                }

                return formats;
            }
        }

        /// <summary>
        /// Runs only when not already open; a second call on an open camera returns true and
        /// changes nothing. Order: open, read properties into _info, init, then push 1000000 and
        /// 300 as the auto-exposure and auto-gain ceilings. IsOpen becomes true only if all of
        /// these succeed.
        /// </summary>
        public override bool Open()
        {
            try
            {
                if (IsOpen == false)
                {
                    VellaNiaDll.OpenCamera(_id);
                    _info = VellaNiaDll.GetCameraProperties(_id);
                    VellaNiaDll.InitCamera(_id);
                    ExposureMax = 1000000;
                    GainMax = 300;
                    VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_AUTO_MAX_EXP, ExposureMax);
                    VellaNiaDll.SetControlValue(_id, VellaNiaDll.LORVILOR_CONTROL_TYPE.LORVILOR_AUTO_MAX_GAIN, GainMax);
                    IsOpen = true;

                    // Rectification is enabled exactly when the per-id Rectify instance reports
                    // HaveRectifyString; refreshRectify and ShowConfigDialog repeat this same
                    // test.
                    if (Rectifty.Rectify.getInstance(_id).HaveRectifyString)
                    {
                        m_bRectify = true;
                    }
                    else
                    {
                        m_bRectify = false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LastError = (ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Calls CloseCamera without checking IsOpen; IsOpen is cleared only if that call does not
        /// throw.
        /// </summary>
        public override bool Close()
        {
            try
            {
                VellaNiaDll.CloseCamera(_id);
                IsOpen = false;
                return true;
            }
            catch (Exception ex)
            {
                LastError = (ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes straight to the camera without SetROI's grabbing check or size rounding.
        /// </summary>
        public Point StartPos
        {
            get
            {
                return VellaNiaDll.GetStartPos(_id);
            }
            set
            {
                VellaNiaDll.SetStartPos(_id, value);
            }
        }
        #region 相机取图
        /// <summary>
        /// The camera is started before the thread, and _isContinuesShot is set before Start
        /// because GrabbingImage's loop tests it first; with the flag still false, the thread would
        /// exit at once.
        /// </summary>
        public override bool StartVideoCapture()
        {
            try
            {
                VellaNiaDll.StartVideoCapture(_id);
                IsGrabbingImage = true;
                _isContinuesShot = true;
                _thdGrabImage = new System.Threading.Thread(GrabbingImage);
                _thdGrabImage.IsBackground = true;
                _thdGrabImage.Start();

                return true;
            }
            catch (Exception ex)
            {
                LastError = (ex.Message);
                _isContinuesShot = false;
                return false;
            }
        }

        public override void refreshRectify()
        {
            if (Rectifty.Rectify.getInstance(_id).HaveRectifyString)
            {
                m_bRectify = true;
            }
            else
            {
                m_bRectify = false;
            }
        }

        /// <summary>
        /// Does nothing and returns true when no continuous capture is running. The flags are
        /// cleared first, so fetchImage and format changes see the capture as stopped. The thread
        /// is then aborted and the camera stopped before Join waits for the thread to end.
        /// </summary>
        public override bool StopVideoCapture()
        {
            try
            {
                if (_isContinuesShot)
                {
                    _isContinuesShot = false;
                    IsGrabbingImage = false;
                    _thdGrabImage.Abort();
                    VellaNiaDll.StopVideoCapture(_id);
                    _thdGrabImage.Join();
                }

                return true;
            }
            catch (Exception ex)
            {
                LastError = (ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns null when GetROI fails. For 8bpp indexed it writes a linear gray palette, entry
        /// i = (i, i, i), so pixel value 200 shows as gray 200.
        /// </summary>
        private Bitmap CreateBitmap()
        {
            Bitmap pcBmp = null;

            Rectangle rect = new Rectangle();
            if (GetROI(out rect) == false)
            {
                return null;
            }

            pcBmp = new Bitmap(rect.Width, rect.Height, _pixelFormat);

            if (_pixelFormat == PixelFormat.Format8bppIndexed)
            {
                ColorPalette pal = pcBmp.Palette; 
                for (int i = 0; i < pal.Entries.Length; i++)
                {
                    pal.Entries[i] = Color.FromArgb(i, i, i);
                }
                pcBmp.Palette = pal;
            }

            return pcBmp;
        }

        /// <summary>
        /// One bitmap is reused for every frame and replaced only when FetchBitmap sees a size or
        /// format change. OnImageReady therefore receives the same instance each time, and the next
        /// frame overwrites its pixels. A failed fetch skips the callback and the loop continues.
        /// </summary>
        private void GrabbingImage()
        {
            Bitmap pcBmp = null;

            try
            {
                while (_isContinuesShot == true)
                {
                    bool bResult = FetchBitmap(ref pcBmp);

                    #region 回调

                    try
                    {
                        if (bResult == true)
                        {
                            OnImageReady(pcBmp);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rethrowing sends a handler exception to the outer catch, which ends the
                        // loop.
                        throw;
                    }
                    #endregion
                }
            }
            catch (System.Threading.ThreadStateException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (Exception ex)
            {
                // A failing fetch or frame handler ends the capture as StopVideoCapture does, so
                // single shots and ROI or format changes are allowed again.
                if (_isContinuesShot)
                {
                    // Flags are cleared only if StopVideoCapture has not already done so.
                    _isContinuesShot = false;
                    IsGrabbingImage = false;
                    // A failure while stopping is swallowed so the finally block still disposes
                    // the bitmap.
                    try { VellaNiaDll.StopVideoCapture(_id); } catch (Exception) { }
                }
            }
            finally
            {
                // The abort of StopVideoCapture is rethrown past the catches, so the bitmap is
                // released here.
                if (pcBmp != null)
                {
                    pcBmp.Dispose();
                    pcBmp = null;
                }
            }
        }

        /// <summary>
        /// Reuses pcBmp unless its size or format no longer matches the ROI and _pixelFormat. It
        /// locks the whole bitmap and lets the camera fill Scan0 directly. It returns false when
        /// the ROI cannot be read, the bitmap cannot be created or the data call fails or throws.
        /// </summary>
        private bool FetchBitmap(ref Bitmap pcBmp)
        {
            bool isSuccess = false;

            Rectangle rect = new Rectangle();
            isSuccess = GetROI(out rect);
            if (!isSuccess)
            {
                return false;
            }

            //这个考虑时为了，targetform显示，可ocr.capture取图后返回的尺寸，与之前设置的尺寸不同。
            //当发生变化的时候，需要重新create一遍
            if (pcBmp != null)
            {
                if (pcBmp.Width != rect.Width || pcBmp.Height != rect.Height || pcBmp.PixelFormat != _pixelFormat)
                {
                    pcBmp.Dispose();
                    pcBmp = null;
                }
            }

            if (pcBmp == null)
            {
                pcBmp = CreateBitmap();
            }

            if (pcBmp == null)
            {
                LastError = ("未指定的图像格式.");
                return false;
            }

            BitmapData dataGray = pcBmp.LockBits(new Rectangle(Point.Empty, pcBmp.Size), ImageLockMode.ReadWrite, pcBmp.PixelFormat);
            BitmapData dataColor = null;

            // With the width a multiple of 8, GDI+'s 4-byte stride equals width x bytes per pixel,
            // so there is no row padding. For example, 8bpp at 1016 x 766 gives 1016 x 766 =
            // 778256 bytes.
            int nImageSizeInByte = dataGray.Stride * dataGray.Height;

            // The wait passed to GetVideoData is derived from _nExposure as described at its
            // field.
            try
            {
                //使用相机SDK获取图像缓冲区数据
                if (VellaNiaDll.GetVideoData(_id, dataGray.Scan0, nImageSizeInByte, _nExposure * 2 + 500))
                {
                    isSuccess = true;
                }
                else
                {
                    isSuccess = false;
                }

            }
            catch (Exception ex)
            {
                LastError = (ex.Message);
                isSuccess = false;
            }
            finally
            {
                // Unlocking in finally keeps the bitmap usable for the next frame even when
                // GetVideoData throws.
                pcBmp.UnlockBits(dataGray);
                if (dataColor != null)
                {
                    m_pcBmpColor.UnlockBits(dataColor);
                    dataColor = null;
                }
            }

            //colorful picture rectify
            if (pcBmp != null && m_bRectify )
            {
                // Rectification runs after the unlock and whether or not the fetch succeeded.
                Rectifty.Rectify.getInstance(_id).doRectify(pcBmp,false);
            }
            return isSuccess;
        }

        /// <summary>
        /// Refused when closed, in continuous mode or already in a single shot. IsGrabbingImage
        /// stays set for the whole shot so SetROI and SetImageFormat refuse meanwhile. The bitmap
        /// passed in is reused or replaced like in FetchBitmap.
        /// </summary>
        protected override bool fetchImage(ref Bitmap bmp, int nTimeOutMS = 1000)
        {
            bool isSuccess = true;

            if (IsOpen == false)
            {
                LastError = ("相机未打开！");
                return false;
            }
            if (_isContinuesShot == true)
            {
                LastError = ("正在连续取图！");
                return false;
            }
            if (IsGrabbingImage == true)
            {
                LastError = ("正在取图！");
                return false;
            }

            try
            {
                IsGrabbingImage = true;
                Rectangle rect = new Rectangle();
                if (GetROI(out rect) == false)
                {
                    IsGrabbingImage = false;
                    return false;
                }

                if (bmp != null)
                {
                    if (bmp.Width != rect.Width || bmp.Height != rect.Height || bmp.PixelFormat != _pixelFormat)
                    {
                        bmp.Dispose();
                        bmp = null;
                    }
                }

                if (bmp == null)
                {
                    bmp = CreateBitmap();
                }

                if (bmp != null)
                {
                    // TriggerDelay is slept before the exposure starts, in milliseconds.
                    System.Threading.Thread.Sleep(TriggerDelay);

                    VellaNiaDll.LORVILOR_EXPOSURE_STATUS status;
                    int i;

                    // Both branches run the same exposure and poll sequence; they differ only in
                    // holding the lock.
                    if (m_bMultiCameraInOneUSBCard == true)
                    {
                        // When several cameras share one USB card, exposure and polling are
                        // serialized across all instances through the static lock.
                        lock (s_pcFetchLocker) //同一张采集卡连接多个相机，取图需要加锁
                        {
                            VellaNiaDll.StartExposure(_id);

                            // Polls every 10 ms, nTimeOutMS / 10 + 1 times. With the default 1000,
                            // that is up to 101 polls, about one second plus call time.
                            for (i = 0; i <= nTimeOutMS / 10; i++)
                            {
                                status = VellaNiaDll.GetExposureStatus(_id);
                                if (status == VellaNiaDll.LORVILOR_EXPOSURE_STATUS.LORVILOR_EXP_SUCCESS)
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(10);
                            }

                            // The loop leaves i at nTimeOutMS / 10 + 1 only when success was never
                            // seen, for example 101 with the default. Returning inside the lock is
                            // fine because the lock statement releases it.
                            if (i > nTimeOutMS / 10)
                            {
                                LastError = ("相机取图超时！");
                                IsGrabbingImage = false;
                                return false;
                            }
                        }
                    }
                    else
                    {
                        VellaNiaDll.StartExposure(_id);

                        for (i = 0; i <= nTimeOutMS / 10; i++)
                        {
                            status = VellaNiaDll.GetExposureStatus(_id);
                            if (status == VellaNiaDll.LORVILOR_EXPOSURE_STATUS.LORVILOR_EXP_SUCCESS)
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(10);
                        }

                        if (i > nTimeOutMS / 10)
                        {
                            LastError = ("相机取图超时！");
                            IsGrabbingImage = false;
                            return false;
                        }
                    }

                    //获得曝光数据
                    BitmapData data = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.WriteOnly, bmp.PixelFormat);
                    // The buffer length passed is stride x height, the same size rule FetchBitmap
                    // uses; the lock is WriteOnly because only the camera writes here.
                    if (!VellaNiaDll.GetDataAfterExp(_id, data.Scan0, data.Stride * data.Height))
                    {
                        LastError = ("图像数据拷贝失败！");
                        isSuccess = false;
                    }
                    bmp.UnlockBits(data);
                }
                else
                {
                    LastError = ("创建图像失败！");
                    isSuccess = false;
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                isSuccess = false;
            }

            // Reached after success, failure and caught exceptions alike, so the single-shot guard
            // is always released before rectification runs.
            IsGrabbingImage = false;

            //colorful picture rectify
            if (bmp != null && m_bRectify)
            {
                Rectifty.Rectify.getInstance(_id).doRectify(bmp, false);
            }
            return isSuccess;
        }
        #endregion

        /// <summary>
        /// The form receives this camera and is disposed by the using block. The rectify flag is
        /// reread after the dialog closes, so any rectify data it changed takes effect on the next
        /// frame.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowConfigDialog()
        {
            using (frmConfig frm = new frmConfig(this))
            {
                System.Windows.Forms.DialogResult res = frm.ShowDialog();

                if (Rectifty.Rectify.getInstance(_id).HaveRectifyString)
                {
                    m_bRectify = true;
                }
                else
                {
                    m_bRectify = false;
                }

                return res;
            }
        }

        /// <summary>
        /// 枚举当前系统连接到PC上的相机。
        /// </summary>
        /// <returns></returns>
        public static List<string> Enumerate()
        {
            // Returns the CameraID of each camera queried by index 0..count-1. These strings are
            // what the constructor's int.Parse expects.
            List<string> ids = new List<string>();

            int nCount = VellaNiaDll.LORVILORGetNumOfConnectedCameras();

            for (int i = 0; i < nCount; ++i)
            {
                VellaNiaDll.LORVILOR_CAMERA_INFO info = VellaNiaDll.GetCameraProperties(i);
                ids.Add(info.CameraID.ToString());
            }

            return ids;
        }

        /// <summary>
        /// 设置SN,SN必须为正整数。不可设置相同的SN。
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        public bool SetSN(string sn)
        {
            // "0", "-5" and "abc" are rejected with a blocking message box; "12" is passed to
            // SetID as the original string.
            try
            {
                int ret = -1;
                if (int.TryParse(sn,out ret) == false || ret <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("SN必须为正整数！");
                    return false;
                }
                VellaNiaDll.SetID(_id, sn);
                return true;
            }
            catch (Exception ex)
            {
                LastError = (ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Pixel formats are encoded as 8bpp = 0 and 16bpp = 1, with anything else as 2. The other
        /// values are read live from the camera properties. If the ROI or format query fails, false
        /// is returned with param only partly filled.
        /// </summary>
        public override bool GetParameter(out CameraParameter param)
        {
            try
            {
                param = new CameraParameter();
                Rectangle rct = Rectangle.Empty;
                if (!GetROI(out rct)) return false;

                PixelFormat format = new PixelFormat();
                if (!GetImageFormat(out format)) return false;

                param.ROI = rct;
                //8位采集
                if (format == PixelFormat.Format8bppIndexed)
                    param.PixelFormat = 0;
                //16位采集
                else if (format == PixelFormat.Format16bppGrayScale) param.PixelFormat = 1;
                //24位采集
                else param.PixelFormat = 2;
                param.Gamma = Gamma;
                param.Gain = Gain;
                param.Brightness = Brightness;
                param.Exposure = Exposure;
                param.TriggerDelay = TriggerDelay;
                param.BalanceB = BalanceB;
                param.BalanceR = BalanceR;
                return true;

            }
            catch (Exception ex)
            {
                param = new CameraParameter();
                param.PixelFormat = 0;
                return false;
            }
        }

        /// <summary>
        /// sn is passed by ref to GetID; on an exception the caller keeps whatever sn held before.
        /// </summary>
        public bool GetSN(ref string sn)
        {
            try
            {
                VellaNiaDll.GetID(_id, ref sn);

                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }


        #region 辅助方法

        /// <summary>
        /// 采用快速算法将Color彩色图像转换为8位灰度图像
        /// </summary>
        /// <param name="dataColor"></param>
        /// <param name="dataGray"></param>
        private void Color2Gray(BitmapData dataColor, BitmapData dataGray)
        {
            // Both checks run before the native call, so it only sees a 24-bit source with the
            // same dimensions as the gray target.
            if (dataColor.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new ArgumentException("输入图像必须为24位！", "bmpColor");
            }

            if (dataColor.Width != dataGray.Width || dataColor.Height != dataGray.Height)
            {
                throw new ArgumentException("24位图像和8位图像必须尺寸相同", "bmpColor");
            }

            DIB_To_Gray8Dll(true, dataColor.Scan0, dataGray.Scan0, dataColor.Width, dataColor.Height);
        }

        /// <summary>
        /// 为灰度（8位）图像设置颜色表
        /// </summary>
        /// <param name="bmp"></param>
        private static void AdjustColorPalette(Bitmap bmp)
        {
            // Writes the same linear gray palette as CreateBitmap; Palette is a copy, so it must
            // be assigned back for the change to apply.
            if (bmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                throw new ArgumentException("输入图像必须为8位灰度！");
            }

            ColorPalette pal = bmp.Palette;
            for (int i = 0; i < pal.Entries.Length; i++)
            {
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }

            bmp.Palette = pal;
        }

        #endregion

        /// <summary>
        /// Static, so the lock in fetchImage serializes exposures across every instance that has
        /// m_bMultiCameraInOneUSBCard set.
        /// </summary>
        private static Object s_pcFetchLocker = new Object();
    }

}
