// STAND-IN: this file stands in for the VellaNia camera SDK binding (VellaNiaDll) and its device,
// which these machines lack. It simulates one colour camera, ID 0, whose sensor sees the picture in
// the file named by the environment variable VELLANIA_IMAGE (any format GDI+ reads); the sensor has
// that picture's size. Without the setting the sensor is 1280 x 960 and sees a gray gradient.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using LORVILOR_ERROR_CODE = global::VellaNiaDll.LORVILOR_ERROR_CODE;

namespace VellaNiaDll
{
    /// <summary>
    /// Keeps one simulated camera in a static Device made on first use, which calls reach through
    /// Dev: it accepts only ID 0 and, while the camera is closed, reloads the sensor picture when
    /// the setting names another file, which also resets the ROI to the full sensor at the origin.
    /// Most calls go through OpenDev and so need OpenCamera first. Only the controls CreateDevice
    /// adds are accepted. CopyFrame cuts each frame from the sensor bytes at the ROI, either paced
    /// by the exposure control in video mode or handed out once a timed single exposure has run.
    /// </summary>
    public enum LORVILOR_ERROR_CODE
    {
        LORVILOR_SUCCESS = 0,
        LORVILOR_ERROR_INVALID_INDEX,
        LORVILOR_ERROR_INVALID_ID,
        LORVILOR_ERROR_INVALID_CONTROL_TYPE,
        LORVILOR_ERROR_CAMERA_CLOSED,
        LORVILOR_ERROR_INVALID_SIZE,
        LORVILOR_ERROR_INVALID_IMGTYPE,
        LORVILOR_ERROR_OUTOF_BOUNDARY,
        LORVILOR_ERROR_INVALID_SEQUENCE,
        LORVILOR_ERROR_BUFFER_TOO_SMALL,
    }
}

namespace VellaNia
{
    static class VellaNiaDll
    {
        public enum LORVILOR_BOOL { LORVILOR_FALSE = 0, LORVILOR_TRUE }
        public enum LORVILOR_IMG_TYPE { LORVILOR_IMG_RAW8 = 0, LORVILOR_IMG_RGB24, LORVILOR_IMG_RAW16, LORVILOR_IMG_Y8 }
        public enum LORVILOR_EXPOSURE_STATUS { LORVILOR_EXP_IDLE = 0, LORVILOR_EXP_WORKING, LORVILOR_EXP_SUCCESS, LORVILOR_EXP_FAILED }
        public enum LORVILOR_CONTROL_TYPE
        {
            LORVILOR_GAIN = 0, LORVILOR_EXPOSURE, LORVILOR_GAMMA, LORVILOR_WB_R, LORVILOR_WB_B, LORVILOR_BRIGHTNESS,
            LORVILOR_BANDWIDTHOVERLOAD, LORVILOR_AUTO_MAX_GAIN, LORVILOR_AUTO_MAX_EXP
        }

        public struct LORVILOR_CAMERA_INFO
        {
            public string Name;
            public int CameraID;
            public int MaxHeight;
            public int MaxWidth;
            public LORVILOR_BOOL IsColorCam;
            public LORVILOR_IMG_TYPE[] SupportedVideoFormat;
        }

        /// <summary>The simulated device: what the SDK keeps for one camera.</summary>
        class Device
        {
            public string SensorFile;
            public byte[] Sensor;     // BGR, 3 bytes a pixel, rows packed
            public Size SensorSize;
            public bool Open;
            public Dictionary<LORVILOR_CONTROL_TYPE, int> Controls = new Dictionary<LORVILOR_CONTROL_TYPE, int>();
            public Size RoiSize;
            public Point StartPos;
            public int Bin = 1;
            public LORVILOR_IMG_TYPE ImgType = LORVILOR_IMG_TYPE.LORVILOR_IMG_Y8;
            public bool Video;
            public DateTime ExposureStart = DateTime.MinValue;
            public string SN = "0";
        }

        static readonly object s_lock = new object();
        static Device s_device;

        static Device Dev(int nID)
        {
            if (nID != 0)
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_INVALID_ID);
            lock (s_lock)
            {
                if (s_device == null)
                    s_device = CreateDevice();
                // A closed camera looks again at the picture the setting names now.
                string strFile = Environment.GetEnvironmentVariable("VELLANIA_IMAGE") ?? "";
                if (!s_device.Open && strFile != s_device.SensorFile)
                    LoadSensor(s_device, strFile);
                return s_device;
            }
        }

