using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using static Tests.FormDriver;

namespace Tests
{
    public class GarvaNexTests
    {
        /// <summary>
        /// The texts are deliberately not in physical order. The first code, "100,100", sits at
        /// Centre4[0].
        /// </summary>
        static readonly string[] Text4 = { "100,100", "0,0", "100,0", "0,100" };
        static readonly PointF[] Centre4 = { new PointF(500, 350), new PointF(150, 100), new PointF(500, 100), new PointF(150, 350) };

        internal static string Picture(Bitmap bmp, string name)
        {
            string file = Path.Combine(Path.GetTempPath(), name + ".png");
            bmp.Save(file, ImageFormat.Png);
            // The file is named in VELLANIA_IMAGE for the whole process and the last call wins, so
            // each test that runs the camera saves its own picture first.
            Environment.SetEnvironmentVariable("VELLANIA_IMAGE", file);
            return file;
        }

        [Fact]
        public void StartsWithItsToolbarImages()
        {
            using (GarvaNex.MainApp app = new GarvaNex.MainApp())
            {
                app.Show();
                Assert.Equal("相机垂直度调节", app.Text);
                Assert.NotNull(app.Icon);
                foreach (string name in new[] { "tsbCameraSetting", "tsbAddMask", "tsbRemoveMask", "tsbClearMask", "tsbRun" })
                    Assert.NotNull(Get<ToolStripButton>(app, name).Image);
            }
        }

        [Fact]
        public void CameraSettingsOpensTheConfigurationDialogOfCamera0()
        {
            using (Bitmap board = Boards.Draw(640, 480, 100, Text4, Centre4))
                Picture(board, "garvanex-board");
            string title = null;
            using (GarvaNex.MainApp app = new GarvaNex.MainApp())
            {
                app.Show();
                WithDialogs(() => Click(app, "tsbCameraSetting_Click"), DialogResult.OK, f => { title = f.GetType().Name + " " + f.Text; f.Close(); });
            }
            // The dialog's title is the camera number.
            Assert.Equal("frmConfig 0", title);
            VellaNia.Camera.GetCamera("0").Close();
        }

        [Fact]
        public void RunFindsTheFourCornersAndStopReleasesTheCamera()
        {
            using (Bitmap board = Boards.Draw(640, 480, 100, Text4, Centre4))
                Picture(board, "garvanex-board");
            using (GarvaNex.MainApp app = new GarvaNex.MainApp())
            {
                app.Show();
                Click(app, "tsbRun_Click");
                ListBox lbPos = Get<ListBox>(app, "lbPos");
                // Waits for at least 8 list lines before two rows of samples are checked.
                Assert.True(PumpUntil(() => lbPos.Items.Count >= 8));
                Assert.NotEqual("", Get<TextBox>(app, "edtLastTime").Text);
                Assert.NotNull(Get<PictureBox>(app, "pbView").Image);

                // the corners keep the order of their physical positions, sample after sample
                PointF[] phy = Get<PointF[]>(app, "m_apcPhy");
                Assert.Equal(new[] { new PointF(0, 0), new PointF(100, 0), new PointF(0, 100), new PointF(100, 100) }, phy);
                PointF[,] pix = Get<PointF[,]>(app, "m_apcPix");
                // Centres reordered to follow phy: 0,0 is Centre4[1], and 100,100 is Centre4[0].
                PointF[] expected = { Centre4[1], Centre4[2], Centre4[3], Centre4[0] };
                for (int row = 0; row < 2; row++)
                    for (int j = 0; j < 4; j++)
                    {
                        Assert.InRange(pix[row, j].X, expected[j].X - 2, expected[j].X + 2);
                        Assert.InRange(pix[row, j].Y, expected[j].Y - 2, expected[j].Y + 2);
                    }
                // The first list line belongs to the first corner in physical order.
                Assert.StartsWith("Phy=0,0 Pix=", (string)lbPos.Items[0]);

                // closing is refused while running
                List<string> texts = WithDialogs(() => app.Close());
                Assert.Equal(new[] { "请先停止运行后再关闭." }, texts);
                Assert.True(app.Visible);

                System.Threading.Thread runner = Get<System.Threading.Thread>(app, "m_pcRunner");
                Click(app, "tsbRun_Click");
                Assert.False(runner.IsAlive);    // the stop waited for the runner
                Assert.True(PumpUntil(() => Get<bool>(app, "m_bRunnerStopped")));
                Assert.False(VellaNia.Camera.GetCamera("0").IsOpen);
                Assert.Equal("开始运行", Get<ToolStripButton>(app, "tsbRun").Text);
            }
        }

