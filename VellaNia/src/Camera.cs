/*
 * Keeps one shared camera object per serial number, created on first request through GetCamera and
 * the factory below. Device-specific subclasses supply the open, capture, ROI and format
 * operations behind a common set of properties. FetchImage wraps the subclass grab so that an
 * exception becomes a false return with LastError set. Settings move between a camera and a
 * CameraParameter value, with the pixel format stored as an index 0, 1 or 2. The camera saves and
 * loads those settings with XmlSerializer, while the struct reads and writes its own hand-built
 * XML tree or string; subclasses hand grabbed bitmaps to subscribers through an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


namespace VellaNia
{
    /// <summary>
    /// Camera类，使用单实例模式，代表一个该类型的相机
    /// 各种类型的相机只需继承该类并实现其中的抽象方法
    /// </summary>
    public abstract class Camera
    {
        #region 全局只需做一次的初始化

        /// <summary>
        /// 字典，以相机序列号为键，对应相机的包装类型的实例
        /// </summary>
        static Dictionary<string, Camera> _dctCameras = null;

        /// <summary>
        /// 主锁，无论修改哪个_dctCameras内的实例，或向_dctCameras自身添加内容，
        /// 都必须先获取该锁
        /// </summary>
        static object _lck = new object();
        
        /// <summary>
        /// 本包装类获取相机实例的唯一入口
        /// </summary>
        /// <param name="sn"></param>
        /// <returns></returns>
        public static Camera GetCamera(string sn) {
            // The outer null check skips the lock once the dictionary exists. The inner re-check
            // stops two threads that both saw null from each creating a dictionary, which would
            // drop whatever the first one had registered.
            if (_dctCameras == null) { 
              lock(_lck){
                if ( _dctCameras == null )
                {
                    _dctCameras = new Dictionary<string,Camera>();
                }
              }
            }

            // Stays null until the lookup succeeds or the catch block creates an instance; the
            // method never returns null for a non-null serial number.
            Camera cam = null;
            try
            {
                // A serial number not yet in the dictionary makes the indexer throw, and the catch
                // below creates and registers the instance. A null serial number also throws here,
                // and the lookup below then throws again, out of this method. The dictionary is
                // read under the lock too, so a read never meets another thread's Add.
                lock (_lck) cam = _dctCameras[sn];
            }
            catch (Exception e)
            {
                /* 作为单实例模式，讲求速度，不应经常抛出异常 */
                lock (_lck)
                {
                    // Every serial number ends up with one shared instance, so all callers with
                    // the same number drive the same device object; a thread that missed the
                    // number while another registered it takes that instance.
                    if (!_dctCameras.TryGetValue(sn, out cam))
                    {
                        // Construction runs while the lock is held, so every other GetCamera call
                        // waits until this new object is built and added.
                        cam = GetNewCamera(sn);
                        _dctCameras.Add(sn, cam);
                    }
                }
            }

            return cam;
        }

        #endregion

       
        #region 特定类型相机势必要实现的抽象方法
        /// <summary>
        /// Each subclass supplies these device operations. The base class calls GetROI,
        /// GetImageFormat, SetImageFormat and SetROI when moving parameters, and calls fetchImage
        /// from FetchImage.
        /// </summary>
        public abstract void refreshRectify();
        public abstract List<PixelFormat> SupportedImageTypes{get;}
        public abstract bool Open();
        public abstract bool Close();
        /// <summary>
        /// Protected so that outside callers go through FetchImage, which turns any exception
        /// thrown here into a false return.
        /// </summary>
        protected abstract bool fetchImage(ref Bitmap bmp, int nTimeOutMS);
        public abstract DialogResult ShowConfigDialog();
        public abstract bool SetROI(Rectangle roi);
        public abstract bool GetImageFormat(out PixelFormat type);
        public abstract bool GetROI(out Rectangle roi);
        public abstract bool StartVideoCapture();
        public abstract bool StopVideoCapture();
        public abstract bool SetImageFormat(PixelFormat type);
        #endregion

        #region 工厂类，用于获取Camera实例

        /// <summary>
        /// 工厂类，用于由一个相机信息串获取一个对象
        /// 所使用的单实例机制由Camera类负责
        /// </summary>
        private static Camera GetNewCamera(string sn)
        {
            // The factory builds a VellaNia whatever the serial number is. SerialNumber is
            // assigned after the constructor, so the property always equals the dictionary key.
            Camera cam = new VellaNia(sn);
            cam.SerialNumber = sn;
            return cam;
        }

        #endregion

        #region 相机公共属性

        /// <summary>
        /// The virtual properties are plain auto-properties at this level and only reach a device
        /// if a subclass overrides them. IsOpen and IsGrabbingImage are not virtual, so only code
        /// in this class or a subclass can change them.
        /// </summary>
        public bool               IsOpen          { get; protected set; }
        public virtual string     SerialNumber    { get; protected set; }
        public virtual int        Exposure        { get; set; }
        public bool               IsGrabbingImage { get; protected set; }
        public virtual int        Gain            { get; set; }
        public virtual int        BandWidthOverload { get; set; }
        public virtual string     LastError       { get; protected set; }
        public virtual string     Name            { get; protected set; }
        public virtual int        Gamma           { get; set; }
        public virtual int        BalanceB        { get; set; }
        public virtual int        BalanceR        { get; set; }
        public virtual Size       Resolution      { get; protected set; }
        public virtual int        Brightness      { get; set; }
        public virtual int        GammaMin        { get; protected set; }
        public virtual int        ExposureMax     { get; protected set; }
        public virtual int        GainMax         { get; protected set; }
        public virtual int        GammaMax        { get; protected set; }
        public virtual int        TriggerDelay    { get; set; }
        #endregion

        #region 相机公共方法

        /// <summary>
        /// 外部调用的方法，内部负责内存分配以及异常处理
        /// 每调用一次，就取一帧图片
        /// Camera类本身并没有真正的缓存，每次调用该方法都意味着相机将触发一次
        /// 只有外部使用了一定数量的缓存，才有可能隐藏时间上的延迟
        /// 连续调用该方法，由同样连续调用该方法的缓存不命中机制来分担Bandwidth压力
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="nTimeOutMS">1000为默认值</param>
        /// <returns></returns>
        public bool FetchImage(ref Bitmap bmp, int nTimeOutMS = 1000)
        {
            // The bitmap is passed by ref so the subclass can allocate or replace it. A false
            // return from fetchImage that has no exception leaves LastError as the subclass set
            // it.
            try
            {
                return fetchImage(ref bmp, nTimeOutMS);
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 相机默认独占整个USB带宽
        /// 当多相机共享USB带宽时：
        /// 1.设置该项为TRUE时，当一个相机调用FetchImage方法后，它将自动把自己退避出
        /// 临时会话，留带宽给其他相机
        /// 2.当本相机成功调用了一次FetchImage方法后，其他所有相机会自动把自己退避出
        /// 临时会话，留带宽给自己
        /// 3.这样做的好处是：一方面充分利用带宽。
        /// 4.另一方面，即使相机A退避了，相机B获得带宽而得到的是A上一刻的图像
        /// </summary>
        /// <param name="bTrue"></param>
        public void shareUSBBandWidthOtherCamera(bool bTrue = true)
        {
            // Only stores the flag, which defaults to true; no other member in this class reads
            // it.
            m_bMultiCameraInOneUSBCard = bTrue;
        }

        /// <summary>
        /// 只枚举本实现的相机，不枚举其他类型的相机
        /// 静态方法
        /// </summary>
        /// <returns></returns>
        public static string[] Enumerate()
        {
            // Delegates to the static VellaNia.Enumerate and copies its sequence into an array.
            return VellaNia.Enumerate().ToArray();
        }


        public event EventHandler<ImageReadyEventArgs> ImageReadyEventHandler;
        protected void OnImageReady(Bitmap bmp)
        {
            // Handlers receive the same Bitmap reference that was passed in, wrapped in new event
            // args for each call.
            if (ImageReadyEventHandler != null) ImageReadyEventHandler(this, new ImageReadyEventArgs(bmp));
        }

        #endregion


        #region 参数保存与恢复
        /// <summary>
        /// Used only by SaveConfigFile. Unlike the public overload, it throws an exception carrying
        /// LastError when the ROI or format can't be read, rather than returning false.
        /// </summary>
        private CameraParameter GetParameter()
        {
            Rectangle roi;
            if (!GetROI(out roi))
            {
                throw new Exception(LastError);
            }

            PixelFormat pixelFormat;
            if (!GetImageFormat(out pixelFormat))
            {
                throw new Exception(LastError);
            }

            // Any format other than the two checked maps to 2. For example, a camera that reports
            // Format32bppArgb is saved as 2 and later restored by LoadParameter as Format24bppRgb.
            int formatIndex = 0;
            if (pixelFormat == PixelFormat.Format8bppIndexed)
                formatIndex = 0;
            else if (pixelFormat == PixelFormat.Format16bppGrayScale)
                formatIndex = 1;
            else
                formatIndex = 2;

            CameraParameter newParameter = new CameraParameter()
            {
                Brightness   = this.Brightness,
                Gamma        = this.Gamma,
                Exposure     = this.Exposure,
                TriggerDelay = this.TriggerDelay,
                Gain         = this.Gain,
                ROI          = roi,
                PixelFormat  = formatIndex,
                BalanceB     = this.BalanceB,
                BalanceR     = this.BalanceR
            };

            return newParameter;
        } 

        /// <summary>
        /// 从一个参数类中读取相机参数
        /// </summary>
        /// <param name="param"></param>
        public virtual bool LoadParameter(CameraParameter param)
        {
            PixelFormat pixelFormat = PixelFormat.Format8bppIndexed;

            // Inverse of the index mapping. Any index other than 0 or 1, including a negative
            // value or 3, selects Format24bppRgb.
            if (param.PixelFormat == 0)
                pixelFormat = PixelFormat.Format8bppIndexed;
            else if (param.PixelFormat == 1)
                pixelFormat = PixelFormat.Format16bppGrayScale;
            else
                pixelFormat = PixelFormat.Format24bppRgb;  // 8bits X 3(BGR)

            // If SetImageFormat succeeds but SetROI fails, the new format stays applied, the
            // method returns false, and none of the numeric properties below are changed.
            if (!SetImageFormat(pixelFormat)) { return false; }
            if (!SetROI(param.ROI)) { return false; }

            // These assignments go through the virtual setters, so a subclass override decides
            // whether and how each value reaches the device.
            Gamma = param.Gamma;
            Gain  = param.Gain;
            Brightness = param.Brightness;
            Exposure   = param.Exposure;
            TriggerDelay = param.TriggerDelay;
            
            // For index 0, which is 8-bit indexed, the saved balance values are ignored and both
            // are forced to 99.
            if (param.PixelFormat == 0)
            {
                BalanceB = 99;
                BalanceR = 99;
            }
            else
            {
                BalanceB = param.BalanceB;
                BalanceR = param.BalanceR;
            }
            

            return true;
        }

        /// <summary>
        /// 获取整个相机参数的副本
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual bool GetParameter(out CameraParameter param)
        {
            try
            {
                // The out parameter is assigned first, so the early false returns below hand back
                // an all-zero struct. This also holds when GetImageFormat fails, because the ROI
                // is copied in only after both calls succeed.
                param = new CameraParameter();

                Rectangle roi = Rectangle.Empty;
                if (!GetROI(out roi)) { return false; }

                PixelFormat type;
                if (!GetImageFormat(out type)) { return false; }

                param.ROI         = roi;
                if (type == PixelFormat.Format8bppIndexed)
                    param.PixelFormat = 0;
                else if (type == PixelFormat.Format16bppGrayScale)
                    param.PixelFormat = 1;
                else
                    param.PixelFormat = 2;
                param.Gamma       = Gamma;
                param.Gain        = Gain;
                param.Brightness  = Brightness;
                param.Exposure    = Exposure;
                param.TriggerDelay= TriggerDelay;
                param.BalanceB    = BalanceB;
                param.BalanceR    = BalanceR;
                
                return true;
            }
            catch (Exception e)
            {
                // An exception from a property getter yields a fresh default struct and false;
                // LastError is not updated on this path.
                param = new CameraParameter();
                param.PixelFormat = 0;
                return false;
            }
        }

        public virtual void SaveConfigFile(string filename)
        {
            // XmlWriter.Create overwrites an existing file. Failures from GetParameter or file
            // access are not caught and reach the caller.
            using (XmlWriter cs = XmlWriter.Create(filename))
            {
                XmlSerializer xs = new XmlSerializer(typeof(CameraParameter), "");
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace suppresses the xsi and xsd
                // declarations that XmlSerializer would otherwise add to the root element.
                ns.Add("", "");
                xs.Serialize(cs, GetParameter(), ns);
            }
        }


        public virtual bool LoadConfigFile(string strConfigFileName)
        {
            try
            {

                // Expects the XmlSerializer layout written by SaveConfigFile. File, parse and
                // LoadParameter exceptions all end in the catch block, with the message stored in
                // LastError.
                using (XmlReader cs = XmlReader.Create(strConfigFileName))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(CameraParameter));
                    CameraParameter param = (CameraParameter)xs.Deserialize(cs);
                    if (!LoadParameter(param))
                    {
                        // A false result from LoadParameter leaves LastError as the subclass set
                        // it.
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return false;
            }
        }

     
        #endregion




        /// <summary>
        /// Defaults to true, so sharing is on unless a caller turns it off through
        /// shareUSBBandWidthOtherCamera.
        /// </summary>
        protected bool m_bMultiCameraInOneUSBCard = true;
    }



    /// <summary>
    /// Value type, so GetParameter hands out a copy, and changing it does not touch the camera
    /// until LoadParameter is called. XmlSerializer writes ROI as child elements for the
    /// Rectangle's properties, while Save, Load, toString and fromString write it as one
    /// comma-separated text. A file should therefore be read back by the same path that wrote it.
    /// </summary>
    public struct CameraParameter
    {

        [XmlElement]
        public int TriggerDelay        { get;  set; }
        
        [XmlElement]
        public int Gamma               { get; set; }

        [XmlElement]
        public int Exposure        { get; set; }

        [XmlElement]
        public int Gain                { get; set; }

        [XmlElement]
        public int Brightness          { get; set; }

        [XmlElement]
        /* Use System.Drawing.Rectangle */
        public System.Drawing.Rectangle ROI  { get; set; }

        [XmlElement]
        public int PixelFormat         { get; set; }
        
        [XmlElement]
        public int BalanceB            { get; set; }

        [XmlElement]
        public int BalanceR            { get; set; }

        public void Save(string filename)
        {
            GetXMLDoc().Save(filename);
        }

        /// <summary>
        /// 从xml文件读取参数
        /// </summary>
        /// <returns></returns>
        public static CameraParameter Load(string filename)
        {
            #region Use XML ===============================
            // Elements are looked up by name, so their order in the file doesn't matter. A missing
            // element causes a NullReferenceException, non-numeric text causes a FormatException,
            // and both reach the caller.
            CameraParameter param = new CameraParameter();
            var xDoc = System.Xml.Linq.XDocument.Load(filename);
            System.Xml.Linq.XElement root = xDoc.Element("CameraParameter");
            param.BalanceB      = int.Parse(root.Element("BalanceB").Value);
            param.BalanceR      = int.Parse(root.Element("BalanceR").Value);
            param.Brightness    = int.Parse(root.Element("Brightness").Value);
            param.Exposure      = int.Parse(root.Element("Exposure").Value);
            param.Gain          = int.Parse(root.Element("Gain").Value);
            param.Gamma         = int.Parse(root.Element("Gamma").Value);
            param.PixelFormat   = int.Parse(root.Element("PixelFormat").Value);
            param.ROI           = RecParse(root.Element("ROI").Value);
            param.TriggerDelay  = int.Parse(root.Element("TriggerDelay").Value);
            #endregion
            
            
            return param;
        }


        #region xml文件操作相关函数

        System.Xml.Linq.XDocument GetXMLDoc()
        {
            System.Xml.Linq.XDocument xDoc = new System.Xml.Linq.XDocument();
            System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("CameraParameter");
            // All nine fields go under a single CameraParameter root element, which is the only
            // element Load and fromString look for at the top level.
            root.Add(new System.Xml.Linq.XElement("TriggerDelay", TriggerDelay.ToString()),
            new System.Xml.Linq.XElement("Gamma", Gamma.ToString()),
            new System.Xml.Linq.XElement("Exposure", Exposure.ToString()),
            new System.Xml.Linq.XElement("Gain", Gain.ToString()),
            new System.Xml.Linq.XElement("Brightness", Brightness.ToString()),
            new System.Xml.Linq.XElement("ROI", RecToString(this.ROI)),
            new System.Xml.Linq.XElement("PixelFormat", PixelFormat.ToString()),
            new System.Xml.Linq.XElement("BalanceB", BalanceB.ToString()),
            new System.Xml.Linq.XElement("BalanceR", BalanceR.ToString())
            );
            xDoc.Add(root);
            return xDoc;
        }

        static string RecToString(System.Drawing.Rectangle rec)
        {
            // Rectangle(10, 20, 640, 480) becomes "10,20,640,480", the form RecParse splits back
            // apart.
            return string.Format("{0},{1},{2},{3}", rec.X, rec.Y, rec.Width, rec.Height);
        }

        static System.Drawing.Rectangle RecParse(string content)
        {
            // Fewer than four parts causes an IndexOutOfRangeException; parts after the fourth are
            // ignored. For example, "10,20,640,480" yields X 10, Y 20, Width 640 and Height 480.
            string[] strSets = content.Split(new char[] { ',' });
            return new System.Drawing.Rectangle()
            {
                X = int.Parse(strSets[0]),
                Y = int.Parse(strSets[1]),
                Width = int.Parse(strSets[2]),
                Height = int.Parse(strSets[3])
            };
        }
        #endregion


        #region webservice字符串操作相关函数
        /// <summary>
        /// Lower-case, so it does not override object.ToString. It returns the element tree as
        /// text, which carries no XML declaration.
        /// </summary>
        public string toString()
        {
            return GetXMLDoc().ToString();
        }


        public void fromString(string configXmlString)
        {
            // Changes this struct in place, so it must be called on a variable and not on a
            // returned copy. A parse failure partway through leaves the fields already assigned
            // changed and the rest unchanged.
            using (System.IO.MemoryStream m1 = new System.IO.MemoryStream(Encoding.Default.GetBytes(configXmlString)))
            {
                var xDoc = System.Xml.Linq.XDocument.Load(m1);
                System.Xml.Linq.XElement root = xDoc.Element("CameraParameter");
                this.BalanceB = int.Parse(root.Element("BalanceB").Value);
                this.BalanceR = int.Parse(root.Element("BalanceR").Value);
                this.Brightness = int.Parse(root.Element("Brightness").Value);
                this.Exposure = int.Parse(root.Element("Exposure").Value);
                this.Gain = int.Parse(root.Element("Gain").Value);
                this.Gamma = int.Parse(root.Element("Gamma").Value);
                this.PixelFormat = int.Parse(root.Element("PixelFormat").Value);
                this.ROI = RecParse(root.Element("ROI").Value);
                this.TriggerDelay = int.Parse(root.Element("TriggerDelay").Value);
            }
        }

        #endregion
    }


    public class ImageReadyEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the reference given to OnImageReady, so handlers and the raising camera share one
        /// Bitmap object.
        /// </summary>
        public Bitmap Bmp { get; private set; }
        public ImageReadyEventArgs(Bitmap bmp)
        {
            Bmp = bmp;
        }
    }
}
