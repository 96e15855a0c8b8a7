/*
 * A dialog that fits the radial distortion factor k from one gray image of a QR calibration board.
 * Compute reads the center offset, detects codes with the slower decoder, and refines k over 60
 * passes. Each pass alternates an affine fit from physical positions to undistorted pixels with a
 * closed-form least-squares solution for k. It then reports the largest remaining error and builds
 * RectifyString, and OK is enabled only after a successful Compute. Until then, RectifyString
 * stays empty.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CalibrationArithmCaller;

namespace Rectifty
{
    /// <summary>
    /// 畸变标定窗口：识别标定板上的二维码（内容为物理坐标"X,Y"），拟合径向畸变系数k。
    /// </summary>
    public class frmRectiry : Form
    {
        private Bitmap m_pcBmp;
        private PictureBox pbView;
        private NumericUpDown nudGridSize;
        private TextBox edtCenOffX;
        private TextBox edtCenOffY;
        private Button btnCompute;
        private Label lblResult;
        private Button btnOK;
        private Button btnCancel;

        public string RectifyString { get; private set; }

        public frmRectiry(Bitmap pcGray8)
        {
            m_pcBmp = pcGray8;
            RectifyString = "";
            InitializeComponent();
            pbView.Image = m_pcBmp;
        }

        private void InitializeComponent()
        {
            pbView = new PictureBox { Location = new Point(8, 8), Size = new Size(640, 480), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            Label lblGrid = new Label { Text = "纠正网格", Location = new Point(660, 12), AutoSize = true };
            nudGridSize = new NumericUpDown { Location = new Point(740, 8), Width = 80, Minimum = 1, Maximum = 256, Value = 8 };
            Label lblOff = new Label { Text = "光心偏移", Location = new Point(660, 44), AutoSize = true };
            edtCenOffX = new TextBox { Location = new Point(740, 40), Width = 38, Text = "0" };
            edtCenOffY = new TextBox { Location = new Point(782, 40), Width = 38, Text = "0" };
            btnCompute = new Button { Text = "计  算", Location = new Point(660, 76), Size = new Size(160, 26) };
            btnCompute.Click += new EventHandler(btnCompute_Click);
            lblResult = new Label { Location = new Point(660, 112), Size = new Size(160, 80) };
            btnOK = new Button { Text = "确  定", Location = new Point(660, 430), Size = new Size(75, 26), Enabled = false, DialogResult = DialogResult.OK };
            btnCancel = new Button { Text = "取  消", Location = new Point(745, 430), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { pbView, lblGrid, nudGridSize, lblOff, edtCenOffX, edtCenOffY, btnCompute, lblResult, btnOK, btnCancel });
            ClientSize = new Size(830, 496);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = "畸变纠正";
        }

        private void btnCompute_Click(object sender, EventArgs e)
        {
            Compute();
        }

        /// <summary>
        /// 识别二维码，拟合畸变系数；成功后才可以确定。
        /// </summary>
        public bool Compute()
        {
            float fOffX, fOffY;
            // The offsets are parsed with the current culture, unlike K1, which is written
            // invariantly below.
            if (!float.TryParse(edtCenOffX.Text, out fOffX) || !float.TryParse(edtCenOffY.Text, out fOffY))
            {
                MessageBox.Show("光心偏移格式错误.");
                return false;
            }
            PointF[] apcPhy = new PointF[0];
            PointF[] apcPix = new PointF[0];
            // The return value is not needed: on any failure the arrays come back empty, which
            // fails the count check.
            CalibrationArithm.countPosWithQRFast(m_pcBmp, ref apcPhy, ref apcPix, 5, false);
            if (apcPhy.Length < 6)
            {
                MessageBox.Show("识别到的二维码不足6个.");
                return false;
            }

            double fCenX = m_pcBmp.Width / 2.0 + fOffX;
            double fCenY = m_pcBmp.Height / 2.0 + fOffY;
            int n = apcPhy.Length;
            PointF[] apcIdeal = new PointF[n];
            PointF[] apcUndone = new PointF[n];
            double k = 0;
            // 畸变使第一次的仿射拟合弯曲，用k还原后的位置反复重新拟合，直到k稳定。
            for (int nPass = 0; nPass < 60; nPass++)
            {
                for (int i = 0; i < n; i++)
                {
                    // On the first pass k is 0, so the detected pixels are used unchanged.
                    apcUndone[i] = undistort(apcPix[i], fCenX, fCenY, k);
                }
                // Each new fit uses positions undistorted with the previous k, so the affine fit
                // stops absorbing the curvature.
                double[] afAffine = fitAffine(apcPhy, apcUndone);
                double fNum = 0, fDen = 0;
                for (int i = 0; i < n; i++)
                {
                    apcIdeal[i] = new PointF((float)(afAffine[0] * apcPhy[i].X + afAffine[1] * apcPhy[i].Y + afAffine[2]),
                                             (float)(afAffine[3] * apcPhy[i].X + afAffine[4] * apcPhy[i].Y + afAffine[5]));
                    double dx = apcIdeal[i].X - fCenX;
                    double dy = apcIdeal[i].Y - fCenY;
                    double r2 = dx * dx + dy * dy;
                    fNum += ((apcPix[i].X - apcIdeal[i].X) * dx + (apcPix[i].Y - apcIdeal[i].Y) * dy) * r2;
                    // With e = pix − ideal and d = ideal − c, the model predicts e = k r² d.
                    // Minimizing the squared error gives k = Σ r²(e·d) / Σ r⁶, since d·d = r².
                    fDen += r2 * r2 * r2;
                }
                // The denominator is zero only when every ideal point sits on the center, and then
                // k falls back to 0.
                k = fDen > 0 ? fNum / fDen : 0;
            }

            double fMaxErr = 0;
            for (int i = 0; i < n; i++)
            {
                PointF pcModel = RectifyArithm.distort(apcIdeal[i].X, apcIdeal[i].Y, fCenX, fCenY, k);
                double dx = pcModel.X - apcPix[i].X;
                double dy = pcModel.Y - apcPix[i].Y;
                // The residual is the distance between the detected pixel and the model's
                // prediction from the ideal position.
                fMaxErr = Math.Max(fMaxErr, Math.Sqrt(dx * dx + dy * dy));
            }

            // K1 uses the "R" round-trip format with the invariant culture, so countRectifyMatrix
            // can parse it back exactly. A typical result is
            // "<GridSize>8</GridSize><CenOff>0,0</CenOff><K1>1.2E-07</K1>".
            RectifyString = string.Format("<GridSize>{0}</GridSize><CenOff>{1},{2}</CenOff><K1>{3}</K1>",
                (int)nudGridSize.Value, fOffX, fOffY, k.ToString("R", CultureInfo.InvariantCulture));
            lblResult.Text = string.Format("二维码 {0} 个\nk = {1:E4}\n最大残差 {2:F2} 像素", n, k, fMaxErr);
            btnOK.Enabled = true;
            return true;
        }

        /// <summary>
        /// 镜头模型的逆：原图中的点还原到纠正后的位置。
        /// </summary>
        private static PointF undistort(PointF pcPix, double fCenX, double fCenY, double k)
        {
            double qx = pcPix.X, qy = pcPix.Y;
            // Fixed-point iteration solves q = c + (p − c) / (1 + k|q − c|²). With center (320,
            // 240), k = 1e-6 and p = (421, 240), qx goes 419.98, then 420.0004, and settles near
            // 420, which inverts the distort example.
            for (int i = 0; i < 20; i++)
            {
                double dx = qx - fCenX;
                double dy = qy - fCenY;
                double fScale = 1 + k * (dx * dx + dy * dy);
                qx = fCenX + (pcPix.X - fCenX) / fScale;
                qy = fCenY + (pcPix.Y - fCenY) / fScale;
            }
            return new PointF((float)qx, (float)qy);
        }

        /// <summary>
        /// 最小二乘仿射：u = a X + b Y + c, v = d X + e Y + f。
        /// </summary>
        private static double[] fitAffine(PointF[] apcPhy, PointF[] apcPix)
        {
            double[,] m = new double[3, 3];
            double[] fU = new double[3];
            double[] fV = new double[3];
            // These are the normal equations: m sums r·rᵀ over all points, and the u and v fits
            // share the same matrix.
            for (int i = 0; i < apcPhy.Length; i++)
            {
                double[] r = { apcPhy[i].X, apcPhy[i].Y, 1 };
                for (int a = 0; a < 3; a++)
                {
                    for (int b = 0; b < 3; b++)
                        m[a, b] += r[a] * r[b];
                    fU[a] += r[a] * apcPix[i].X;
                    fV[a] += r[a] * apcPix[i].Y;
                }
            }
            double[] abc = solve3(m, fU);
            double[] def = solve3(m, fV);
            return new double[] { abc[0], abc[1], abc[2], def[0], def[1], def[2] };
        }

        private static double det3(double[,] m)
        {
            return m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1])
                 - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
                 + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
        }

        private static double[] solve3(double[,] m, double[] v)
        {
            // Solved by Cramer's rule. A singular matrix, for example from collinear physical
            // points, gives all zeros.
            double fDet = det3(m);
            double[] x = new double[3];
            for (int c = 0; c < 3; c++)
            {
                double[,] mc = (double[,])m.Clone();
                for (int r = 0; r < 3; r++)
                    mc[r, c] = v[r];
                x[c] = fDet == 0 ? 0 : det3(mc) / fDet;
            }
            return x;
        }
    }
}
