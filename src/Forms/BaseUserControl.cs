/*
 * Base user control that swaps its font for the shared GlobalFormConfig.BaseFont when it loads,
 * after the designer setup in the constructor has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Forms
{
    /// <summary>
    /// 基础用户控件
    /// </summary>
    public partial class BaseUserControl : UserControl
    {
        public BaseUserControl()
        {
            InitializeComponent();
        }

        private void BaseUserControl_Load(object sender, EventArgs e)
        {
            this.Font = GlobalFormConfig.BaseFont;
        }
    }
}
