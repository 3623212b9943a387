/*
 * Common base for the library's forms. It holds slots that menu and dialog code fill in (menu,
 * status bar, loading picture, maximise button) and a no-op save callback. Its virtual handlers
 * let a header panel drag the form, toggle maximise on double-click and close it.
 */
using DevComponents.DotNetBar;
using EvroTec.Util.Winform.UserControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Forms
{
    /// <summary>
    /// 所有窗体的基类
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// 按下标题栏时鼠标的位置
        /// </summary>
        private Point mouseDownLocation;

        /// <summary>
        /// True only between a left-button press and its release on the header; mouse moves are
        /// ignored otherwise.
        /// </summary>
        private bool isMouseDown;

        /// <summary>
        /// 窗体中的左侧菜单
        /// </summary>
        public LeftMenuUserControl MenuControl { get; set; }

        /// <summary>
        /// 状态栏(PutStatusBarInPanel设置)
        /// </summary>
        public StatusBarUserControl StatusBar { get; set; }

        /// <summary>
        /// 等待中图片(PutLoadingInPanel设置)
        /// </summary>
        public PictureBox PictureBoxLoading { get; set; }

        /// <summary>
        /// 最大化按钮
        /// </summary>
        public PanelEx PanelMax { get; set; }

        /// <summary>
        /// 保存完成时的回调，参数为保存的文本
        /// </summary>
        public Action<string> OnSaveComplete { get; set; } = text => { };

        /// <summary>
        /// 左侧菜单项被激活时调用
        /// </summary>
        public virtual void LeftMenu_Active(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 最小化后调用
        /// </summary>
        protected virtual void WindowStateChange(FormWindowState windowState)
        {
        }

        /// <summary>
        /// 按下标题栏开始拖动窗体
        /// </summary>
        protected virtual void pnlHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                // e.Location is in the header's own coordinates, so this records the grab point
                // inside the header.
                mouseDownLocation = e.Location;
            }
        }

        protected virtual void pnlHeader_MouseMove(object sender, MouseEventArgs e)
        {
            // A maximised form is not dragged.
            if (isMouseDown && this.WindowState == FormWindowState.Normal)
            {
                // Moving by the offset from the grab point keeps that point under the cursor:
                // pressed at (10, 5) and moved to (25, 5), the form shifts 15 pixels right.
                this.Location = new Point(this.Left + e.X - mouseDownLocation.X, this.Top + e.Y - mouseDownLocation.Y);
            }
        }

        protected virtual void pnlHeader_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        /// <summary>
        /// 双击标题栏在最大化和正常之间切换
        /// </summary>
        protected virtual void pnlHeader_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        protected virtual void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
