/*
 * Runs a camera on a worker thread, finds four calibration codes in each frame and shows how far
 * each code's spacing departs from the board's physical spacing. The Run button starts Runner,
 * which prepares camera "0" and loops: it triggers and fetches a frame, turns it gray, paints the
 * user's mask rectangles white, locates the codes and hands the results to the UI thread through
 * Invoke. The UI thread keeps the last ten four-point samples, and pbView_Paint averages them into
 * a per-corner overlay. Masks are drawn in view coordinates and shared with the worker under
 * m_pcLockerForROI.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using CalibrationArithmCaller;
using CameraMgr;

namespace GarvaNex
{
    public partial class MainApp : Form
    {
        public MainApp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closing is refused while a run is active, because the camera is stopped and released
        /// only at the end of Runner; stopping through the Run button lets that happen first.
        /// </summary>
        private void MainApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bRunning)
            {
                MessageBox.Show("请先停止运行后再关闭.");
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// m_bRunning tracks the Run button's state, and tsbRun_Click uses it to choose between
        /// starting and stopping.
        /// </summary>
        bool m_bRunning = false;
        private Thread m_pcRunner = null;
        /// <summary>
        /// Runner checks this at the top of each loop pass; setting it ends the loop, and the
        /// runner then stops and uninitializes the camera.
        /// </summary>
        private bool m_bStopRunner = false;
        private bool m_bRunnerStopped = false;
        private int m_nCurPos = 0;
        private DateTime m_pcLastTime = DateTime.Now;
        /// <summary>
        /// Latest physical positions of the four codes, sorted by Y then X. m_apcPix is a ring of
        /// the last ten samples' matching pixel positions, one row per sample, written at row
        /// m_nCurPos; rows never filled stay at (0,0), so getAvgPixPos can skip them.
        /// </summary>
        private PointF[] m_apcPhy = new PointF[4];
        private PointF[,] m_apcPix = new PointF[10, 4];

        /// <summary>
        /// Opens the configuration window of camera environment "0"; tsbRun_Click disables this
        /// button while the runner owns the camera.
        /// </summary>
        private void tsbCameraSetting_Click(object sender, EventArgs e)
        {
            CameraMgr.Environment env = CameraMgr.Environment.getInstance("0");
            env.showConfigWnd();
        }
        
        /// <summary>
        /// Toggles between running and stopped. Runner's failure paths and GlobalVal stop requests
        /// call this back through BeginInvoke with null arguments; that lands in the stop branch,
        /// because m_bRunning is set true before any queued call can run on this thread.
        /// </summary>
        private void tsbRun_Click(object sender, EventArgs e)
        {
            if (m_bRunning)
            {
                // GlobalVal.StopTaskClicked stays true only while this stop sequence runs and is
                // cleared at its end.
                GlobalVal.StopTaskClicked = true;
                if (m_pcRunner != null)
                {
                    // The flag is raised, then the UI thread waits until the runner has released
                    // the camera, serving its Invoke meanwhile, before releasing the reference.
                    m_bStopRunner = true;
                    while (m_pcRunner != null && !m_pcRunner.Join(10))
                    {
                        Application.DoEvents();
                    }
                    m_pcRunner = null;
                }
                tsbRun.Text = "开始运行";
                tsbRun.Image = Properties.Resources.run;
                m_bRunning = false;
                tsbCameraSetting.Enabled = true;
                GlobalVal.StopTaskClicked = false;
            }
            else
            {
                // Clears any earlier stop request before the new runner starts; otherwise Runner
                // would break out on its first pass.
                GlobalVal.StopTask = false; 
                tsbRun.Text = "停止运行";
                tsbRun.Image = Properties.Resources.stop;
                m_pcLastTime = DateTime.Now;
                // m_bStopRunner is reset before Start so the new thread does not see the previous
                // run's stop request.
                m_pcRunner = new Thread(Runner);
                m_bStopRunner = false;
                m_pcRunner.Start();
                m_bRunning = true;
                m_bRunnerStopped = false;
                tsbCameraSetting.Enabled = false;
            }

            // After a stop m_bRunning is false, so FormClosing lets this Close through.
            if (GlobalVal.IsExitApp)
            {
                Close();
            }
        }

        /// <summary>
        /// Worker loop that owns the camera for one run. It initializes and starts the camera only
        /// if that is not already done. On failure it reports through the UI thread, where
        /// tsbRun_Click switches the button back to stopped, and then returns.
        /// </summary>
        void Runner()
        {
            if (!CameraMgr.Environment.getInstance("0").IsInited(0))
            {
                if (!CameraMgr.Environment.getInstance("0").initCamera(0))
                {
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
                    // Start failed after a successful init, so the camera is uninitialized here
                    // before leaving.
                    CameraMgr.Environment.getInstance("0").uninitCamera(0);
                    return;
                }
            }

            Bitmap bmp = null;
            UInt32 nBufLen = 0;
            PointF[] apcPhy = new PointF[0];
            PointF[] apcPix = new PointF[0];

            // Each pass handles one frame. While GlobalVal.PauseTask is set, the loop idles in 50
            // ms steps without touching the camera.
            while (!m_bStopRunner)
            {
                if (GlobalVal.PauseTask)
                {
                    Thread.Sleep(50);
                    continue;
                }

                // An external stop or exit goes through tsbRun_Click so the flags and button reset
                // as for a manual stop. BeginInvoke is used because that handler waits for this
                // thread to end, and this thread must go on to break out.
                if (GlobalVal.IsExitApp || GlobalVal.StopTask)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        tsbRun_Click(null, null);
                    }));
                    break;
                }

                // A software trigger, then a wait of up to 1000 ms for the frame; a failed fetch
                // ends the run through the UI thread.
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

                // A colour frame becomes 8-bit gray with a gray palette, so it can be masked,
                // decoded and shown.
                if (bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
                {
                    Bitmap grayBitmap = Rectifty.RectifyArithm.DIB2Gray(bmp);
                    // The colour frame is freed at once; from here on bmp is the 8-bit copy that
                    // fillMask requires.
                    bmp.Dispose();
                    bmp = grayBitmap;
                }

                // The masks are kept in view coordinates; these ratios map them onto the frame.
                fillMask(bmp, bmp.Width / (float)pbView.Width, bmp.Height / (float)pbView.Height);

                // Only the decode call is timed, and the result is shown in whole milliseconds.
                // Checking chkQRSlow selects countPosWithQRFast; otherwise countPosWithQRFastest
                // runs.
                DateTime pcStart = DateTime.Now;
                if (chkQRSlow.Checked)
                {
                    CalibrationArithm.countPosWithQRFast(bmp, ref apcPhy, ref apcPix, 5, false);
                }
                else
                {
                    CalibrationArithm.countPosWithQRFastest(bmp, ref apcPhy, ref apcPix, 5, false);
                }
                double dblMS = (DateTime.Now - pcStart).TotalMilliseconds;

                // The codes are ordered by physical position, so each column of m_apcPix keeps
                // the same corner from frame to frame.
                int[] anOrder = new int[apcPhy.Length];
                for (int i = 0; i < anOrder.Length; i++)
                {
                    anOrder[i] = i;
                }
                PointF[] apcPhySorted = apcPhy;
                // Sorting indices rather than points keeps apcPhy and apcPix paired. For example,
                // physical points (0,10), (10,0), (0,0), (10,10) give the order 2, 1, 0, 3: the
                // first row left to right, then the next row.
                Array.Sort(anOrder, (a, b) => apcPhySorted[a].Y != apcPhySorted[b].Y ? apcPhySorted[a].Y.CompareTo(apcPhySorted[b].Y) : apcPhySorted[a].X.CompareTo(apcPhySorted[b].X));

                // Invoke blocks until the UI thread owns the frame and the samples, which
                // pbView_Paint reads.
                Invoke(new MethodInvoker(() =>
                {
                    edtLastTime.Text = dblMS.ToString("F0");
                    // Only a frame with exactly four codes becomes a sample; other frames leave
                    // the ring and m_apcPhy unchanged but are still shown.
                    if (anOrder.Length == 4)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            m_apcPhy[j] = apcPhy[anOrder[j]];
                            m_apcPix[m_nCurPos, j] = apcPix[anOrder[j]];
                            lbPos.Items.Add(string.Format("Phy={0},{1} Pix={2},{3}", m_apcPhy[j].X, m_apcPhy[j].Y, m_apcPix[m_nCurPos, j].X, m_apcPix[m_nCurPos, j].Y));
                        }
                        // The index wraps after ten samples, so the eleventh sample overwrites row
                        // 0.
                        m_nCurPos = (m_nCurPos + 1) % 10;
                    }

                    // The previous frame is disposed before the new one replaces it. bmp is set to
                    // null because this delegate captures the runner's own variable, so the frame
                    // that pbView now owns is not disposed when Runner ends.
                    if (pbView.Image != null)
                    {
                        pbView.Image.Dispose();
                    }
                    pbView.Image = bmp;
                    bmp = null;

                    pbView.Invalidate();
                }));

                Thread.Sleep(10);
            }

            // A frame the runner still holds when the loop ends is freed here.
            if (bmp != null)
            {
                bmp.Dispose();
            }

            // The camera is stopped and uninitialized whenever the loop ends, so the next run sets
            // it up again.
            m_bRunnerStopped = true;
            CameraMgr.Environment.getInstance("0").stopCamera(0);
            CameraMgr.Environment.getInstance("0").uninitCamera(0);
        }

        #region 计算机械外参信息
        /// <summary>
        /// Averages each corner's pixel position over the stored samples. A row counts only if its
        /// corner 0 has X and Y above 0, which skips rows never filled; if no row counts, all four
        /// results stay (0,0) and pbView_Paint draws no overlay. For example, rows with corner 0 at
        /// (100,50) and (102,52) give (101,51).
        /// </summary>
        private PointF[] getAvgPixPos()
        {
            int nCount = 0;
            PointF[] pix = new PointF[4];
            for (int i = 0; i < 10; i++)
            {
                if (m_apcPix[i, 0].X > 0 && m_apcPix[i, 0].Y > 0)
                {
                    nCount++;
                    for (int j = 0; j < 4; j++)
                    {
                        pix[j].X += m_apcPix[i, j].X;
                        pix[j].Y += m_apcPix[i, j].Y;
                    }
                }
            }

            if (nCount > 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    pix[i].X /= nCount;
                    pix[i].Y /= nCount;
                }
            }

            return pix;
        }
        #endregion


        private void MainApp_Load(object sender, EventArgs e)
        {
        }
        #region 框选屏蔽区域
        //左键按下的点也就是绘图的起始点
        private Point m_pcClick = new Point();
        /// <summary>
        /// The current drag corner in view coordinates; together with m_pcClick it spans the
        /// outline shown while dragging. m_lstROIs holds the masks in view coordinates, and
        /// fillMask reads it on the runner thread, so every add, remove, clear and painting pass
        /// takes m_pcLockerForROI.
        /// </summary>
        private Point m_pcCur = new Point();
        private List<Rectangle> m_lstROIs = new List<Rectangle>();
        private object m_pcLockerForROI = new object();
        /// <summary>
        /// Draws the drag outline and the masks in view coordinates, then the deviation overlay for
        /// the averaged corners. It stops early when there is no image, the image is under 10
        /// pixels wide, an averaged corner is at or below 0, or the mean pixel spacing is zero.
        /// </summary>
        private void pbView_Paint(object sender, PaintEventArgs e)
        {
            if (m_bDown)
            {
                e.Graphics.DrawRectangle(System.Drawing.Pens.Green, m_pcClick.X, m_pcClick.Y, m_pcCur.X - m_pcClick.X, m_pcCur.Y - m_pcClick.Y);
            }

            #region 画ROI区域
            if (m_lstROIs.Count > 0)
            {
                lock (m_pcLockerForROI)
                {
                    for (int i = 0; i < m_lstROIs.Count; i++)
                    {
                        Rectangle rec = m_lstROIs[i];
                        e.Graphics.DrawRectangle(System.Drawing.Pens.Green, rec);
                    }
                }
            }
            #endregion

            #region 计算摆正的图像
            if (pbView.Image == null)
                return;

            if (pbView.Image.Width < 10)
                return;
            #region 测量值与设计值的对比
            // These view-to-image ratios place image positions onto the stretched view.
            float fRatiow = (float)pbView.Width / pbView.Image.Width;
            float fRatioh = (float)pbView.Height / pbView.Image.Height;

            float[] fPhyErr = new float[4];
            float[] fPixErr = new float[4];

            PointF[] pix = getAvgPixPos();

            for (int i = 0; i < 4; i++)
            {
                if (pix[i].X <= 0 || pix[i].Y <= 0)
                    return;

                float[] fNearDist = new float[2] { float.MaxValue, float.MaxValue };//物理坐标中距其最近的距离
                float[] fPicNearDist = new float[2] { float.MaxValue, float.MaxValue };//像素坐标中对应的距离

                // For corner i, the two other corners nearest in pixel distance are kept:
                // fNearDist holds those pixel distances and fPicNearDist holds the physical
                // distances of the same pairs. When the four codes form a square, these are its
                // edge neighbours and the diagonal is left out.
                for (int j = 0; j < 4; j++)
                {
                    if (i == j)
                        continue;

                    float dx, dy;
                    dx = m_apcPhy[i].X - m_apcPhy[j].X;
                    dy = m_apcPhy[i].Y - m_apcPhy[j].Y;
                    float fPhyDist = (float)(Math.Sqrt(dx * dx + dy * dy));//物理坐标系中任意两个点之间的距离

                    dx = pix[i].X - pix[j].X;
                    dy = pix[i].Y - pix[j].Y;
                    float fPixDist = (float)(Math.Sqrt(dx * dx + dy * dy));
                    if (fPixDist <= fNearDist[0])
                    {
                        fNearDist[1] = fNearDist[0];
                        fNearDist[0] = fPixDist;

                        fPicNearDist[1] = fPicNearDist[0];
                        fPicNearDist[0] = fPhyDist;
                    }
                    else if (fPixDist <= fNearDist[1])
                    {
                        fNearDist[1] = fPixDist;
                        fPicNearDist[1] = fPhyDist;
                    }
                }
                fPhyErr[i] = (fPicNearDist[0] + fPicNearDist[1]) / 2;//求距其最近的两个点的距离的均值
                fPixErr[i] = (fNearDist[0] + fNearDist[1]) / 2;//求距其最近的两个点的距离的均值
            }

            float fPhyAvgErr = (fPhyErr[0] + fPhyErr[1] + fPhyErr[2] + fPhyErr[3]) / 4;//物理坐标系中4个点与其最近距离的均值的均值
            float fPixAvgErr = (fPixErr[0] + fPixErr[1] + fPixErr[2] + fPixErr[3]) / 4;//像素坐标系中4个点与其最近距离的均值的均值

            // A zero mean pixel spacing would make the ratio below a division by zero.
            if (Math.Abs(fPixAvgErr) < float.Epsilon)
                return;

            // fRatio converts pixels to physical units using the overall means, so a uniform
            // change of scale cancels out and only differences between corners remain. For
            // example, a mean physical spacing of 10 and a mean pixel spacing of 100 give fRatio
            // 0.1; a corner whose neighbours are 101 pixels away gets 101*0.1-10 = 0.1.
            float fRatio = fPhyAvgErr / fPixAvgErr;
            for (int i = 0; i < 4; i++)
            {
                float value = fPixErr[i] * fRatio;
                fPixErr[i] = value - fPhyErr[i];//计算测量距离均值与制作距离均值的差异
            }
            #endregion

            for (int i = 0; i < 4; i++)
            {
                float x = pix[i].X * fRatiow;
                float y = pix[i].Y * fRatioh;
                if (fPixErr[i] > 0)
                {
                    // Dividing by fRatio shows the deviation in pixels, so the example above shows
                    // 1.0000. Positive values are written in red and the others in blue, each
                    // beside a red cross that marks the corner.
                    e.Graphics.DrawString((fPixErr[i] / fRatio).ToString("F4"), SystemFonts.DefaultFont, Brushes.Red, x + 15, y);
                    e.Graphics.DrawLine(Pens.Red, x - 10, y, x + 10, y);
                    e.Graphics.DrawLine(Pens.Red, x, y - 10, x, y + 10);
                }
                else
                {
                    e.Graphics.DrawString((fPixErr[i] / fRatio).ToString("F4"), SystemFonts.DefaultFont, Brushes.Blue, x, y);
                    e.Graphics.DrawLine(Pens.Red, x - 10, y, x + 10, y);
                    e.Graphics.DrawLine(Pens.Red, x, y - 10, x, y + 10);
                }

                // The averaged position is drawn twice, one pixel apart in green and blue, which
                // gives the label a shadow.
                e.Graphics.DrawString(string.Format("Pix={0},{1}", pix[i].X, pix[i].Y), SystemFonts.DefaultFont, Brushes.Green, x + 15, y + 30);
                e.Graphics.DrawString(string.Format("Pix={0},{1}", pix[i].X, pix[i].Y), SystemFonts.DefaultFont, Brushes.Blue, x + 16, y + 31);
            }
            #endregion
        }
        /// <summary>
        /// m_bAddMask and m_bRemoveMask are the two mouse modes; the button handlers switch one off
        /// when the other turns on. m_bDown is true only during a drag in add mode.
        /// </summary>
        private bool m_bAddMask = false;
        private bool m_bRemoveMask = false;
        private bool m_bDown = false;

        /// <summary>
        /// Toggles add mode and switches remove mode off when add mode turns on. It then colours
        /// each active button blue and each inactive one the toolbar's grey.
        /// </summary>
        private void tsbAddMask_Click(object sender, EventArgs e)
        {
            m_bAddMask = !m_bAddMask;
            if (m_bAddMask)
            {
                m_bRemoveMask = false;
            }

            if (m_bAddMask)
            {
                tsbAddMask.BackColor = Color.Blue;
            }
            else
            {
                tsbAddMask.BackColor = Color.FromArgb(64, 64, 64);
            }

            if (m_bRemoveMask)
            {
                tsbRemoveMask.BackColor = Color.Blue;
            }
            else
            {
                tsbRemoveMask.BackColor = Color.FromArgb(64, 64, 64);
            }
        }
        /// <summary>
        /// Does the same as tsbAddMask_Click with the two modes swapped.
        /// </summary>
        private void tsbRemoveMask_Click(object sender, EventArgs e)
        {
            m_bRemoveMask = !m_bRemoveMask;
            if (m_bRemoveMask)
            {
                m_bAddMask = false;
            }

            if (m_bAddMask)
            {
                tsbAddMask.BackColor = Color.Blue;
            }
            else
            {
                tsbAddMask.BackColor = Color.FromArgb(64, 64, 64);
            }

            if (m_bRemoveMask)
            {
                tsbRemoveMask.BackColor = Color.Blue;
            }
            else
            {
                tsbRemoveMask.BackColor = Color.FromArgb(64, 64, 64);
            }
        }


        /// <summary>
        /// Records where a drag starts; in remove mode, a click deletes every mask under the
        /// pointer.
        /// </summary>
        private void pbView_MouseDown(object sender, MouseEventArgs e)
        {
            m_pcClick.X = e.X;
            m_pcClick.Y = e.Y;
            if (m_bAddMask)
                m_bDown = true;

            if (m_bRemoveMask)
            {
                removeMask(m_pcClick);
            }
        }

        /// <summary>
        /// Ends an add-mode drag by storing the rectangle, then repaints to drop the drag outline.
        /// </summary>
        private void pbView_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_bDown)
            {
                addMask();
                m_bDown = false;
                pbView.Invalidate();
            }
        }

        private void pbView_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bDown)
            {
                m_pcCur.X = e.X;
                m_pcCur.Y = e.Y;
                pbView.Invalidate();
            }
        }
        /// <summary>
        /// Removes every rectangle containing the point. The index steps back after each removal so
        /// the element that moved into slot i is also checked.
        /// </summary>
        private void removeMask(Point pcClickPos)
        {
            lock (m_pcLockerForROI)
            {
                for (int i = 0; i < m_lstROIs.Count; i++)
                {
                    Rectangle rect = m_lstROIs[i];
                    if (rect.Contains(pcClickPos))
                    {
                        m_lstROIs.RemoveAt(i);
                        --i;
                    }
                }
            }


        }
        /// <summary>
        /// Stores the dragged rectangle only when the drag moved right and down by at least one
        /// pixel; drags in other directions and zero sizes are dropped.
        /// </summary>
        private void addMask()
        {
            int x = (m_pcCur.X - m_pcClick.X);
            int y = (m_pcCur.Y - m_pcClick.Y);

            if (x > 0 && y > 0)
            {
                Rectangle pcRect = new Rectangle(m_pcClick.X, m_pcClick.Y, x, y);

                lock (m_pcLockerForROI)
                {
                    m_lstROIs.Add(pcRect);
                }
            }

        }

        /// <summary>
        /// Paints each mask white (255) in place in an 8-bit indexed frame, after scaling it from
        /// view to frame coordinates. It does nothing for other pixel formats, when there are no
        /// masks, or before pbView shows a first image. For example, a 765x577 view over a
        /// 1530x1154 frame gives ratio 2, so the rectangle (100,50,40,20) covers (200,100,80,40).
        /// </summary>
        private void fillMask(Bitmap pcBmp, float fRatiow, float fRatioh)
        {
            if (pcBmp == null)
                return;
            if (pcBmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
                return;
            if (pbView.Image == null)
                return;
            if (m_lstROIs.Count > 0)
            {
                lock (m_pcLockerForROI)
                {
                    System.Drawing.Imaging.BitmapData bmpData = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height),
                                                                               System.Drawing.Imaging.ImageLockMode.ReadWrite, pcBmp.PixelFormat);

                    foreach (var rect in m_lstROIs)
                    {
                        int x = (int)(rect.X * fRatiow);
                        int y = (int)(rect.Y * fRatioh);
                        int w = (int)(rect.Width * fRatiow);
                        int h = (int)(rect.Height * fRatioh);

                        // A rectangle wider than the frame is cut to the frame width, and one
                        // running past the right edge is shifted left to end at that edge rather
                        // than clipped. For example, with a width of 1000, x 950 and w 100 become
                        // x 900.
                        if (w > pcBmp.Width)
                            w = pcBmp.Width;

                        if ((x + w) >= pcBmp.Width)
                        {
                            x = pcBmp.Width - w;
                        }

                        if (x < 0)
                            x = 0;

                        // A row below the frame ends the loop, and rows above it are skipped. With
                        // 8 bits per pixel, x counts bytes from the row start at Scan0 +
                        // row*Stride.
                        for (int i = 0; i < h; i++)
                        {
                            int lineidx = y + i;

                            if (lineidx >= pcBmp.Height)
                                break;

                            if (lineidx >= 0)
                            {
                                IntPtr linePtr = IntPtr.Add(bmpData.Scan0, lineidx * bmpData.Stride + x);
                                memset(linePtr, 255, (UInt32)(w));
                            }
                        }

                    }
                    pcBmp.UnlockBits(bmpData);
                }

            }

        }


        /// <summary>
        /// The C runtime memset exported by ntdll; each call fills one row of mask pixels.
        /// </summary>
        [DllImport("ntdll.dll", CallingConvention = CallingConvention.Cdecl)]
        protected static extern IntPtr memset(IntPtr _Dst, int _Val, UInt32 _Size);

        /// <summary>
        /// Empties all masks after the user confirms, under the same lock that fillMask takes.
        /// </summary>
        private void tsbClearMask_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要清空屏蔽区域吗?", "警告", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                lock (m_pcLockerForROI)
                {
                    m_lstROIs.Clear();
                }

            }

        }
        #endregion

        /// <summary>
        /// Empties the position lines that Runner adds to lbPos.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            lbPos.Items.Clear();
        }

    }
}