        [Fact]
        public void MasksAreAddedRemovedAndCleared()
        {
            using (GarvaNex.MainApp app = new GarvaNex.MainApp())
            {
                app.Show();
                List<Rectangle> rois = Get<List<Rectangle>>(app, "m_lstROIs");
                // nothing is drawn outside add mode
                Mouse(app, "pbView_MouseDown", 10, 10);
                Mouse(app, "pbView_MouseMove", 50, 50);
                Mouse(app, "pbView_MouseUp", 50, 50);
                Assert.Empty(rois);

                Click(app, "tsbAddMask_Click");
                Mouse(app, "pbView_MouseDown", 10, 20);
                Mouse(app, "pbView_MouseMove", 60, 80);
                Mouse(app, "pbView_MouseUp", 60, 80);
                Mouse(app, "pbView_MouseDown", 100, 100);   // a drag up and left adds nothing
                Mouse(app, "pbView_MouseMove", 90, 90);
                Mouse(app, "pbView_MouseUp", 90, 90);
                Mouse(app, "pbView_MouseDown", 30, 30);
                Mouse(app, "pbView_MouseMove", 200, 200);
                Mouse(app, "pbView_MouseUp", 200, 200);
                // Each region spans from the down point to the up point: (10,20) to (60,80) is 50
                // x 60.
                Assert.Equal(new[] { new Rectangle(10, 20, 50, 60), new Rectangle(30, 30, 170, 170) }, rois);

                // remove mode turns add mode off; a click removes every region holding it
                Click(app, "tsbRemoveMask_Click");
                Assert.False(Get<bool>(app, "m_bAddMask"));
                Mouse(app, "pbView_MouseDown", 150, 150);
                // (150,150) lies only in the second region.
                Assert.Equal(new[] { new Rectangle(10, 20, 50, 60) }, rois);
                Click(app, "tsbAddMask_Click");
                Assert.False(Get<bool>(app, "m_bRemoveMask"));

                // Cancel on the confirmation leaves the regions as they were.
                Assert.Equal(new[] { "确定要清空屏蔽区域吗?" }, WithDialogs(() => Click(app, "tsbClearMask_Click"), DialogResult.Cancel));
                Assert.Single(rois);
                WithDialogs(() => Click(app, "tsbClearMask_Click"), DialogResult.OK);
                Assert.Empty(rois);
            }
        }

        /// <summary>
        /// The 24-bit source is disposed here; the caller owns only the 8-bit copy.
        /// </summary>
        static Bitmap Gray(int w, int h)
        {
            using (Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
                return Boards.Gray(bmp);
        }

        [Fact]
        public void FillMaskPaintsOnly8BitFramesAndShiftsRegionsPastTheRightEdge()
        {
            using (GarvaNex.MainApp app = new GarvaNex.MainApp())
            using (Bitmap shown = Gray(40, 30))
            using (Bitmap gray = Gray(40, 30))
            using (Bitmap colour = new Bitmap(40, 30, PixelFormat.Format24bppRgb))
            {
                app.Show();
                Get<PictureBox>(app, "pbView").Image = shown;
                List<Rectangle> rois = Get<List<Rectangle>>(app, "m_lstROIs");
                rois.Add(new Rectangle(17, 2, 5, 3));    // 34..43 after the ratio 2: shifted left to 30..39
                rois.Add(new Rectangle(1, 10, 3, 2));
                // The regions are scaled by the ratios 2 and 2. The second becomes x 2..7, y
                // 20..23.
                Call(app, "fillMask", gray, 2f, 2f);
                Call(app, "fillMask", colour, 2f, 2f);

                Assert.Equal(255, gray.GetPixel(30, 4).R);
                Assert.Equal(255, gray.GetPixel(39, 9).R);
                Assert.Equal(0, gray.GetPixel(29, 4).R);
                // The first region covers rows 4..9 after scaling, so row 10 stays unpainted.
                Assert.Equal(0, gray.GetPixel(35, 10).R);
                Assert.Equal(255, gray.GetPixel(2, 20).R);
                // Column 8 lies past the second region's scaled right edge of 7.
                Assert.Equal(0, gray.GetPixel(8, 20).R);
                // The 24-bit frame is left unpainted.
                Assert.Equal(0, colour.GetPixel(30, 4).R);
                // Cleared before the bitmaps are disposed.
                Get<PictureBox>(app, "pbView").Image = null;
            }
        }

        [Fact]
        public void CornerAverageSkipsEmptySamples()
        {
            using (GarvaNex.MainApp app = new GarvaNex.MainApp())
            {
                // Rows never written stay at PointF.Empty.
                PointF[,] pix = Get<PointF[,]>(app, "m_apcPix");
                for (int j = 0; j < 4; j++)
                {
                    pix[2, j] = new PointF(10 + j, 20);
                    pix[5, j] = new PointF(12 + j, 22);
                }
                pix[7, 1] = new PointF(500, 500);   // its first corner is empty: skipped
                PointF[] avg = (PointF[])Call(app, "getAvgPixPos");
                // Only rows 2 and 5 are averaged: x (10+12)/2 = 11, y (20+22)/2 = 21. Corner 3
                // gives (13+15)/2 = 14.
                Assert.Equal(new PointF(11, 21), avg[0]);
                Assert.Equal(new PointF(14, 21), avg[3]);
            }
        }
    }
}
