/*
 * Runs delegates on the thread that owns a control.
 */
using System;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Extension
{
    /// <summary>
    /// 控件扩展：在UI线程上执行
    /// </summary>
    public static class ControlExtension
    {
        /// <summary>
        /// 通过控件的消息循环在UI线程上执行(同步)
        /// </summary>
        public static void InvokeOnUiThread(this Control control, Action action)
        {
            // Invoke blocks the caller until the action has run on the UI thread, even when the
            // caller is already on it.
            control.Invoke(action);
        }

        /// <summary>
        /// 在其它线程时才转到UI线程，否则直接执行
        /// </summary>
        public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
        {
            // On the owner thread the action runs directly, skipping a round trip through the
            // message loop.
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
