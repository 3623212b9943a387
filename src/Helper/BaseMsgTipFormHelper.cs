/*
 * Shows a short-lived, non-modal error box that closes itself with a timer.
 */
using EvroTec.Util.Winform.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Helper
{
    /// <summary>
    /// 消息提示小窗口，到时自动关闭
    /// </summary>
    public class BaseMsgTipFormHelper
    {
        /// <summary>
        /// 显示错误提示，milliseconds毫秒后关闭
        /// </summary>
        public static void ShowError(string message, int milliseconds)
        {
            Form tipForm = new Form();
            tipForm.FormBorderStyle = FormBorderStyle.None;
            tipForm.StartPosition = FormStartPosition.CenterScreen;
            tipForm.ShowInTaskbar = false;
            tipForm.TopMost = true;
            tipForm.BackColor = GlobalFormConfig.BorderColor;
            // The 1-pixel padding lets the form's border colour show around the white label as a
            // thin frame.
            tipForm.Padding = new Padding(1);
            tipForm.Size = new Size(300, 60);
            tipForm.Controls.Add(new Label()
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White,
                ForeColor = Color.Red,
                Font = GlobalFormConfig.BaseFont,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = message
            });
            // WinForms timers tick on the UI thread, so closing the form from the tick is allowed.
            // The Interval must be at least 1, or setting it throws.
            Timer timer = new Timer() { Interval = milliseconds };
            timer.Tick += (sender, e) =>
            {
                // The timer is disposed in its first tick, so it fires once.
                timer.Dispose();
                tipForm.Close();
            };
            timer.Start();
            // Show returns at once, so the caller is not blocked.
            tipForm.Show();
        }
    }
}
