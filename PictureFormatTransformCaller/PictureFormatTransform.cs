/*
 * Converts raw pixel buffers to 8-bit gray through one shared instance, working row by row on
 * caller-owned pointers. The caller must size both buffers for the strides used, because nothing
 * is bounds-checked. Row offsets are computed as long so that large images do not overflow int.
 */
using System;

namespace PictureFormatTransformCaller
{
    /// <summary>
    /// 图像格式转换：24位BGR转8位灰度，16位/12位灰度转8位灰度。
    /// </summary>
    public class PictureFormatTransform
    {
        private static readonly PictureFormatTransform s_pcInstance = new PictureFormatTransform();

        public static PictureFormatTransform Instance
        {
            get { return s_pcInstance; }
        }

        private PictureFormatTransform()
        {
        }

        /// <summary>
        /// 24位BGR（每行按4字节对齐）转8位灰度，bGrayAligned为真时灰度图每行也按4字节对齐。
        /// </summary>
        public unsafe void DIB_To_Gray8(bool bGrayAligned, IntPtr puchDIB, IntPtr puchGray, int nWidth, int nHeight)
        {
            // For width 5, the source stride is (15 + 3) & ~3 = 16 bytes. The gray stride is 8
            // when aligned and 5 otherwise.
            int nSrcStride = (nWidth * 3 + 3) & ~3;
            int nDstStride = bGrayAligned ? (nWidth + 3) & ~3 : nWidth;
            for (int y = 0; y < nHeight; y++)
            {
                byte* pSrc = (byte*)puchDIB + (long)y * nSrcStride;
                byte* pDst = (byte*)puchGray + (long)y * nDstStride;
                for (int x = 0; x < nWidth; x++, pSrc += 3)
                {
                    // Bytes are in B, G, R order, weighted 114, 587 and 299 per thousand; adding
                    // 500 rounds to nearest, so white (255, 255, 255) stays 255.
                    pDst[x] = (byte)((pSrc[0] * 114 + pSrc[1] * 587 + pSrc[2] * 299 + 500) / 1000);
                }
            }
        }

        /// <summary>
        /// 16位灰度转8位，保留高8位。
        /// </summary>
        public void Gray16_To_Gray8(IntPtr puchSrc, IntPtr puchDst, int nSrcStride, int nDstStride, int nWidth, int nHeight)
        {
            // Strides are in bytes for both buffers. With a shift of 8, 65535 becomes 255, so the
            // clamp is never reached.
            shiftGray16(puchSrc, puchDst, nSrcStride, nDstStride, nWidth, nHeight, 8);
        }

        /// <summary>
        /// 12位灰度（存于16位）转8位，保留12位中的高8位，超出12位的值为255。
        /// </summary>
        public void Gray12_To_Gray8(IntPtr puchSrc, IntPtr puchDst, int nSrcStride, int nDstStride, int nWidth, int nHeight)
        {
            // With a shift of 4, 4095 becomes 255, while 4096 would give 256 and is clamped.
            shiftGray16(puchSrc, puchDst, nSrcStride, nDstStride, nWidth, nHeight, 4);
        }

        private unsafe void shiftGray16(IntPtr puchSrc, IntPtr puchDst, int nSrcStride, int nDstStride, int nWidth, int nHeight, int nShift)
        {
            for (int y = 0; y < nHeight; y++)
            {
                ushort* pSrc = (ushort*)((byte*)puchSrc + (long)y * nSrcStride);
                byte* pDst = (byte*)puchDst + (long)y * nDstStride;
                for (int x = 0; x < nWidth; x++)
                {
                    // The shift is applied to the unsigned 16-bit value, so no sign bits enter the
                    // result.
                    int v = pSrc[x] >> nShift;
                    pDst[x] = (byte)(v > 255 ? 255 : v);
                }
            }
        }
    }
}
