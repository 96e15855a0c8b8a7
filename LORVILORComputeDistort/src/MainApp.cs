/*
 * Shows a live camera feed and measures lens distortion from a board of QR codes. tsbRun_Click
 * starts or stops a background Runner thread, which initialises and starts camera "0", then
 * triggers, fetches and hands each frame to pbView through Invoke until m_bStopRunner or a
 * GlobalVal flag ends the loop. The distortion button sets GlobalVal.PauseTask to freeze the feed,
 * detects QR positions in a grey copy of the current frame, groups their pixel positions by
 * physical row and column, fits a line to each group and reports the widest spread of deviations
 * from any line. pbView_Paint draws a red cross on every detected pixel position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CalibrationArithmCaller;
using ZentaLin;
using PictureFormatTransformCaller;

namespace LORVILORComputeDistort
{
    public partial class MainApp : Form
    {
        bool m_bRunning;//线程状态
        System.Threading.Thread m_pcRunner;
        bool m_bStopRunner;//运行采集
        /// <summary>
        /// Set by Runner on each of its exit paths, including early returns after a camera init or
        /// start failure.
        /// </summary>
        bool m_bRunnerStopped;

        DateTime m_pcLastTime = DateTime.Now;
        int m_nCurPos = 0;
        PointF[] m_apcPhy = new PointF[4];
        PointF[,] m_apcPix = new PointF[10, 4];
        /// <summary>
        /// Parallel arrays filled by the QR detection: index i of m_PixPoses is the image position
        /// of the physical point at index i of m_PhyPoses; they start empty so Paint draws nothing
        /// before the first measurement.
        /// </summary>
        PointF[] m_PhyPoses = new PointF[0];
        PointF[] m_PixPoses = new PointF[0];

        public MainApp()
        {
            InitializeComponent();
        }

        private void MainApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bRunning)
            {
                // Closing is refused while the runner thread is alive, because it still owns the
                // camera and calls back into this form.
                MessageBox.Show("请先停止运行后再关闭.");
                e.Cancel = true;
            }
        }

        private void tsbCameraSetting_Click(object sender, EventArgs e)
        {
            // The configuration window is blocked while running since Runner is using the same
            // camera instance.
            if(m_bRunning)
            {
                return;
            }

            CameraMgr.Environment.getInstance("0").showConfigWnd();
        }

        private void tsbRun_Click(object sender, EventArgs e)
        {
            if (m_bRunning == false)
            {
                // Cleared on each start so a stop request left over from a previous run does not
                // end the new runner immediately.
                GlobalVal.StopTask = false;
                tsbRun.Text = "停止运行";
                tsbRun.Image = global::LORVILORComputeDistort.Properties.Resources.stop;
                m_pcLastTime = System.DateTime.Now;

                m_pcRunner = new System.Threading.Thread(Runner);
                m_bStopRunner = false;
                m_pcRunner.Start();

                m_bRunning = true;
                m_bRunnerStopped = false;
                tsbCameraSetting.Enabled = false;
            }
            else
            {
                // The same handler serves both buttons states; with m_bRunning true every call,
                // including the ones Runner posts via BeginInvoke, lands here and tears the run
                // down.
                GlobalVal.StopTaskClicked = true;

                if (m_pcRunner != null)
                {
                    m_bStopRunner = true;
                    // Waits until the runner has seen m_bStopRunner and released the camera, even
                    // in a slow fetch, serving its Invoke meanwhile; the reference is dropped after.
                    while (m_pcRunner != null && !m_pcRunner.Join(10))
                    {
                        Application.DoEvents();
                    }
                    m_pcRunner = null;
                }

                tsbRun.Text = "开始运行";
                tsbRun.Image = global::LORVILORComputeDistort.Properties.Resources.run;
                m_bRunning = false;
                tsbCameraSetting.Enabled = true;

                GlobalVal.StopTaskClicked = false;
            }

            // Checked after either branch, so an exit request made during a run closes the form
            // once the stop branch has cleared m_bRunning and FormClosing no longer cancels.
            if (GlobalVal.IsExitApp)
            {
                Close();
            }
        }

        /// <summary>
        /// Runs on its own thread and touches controls only through Invoke or BeginInvoke; it
        /// releases the camera on its own when the loop ends.
        /// </summary>
        void Runner()
        {
            if (!CameraMgr.Environment.getInstance("0").IsInited(0))
            {
                if (!CameraMgr.Environment.getInstance("0").initCamera(0))
                {
                    // BeginInvoke is used here, not Invoke, so this thread can return while the UI
                    // thread later runs tsbRun_Click and joins it; a blocking Invoke would wait on
                    // a UI thread that is waiting on this thread.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show("初始化相机失败.");
                        tsbRun_Click(null, null);
                    }));
                    m_bRunnerStopped = true;
                    return;
                }
            }

            if (!CameraMgr.Environment.getInstance("0").IsStarted(0))
            {
                if (!CameraMgr.Environment.getInstance("0").startCamera(0))
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show("启动相机失败.");
                        tsbRun_Click(null, null);
                    }));
                    m_bRunnerStopped = true;
                    // The camera was initialised but never started, so only uninit is needed on
                    // this path.
                    CameraMgr.Environment.getInstance("0").uninitCamera(0);
                    return;
                }
            }

            Bitmap bmp = null;
            UInt32 nBufLen = 0;

            while (!m_bStopRunner)
            {
                // While paused no frames are fetched, so pbView.Image stays fixed during a
                // distortion measurement; m_bStopRunner is still honoured through the loop
                // condition.
                if (GlobalVal.PauseTask)
                {
                    System.Threading.Thread.Sleep(50);
                    continue;
                }

                if(GlobalVal.IsExitApp)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        tsbRun_Click(null, null);
                    }));
                    break;
                }

                if (GlobalVal.StopTask)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        tsbRun_Click(null, null);
                    }));
                    break;
                }

                CameraMgr.Environment.getInstance("0").triggerCamera(0);
                if (!CameraMgr.Environment.getInstance("0").fetchImage(0, ref bmp, ref nBufLen, 1000))
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show("获取图片失败.");
                        tsbRun_Click(null, null);
                    }));
                    break;
                }

                // Invoke blocks until the UI thread has taken the frame, so bmp is handed over
                // before the next fetchImage writes into the same variable.
                Invoke(new MethodInvoker(() =>
                {
                    if (pbView.Image != null)
                    {
                        // The previous frame is disposed before replacement so only one frame
                        // bitmap is held by the view at a time.
                        pbView.Image.Dispose();
                    }
                    pbView.Image = bmp;
                    // Clearing the local stops the disposal after the loop from freeing the bitmap
                    // now shown in pbView.
                    bmp = null;

                    pbView.Invalidate();
                }));

                System.Threading.Thread.Sleep(10);
            }

            // Only a fetched frame that was never handed to pbView is still referenced here.
            if (bmp != null)
            {
                bmp.Dispose();
            }

            m_bRunnerStopped = true;
            CameraMgr.Environment.getInstance("0").stopCamera(0);
            CameraMgr.Environment.getInstance("0").uninitCamera(0);
        }

        private void MainApp_Load(object sender, EventArgs e)
        {

        }

        private void pbView_Paint(object sender, PaintEventArgs e)
        {
            if(pbView.Image == null)
            {
                return;
            }
            if (pbView.Image.Width < 10)
            {
                return;
            }
            // pbView stretches the image, so detected pixel positions are scaled into control
            // coordinates; for a 1280 wide image in a 640 wide box the scale is 0.5 and a point at
            // x 400 is drawn at 200.
            float fScaleX = pbView.Width / (float)pbView.Image.Width;
            float fScaleY = pbView.Height / (float)pbView.Image.Height;

            for (int i = 0; i < m_PixPoses.Length; i++)
            {
                float x = m_PixPoses[i].X * fScaleX;
                float y = m_PixPoses[i].Y * fScaleY;
                // Each cross is 20 control pixels wide and high, centred on the scaled position.
                e.Graphics.DrawLine(Pens.Red, x - 10, y, x + 10, y);
                e.Graphics.DrawLine(Pens.Red, x, y - 10, x, y + 10);
            }
        }

        [System.Runtime.InteropServices.DllImportAttribute("ntdll.dll", EntryPoint = "memset", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        protected static extern IntPtr memset(IntPtr _Dst, int _Val, UInt32 _Size);

        private void tsbLORVILORComputeDistort_Click(object sender, EventArgs e)
        {
            if(pbView.Image == null)
            {
                MessageBox.Show("相机未启动.");
                return;
            }

            // Pausing keeps Runner from replacing pbView.Image while it is cloned and measured.
            GlobalVal.PauseTask = true;

            Bitmap bmp = (Bitmap)pbView.Image.Clone();
            // 24 bit colour frames are converted to an 8 bit grey copy by writing through the
            // locked buffers of both bitmaps; any other format than these two is rejected below.
            if(bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
            {
                Bitmap grayBitmap = new Bitmap(bmp.Width, bmp.Height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                System.Drawing.Imaging.BitmapData dstBitmapData = grayBitmap.LockBits(new Rectangle(0, 0, grayBitmap.Width, grayBitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, grayBitmap.PixelFormat);
                System.Drawing.Imaging.BitmapData srcBitmapData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

                PictureFormatTransform.Instance.DIB_To_Gray8(true, srcBitmapData.Scan0, dstBitmapData.Scan0, bmp.Width, bmp.Height);

                grayBitmap.UnlockBits(dstBitmapData);
                bmp.UnlockBits(srcBitmapData);
                bmp.Dispose();
                bmp = grayBitmap;
            }

            if (bmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                MessageBox.Show("仅支持8位或24位图像.");
                bmp.Dispose();
                GlobalVal.PauseTask = false;
                return;
            }

            // Checked selects countPosWithQRFast, unchecked the countPosWithQRFastest variant;
            // both refill m_PhyPoses and m_PixPoses.
            if (chkQRSlow.Checked)
            {
                CalibrationArithm.countPosWithQRFast(bmp, ref m_PhyPoses, ref m_PixPoses, 5, false);
            }
            else
            {
                CalibrationArithm.countPosWithQRFastest(bmp, ref m_PhyPoses, ref m_PixPoses, 5, false);
            }

            if (m_PhyPoses.Length == 0)
            {
                MessageBox.Show("未扫描到二维码.");
            }
            else
            {
                Dictionary<int, List<PointF>> pcRowPoints = new Dictionary<int, List<PointF>>();
                Dictionary<int, List<PointF>> pcColPoints = new Dictionary<int, List<PointF>>();
                for (int i = 0; i < m_PhyPoses.Length; i++)
                {
                    // The physical X becomes the row key and Y the column key; the 0.01 added
                    // before truncation keeps values like 2.996 from falling to 2 (2.996 + 0.01 =
                    // 3.006, key 3). Each point joins one row group and one column group.
                    int nRow = (int)(m_PhyPoses[i].X + 0.01);
                    if (!pcRowPoints.ContainsKey(nRow))
                    {
                        pcRowPoints.Add(nRow, new List<PointF>());
                    }
                    pcRowPoints[nRow].Add(m_PixPoses[i]);

                    int nCol = (int)(m_PhyPoses[i].Y+0.01);
                    if(!pcColPoints.ContainsKey(nCol))
                    {
                        pcColPoints.Add(nCol, new List<PointF>());
                    }
                    pcColPoints[nCol].Add(m_PixPoses[i]);
                }

                double dblMaxErr = 0;
                // Pass 0 measures the row groups and pass 1 the column groups, with one shared
                // maximum.
                for(int nPassIdx = 0; nPassIdx < 2; nPassIdx++)
                {
                    Dictionary<int, List<PointF>> pcPoints = pcRowPoints;
                    if(nPassIdx>0)
                    {
                        pcPoints = pcColPoints;
                    }

                    int[] positions = pcPoints.Keys.ToArray();
                    for (int j = 0; j < positions.Length; j++)
                    {
                        List<PointF> points = pcPoints[positions[j]];
                        double[] flds = new double[points.Count * 2];

                        // Groups of one or two points are skipped, as a line passes exactly
                        // through two points and gives no deviation.
                        if(points.Count>2)
                        {
                            double xMin = int.MaxValue;
                            double yMin = int.MaxValue;
                            double xMax = -int.MaxValue;
                            double yMax = -int.MaxValue;
                            for (int i = 0; i < points.Count; i++)
                            {
                                flds[i * 2] = points[i].X;
                                flds[i * 2 + 1] = points[i].Y;

                                if (flds[i * 2] > xMax)
                                {
                                    xMax = flds[i * 2];
                                }
                                if (flds[i * 2] < xMin)
                                {
                                    xMin = flds[i * 2];
                                }

                                if (flds[i * 2+1] > yMax)
                                {
                                    yMax = flds[i * 2 + 1];
                                }
                                if (flds[i * 2+1] < yMin)
                                {
                                    yMin = flds[i * 2 + 1];
                                }
                            }
                            // When a group spans less in x than in y it is near vertical, so x and
                            // y are swapped and the fit is done against y; for (100,10),
                            // (101,200), (100,400) the x span 1 is below the y span 390 and the
                            // pairs are swapped.
                            if(xMax-xMin< yMax - yMin)
                            {
                                for (int i = 0; i < points.Count; i++)
                                {
                                    double temp = flds[i * 2];
                                    flds[i * 2] = flds[i * 2 + 1];
                                    flds[i * 2 + 1] = temp;
                                }
                            }

                            double a = 0;
                            double b = 0;
                            ZentaLin.Geometry.fitLine(flds, out a, out b);

                            double dblMinDist = int.MaxValue;
                            double dblMaxDist = -int.MaxValue;
                            for (int i = 0; i < points.Count; i++)
                            {
                                // Residuals are vertical offsets from y = a·x + b in the possibly
                                // swapped coordinates; the error of the line is the spread between
                                // the largest and smallest residual, so residuals of -1.2, 0.3 and
                                // 1.5 give 2.7.
                                double dist = a * flds[i * 2] + b - flds[i * 2 + 1];
                                if (dist > dblMaxDist)
                                {
                                    dblMaxDist = dist;
                                }
                                if (dist < dblMinDist)
                                {
                                    dblMinDist = dist;
                                }
                            }
                            double lineError = Math.Abs(dblMaxDist - dblMinDist);
                            if (lineError > dblMaxErr)
                            {
                                dblMaxErr = lineError;
                            }
                        }
                    }
                }

                // The largest spread over all rows and columns is shown truncated to whole pixels,
                // so 2.7 is reported as 2.
                MessageBox.Show(string.Format("最大畸变 {0} 像素", (int)dblMaxErr));
            }

            m_nCurPos = (m_nCurPos + 1) % 10;

            // The detected positions stay in the fields for pbView_Paint; the feed resumes and its
            // next Invalidate draws them.
            bmp.Dispose();
            GlobalVal.PauseTask = false;
        }
    }
}
