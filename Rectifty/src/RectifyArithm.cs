/*
 * Undoes radial lens distortion in two steps. countRectifyMatrix reads k from the model string and
 * fills a caller-allocated map of nWidth * nHeight float pairs, each giving where a corrected
 * pixel lies in the source. correctFromMtxGray8 or correctFromMtxDIB then samples the source
 * through that map. The map must be filled with the same width and height before it is used.
 * DIB2Gray separately produces an indexed 8-bit copy of a 24-bit image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using PictureFormatTransformCaller;

namespace Rectifty
{
    /// <summary>
    /// 畸变纠正算法。镜头模型为径向畸变：纠正后图像的点p，取自原图的点 c + (p - c)(1 + k|p - c|²)，
    /// c 为图像中心加上光心偏移。
    /// </summary>
    public static class RectifyArithm
    {
        /// <summary>
        /// 24位彩图转为带灰度调色板的8位图。
        /// </summary>
        public static Bitmap DIB2Gray(Bitmap pcBmp)
        {
            Bitmap pcGray = new Bitmap(pcBmp.Width, pcBmp.Height, PixelFormat.Format8bppIndexed);
            ColorPalette pal = pcGray.Palette;
            // Each palette index gets the matching gray level, so index i displays as gray i.
            for (int i = 0; i < pal.Entries.Length; i++)
            {
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }
            pcGray.Palette = pal;
            Rectangle rect = new Rectangle(0, 0, pcBmp.Width, pcBmp.Height);
            BitmapData pcSrcData = pcBmp.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData pcDstData = pcGray.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            // The gray rows are written aligned because rows of an 8bpp bitmap are padded to 4
            // bytes.
            PictureFormatTransform.Instance.DIB_To_Gray8(true, pcSrcData.Scan0, pcDstData.Scan0, pcBmp.Width, pcBmp.Height);
            pcGray.UnlockBits(pcDstData);
            pcBmp.UnlockBits(pcSrcData);
            return pcGray;
        }

        /// <summary>
        /// 镜头模型：纠正后的点在原图中的位置。
        /// </summary>
        internal static PointF distort(double x, double y, double fCenX, double fCenY, double k)
        {
            double dx = x - fCenX;
            double dy = y - fCenY;
            // Example: center (320, 240), k = 1e-6 and point (420, 240) give dx = 100, r² = 10000
            // and scale 1.01, so the source point is (421, 240).
            double fScale = 1 + k * (dx * dx + dy * dy);
            return new PointF((float)(fCenX + dx * fScale), (float)(fCenY + dy * fScale));
        }

        /// <summary>
        /// 生成影射表：每个像素两个float（原图中的x, y），逐行排列。模型每nGridSize个像素精确计算一次，其间插值。
        /// </summary>
        public static unsafe bool countRectifyMatrix(string strModel, IntPtr ipMtx, int nWidth, int nHeight, ref int nGridSize, float fOffX, float fOffY)
        {
            // Only K1 is read from the model; grid size and offsets come in as parameters. Missing
            // tags or an unparsable number return false and leave the map untouched.
            int nHead = strModel.IndexOf("<K1>");
            int nTail = strModel.IndexOf("</K1>");
            double k;
            if (nHead < 0 || nTail < nHead
                || !double.TryParse(strModel.Substring(nHead + 4, nTail - nHead - 4), NumberStyles.Float, CultureInfo.InvariantCulture, out k))
            {
                return false;
            }
            // A grid size below 1 becomes 1, and the value is written back to the caller.
            if (nGridSize < 1)
            {
                nGridSize = 1;
            }
            int g = nGridSize;
            double fCenX = nWidth / 2.0 + fOffX;
            double fCenY = nHeight / 2.0 + fOffY;

            // 网格节点覆盖整幅图像，最后一个节点可以在图像之外。
            int nNodesX = (nWidth - 1) / g + 2;
            // Example: width 640 with g = 8 gives 639 / 8 + 2 = 81 nodes at x = 0 to 640, so pixel
            // 639 (i = 79) still has node 80 to its right.
            int nNodesY = (nHeight - 1) / g + 2;
            PointF[,] apcNode = new PointF[nNodesY, nNodesX];
            for (int j = 0; j < nNodesY; j++)
            {
                for (int i = 0; i < nNodesX; i++)
                {
                    // Nodes are evaluated at exact grid coordinates with the full model; every
                    // other pixel is interpolated from them.
                    apcNode[j, i] = distort(i * g, j * g, fCenX, fCenY, k);
                }
            }

            float* pMtx = (float*)ipMtx;
            for (int y = 0; y < nHeight; y++)
            {
                int j = y / g;
                float ty = (y - j * g) / (float)g;
                for (int x = 0; x < nWidth; x++)
                {
                    int i = x / g;
                    // tx and ty are the fractions across the cell; with g = 1 they are always 0,
                    // and every pixel takes its node exactly.
                    float tx = (x - i * g) / (float)g;
                    PointF p00 = apcNode[j, i], p01 = apcNode[j, i + 1], p10 = apcNode[j + 1, i], p11 = apcNode[j + 1, i + 1];
                    *pMtx++ = (p00.X * (1 - tx) + p01.X * tx) * (1 - ty) + (p10.X * (1 - tx) + p11.X * tx) * ty;
                    *pMtx++ = (p00.Y * (1 - tx) + p01.Y * tx) * (1 - ty) + (p10.Y * (1 - tx) + p11.Y * tx) * ty;
                }
            }
            return true;
        }

        public static void correctFromMtxGray8(IntPtr ipSrc, IntPtr ipDst, IntPtr ipMtx, int nWidth, int nHeight, bool bUseCuda)
        {
            correctFromMtx(ipSrc, ipDst, ipMtx, nWidth, nHeight, 1);
        }

        public static void correctFromMtxDIB(IntPtr ipSrc, IntPtr ipDst, IntPtr ipMtx, int nWidth, int nHeight, bool bUseCuda)
        {
            correctFromMtx(ipSrc, ipDst, ipMtx, nWidth, nHeight, 3);
        }

        /// <summary>
        /// 按影射表双线性采样，图像之外为0。行按4字节对齐。没有GPU，两种调用都走CPU。
        /// </summary>
        private static unsafe void correctFromMtx(IntPtr ipSrc, IntPtr ipDst, IntPtr ipMtx, int nWidth, int nHeight, int nChannels)
        {
            // Source and destination share this stride, so both buffers must have the same size
            // and channel count.
            int nStride = (nWidth * nChannels + 3) & ~3;
            float* pMtx = (float*)ipMtx;
            byte* pSrc = (byte*)ipSrc;
            for (int y = 0; y < nHeight; y++)
            {
                byte* pDst = (byte*)ipDst + (long)y * nStride;
                for (int x = 0; x < nWidth; x++, pMtx += 2, pDst += nChannels)
                {
                    float sx = pMtx[0];
                    float sy = pMtx[1];
                    // The negated test also sends NaN coordinates to the black branch.
                    if (!(sx >= 0 && sy >= 0 && sx <= nWidth - 1 && sy <= nHeight - 1))
                    {
                        for (int c = 0; c < nChannels; c++)
                            pDst[c] = 0;
                        continue;
                    }
                    int x0 = (int)sx;
                    int y0 = (int)sy;
                    // On the last column or row the neighbor is clamped to the same pixel, so a
                    // coordinate of exactly nWidth - 1 stays in bounds.
                    int x1 = x0 < nWidth - 1 ? x0 + 1 : x0;
                    int y1 = y0 < nHeight - 1 ? y0 + 1 : y0;
                    float tx = sx - x0;
                    float ty = sy - y0;
                    byte* pRow0 = pSrc + (long)y0 * nStride;
                    byte* pRow1 = pSrc + (long)y1 * nStride;
                    for (int c = 0; c < nChannels; c++)
                    {
                        float fTop = pRow0[x0 * nChannels + c] * (1 - tx) + pRow0[x1 * nChannels + c] * tx;
                        float fBottom = pRow1[x0 * nChannels + c] * (1 - tx) + pRow1[x1 * nChannels + c] * tx;
                        // Example: at sx = 10.25, neighbors 100 and 200 give a top value of 125;
                        // adding 0.5 makes the byte cast round to nearest.
                        pDst[c] = (byte)(fTop * (1 - ty) + fBottom * ty + 0.5f);
                    }
                }
            }
        }
    }
}
