/*
 * Manages cameras by index through VellaNia. Each named instance is created once and shared
 * through a dictionary guarded by a lock. An index is resolved against Camera.Enumerate at every
 * call. Opening and closing go to the VellaNia camera, but the "started" state lives only in each
 * instance's set. The expected order is initCamera, then startCamera, then fetchImage;
 * uninitCamera clears the started state as well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VellaNia;

namespace CameraMgr
{
    /// <summary>
    /// 相机管理：按名称取得一个实例，第i个相机是VellaNia枚举到的第i个。
    /// </summary>
    public class Environment
    {
        private static Dictionary<string, Environment> s_mapThis = new Dictionary<string, Environment>();
        private static object s_pcLocker = new object();
        /// <summary>
        /// Indices that startCamera accepted; this set is not locked, unlike the instance map.
        /// </summary>
        private HashSet<int> m_setStarted = new HashSet<int>();

        private Environment()
        {
        }

        public static Environment getInstance(string strName)
        {
            lock (s_pcLocker)
            {
                if (!s_mapThis.ContainsKey(strName))
                {
                    s_mapThis.Add(strName, new Environment());
                }
                return s_mapThis[strName];
            }
        }

        private Camera getCamera(int nIndex)
        {
            string[] astrIDs = Camera.Enumerate();
            if (nIndex < 0 || nIndex >= astrIDs.Length)
                return null;
            return Camera.GetCamera(astrIDs[nIndex]);
        }

        public void showConfigWnd()
        {
            Camera pcCamera = getCamera(0);
            // An already open camera is reused; otherwise Open is tried once before the dialog is
            // shown.
            if (pcCamera == null || (!pcCamera.IsOpen && !pcCamera.Open()))
            {
                System.Windows.Forms.MessageBox.Show("相机打开失败.");
                return;
            }
            pcCamera.ShowConfigDialog();
        }

        public bool IsInited(int nIndex)
        {
            Camera pcCamera = getCamera(nIndex);
            return pcCamera != null && pcCamera.IsOpen;
        }

        public bool initCamera(int nIndex)
        {
            Camera pcCamera = getCamera(nIndex);
            return pcCamera != null && pcCamera.Open();
        }

        public bool uninitCamera(int nIndex)
        {
            // The index is dropped before Close, so even a failed close leaves it not started.
            m_setStarted.Remove(nIndex);
            Camera pcCamera = getCamera(nIndex);
            return pcCamera != null && pcCamera.Close();
        }

        public bool IsStarted(int nIndex)
        {
            return m_setStarted.Contains(nIndex);
        }

        public bool startCamera(int nIndex)
        {
            // Starting needs an open camera, and adding an index twice has no effect.
            if (!IsInited(nIndex))
                return false;
            m_setStarted.Add(nIndex);
            return true;
        }

        public bool stopCamera(int nIndex)
        {
            return m_setStarted.Remove(nIndex);
        }

        /// <summary>
        /// VellaNia的FetchImage自己曝光一帧，这里只检查相机已启动。
        /// </summary>
        public bool triggerCamera(int nIndex)
        {
            // Triggering only reports whether the index was started.
            return IsStarted(nIndex);
        }

        /// <summary>
        /// 取一帧，pcBmp为null时返回新图像；nBufLen为图像字节数（行宽乘高）。
        /// </summary>
        public bool fetchImage(int nIndex, ref Bitmap pcBmp, ref UInt32 nBufLen, int nTimeOutMS)
        {
            if (!IsStarted(nIndex) || !getCamera(nIndex).FetchImage(ref pcBmp, nTimeOutMS))
                return false;
            // The stride rounds each row up to whole 32-bit words. A 101-pixel 24-bit image gives
            // (2424 + 31) / 32 * 4 = 304 bytes per row, so with height 10 nBufLen is 3040.
            int nStride = (pcBmp.Width * Image.GetPixelFormatSize(pcBmp.PixelFormat) + 31) / 32 * 4;
            nBufLen = (UInt32)(nStride * pcBmp.Height);
            return true;
        }
    }
}
