/*
 * Base class for the main window: constructing one registers it as
 * GlobalFormConfig.MainFormInstance, subclasses must override GetBodyPanel and Exit, and every
 * window message goes to ResizeForm first.
 */
using System;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Forms
{
    /// <summary>
    /// 主窗体基类
    /// </summary>
    public class BaseMainForm : BaseForm
    {
        public BaseMainForm()
        {
            GlobalFormConfig.MainFormInstance = this;
        }

        public virtual Panel GetBodyPanel()
        {
            throw new Exception("请在子类中实现");
        }

        public virtual void Exit()
        {
            throw new Exception("请在子类中实现");
        }

        /// <summary>
        /// 窗口过程
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //设置窗体大小
            bool isSet = GlobalFormConfig.ResizeForm(this, ref m);
            // When ResizeForm has set a hit-test result, the default window procedure is skipped.
            if (!isSet)
            {
                base.WndProc(ref m);
            }
        }
    }
}
