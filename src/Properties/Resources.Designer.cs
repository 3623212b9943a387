namespace EvroTec.Util.Winform.Properties
{
    /// <summary>
    /// 强类型资源类，读取Properties/Resources.resx中的图片
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("EvroTec.Util.Winform.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap btn_min => (System.Drawing.Bitmap)ResourceManager.GetObject("btn_min");

        internal static System.Drawing.Bitmap btn_min_hover => (System.Drawing.Bitmap)ResourceManager.GetObject("btn_min_hover");

        internal static System.Drawing.Bitmap btn_max => (System.Drawing.Bitmap)ResourceManager.GetObject("btn_max");

        internal static System.Drawing.Bitmap btn_max_hover => (System.Drawing.Bitmap)ResourceManager.GetObject("btn_max_hover");

        internal static System.Drawing.Bitmap btn_close => (System.Drawing.Bitmap)ResourceManager.GetObject("btn_close");

        internal static System.Drawing.Bitmap btn_close_hover => (System.Drawing.Bitmap)ResourceManager.GetObject("btn_close_hover");

        internal static System.Drawing.Bitmap loading_green => (System.Drawing.Bitmap)ResourceManager.GetObject("loading_green");
    }
}