        static Device OpenDev(int nID)
        {
            Device d = Dev(nID);
            if (!d.Open)
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_CAMERA_CLOSED);
            return d;
        }

        static void LoadSensor(Device d, string strFile)
        {
            Bitmap pcPicture;
            if (strFile.Length > 0)
            {
                using (Image pcImage = Image.FromFile(strFile))
                    pcPicture = new Bitmap(pcImage);
            }
            else
            {
                pcPicture = new Bitmap(1280, 960, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(pcPicture))
                using (Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(1280, 960), Color.Black, Color.White))
                    g.FillRectangle(b, 0, 0, 1280, 960);
            }
            using (pcPicture)
            {
                d.SensorSize = pcPicture.Size;
                d.Sensor = new byte[pcPicture.Width * pcPicture.Height * 3];
                BitmapData data = pcPicture.LockBits(new Rectangle(Point.Empty, pcPicture.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < pcPicture.Height; y++)
                    Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), d.Sensor, y * pcPicture.Width * 3, pcPicture.Width * 3);
                pcPicture.UnlockBits(data);
            }
            d.SensorFile = strFile;
            d.RoiSize = d.SensorSize;
            d.StartPos = Point.Empty;
        }

        static Device CreateDevice()
        {
            Device d = new Device();
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_GAIN] = 10;
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_EXPOSURE] = 25000;
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_GAMMA] = 50;
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_WB_R] = 50;
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_WB_B] = 50;
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_BRIGHTNESS] = 0;
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_BANDWIDTHOVERLOAD] = 50;
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_AUTO_MAX_GAIN] = 300;
            d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_AUTO_MAX_EXP] = 1000000;
            return d;
        }

        public static int LORVILORGetNumOfConnectedCameras()
        {
            return 1;
        }

        public static LORVILOR_CAMERA_INFO GetCameraProperties(int nIndex)
        {
            if (nIndex != 0)
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_INVALID_INDEX);
            Device d = Dev(0);
            return new LORVILOR_CAMERA_INFO
            {
                Name = "VellaNia simulated colour camera",
                CameraID = 0,
                MaxWidth = d.SensorSize.Width,
                MaxHeight = d.SensorSize.Height,
                IsColorCam = LORVILOR_BOOL.LORVILOR_TRUE,
                SupportedVideoFormat = new[] { LORVILOR_IMG_TYPE.LORVILOR_IMG_Y8, LORVILOR_IMG_TYPE.LORVILOR_IMG_RGB24, LORVILOR_IMG_TYPE.LORVILOR_IMG_RAW16 }
            };
        }

        public static void OpenCamera(int nID) { Dev(nID).Open = true; }
        public static void InitCamera(int nID) { OpenDev(nID); }
        public static void CloseCamera(int nID)
        {
            Device d = Dev(nID);
            d.Video = false;
            d.Open = false;
        }

        public static int GetControlValue(int nID, LORVILOR_CONTROL_TYPE eType)
        {
            Device d = OpenDev(nID);
            int nValue;
            if (!d.Controls.TryGetValue(eType, out nValue))
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_INVALID_CONTROL_TYPE);
            return nValue;
        }

        public static void SetControlValue(int nID, LORVILOR_CONTROL_TYPE eType, int nValue)
        {
            Device d = OpenDev(nID);
            if (!d.Controls.ContainsKey(eType))
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_INVALID_CONTROL_TYPE);
            d.Controls[eType] = nValue;
        }

        public static Size GetROIFormat(int nID, out int nBin, out LORVILOR_IMG_TYPE eType)
        {
            Device d = OpenDev(nID);
            nBin = d.Bin;
            eType = d.ImgType;
            return d.RoiSize;
        }

        /// <summary>Sets the ROI's size, binning and image type; the start moves back when the ROI would leave the sensor.</summary>
        public static void SetROIFormat(int nID, Rectangle roi, int nBin, LORVILOR_IMG_TYPE eType)
        {
            Device d = OpenDev(nID);
            if (roi.Width <= 0 || roi.Height <= 0 || roi.Width > d.SensorSize.Width || roi.Height > d.SensorSize.Height)
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_INVALID_SIZE);
            if (!Enum.IsDefined(typeof(LORVILOR_IMG_TYPE), eType) || eType == LORVILOR_IMG_TYPE.LORVILOR_IMG_RAW8)
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_INVALID_IMGTYPE);
            d.RoiSize = roi.Size;
            d.Bin = nBin;
            d.ImgType = eType;
            d.StartPos = new Point(Math.Min(d.StartPos.X, d.SensorSize.Width - roi.Width), Math.Min(d.StartPos.Y, d.SensorSize.Height - roi.Height));
        }

        public static Point GetStartPos(int nID)
        {
            return OpenDev(nID).StartPos;
        }

        public static void SetStartPos(int nID, Point pos)
        {
            Device d = OpenDev(nID);
            if (pos.X < 0 || pos.Y < 0 || pos.X + d.RoiSize.Width > d.SensorSize.Width || pos.Y + d.RoiSize.Height > d.SensorSize.Height)
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_OUTOF_BOUNDARY);
            d.StartPos = pos;
        }

        public static void StartVideoCapture(int nID) { OpenDev(nID).Video = true; }
        public static void StopVideoCapture(int nID) { OpenDev(nID).Video = false; }

        /// <summary>Waits for the next frame of the video capture (one exposure time), false past nWaitMS.</summary>
        public static bool GetVideoData(int nID, IntPtr pBuffer, int nBufSize, int nWaitMS)
        {
            Device d = OpenDev(nID);
            if (!d.Video)
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_INVALID_SEQUENCE);
            int nFrameMS = Math.Max(10, d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_EXPOSURE] / 1000);
            if (nWaitMS >= 0 && nFrameMS > nWaitMS)
            {
                Thread.Sleep(nWaitMS);
                return false;
            }
            Thread.Sleep(nFrameMS);
            CopyFrame(d, pBuffer, nBufSize);
            return true;
        }

        public static void StartExposure(int nID)
        {
            OpenDev(nID).ExposureStart = DateTime.Now;
        }

        public static LORVILOR_EXPOSURE_STATUS GetExposureStatus(int nID)
        {
            Device d = OpenDev(nID);
            if (d.ExposureStart == DateTime.MinValue)
                return LORVILOR_EXPOSURE_STATUS.LORVILOR_EXP_IDLE;
            if ((DateTime.Now - d.ExposureStart).TotalMilliseconds * 1000 < d.Controls[LORVILOR_CONTROL_TYPE.LORVILOR_EXPOSURE])
                return LORVILOR_EXPOSURE_STATUS.LORVILOR_EXP_WORKING;
            return LORVILOR_EXPOSURE_STATUS.LORVILOR_EXP_SUCCESS;
        }

        public static bool GetDataAfterExp(int nID, IntPtr pBuffer, int nBufSize)
        {
            Device d = OpenDev(nID);
            if (GetExposureStatus(nID) != LORVILOR_EXPOSURE_STATUS.LORVILOR_EXP_SUCCESS)
                return false;
            d.ExposureStart = DateTime.MinValue;
            CopyFrame(d, pBuffer, nBufSize);
            return true;
        }

        /// <summary>
        /// Writes the ROI's part of the sensor picture in the ROI's image type, rows padded to 4 bytes
        /// as GDI+ locks them: Y8 gray, RGB24 as BGR, RAW16 as gray in the upper byte of 16 bits.
        /// </summary>
        static void CopyFrame(Device d, IntPtr pBuffer, int nBufSize)
        {
            int nBytes = d.ImgType == LORVILOR_IMG_TYPE.LORVILOR_IMG_RGB24 ? 3 : d.ImgType == LORVILOR_IMG_TYPE.LORVILOR_IMG_RAW16 ? 2 : 1;
            int w = d.RoiSize.Width, h = d.RoiSize.Height;
            int nStride = (w * nBytes + 3) & ~3;
            if (nBufSize < nStride * h)
                throw new VellaNiaException(LORVILOR_ERROR_CODE.LORVILOR_ERROR_BUFFER_TOO_SMALL);
            byte[] row = new byte[nStride];
            for (int y = 0; y < h; y++)
            {
                int nSrc = ((d.StartPos.Y + y) * d.SensorSize.Width + d.StartPos.X) * 3;
                for (int x = 0; x < w; x++, nSrc += 3)
                {
                    byte b = d.Sensor[nSrc], g = d.Sensor[nSrc + 1], r = d.Sensor[nSrc + 2];
                    byte gray = (byte)((b * 114 + g * 587 + r * 299 + 500) / 1000);
                    if (nBytes == 3)
                    {
                        row[x * 3] = b;
                        row[x * 3 + 1] = g;
                        row[x * 3 + 2] = r;
                    }
                    else if (nBytes == 2)
                    {
                        row[x * 2] = 0;
                        row[x * 2 + 1] = gray;
                    }
                    else
                    {
                        row[x] = gray;
                    }
                }
                Marshal.Copy(row, 0, IntPtr.Add(pBuffer, y * nStride), nStride);
            }
        }

        public static void SetID(int nID, string strSN) { OpenDev(nID).SN = strSN; }
        public static void GetID(int nID, ref string strSN) { strSN = OpenDev(nID).SN; }
    }
}
