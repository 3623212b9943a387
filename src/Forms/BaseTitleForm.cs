using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Forms
{
    /// <summary>
    /// 基础标题窗体
    /// </summary>
    public partial class BaseTitleForm : BaseForm
    {
    }
}
