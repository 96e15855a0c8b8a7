/*
 * Tests a camera wrapper whose device shows a saved PNG picture, passed in through the
 * VELLANIA_IMAGE environment variable, so each fetched frame can be compared pixel by pixel with
 * that picture. The tests cover instance sharing under concurrent lookups, ROI and pixel format
 * rules, continuous capture events, parameter load/save round trips, the configuration and ROI
 * picker dialogs (driven through FormDriver helpers), and lens rectification. Parallel test runs
 * are turned off for the assembly because the tests share the environment variable, camera 0 and
 * global rectify state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VellaNia;
using Xunit;
using static Tests.FormDriver;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class VellaNiaTests
    {
        /// <summary>Opens camera 0 looking at the picture; the camera is closed when the action ends.</summary>
        internal static void WithCamera(Bitmap pcPicture, string strName, Action<Camera> action)
        {
            string strFile = Path.Combine(Path.GetTempPath(), strName + ".png");
            pcPicture.Save(strFile, ImageFormat.Png);
            Environment.SetEnvironmentVariable("VELLANIA_IMAGE", strFile);
            Camera cam = Camera.GetCamera(Camera.Enumerate()[0]);
            Assert.True(cam.Open(), cam.LastError);
            try { action(cam); }
            finally
            {
                cam.StopVideoCapture();
                cam.SetImageFormat(PixelFormat.Format8bppIndexed);
                cam.Close();
            }
        }

        /// <summary>
        /// A 320×240 gradient where the pixel at (x, y) is R=(x+y)%256, G=y, B=x%256. For example,
        /// (30, 20) is R 50, G 20, B 30, so pixels at different positions can be told apart.
        /// </summary>
        static Bitmap Pattern()
        {
            Bitmap bmp = new Bitmap(320, 240, PixelFormat.Format24bppRgb);
            for (int y = 0; y < 240; y++)
                for (int x = 0; x < 320; x++)
                    bmp.SetPixel(x, y, Color.FromArgb((x + y) % 256, y, x % 256));
            return bmp;
        }

        [Fact]
        public void FetchedFrameHoldsThePicturesPixelsAtTheRoi()
        {
            // threads asking at once for serial numbers not yet registered share one instance each
            Camera[,] got = new Camera[4, 1000];
            Exception error = null;
            // The barrier releases all four threads together so their GetCamera calls for serials
            // "1000" to "1999" overlap. Any exception is kept in error and checked after the
            // joins.
            using (Barrier barrier = new Barrier(4))
            {
                Thread[] threads = Enumerable.Range(0, 4).Select(t => new Thread(() =>
                {
                    barrier.SignalAndWait();
                    try
                    {
                        for (int n = 0; n < 1000; n++)
                            got[t, n] = Camera.GetCamera((1000 + n).ToString());
                    }
                    catch (Exception e) { error = e; }
                })).ToArray();
                Array.ForEach(threads, thread => thread.Start());
                Array.ForEach(threads, thread => thread.Join());
            }
            Assert.Null(error);
            // For each serial, all four threads must have received the very same Camera instance.
            for (int n = 0; n < 1000; n++)
                for (int t = 1; t < 4; t++)
                    Assert.Same(got[0, n], got[t, n]);

            using (Bitmap pic = Pattern())
                WithCamera(pic, "vellania-pattern", cam =>
                {
                    Assert.Equal(new Size(320, 240), cam.Resolution);
                    // the camera already delivers colour, as an earlier program left it
                    VellaNia.VellaNiaDll.SetROIFormat(0, new Rectangle(0, 0, 320, 240), 1, VellaNia.VellaNiaDll.LORVILOR_IMG_TYPE.LORVILOR_IMG_RGB24);
                    // The device already delivers RGB24, yet SetImageFormat is asked for that same
                    // format and must still succeed.
                    Assert.True(cam.SetImageFormat(PixelFormat.Format24bppRgb));
                    Assert.True(cam.SetROI(new Rectangle(8, 4, 64, 32)));
                    Bitmap bmp = null;
                    Assert.True(cam.FetchImage(ref bmp), cam.LastError);
                    Assert.Equal(new Size(64, 32), bmp.Size);
                    Assert.Equal(PixelFormat.Format24bppRgb, bmp.PixelFormat);
                    // The ROI starts at (8, 4), so frame pixel (0, 0) is picture pixel (8, 4), and
                    // the last frame pixel (63, 31) is picture pixel (8+63, 4+31) = (71, 35).
                    Assert.Equal(pic.GetPixel(8, 4), bmp.GetPixel(0, 0));
                    Assert.Equal(pic.GetPixel(71, 35), bmp.GetPixel(63, 31));

                    Assert.True(cam.SetImageFormat(PixelFormat.Format8bppIndexed));
                    Assert.True(cam.FetchImage(ref bmp), cam.LastError);
                    Assert.Equal(PixelFormat.Format8bppIndexed, bmp.PixelFormat);
                    Color c = pic.GetPixel(30, 20);
                    // Expected gray is the rounded BT.601 luma. The ROI (8, 4) is still in place,
                    // so frame pixel (22, 16) is picture pixel (30, 20): (30·114 + 20·587 + 50·299
                    // + 500) / 1000 = 30610 / 1000 = 30.
                    int gray = (c.B * 114 + c.G * 587 + c.R * 299 + 500) / 1000;
                    Assert.Equal(gray, bmp.GetPixel(22, 16).R);
                    bmp.Dispose();
                });
        }

        [Fact]
        public void RoiAndFormatRules()
        {
            using (Bitmap pic = Pattern())
                WithCamera(pic, "vellania-pattern", cam =>
                {
                    Rectangle roi;
                    // The requested 203×101 is expected to come back as 200×100 at the same
                    // origin. An empty rectangle then leaves the ROI as it was.
                    Assert.True(cam.SetROI(new Rectangle(10, 20, 203, 101)));
                    cam.GetROI(out roi);
                    Assert.Equal(new Rectangle(10, 20, 200, 100), roi);
                    Assert.True(cam.SetROI(Rectangle.Empty));
                    cam.GetROI(out roi);
                    Assert.Equal(new Rectangle(10, 20, 200, 100), roi);
                    // past the sensor: the SDK's error comes back in LastError
                    Assert.False(cam.SetROI(new Rectangle(0, 0, 400, 100)));
                    Assert.Contains("INVALID_SIZE", cam.LastError);

                    Assert.False(cam.SetImageFormat(PixelFormat.Format32bppArgb));
                    Assert.StartsWith("unsupported pixel format!", cam.LastError);
                    Assert.True(cam.SetImageFormat(PixelFormat.Format24bppRgb));
                    PixelFormat f;
                    Assert.True(cam.GetImageFormat(out f));
                    Assert.Equal(PixelFormat.Format24bppRgb, f);
                    cam.GetROI(out roi);
                    Assert.Equal(new Rectangle(10, 20, 200, 100), roi);   // a format switch keeps the ROI
                });
        }

        [Fact]
        public void ContinuousCaptureRaisesImageReadyAndRefusesChanges()
        {
            using (Bitmap pic = Pattern())
                WithCamera(pic, "vellania-pattern", cam =>
                {
                    int nFrames = 0;
                    // Only full 320-wide frames are counted, and Interlocked keeps increments from
                    // whatever thread raises the event from being lost.
                    EventHandler<ImageReadyEventArgs> handler = (s, e) => { if (e.Bmp.Width == 320) Interlocked.Increment(ref nFrames); };
                    cam.ImageReadyEventHandler += handler;
                    Assert.True(cam.StartVideoCapture());
                    Thread.Sleep(300);
                    Bitmap bmp = null;
                    // While capture runs, FetchImage, SetROI and SetImageFormat are all refused.
                    // FetchImage leaves its refusal text in LastError.
                    Assert.False(cam.FetchImage(ref bmp));
                    Assert.Equal("正在连续取图！", cam.LastError);
                    Assert.False(cam.SetROI(new Rectangle(0, 0, 64, 64)));
                    Assert.False(cam.SetImageFormat(PixelFormat.Format24bppRgb));
                    Assert.True(cam.StopVideoCapture());
                    cam.ImageReadyEventHandler -= handler;
                    Assert.True(nFrames > 2);
                    // The count taken after StopVideoCapture must not grow over the next 100 ms,
                    // so no frames are delivered after stop returns.
                    int nAfterStop = nFrames;
                    Thread.Sleep(100);
                    Assert.Equal(nAfterStop, nFrames);
                    Assert.True(cam.FetchImage(ref bmp), cam.LastError);
                });
        }

        [Fact]
        public void ParametersLoadInOrderAndRoundTrip()
        {
            using (Bitmap pic = Pattern())
                WithCamera(pic, "vellania-pattern", cam =>
                {
                    // PixelFormat 0 is a mono format here, so whatever balance is passed in, both
                    // balances read 99 after the load.
                    CameraParameter p = new CameraParameter { PixelFormat = 0, ROI = new Rectangle(0, 0, 64, 48), Exposure = 30000, Gain = 20, Gamma = 40, Brightness = 5, BalanceB = 10, BalanceR = 20 };
                    Assert.True(cam.LoadParameter(p));
                    Assert.Equal(99, cam.BalanceB);    // mono: the balance is set to 99
                    Assert.Equal(99, cam.BalanceR);
                    Assert.Equal(30000, cam.Exposure);

                    // a refused ROI stops the load before the exposure changes
                    cam.StartVideoCapture();
                    p.Exposure = 12000;
                    p.ROI = new Rectangle(0, 0, 32, 32);
                    Assert.False(cam.LoadParameter(p));
                    cam.StopVideoCapture();
                    Assert.Equal(30000, cam.Exposure);

                    string file = Path.Combine(Path.GetTempPath(), "vellania-test.xml");
                    // at the default values (gamma 50, gain 10, balance 99/99) too
                    p = new CameraParameter { PixelFormat = 2, ROI = new Rectangle(8, 8, 96, 64), Exposure = 25000, Gain = 10, Gamma = 50, Brightness = 0, BalanceB = 99, BalanceR = 99, TriggerDelay = 0 };
                    Assert.True(cam.LoadParameter(p));
                    cam.SaveConfigFile(file);
                    // Loading different parameters in between makes sure the values read back come
                    // from the config file and are not left over from the previous load.
                    cam.LoadParameter(new CameraParameter { PixelFormat = 0, ROI = new Rectangle(0, 0, 320, 240), Exposure = 1000 });
                    Assert.True(cam.LoadConfigFile(file), cam.LastError);
                    CameraParameter back;
                    Assert.True(cam.GetParameter(out back));
                    Assert.Equal(p, back);

                    // The same parameters must also round-trip through CameraParameter's own
                    // Save/Load and through toString/fromString. A missing config file makes
                    // LoadConfigFile return false.
                    p.Save(file);
                    Assert.Equal(p, CameraParameter.Load(file));
                    CameraParameter q = new CameraParameter();
                    q.fromString(p.toString());
                    Assert.Equal(p, q);
                    Assert.False(cam.LoadConfigFile(file + ".missing"));
                });
        }

        [Fact]
        public void ConfigDialogViewFollowsAnRoiChange()
        {
            using (Bitmap pic = Pattern())
                WithCamera(pic, "vellania-pattern", cam =>
                {
                    Assert.True(cam.SetROI(new Rectangle(0, 0, 160, 120)));
                    using (frmConfig dialog = new frmConfig(cam))
                    {
                        dialog.Show();
                        ComboBox cbZoomRatio = Get<ComboBox>(dialog, "cbZoomRatio");
                        // At ratio 0.5 the expected 160×120 view is the full 320×240 picture
                        // halved. The earlier 160×120 ROI halved would give 80×60.
                        cbZoomRatio.SelectedIndex = 4;    // 0.5
                        Click(dialog, "btnMaxROI_Click");
                        Assert.Equal(new Size(160, 120), Get<PictureBox>(dialog, "pbView").Size);

                        // once closed, the dialog gets no more frames
                        dialog.Close();
                        Assert.True(cam.StartVideoCapture());
                        Thread.Sleep(200);
                        Assert.True(cam.StopVideoCapture());
                        Assert.Null(Get<Bitmap>(dialog, "m_pcBmp"));
                    }

                    // the ROI picker: a drag up and left past the picture's corner ends at the corner
                    using (Bitmap full = new Bitmap(320, 240))
                    using (frmIntercept picker = new frmIntercept(full, Rectangle.Empty))
                    {
                        // The drag starts at (100, 80) and moves to (-20, -30), outside the
                        // picture. The end point is clamped to (0, 0), giving the rectangle from
                        // the corner to the start point.
                        Mouse(picker, "pbImage_MouseDown", 100, 80);
                        Mouse(picker, "pbImage_MouseMove", -20, -30);
                        Assert.Equal(new Rectangle(0, 0, 100, 80), picker.InterceptArea);
                    }
                });
        }

        [Fact]
        public void RectifiedCameraGivesCorrectedFrames()
        {
            // Correction for camera 0 uses K1 1E-06, the same coefficient Lens.Distort applies to
            // the picture below, so the correction is expected to undo the distortion.
            Rectifty.Rectify.getInstance(0).setRectifyString("<GridSize>4</GridSize><CenOff>0,0</CenOff><K1>1E-06</K1>");
            try
            {
                using (Bitmap ideal = new Bitmap(320, 240, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(ideal))
                    {
                        g.Clear(Color.Black);
                        // The 5×5 white square covers 298..302 by 218..222, so its centre is (300,
                        // 220). The centroid of bright pixels in the corrected frame must land
                        // within 1 pixel of it.
                        g.FillRectangle(Brushes.White, 298, 218, 5, 5);
                    }
                    using (Bitmap taken = Lens.Distort(ideal, 1e-6))
                        WithCamera(taken, "vellania-dot", cam =>
                        {
                            cam.SetImageFormat(PixelFormat.Format24bppRgb);
                            Bitmap bmp = null;
                            Assert.True(cam.FetchImage(ref bmp), cam.LastError);
                            double sx = 0, sy = 0, n = 0;
                            for (int y = 0; y < bmp.Height; y++)
                                for (int x = 0; x < bmp.Width; x++)
                                    if (bmp.GetPixel(x, y).R > 128) { sx += x; sy += y; n++; }
                            Assert.InRange(sx / n, 299, 301);
                            Assert.InRange(sy / n, 219, 221);
                        });
                }
            }
            finally
            {
                // Replaces the rectify string set above even when an assertion fails, so later
                // tests do not see it.
                Rectifty.Rectify.getInstance(0).setRectifyString("");
            }
        }
    }
}
