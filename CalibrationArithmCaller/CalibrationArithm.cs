/*
 * Turns a photo of a calibration board into matched point pairs. Each QR code on the board holds
 * its physical position as the text "X,Y", and each result pairs that position with the code's
 * center in pixels. Both public methods call countPosWithQR and differ only in ZXing's TryHarder
 * flag. The bitmap is copied into a packed luminance buffer and decoded on a worker task with a
 * timeout in seconds. Each decoded code is then parsed and located, and the two output arrays are
 * parallel: entry i of one matches entry i of the other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using ZXing;
using ZXing.Common;

namespace CalibrationArithmCaller
{
    /// <summary>
    /// 标定板二维码识别：每个二维码的内容是它的物理坐标"X,Y"，识别结果是物理坐标与图像中心像素坐标的对应。
    /// </summary>
    public static class CalibrationArithm
    {
        /// <summary>
        /// 增强解码力：较慢，能识别快速方法漏掉的二维码。
        /// </summary>
        public static bool countPosWithQRFast(Bitmap pcBmp, ref PointF[] apcPhy, ref PointF[] apcPix, int nTimeOutS, bool bDarkOnLightOnly)
        {
            return countPosWithQR(pcBmp, ref apcPhy, ref apcPix, nTimeOutS, bDarkOnLightOnly, true);
        }

        /// <summary>
        /// 快速识别。
        /// </summary>
        public static bool countPosWithQRFastest(Bitmap pcBmp, ref PointF[] apcPhy, ref PointF[] apcPix, int nTimeOutS, bool bDarkOnLightOnly)
        {
            return countPosWithQR(pcBmp, ref apcPhy, ref apcPix, nTimeOutS, bDarkOnLightOnly, false);
        }

        private static bool countPosWithQR(Bitmap pcBmp, ref PointF[] apcPhy, ref PointF[] apcPix, int nTimeOutS, bool bDarkOnLightOnly, bool bTryHarder)
        {
            // Both outputs are emptied first, so every false return leaves them at length zero
            // instead of holding the caller's old arrays.
            apcPhy = new PointF[0];
            apcPix = new PointF[0];
            LuminanceSource pcSource = getLuminance(pcBmp);
            if (pcSource == null)
                return false;

            // Decoding runs on a pool task so the wait below can give up after nTimeOutS * 1000
            // ms. With a value of 0, decoding only counts if it has already finished.
            Task<Result[]> pcTask = Task.Run(() => decode(pcSource, bDarkOnLightOnly, bTryHarder));
            // 超时则返回空结果。
            if (!pcTask.Wait(nTimeOutS * 1000) || pcTask.Result == null)
                return false;

            List<PointF> lstPhy = new List<PointF>();
            List<PointF> lstPix = new List<PointF>();
            foreach (Result pcResult in pcTask.Result)
            {
                string[] astrPos = pcResult.Text.Split(',');
                float fX, fY;
                // A code is skipped if its text is not exactly two invariant-culture numbers split
                // by a comma, or if it reports fewer than three points. For example, "12.5,-3"
                // gives (12.5, -3), while "1,2,3" is dropped.
                if (astrPos.Length != 2 || pcResult.ResultPoints.Length < 3
                    || !float.TryParse(astrPos[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fX)
                    || !float.TryParse(astrPos[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fY))
                {
                    continue;
                }
                // 中心取左下与右上定位图案的中点。
                ResultPoint pcBottomLeft = pcResult.ResultPoints[0];
                // ZXing orders a QR code's finder centers as bottom-left, top-left, top-right,
                // which is why index 2 needs at least three points. Bottom-left (100, 300) and
                // top-right (300, 100) give the center (200, 200).
                ResultPoint pcTopRight = pcResult.ResultPoints[2];
                lstPhy.Add(new PointF(fX, fY));
                lstPix.Add(new PointF((pcBottomLeft.X + pcTopRight.X) / 2, (pcBottomLeft.Y + pcTopRight.Y) / 2));
            }
            apcPhy = lstPhy.ToArray();
            apcPix = lstPix.ToArray();
            // Returns true only when at least one code was parsed.
            return apcPhy.Length > 0;
        }

        private static Result[] decode(LuminanceSource pcSource, bool bDarkOnLightOnly, bool bTryHarder)
        {
            BarcodeReaderGeneric pcReader = new BarcodeReaderGeneric();
            pcReader.AutoRotate = false;
            // Only QR codes are searched. TryInverted also tries light-on-dark codes unless
            // bDarkOnLightOnly is set.
            pcReader.Options = new DecodingOptions
            {
                PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE },
                TryHarder = bTryHarder,
                TryInverted = !bDarkOnLightOnly
            };
            return pcReader.DecodeMultiple(pcSource);
        }

        /// <summary>
        /// 8位灰度或24位BGR图像的亮度数据，去掉行尾对齐的字节。
        /// </summary>
        private static LuminanceSource getLuminance(Bitmap pcBmp)
        {
            int nBytesPerPixel;
            RGBLuminanceSource.BitmapFormat eFormat;
            if (pcBmp.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                nBytesPerPixel = 1;
                eFormat = RGBLuminanceSource.BitmapFormat.Gray8;
            }
            else if (pcBmp.PixelFormat == PixelFormat.Format24bppRgb)
            {
                nBytesPerPixel = 3;
                eFormat = RGBLuminanceSource.BitmapFormat.BGR24;
            }
            else
            {
                // Any other pixel format gives null, which makes countPosWithQR return false.
                return null;
            }
            // Rows are copied one by one because Stride can pad each row. A 24-bit row 101 pixels
            // wide has 303 data bytes in a 304-byte stride, and the packed buffer keeps only the
            // 303.
            int nRowLen = pcBmp.Width * nBytesPerPixel;
            byte[] auchData = new byte[nRowLen * pcBmp.Height];
            BitmapData pcData = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height), ImageLockMode.ReadOnly, pcBmp.PixelFormat);
            for (int y = 0; y < pcBmp.Height; y++)
            {
                Marshal.Copy(IntPtr.Add(pcData.Scan0, y * pcData.Stride), auchData, y * nRowLen, nRowLen);
            }
            // The bits stay locked only for the copy; the luminance source is built from the
            // managed buffer afterwards.
            pcBmp.UnlockBits(pcData);
            return new RGBLuminanceSource(auchData, pcBmp.Width, pcBmp.Height, eFormat);
        }
    }
}
