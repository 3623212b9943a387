/*
 * A titled dialog base whose title label follows the form's Text.
 */
using System;

namespace EvroTec.Util.Winform.Forms
{
    /// <summary>
    /// 弹框窗体：GlobalFormConfig.ShowDialogForm把窗体放到pnlBodyTop，状态栏放到pnlBodyBottom
    /// </summary>
    public partial class BaseDialogForm : BaseTitleForm
    {
        public BaseDialogForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 标题显示调用者设置的Text
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // The base call runs first, so TextChanged handlers fire before the label is updated.
            base.OnTextChanged(e);
            this.lblTitle.Text = this.Text;
        }
    }
}
