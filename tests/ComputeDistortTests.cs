/*
 * Drives the LORVILORComputeDistort main form through its toolbar handlers. The pictures are QR
 * grids, straight or bent by Lens.Distort. The tests check the messages the distortion computation
 * shows, the points it keeps and how stopping the live view ends the runner thread and closes
 * camera 0.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Tests.FormDriver;

namespace Tests
{
    public class ComputeDistortTests
    {
        static Bitmap Grid()
        {
            // 6 x 5 = 30 codes of 72 px, centres from (90, 70) in steps of 120 up to (690, 550),
            // so all fit inside 800 x 600.
            return Boards.Grid(800, 600, 72, 6, 5, 90, 70, 120);
        }

        static List<string> Compute(LORVILORComputeDistort.MainApp app)
        {
            // Returns the strings WithDialogs collects while the handler runs; the tests compare
            // them with the message texts.
            return WithDialogs(() => Click(app, "tsbLORVILORComputeDistort_Click"));
        }

        [Fact]
        public void StartsAndOpensTheCameraSettings()
        {
            using (Bitmap board = Grid())
                GarvaNexTests.Picture(board, "distort-grid");
            string title = null;
            using (LORVILORComputeDistort.MainApp app = new LORVILORComputeDistort.MainApp())
            {
                app.Show();
                Assert.NotNull(app.Icon);
                Assert.NotNull(Get<ToolStripButton>(app, "tsbLORVILORComputeDistort").Image);
                // Records the type of the dialog the settings button opens, then closes it.
                WithDialogs(() => Click(app, "tsbCameraSetting_Click"), DialogResult.OK, f => { title = f.GetType().Name; f.Close(); });
            }
            Assert.Equal("frmConfig", title);
            VellaNia.Camera.GetCamera("0").Close();
        }

        [Fact]
        public void LiveViewOfABentGridShowsItsDistortion()
        {
            using (Bitmap board = Grid())
            using (Bitmap bent = Lens.Distort(board, 4e-7))
                GarvaNexTests.Picture(bent, "distort-bent");
            // each fetch waits longer than a second for its trigger
            VellaNia.Camera.GetCamera("0").TriggerDelay = 1500;
            using (LORVILORComputeDistort.MainApp app = new LORVILORComputeDistort.MainApp())
            try
            {
                app.Show();
                // The view is still empty and the camera is not running, so the computation only
                // reports that the camera has not started.
                Assert.Equal(new[] { "相机未启动." }, Compute(app));

                Click(app, "tsbRun_Click");
                PictureBox pbView = Get<PictureBox>(app, "pbView");
                Assert.True(PumpUntil(() => pbView.Image != null));
                List<string> texts = Compute(app);
                // Taken before the stop, so the thread can still be checked once the handler has
                // returned.
                System.Threading.Thread runner = Get<System.Threading.Thread>(app, "m_pcRunner");
                Click(app, "tsbRun_Click");
                Assert.False(runner.IsAlive);    // the stop waited for the runner in its fetch
                Assert.True(PumpUntil(() => Get<bool>(app, "m_bRunnerStopped")));
                Assert.False(VellaNia.Camera.GetCamera("0").IsOpen);

                Assert.Single(texts);
                // Takes the pixel count out of the "maximum distortion N pixels" message; the bent
                // grid must give 5 to 12.
                int n = int.Parse(texts[0].Replace("最大畸变 ", "").Replace(" 像素", ""));
                Assert.InRange(n, 5, 12);
                // The bent grid has 30 codes; at least 25 of them must still be found.
                Assert.True(Get<PointF[]>(app, "m_PixPoses").Length >= 25);
            }
            finally { VellaNia.Camera.GetCamera("0").TriggerDelay = 0; }
        }

        [Fact]
        public void StraightGridHasNoDistortionAndAPictureWithoutCodesSaysSo()
        {
            using (LORVILORComputeDistort.MainApp app = new LORVILORComputeDistort.MainApp())
            using (Bitmap board = Grid())
            using (Bitmap blank = new Bitmap(200, 100))
            {
                app.Show();
                PictureBox pbView = Get<PictureBox>(app, "pbView");
                // With a picture put straight into the view, the computation runs on it without a
                // running camera.
                pbView.Image = board;
                Assert.Equal(new[] { "最大畸变 0 像素" }, Compute(app));
                Assert.Equal(30, Get<PointF[]>(app, "m_PhyPoses").Length);
                // new Bitmap(200, 100) is 32-bit ARGB, so the computation rejects it before it
                // looks for codes.
                pbView.Image = blank;
                Assert.Equal(new[] { "仅支持8位或24位图像." }, Compute(app));
                using (Bitmap white = Boards.Draw(200, 100, 10, new string[0], new PointF[0]))
                {
                    // Boards.Draw gives a 24-bit picture, so this one passes the format check and
                    // fails only because it has no codes.
                    pbView.Image = white;
                    Assert.Equal(new[] { "未扫描到二维码." }, Compute(app));
                }
                // The bitmaps are disposed before app, since the using blocks end in reverse
                // order, so the view is cleared first to keep it from holding a disposed image.
                pbView.Image = null;
            }
        }
    }
}
