using DevComponents.DotNetBar;
using EvroTec.Util.Winform.Forms;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.UserControls
{
    /// <summary>
    /// 菜单信息
    /// </summary>
    public class MenuInfo
    {
        /// <summary>
        /// 标题名称
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 菜单图标
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// 菜单图标类型(默认Material)
        /// </summary>
        public eSymbolSet SymbolSet { get; set; }

        /// <summary>
        /// 菜单对应的主Label
        /// </summary>
        public LabelX Label { get; set; }

        /// <summary>
        /// 菜单对应的Form
        /// </summary>
        public BaseForm Form { get; set; }

        /// <summary>
        /// 类全名
        /// </summary>
        public string FormFullName { get; set; }

        /// <summary>
        /// 是否标记
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// 是否显示状态栏
        /// </summary>
        public bool ShowStatusBar { get; set; }

        /// <summary>
        /// 是否显示等待中
        /// </summary>
        public bool ShowLoading { get; set; }

        /// <summary>
        /// 根据菜单加载主内容区域的Panel中转元素
        /// </summary>
        public Panel PanelBody { get; set; }

        /// <summary>
        /// 根据菜单加载状态栏区域的Panel中转元素
        /// </summary>
        public Panel PanelBodyBottom { get; set; }

        /// <summary>
        /// 对象参数(可作为打开时的传参使用)
        /// </summary>
        public object ObjectParam { get; set; }

    }
}
