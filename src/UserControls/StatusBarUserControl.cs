using EvroTec.Util.Winform.Forms;

namespace EvroTec.Util.Winform.UserControls
{
    /// <summary>
    /// 状态栏(GlobalFormConfig.PutStatusBarInPanel创建)
    /// </summary>
    public class StatusBarUserControl : BaseUserControl
    {
    }
}
