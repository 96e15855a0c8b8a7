/*
 * Keeps one corrector per camera ID and applies a stored correction string to bitmaps in place.
 * The string is read lazily from StaticDefine, set through the calibration dialog or
 * setRectifyString, and cached per instance. doRectify takes GridSize and CenOff values out of the
 * string and has RectifyArithm fill an unmanaged per-pixel table from the rest. It then corrects
 * each frame from a copy of its own pixels. The table and its pixel count are shared between
 * doRectify and setRectifyString under m_pcLocker, and a string must exist before any frame can be
 * corrected.
 */
using Rectifty.Definer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Rectifty
{
    public class Rectify
    {
        /// <summary>
        /// Copies a byte count between unmanaged buffers; here it duplicates a locked pixel buffer.
        /// </summary>
        [DllImport("ntdll.dll", EntryPoint = "memcpy")]
        protected static extern IntPtr memcpy(IntPtr dest, IntPtr src, uint _Size);

        /// <summary>
        /// Registry of instances keyed by camera ID, guarded by s_pcLocker.
        /// </summary>
        private static Dictionary<int,Rectify> s_mapThis = new Dictionary<int, Rectify>();
        private static object s_pcLocker = new object();
        /// <summary>
        /// Unmanaged lookup table of two floats per pixel; m_nMtxLen is the pixel count it was
        /// built for.
        /// </summary>
        private IntPtr m_ipMtx=IntPtr.Zero;
        private int m_nMtxLen;
        private int m_nGridSize;
        /// <summary>
        /// Once true, the stored string is not read again and the cached value is used.
        /// </summary>
        private bool m_bRectifyStringGot = false;
        private string m_strRectifyString = "";
        /// <summary>
        /// Outcome of the last table build, reused as long as the table is kept.
        /// </summary>
        private bool m_bMtxCreatedOK;
        private object m_pcLocker=new object();
        private int m_nID = 0;
        /// <summary>
        /// Private so that instances come only from getInstance.
        /// </summary>
        private Rectify(int nID)
        {
            m_nID = nID;
        }
        /// <summary>
        /// 获取纠正类的单利。一个相机一个实例。
        /// </summary>
        /// <param name="nID">相机的ID号</param>
        /// <returns></returns>
        public static Rectify getInstance(int nID)
        {
            Rectify pcRet = null;
            // The check and the add happen under one lock, so concurrent callers with the same ID
            // receive the same object.
            lock(s_pcLocker){
                if (!s_mapThis.ContainsKey(nID))
                {
                    s_mapThis.Add(nID, new Rectify(nID));
                }
                pcRet = s_mapThis[nID];
            }
            return pcRet;
        }
        public void showConfigWindow(Bitmap pcBmp)
        {
            // The dialog works on a clone, so the caller's bitmap is never modified or disposed
            // here.
            Bitmap pcDIB = (Bitmap)pcBmp.Clone();
            if (pcBmp.PixelFormat == PixelFormat.Format24bppRgb)
            {
                Bitmap pcTemp=pcDIB;
                pcDIB = RectifyArithm.DIB2Gray(pcDIB);
                pcTemp.Dispose();//释放内存！
            }
            // Other formats, such as 32bpp, only show a message and no dialog opens.
            if (pcDIB.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                MessageBox.Show("仅支持8位灰度和24位彩图.");
            }
            else
            {
                frmRectiry pcDialog = new frmRectiry(pcDIB);
                if (pcDialog.ShowDialog() == DialogResult.OK)
                {
                    // The calibration result is both persisted for this camera and cached in the
                    // instance, and the lookup table is released so the next frame uses it.
                    setRectifyString(pcDialog.RectifyString);
                }
            }
            pcDIB.Dispose();
        }
        public void cleanRecifyString()
        {
            // The persisted value, the cached string and the lookup table are all cleared.
            setRectifyString("");
        }
        /// <summary>
        /// Returns the text between the first head tag and the first tail tag and removes the whole
        /// tagged block from str. For "a&lt;G&gt;8&lt;/G&gt;b" the head is at 1 and the tail at 5,
        /// so the body is Substring(4, 1) = "8" and Remove(1, 8) leaves "ab". If a tag is missing
        /// or the tags are out of order, it returns "" and str is unchanged.
        /// </summary>
        private string getAndRemoveBody(ref string str,string strHeadTag,string strTailTag)
        {
            string strRet="";
            int nHeadTag=str.IndexOf(strHeadTag);
            int nTailTag=str.IndexOf(strTailTag);
            if (   nHeadTag < nTailTag && nHeadTag >= 0 && nTailTag < str.Length)
            {
                strRet=str.Substring(nHeadTag+strHeadTag.Length, nTailTag - nHeadTag - strHeadTag.Length);
                str =str.Remove(nHeadTag, nTailTag - nHeadTag + strTailTag.Length) ;
            }
            return strRet;
        }
        public string LastError { get; set; }
        /// <summary>
        /// Loads the stored value on first use; later calls return the cache.
        /// </summary>
        public string getRectifyString()
        {
            if (!m_bRectifyStringGot)
            {
                m_bRectifyStringGot = true;
                m_strRectifyString = StaticDefine.getRectifyString(m_nID);
            }
            return m_strRectifyString;
        }
        /// <summary>
        /// Null is stored as an empty string, which counts as having no correction.
        /// </summary>
        public void setRectifyString(string str)
        {
            if (str == null)
                str = "";
            m_strRectifyString = str;
            StaticDefine.setRectifyString(str, m_nID);
            m_bRectifyStringGot = true;
            // A new string releases the lookup table, so no stale correction remains in memory
            // and the next frame builds the table from the new string.
            lock (m_pcLocker)
            {
                if (m_ipMtx != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(m_ipMtx);
                    m_ipMtx = IntPtr.Zero;
                    m_nMtxLen = 0;
                }
            }
        }
        public bool HaveRectifyString
        {
            get
            {
                // Same lazy load as getRectifyString, so this property can trigger the first read.
                if (!m_bRectifyStringGot)
                {
                    m_bRectifyStringGot = true;
                    m_strRectifyString = StaticDefine.getRectifyString(m_nID);
                }
                if (m_strRectifyString.Length > 0)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// 纠正
        /// </summary>
        /// <param name="pcBmp">*</param>
        /// <param name="bUseCuda">是否使用GPU算法</param>
        /// <returns></returns>
        public bool doRectify(Bitmap pcBmp,bool bUseCuda = false)
        {
            // Format and string checks fail early, setting LastError without touching the table.
            if (pcBmp.PixelFormat != PixelFormat.Format8bppIndexed && pcBmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                LastError="仅支持8位灰度和24位彩图.";
                return false;
            }
            if (!m_bRectifyStringGot)
            {
                m_bRectifyStringGot = true;
                m_strRectifyString = StaticDefine.getRectifyString(m_nID);
            }
            if (m_strRectifyString.Length == 0)
            {
                LastError="纠正字符串为空.";
                return false;
            }
            /*
             1、生成纠正用的影射对照表。基于XML配置文件。
             2、mtx的元素数量要跟随图像的元素数量变化。
             3、拷贝图像得到图像的副本，这样可以正确处理最边缘的像素。正常情况下，拷贝图像比较慢。
             */
            lock(m_pcLocker)
            {
                // The lookup table holds one entry per pixel, so a frame of a different size
                // invalidates it; the table is rebuilt here and reused unchanged for every later
                // frame of the same size. The correction below reads the table under this lock
                // too, so setRectifyString cannot free it while a frame is corrected.
                if (m_nMtxLen != pcBmp.Width*pcBmp.Height && m_ipMtx != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(m_ipMtx); 
                    m_ipMtx = IntPtr.Zero;
                }
                if (m_ipMtx == IntPtr.Zero)//之所以影射表掌握在这个类身上，是因为不清除的影射表不会再变，这样避免频繁创建影射表
                {
                    // Size is pixels × 2 floats; a 640×480 frame gives 307200 entries, or 2457600
                    // bytes.
                    m_nMtxLen = pcBmp.Width*pcBmp.Height;
                    m_ipMtx = Marshal.AllocHGlobal(m_nMtxLen * 2 * sizeof(float));
                    //Marshal.AllocHGlobal 不初始化返回的内存块
                    string strRectifyString = m_strRectifyString;


                    //纠正网格
                    string strGridSize = getAndRemoveBody(ref strRectifyString, "<GridSize>", "</GridSize>");
                    //光心偏移
                    string strCenOff = getAndRemoveBody(ref strRectifyString, "<CenOff>", "</CenOff>");

                    int nGridSize = 0;
                    float fOffX = 0;
                    float fOffY = 0;
                    // Parse errors are swallowed and the defaults stay: grid 0 and zero offset. A
                    // missing GridSize makes Convert.ToInt32("") throw before CenOff is read, so
                    // the offset also stays zero. CenOff needs exactly two comma-separated parts.
                    try
                    {
                        nGridSize = Convert.ToInt32(strGridSize);
                        string[] arrStr = strCenOff.Split(',');
                        if (arrStr.Length == 2)
                        {
                            fOffX = float.Parse(arrStr[0]);
                            fOffY = float.Parse(arrStr[1]);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // If the build fails, the table remains allocated with this flag false, so
                    // later frames of the same size fail without rebuilding until the size or the
                    // string changes.
                    m_bMtxCreatedOK = RectifyArithm.countRectifyMatrix(strRectifyString, m_ipMtx, pcBmp.Width, pcBmp.Height,ref nGridSize,fOffX,fOffY);
                }
                if (m_bMtxCreatedOK)
                {
                    // The bitmap is locked in its own format, and its rows, including stride
                    // padding, are copied. The correction reads the original pixels from the copy
                    // while it writes into Scan0.
                    BitmapData pcOldData = pcBmp.LockBits(new Rectangle(0, 0, pcBmp.Width, pcBmp.Height), ImageLockMode.ReadWrite, pcBmp.PixelFormat);
                    IntPtr pcOldImage = Marshal.AllocHGlobal(pcOldData.Stride * pcOldData.Height);
                    memcpy(pcOldImage, pcOldData.Scan0, (uint)(pcOldData.Stride * pcOldData.Height));
                    if (pcBmp.PixelFormat == PixelFormat.Format8bppIndexed)
                    {
                       RectifyArithm.correctFromMtxGray8(pcOldImage, pcOldData.Scan0, m_ipMtx, pcBmp.Width, pcBmp.Height,bUseCuda);
                    }
                    else
                    {
                       RectifyArithm.correctFromMtxDIB(pcOldImage, pcOldData.Scan0, m_ipMtx, pcBmp.Width, pcBmp.Height,bUseCuda);
                    }
                    // The copy is freed before unlocking, and unlocking makes the corrected pixels
                    // take effect in the bitmap.
                    Marshal.FreeHGlobal(pcOldImage);
                    pcBmp.UnlockBits(pcOldData);
                }
                else
                {
                    LastError="创建畸变影射信息失败.";
                    return false;
                }
            }
            return true;
        }
    }
}
