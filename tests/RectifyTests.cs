using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using Rectifty;
using Rectifty.Definer;
using Xunit;
using static Tests.FormDriver;

namespace Tests
{
    public class RectifyTests
    {
        /// <summary>
        /// Only K1 differs between the models used here.
        /// </summary>
        const string Model = "<GridSize>8</GridSize><CenOff>0,0</CenOff><K1>1E-06</K1>";

        /// <summary>The centre of the bright pixels (channel 0).</summary>
        static PointF Centroid(Bitmap bmp)
        {
            double sx = 0, sy = 0, n = 0;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    if (bmp.GetPixel(x, y).R > 128) { sx += x; sy += y; n++; }
            // A picture with no bright pixel divides 0 by 0 and gives NaN, which fails every range
            // check.
            return new PointF((float)(sx / n), (float)(sy / n));
        }

        /// <summary>
        /// The 5 x 5 dot covers pixels 298..302 and 218..222, so its centroid is (300,220).
        /// </summary>
        static Bitmap DotPicture(int nWidth = 320, int nHeight = 240, int x = 298, int y = 218)
        {
            Bitmap bmp = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                g.FillRectangle(Brushes.White, x, y, 5, 5);
            }
            return bmp;
        }

        [Fact]
        public void StoredStringRoundTripAndRemoval()
        {
            // Each test uses its own instance number and clears its string at the end, because the
            // string is stored through StaticDefine.
            Rectify.getInstance(41).setRectifyString(Model);
            Assert.Equal(Model, StaticDefine.getRectifyString(41));
            Assert.True(Rectify.getInstance(41).HaveRectifyString);
            Rectify.getInstance(41).cleanRecifyString();
            Assert.Equal("", StaticDefine.getRectifyString(41));
            Rectify.getInstance(41).setRectifyString("");
            // An empty string counts as no string.
            Assert.False(Rectify.getInstance(41).HaveRectifyString);
        }

        [Fact]
        public void DoRectifyPutsAMovedDotBackIn8And24Bits()
        {
            Rectify.getInstance(42).setRectifyString(Model);
            using (Bitmap ideal = DotPicture())
            using (Bitmap taken = Lens.Distort(ideal, 1e-6))
            using (Bitmap gray = RectifyArithm.DIB2Gray(taken))
            {
                PointF before = Centroid(taken);
                // The undistorted centre is 300.
                Assert.True(before.X > 302);   // the lens moved the dot outwards
                foreach (Bitmap bmp in new[] { taken, gray })
                {
                    // doRectify corrects the bitmap in place, in both 24-bit and 8-bit.
                    Assert.True(Rectify.getInstance(42).doRectify(bmp));
                    PointF after = Centroid(bmp);
                    Assert.InRange(after.X, 299, 301);
                    Assert.InRange(after.Y, 219, 221);
                }
            }
            Rectify.getInstance(42).setRectifyString("");
        }

        [Fact]
        public void DoRectifyRefusesNoStringAnOtherFormatOrABadModel()
        {
            Rectify pcRectify = Rectify.getInstance(43);
            pcRectify.setRectifyString("");
            using (Bitmap bmp24 = new Bitmap(16, 16, PixelFormat.Format24bppRgb))
            using (Bitmap bmp32 = new Bitmap(16, 16, PixelFormat.Format32bppArgb))
            {
                // Refusals are checked in order: no string, then the pixel format, then a model
                // whose K1 does not parse.
                Assert.False(pcRectify.doRectify(bmp24));
                Assert.Equal("纠正字符串为空.", pcRectify.LastError);
                pcRectify.setRectifyString(Model);
                Assert.False(pcRectify.doRectify(bmp32));
                Assert.Equal("仅支持8位灰度和24位彩图.", pcRectify.LastError);
                Rectify.getInstance(44).setRectifyString("<GridSize>8</GridSize><CenOff>0,0</CenOff><K1>x</K1>");
                Assert.False(Rectify.getInstance(44).doRectify(bmp24));
                Assert.Equal("创建畸变影射信息失败.", Rectify.getInstance(44).LastError);
            }
            pcRectify.setRectifyString("");
            Rectify.getInstance(44).setRectifyString("");
        }

        [Fact]
        public void DialogFindsTheLensCoefficientOfADistortedBoard()
        {
            const double k = 4e-7;
            using (Bitmap board = Boards.Grid(800, 600, 70, 6, 4, 100, 120, 120))
            using (Bitmap taken = Lens.Distort(board, k))
            using (Bitmap gray = RectifyArithm.DIB2Gray(taken))
            using (frmRectiry frm = new frmRectiry(gray))
            {
                Assert.True(frm.Compute());
                string s = frm.RectifyString;
                Assert.StartsWith("<GridSize>8</GridSize><CenOff>0,0</CenOff><K1>", s);
                // Parsed with the invariant culture to match the "." in the stored number.
                double found = double.Parse(s.Substring(s.IndexOf("<K1>") + 4).Replace("</K1>", ""), CultureInfo.InvariantCulture);
                // The coefficient must come back within 5% of the one used to bend the board.
                Assert.InRange(found, k * 0.95, k * 1.05);

                // confirmed in the dialog, it replaces the calibration a camera already corrects with
                Rectify pcRectify = Rectify.getInstance(45);
                // A K1 of 0 is applied first, so a map already exists. The dot test below then
                // shows the dialog's coefficient replaced it.
                pcRectify.setRectifyString("<GridSize>8</GridSize><CenOff>0,0</CenOff><K1>0</K1>");
                using (Bitmap first = new Bitmap(800, 600, PixelFormat.Format24bppRgb))
                    Assert.True(pcRectify.doRectify(first));
                // The dialog is answered by computing and then confirming with OK.
                WithDialogs(() => pcRectify.showConfigWindow(taken), DialogResult.OK, f => { ((frmRectiry)f).Compute(); f.DialogResult = DialogResult.OK; });
                // The dot is placed near the corner, where the shift is largest; its centroid is
                // (700,500).
                using (Bitmap ideal = DotPicture(800, 600, 698, 498))
                using (Bitmap dot = Lens.Distort(ideal, k))
                {
                    Assert.True(pcRectify.doRectify(dot));
                    PointF after = Centroid(dot);
                    Assert.InRange(after.X, 699, 701);
                    Assert.InRange(after.Y, 499, 501);
                }
                pcRectify.setRectifyString("");
            }
        }
    }
}
