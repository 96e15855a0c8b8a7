using System;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;

namespace Tests
{
    /// <summary>
    /// Draws calibration boards: QR codes whose text is their physical position "X,Y".
    /// </summary>
    static class Boards
    {
        /// <summary>
        /// A white 24-bit picture with one code of the given text and size centred at each point.
        /// </summary>
        public static Bitmap Draw(int nWidth, int nHeight, int nSize, string[] astrText, PointF[] apcCentre)
        {
            BarcodeWriter pcWriter = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new EncodingOptions { Width = nSize, Height = nSize, Margin = 0 } };
            Bitmap pcBmp = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(pcBmp))
            {
                g.Clear(Color.White);
                for (int i = 0; i < astrText.Length; i++)
                {
                    using (Bitmap pcCode = pcWriter.Write(astrText[i]))
                    {
                        g.DrawImage(pcCode, apcCentre[i].X - nSize / 2, apcCentre[i].Y - nSize / 2, nSize, nSize);
                    }
                }
            }
            return pcBmp;
        }

        /// <summary>
        /// A grid of nCols x nRows codes, "c,r" centred at (x0 + c * nStep, y0 + r * nStep).
        /// </summary>
        public static Bitmap Grid(int nWidth, int nHeight, int nSize, int nCols, int nRows, float x0, float y0, float nStep)
        {
            string[] astrText = new string[nCols * nRows];
            PointF[] apcCentre = new PointF[nCols * nRows];
            for (int r = 0; r < nRows; r++)
                for (int c = 0; c < nCols; c++)
                {
                    astrText[r * nCols + c] = c + "," + r;
                    apcCentre[r * nCols + c] = new PointF(x0 + c * nStep, y0 + r * nStep);
                }
            return Draw(nWidth, nHeight, nSize, astrText, apcCentre);
        }

        /// <summary>
        /// An 8-bit gray copy of a 24-bit picture, with a gray palette.
        /// </summary>
        public static Bitmap Gray(Bitmap pcSrc)
        {
            Bitmap pcGray = new Bitmap(pcSrc.Width, pcSrc.Height, PixelFormat.Format8bppIndexed);
            ColorPalette pal = pcGray.Palette;
            for (int i = 0; i < 256; i++)
                pal.Entries[i] = Color.FromArgb(i, i, i);
            pcGray.Palette = pal;
            BitmapData d = pcGray.LockBits(new Rectangle(0, 0, pcSrc.Width, pcSrc.Height), ImageLockMode.WriteOnly, pcGray.PixelFormat);
            byte[] row = new byte[d.Stride];
            for (int y = 0; y < pcSrc.Height; y++)
            {
                for (int x = 0; x < pcSrc.Width; x++)
                    row[x] = pcSrc.GetPixel(x, y).G;
                System.Runtime.InteropServices.Marshal.Copy(row, 0, IntPtr.Add(d.Scan0, y * d.Stride), d.Stride);
            }
            pcGray.UnlockBits(d);
            return pcGray;
        }
    }
}

namespace Tests
{
    static class Lens
    {
        /// <summary>
        /// What a lens with the radial model of Rectifty (source = c + (p - c)(1 + k |p - c|^2)) makes of
        /// an ideal 24-bit picture: each taken pixel shows the ideal point that the model sends there.
        /// </summary>
        public static Bitmap Distort(Bitmap pcIdeal, double k)
        {
            int w = pcIdeal.Width, h = pcIdeal.Height;
            double cx = w / 2.0, cy = h / 2.0;
            Rectangle rect = new Rectangle(0, 0, w, h);
            Bitmap pcOut = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            BitmapData s = pcIdeal.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData d = pcOut.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] src = new byte[s.Stride * h], dst = new byte[d.Stride * h];
            System.Runtime.InteropServices.Marshal.Copy(s.Scan0, src, 0, src.Length);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double qx = x, qy = y;
                    for (int i = 0; i < 20; i++)
                    {
                        double f = 1 + k * ((qx - cx) * (qx - cx) + (qy - cy) * (qy - cy));
                        qx = cx + (x - cx) / f;
                        qy = cy + (y - cy) / f;
                    }
                    int ix = (int)Math.Round(qx), iy = (int)Math.Round(qy);
                    byte v = 255;
                    for (int c = 0; c < 3; c++)
                    {
                        if (ix >= 0 && iy >= 0 && ix < w && iy < h)
                            v = src[iy * s.Stride + ix * 3 + c];
                        dst[y * d.Stride + x * 3 + c] = v;
                    }
                }
            System.Runtime.InteropServices.Marshal.Copy(dst, 0, d.Scan0, dst.Length);
            pcIdeal.UnlockBits(s);
            pcOut.UnlockBits(d);
            return pcOut;
        }
    }
}
