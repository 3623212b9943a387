/*
 * Builds a borderless window whose header panel serves as the title bar: mouse events from the
 * header and the title label go to the inherited handlers, and the minimize, maximize and close
 * panels act as caption buttons. On Load the label text becomes the window text, the maximize
 * panel is stored in PanelMax, and the three buttons are laid out again against the header's right
 * edge. The maximize switch also decides whether GlobalFormConfig resize handling runs and whether
 * a header double-click does anything.
 */
using System;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Forms
{
    /// <summary>
    /// 基础标题窗体
    /// </summary>
    public partial class BaseTitleForm : BaseForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseTitleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置允许最大化按钮可用
        /// </summary>
        protected bool MaximizedEnable
        {
            get
            {
                return pnlMax.Enabled;
            }
            set
            {
                pnlMax.Enabled = value;
            }
        }

        /// <summary>
        /// 获取或设置允许最小化按钮可用
        /// </summary>
        protected bool MinimizedEnable
        {
            get
            {
                return pnlMin.Enabled;
            }
            set
            {
                pnlMin.Enabled = value;
            }
        }

        /// <summary>
        /// 系统消息
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            bool ok = false;
            // Resize handling is tried only while maximizing is enabled; when ResizeForm returns
            // true the message counts as handled and the default processing below is skipped.
            if (MaximizedEnable)
            {
                ok = GlobalFormConfig.ResizeForm(this, ref m);
            }

            if (!ok)
            {
                base.WndProc(ref m);
            }
        }

        protected override void pnlHeader_MouseDown(object sender, MouseEventArgs e)
        {
            base.pnlHeader_MouseDown(sender, e);
        }

        protected override void pnlHeader_MouseMove(object sender, MouseEventArgs e)
        {
            base.pnlHeader_MouseMove(sender, e);
        }

        protected override void pnlHeader_MouseUp(object sender, MouseEventArgs e)
        {
            base.pnlHeader_MouseUp(sender, e);
        }

        protected override void pnlHeader_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // With maximizing disabled, a double-click on the header or title is ignored, so the
            // window state cannot be toggled from the title bar.
            if (MaximizedEnable)
            {
                base.pnlHeader_MouseDoubleClick(sender, e);
            }
        }

        protected override void pnlClose_Click(object sender, EventArgs e)
        {
            base.pnlClose_Click(sender, e);
        }

        /// <summary>
        /// 初始化时设置标题，调整按钮位置
        /// </summary>
        public void BaseTitleForm_Load(object sender, EventArgs e)
        {
            // An empty label leaves the window text as it already was.
            if (!String.IsNullOrEmpty(this.lblTitle.Text))
            {
                this.Text = this.lblTitle.Text;
            }

            this.PanelMax = this.pnlMax;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            AdjustButtonLocation();
        }

        #region 标题栏点击操作

        /// <summary>
        /// 最小化窗体
        /// </summary>
        private void pnlMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = true;
            this.WindowStateChange(this.WindowState);
        }

        /// <summary>
        /// 最大化窗体
        /// </summary>
        private void pnlMax_Click(object sender, EventArgs e)
        {
            // Reuses the base double-click handling with a null sender and null arguments, so the
            // button and a title-bar double-click take the same path.
            base.pnlHeader_MouseDoubleClick(null, null);
        }

        /// <summary>
        /// 显示标题
        /// </summary>
        private void lblTitle_TextChanged(object sender, EventArgs e)
        {
            this.Text = this.lblTitle.Text;
        }

        #endregion

        /// <summary>
        /// 父容器添加后设置，创建外边框的效果，顶部能显示标题栏
        /// </summary>
        protected void ShowFormBorder(Control rootControl)
        {
            // Leaves a 1-pixel strip on the left, right and bottom where the form's
            // ScrollBar-colored background shows as a border; with a 550x450 form and a 40-pixel
            // header the control lands at (1,40) sized 548x409, and the four-way anchor keeps that
            // gap when the form resizes.
            int borderSize = 1;
            rootControl.Dock = DockStyle.None;
            rootControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.BackColor = System.Drawing.SystemColors.ScrollBar;
            rootControl.BackColor = System.Drawing.Color.White;
            rootControl.Location = new System.Drawing.Point(borderSize, this.pnlHeader.Height);
            rootControl.Size = new System.Drawing.Size(this.Width - borderSize * 2, this.Height - this.pnlHeader.Height - borderSize);
        }

        /// <summary>
        /// 调整最大最小关闭按钮位置
        /// </summary>
        private void AdjustButtonLocation()
        {
            int rightBorder = 15; //距离右边框+主窗体Padding
            int hspan = 6; //按钮水平间距
            int localY = this.pnlMin.Location.Y; //垂直位置
            int w = this.pnlMin.Width;
            int pw = this.pnlHeader.Width;
            // Places the three buttons right to left using minimize's width and Y for all of them;
            // with the designer's 548-pixel header and 16-pixel buttons, minimize goes to x=473,
            // maximize to 495 and close to 517, 6 pixels apart and ending 15 short of the edge.
            this.pnlMin.Location = new System.Drawing.Point(pw - 3 * w - rightBorder - 2 * hspan, localY);
            this.pnlMax.Location = new System.Drawing.Point(pw - 2 * w - rightBorder - hspan, localY);
            this.pnlClose.Location = new System.Drawing.Point(pw - w - rightBorder, localY);
        }
    }
}
