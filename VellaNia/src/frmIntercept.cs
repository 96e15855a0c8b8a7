/*
 * Shows a bitmap at a chosen zoom and lets the user drag a rectangle over it to pick a region.
 * Mouse down stores the press point in displayed pixels. Mouse move rebuilds _roi in bitmap pixels
 * by dividing by _ratio and clamps it to the bitmap, and paint multiplies it back by _ratio to
 * draw the red outline. InterceptArea turns _roi into the final integer rectangle, and the buttons
 * close the form with OK or Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace VellaNia
{
    internal class frmIntercept : Form
    {
        public Bitmap _bmpSrc = null; // 源图
        public Rectangle InterceptArea // 截取区域
        {
            // Rectangle.Round rounds each field, then a negative origin is pulled to zero without
            // changing the size. Example: a width of 103.4 rounds to 103, and 103 % 4 = 3, so the
            // width becomes 100.
            get {
                Rectangle rectangle = Rectangle.Round(_roi);
                if (rectangle.X < 0)
                {
                    rectangle.X = 0;
                }

                if (rectangle.Y < 0)
                {
                    rectangle.Y = 0;
                }

                if (rectangle.Width % 4 != 0) // 宽须能被4整除
                {
                    rectangle.Width -= rectangle.Width % 4;
                }
                return rectangle;
            }
        }
        private float _ratio = 1.0f; // 显示比例
        /// <summary>
        /// Held in bitmap pixels, not displayed pixels, so a zoom change does not move the
        /// selection.
        /// </summary>
        private RectangleF _roi = Rectangle.Empty; // 截取区域
        private Size _sizeOffset = Size.Empty; // 偏移量
        private bool _isMouseDown = false; // 鼠标是否按下
        /// <summary>
        /// In displayed (zoomed) pixels, so it must be divided by _ratio before it goes into _roi.
        /// </summary>
        private Point _mouseDownLocation = Point.Empty; // 鼠标按下相对于pictureBox的位置

        private System.ComponentModel.IContainer components = null;
        private ComboBox cbRatio;
        private Label lbRatio;
        private PictureBox pbImage;
        private Panel plOperate;
        private Button btnConfirm;
        private Button btnCancle;

        public frmIntercept(Bitmap bmpSrc, Rectangle roi)
        {
            this.InitializeComponent();
            this._bmpSrc = bmpSrc;
            this.pbImage.Size = bmpSrc.Size;
            this.pbImage.Image = bmpSrc;
            this._roi = roi;

            // Fills the list with "0.1" to "1.0". Index 9 selects 1.0, which raises
            // SelectedIndexChanged and sets _ratio and the picture box size.
            String[] items = new String[10];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = ((float)(0.1 * (i + 1))).ToString("f1");
            }
            this.cbRatio.DataSource = items;
            this.cbRatio.SelectedIndex = 9;
        }

        private void pbImage_Paint(object sender, PaintEventArgs e)
        {
            // Skips drawing until a region exists.
            if (this._roi != Rectangle.Empty)
            {
                e.Graphics.DrawRectangle(Pens.Red, this._roi.X * this._ratio, this._roi.Y * this._ratio,
                       this._roi.Width * this._ratio, this._roi.Height * this._ratio);
            }
        }

        private void cbRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The picture box uses StretchImage, so resizing it to ratio times the bitmap size is
            // what zooms the image.
            this._ratio = float.Parse(this.cbRatio.SelectedItem.ToString());
            if (this._bmpSrc != null)
            {
                this.pbImage.Width = (int)(this._ratio * this._bmpSrc.Width);
                this.pbImage.Height = (int)(this._ratio * this._bmpSrc.Height);
            }
        }

        private void pbImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this._isMouseDown)
            {
                this._isMouseDown = true;
                this._mouseDownLocation = new Point(e.X, e.Y);
            }
        }

        private void pbImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._isMouseDown)
            {
                // Only queues a repaint, which runs after the new _roi below is set.
                this.pbImage.Invalidate(false);
                // Either corner may be the press point. Example: ratio 0.5, press at (40,20), move
                // to (10,60) gives X 20, Y 40 and size (60,80).
                this._roi.X = Math.Min(e.X, this._mouseDownLocation.X) / this._ratio;
                this._roi.Y = Math.Min(e.Y, this._mouseDownLocation.Y) / this._ratio;
                this._roi.Size = new SizeF(
                     Math.Abs(e.X - this._mouseDownLocation.X) / _ratio,
                     Math.Abs(e.Y - this._mouseDownLocation.Y) / _ratio);

                if (this._roi.X < 0)
                {
                    // Past the left or top edge the far side stays at the press point.
                    this._roi.Width += this._roi.X;
                    this._roi.X = 0;
                }
                if (this._roi.Y < 0)
                {
                    this._roi.Height += this._roi.Y;
                    this._roi.Y = 0;
                }
                // Right and bottom overshoot is cut by shrinking the size while X and Y stay put.
                if (this._roi.Right > this._bmpSrc.Width)
                {
                    this._roi.Width = this._bmpSrc.Width - this._roi.X;
                }
                if (this._roi.Bottom > this._bmpSrc.Height)
                {
                    this._roi.Height = this._bmpSrc.Height - this._roi.Y;
                }
            }
        }

        private void pbImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (this._isMouseDown)
            {
                // The last _roi is kept, so a later drag replaces it.
                this._isMouseDown = false;
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbRatio = new ComboBox();
            this.lbRatio = new Label();
            this.pbImage = new PictureBox();
            this.plOperate = new Panel();
            this.btnConfirm = new Button();
            this.btnCancle = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.plOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbRatio
            // 
            this.cbRatio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRatio.FormattingEnabled = true;
            this.cbRatio.Location = new Point(47, 6);
            this.cbRatio.Name = "cbRatio";
            this.cbRatio.Size = new Size(121, 20);
            this.cbRatio.TabIndex = 0;
            this.cbRatio.SelectedIndexChanged += new EventHandler(this.cbRatio_SelectedIndexChanged);
            // 
            // lbRatio
            // 
            this.lbRatio.AutoSize = true;
            this.lbRatio.Location = new Point(12, 9);
            this.lbRatio.Name = "lbRatio";
            this.lbRatio.Size = new Size(29, 12);
            this.lbRatio.TabIndex = 1;
            this.lbRatio.Text = "缩放";
            // 
            // pbImage
            // 
            this.pbImage.Location = new Point(3, 3);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(663, 447);
            this.pbImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 2;
            this.pbImage.TabStop = false;
            this.pbImage.Paint += new PaintEventHandler(this.pbImage_Paint);
            this.pbImage.MouseDown += new MouseEventHandler(this.pbImage_MouseDown);
            this.pbImage.MouseMove += new MouseEventHandler(this.pbImage_MouseMove);
            this.pbImage.MouseUp += new MouseEventHandler(this.pbImage_MouseUp);
            // 
            // plOperate
            // 
            this.plOperate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.plOperate.AutoScroll = true;
            this.plOperate.Controls.Add(this.pbImage);
            this.plOperate.Location = new Point(14, 32);
            this.plOperate.Name = "plOperate";
            this.plOperate.Size = new Size(820, 511);
            this.plOperate.TabIndex = 3;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(174, 6);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 4;
            this.btnConfirm.Text = "确 定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new Point(255, 6);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(75, 23);
            this.btnCancle.TabIndex = 5;
            this.btnCancle.Text = "取 消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            // 
            // frmIntercept
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(846, 555);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.plOperate);
            this.Controls.Add(this.lbRatio);
            this.Controls.Add(this.cbRatio);
            this.Name = "frmIntercept";
            this.Text = "ROI截取";
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.plOperate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
