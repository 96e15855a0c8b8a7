/*
 * Checks the picture-format converters on small hand-built buffers whose expected bytes are worked
 * out by hand. Also checks both QR position finders on boards drawn by Boards, each run on the
 * 24-bit board and on its 8-bit gray copy.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using CalibrationArithmCaller;
using PictureFormatTransformCaller;
using Xunit;

namespace Tests
{
    public class PictureFormatTransformTests
    {
        /// <summary>
        /// Pins both arrays so the converter gets fixed addresses, and frees them even when it
        /// throws; dst starts zeroed, so padding the converter leaves alone reads back as 0.
        /// </summary>
        static byte[] Run(byte[] src, int nDstLen, Action<IntPtr, IntPtr> convert)
        {
            byte[] dst = new byte[nDstLen];
            GCHandle hs = GCHandle.Alloc(src, GCHandleType.Pinned), hd = GCHandle.Alloc(dst, GCHandleType.Pinned);
            try { convert(hs.AddrOfPinnedObject(), hd.AddrOfPinnedObject()); }
            finally { hs.Free(); hd.Free(); }
            return dst;
        }

        [Fact]
        public void DibToGray8ReadsPaddedRowsAndPadsGrayWhenAligned()
        {
            // 3 x 2 BGR, rows of 9 bytes padded to 12: white, blue, red / green, black, gray 100
            byte[] dib = { 255, 255, 255, 255, 0, 0, 0, 0, 255, 9, 9, 9,
                           0, 255, 0, 0, 0, 0, 100, 100, 100, 9, 9, 9 };
            byte[] aligned = Run(dib, 8, (s, d) => PictureFormatTransform.Instance.DIB_To_Gray8(true, s, d, 3, 2));
            // The expected grays match rounded weights 0.299 R, 0.587 G, 0.114 B: blue 255 gives
            // 29, red 76, green 150. With alignment each 3-pixel row is padded to 4 bytes; without
            // it the 6 grays are packed.
            Assert.Equal(new byte[] { 255, 29, 76, 0, 150, 0, 100, 0 }, aligned);
            byte[] packed = Run(dib, 6, (s, d) => PictureFormatTransform.Instance.DIB_To_Gray8(false, s, d, 3, 2));
            Assert.Equal(new byte[] { 255, 29, 76, 150, 0, 100 }, packed);
        }

        [Fact]
        public void Gray16AndGray12ToGray8KeepTheTopBits()
        {
            // 2 x 2 words, source rows of 6 bytes (one word of padding), target rows of 4 bytes
            ushort[] words = { 0xABCD, 0x0100, 0xFFFF, 0x0FFF, 0x1000, 0x0000 };
            byte[] src = new byte[12];
            Buffer.BlockCopy(words, 0, src, 0, 12);
            // Each source row is 6 bytes, so row 2 starts at words[3]; the third word of a row
            // (0xFFFF, 0x0000) is padding and never read. On a little-endian machine the high byte
            // follows the low one, and Gray16 keeps it: 0xABCD gives 0xAB, 0x1000 gives 0x10. The
            // last 2 bytes of each 4-byte target row stay 0.
            byte[] g16 = Run(src, 8, (s, d) => PictureFormatTransform.Instance.Gray16_To_Gray8(s, d, 6, 4, 2, 2));
            Assert.Equal(new byte[] { 0xAB, 0x01, 0, 0, 0x0F, 0x10, 0, 0 }, g16);
            // Gray12 keeps bits 11 to 4 and saturates anything wider than 12 bits: 0x0FFF gives
            // 0xFF, 0x0100 gives 0x10, while 0xABCD and 0x1000 exceed 12 bits and give 255.
            byte[] g12 = Run(src, 8, (s, d) => PictureFormatTransform.Instance.Gray12_To_Gray8(s, d, 6, 4, 2, 2));
            Assert.Equal(new byte[] { 255, 0x10, 0, 0, 0xFF, 255, 0, 0 }, g12);
        }
    }

    public class CalibrationArithmTests
    {
        [Fact]
        public void FindsEveryCodeWithItsPositionInTheSameOrder()
        {
            string[] text = { "0,0", "10,0", "0,20", "10,20", "hello" };
            PointF[] centre = { new PointF(100, 100), new PointF(300, 110), new PointF(110, 300), new PointF(310, 290), new PointF(500, 200) };
            using (Bitmap bmp = Boards.Draw(620, 420, 120, text, centre))
            using (Bitmap gray = Boards.Gray(bmp))
            {
                // Both finders must give the same result, with a limit of 5 seconds, on the 24-bit
                // picture and on the 8-bit indexed one.
                foreach (bool bFast in new[] { true, false })
                {
                    foreach (Bitmap pic in new[] { bmp, gray })
                    {
                        PointF[] phy = null, pix = null;
                        if (bFast)
                            CalibrationArithm.countPosWithQRFast(pic, ref phy, ref pix, 5, false);
                        else
                            CalibrationArithm.countPosWithQRFastest(pic, ref phy, ref pix, 5, false);
                        // "hello" is not a position and is skipped
                        Assert.Equal(4, phy.Length);
                        Assert.Equal(4, pix.Length);
                        for (int i = 0; i < 4; i++)
                        {
                            // Codes may come back in any order, so each physical position is
                            // matched to its code by text. The pixel point at the same index must
                            // then lie within 2 px of that code's centre, which shows phy and pix
                            // stay paired.
                            int n = Array.FindIndex(text, t => t == phy[i].X + "," + phy[i].Y);
                            Assert.InRange(n, 0, 3);
                            Assert.InRange(pix[i].X, centre[n].X - 2, centre[n].X + 2);
                            Assert.InRange(pix[i].Y, centre[n].Y - 2, centre[n].Y + 2);
                        }
                    }
                }
            }
        }

        [Fact]
        public void NoCodeOrNoTimeGivesEmptyArrays()
        {
            using (Bitmap bmp = Boards.Draw(200, 200, 50, new string[0], new PointF[0]))
            using (Bitmap board = Boards.Grid(400, 400, 80, 3, 3, 70, 70, 130))
            {
                // Non-empty arrays are passed in, so the empty results show the call replaced
                // them.
                PointF[] phy = new PointF[3], pix = new PointF[3];
                CalibrationArithm.countPosWithQRFast(bmp, ref phy, ref pix, 5, false);
                Assert.Empty(phy);
                Assert.Empty(pix);
                // a time limit of 0 seconds is past before the codes are decoded
                CalibrationArithm.countPosWithQRFast(board, ref phy, ref pix, 0, false);
                Assert.Empty(phy);
                Assert.Empty(pix);
            }
        }
    }
}
