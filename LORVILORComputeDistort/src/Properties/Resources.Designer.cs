namespace LORVILORComputeDistort.Properties
{
    /// <summary>
    /// 强类型资源类：程序的图片资源（缺少原图，为空白占位图）。
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("LORVILORComputeDistort.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap run
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("run")));
            }
        }

        internal static global::System.Drawing.Bitmap stop
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("stop")));
            }
        }

        internal static global::System.Drawing.Bitmap distort
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("distort")));
            }
        }
    }
}
