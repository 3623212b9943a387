/*
 * Holds one top module: its caption, normal and selected images, the form type it opens, and the
 * header panel GlobalFormConfig creates for it.
 */
using DevComponents.DotNetBar;
using System.Drawing;

namespace EvroTec.Util.Winform.Forms
{
    /// <summary>
    /// 顶部模块
    /// </summary>
    public class BaseModuleForm
    {
        public string Text { get; set; }

        public Image BackgroundImage { get; set; }

        public Image SelectedBackgroundImage { get; set; }

        public BaseForm BaseForm { get; set; }

        public PanelEx Panel { get; set; }
    }
}
