namespace EvroTec.Util.Winform.Forms
{
    partial class BaseTitleForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new DevComponents.DotNetBar.PanelEx();
            this.pnlMin = new DevComponents.DotNetBar.PanelEx();
            this.pnlMax = new DevComponents.DotNetBar.PanelEx();
            this.pnlClose = new DevComponents.DotNetBar.PanelEx();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlHeader.Controls.Add(this.pnlMin);
            this.pnlHeader.Controls.Add(this.pnlMax);
            this.pnlHeader.Controls.Add(this.pnlClose);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(1, 1);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(548, 40);
            this.pnlHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHeader.Style.BackColor1.Color = GlobalFormConfig.ThemeColor;
            this.pnlHeader.Style.BackColor2.Color = GlobalFormConfig.ThemeColor;
            this.pnlHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHeader.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHeader.Style.GradientAngle = 90;
            this.pnlHeader.TabIndex = 26;
            this.pnlHeader.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDoubleClick);
            this.pnlHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.pnlHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseMove);
            this.pnlHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // pnlMin
            // 
            this.pnlMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMin.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlMin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pnlMin.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMin.Location = new System.Drawing.Point(476, 12);
            this.pnlMin.Name = "pnlMin";
            this.pnlMin.Size = new System.Drawing.Size(16, 16);
            this.pnlMin.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMin.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMin.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMin.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMin.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMin.Style.BackgroundImage = global::EvroTec.Util.Winform.Properties.Resources.btn_min;
            this.pnlMin.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMin.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMin.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlMin.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMin.Style.GradientAngle = 90;
            this.pnlMin.StyleMouseOver.BackgroundImage = global::EvroTec.Util.Winform.Properties.Resources.btn_min_hover;
            this.pnlMin.TabIndex = 21;
            this.pnlMin.Click += new System.EventHandler(this.pnlMin_Click);
            // 
            // pnlMax
            // 
            this.pnlMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMax.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMax.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlMax.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMax.Location = new System.Drawing.Point(498, 12);
            this.pnlMax.Name = "pnlMax";
            this.pnlMax.Size = new System.Drawing.Size(16, 16);
            this.pnlMax.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMax.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMax.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMax.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMax.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMax.Style.BackgroundImage = global::EvroTec.Util.Winform.Properties.Resources.btn_max;
            this.pnlMax.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMax.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMax.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlMax.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMax.Style.GradientAngle = 90;
            this.pnlMax.StyleMouseOver.BackgroundImage = global::EvroTec.Util.Winform.Properties.Resources.btn_max_hover;
            this.pnlMax.TabIndex = 22;
            this.pnlMax.Click += new System.EventHandler(this.pnlMax_Click);
            // 
            // pnlClose
            // 
            this.pnlClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlClose.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlClose.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlClose.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlClose.Location = new System.Drawing.Point(520, 12);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(16, 16);
            this.pnlClose.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlClose.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlClose.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlClose.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlClose.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlClose.Style.BackgroundImage = global::EvroTec.Util.Winform.Properties.Resources.btn_close;
            this.pnlClose.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlClose.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlClose.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlClose.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlClose.Style.GradientAngle = 90;
            this.pnlClose.StyleMouseOver.BackgroundImage = global::EvroTec.Util.Winform.Properties.Resources.btn_close_hover;
            this.pnlClose.TabIndex = 20;
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(56, 17);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "窗口标题";
            this.lblTitle.TextChanged += new System.EventHandler(this.lblTitle_TextChanged);
            this.lblTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDoubleClick);
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseDown);
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseMove);
            this.lblTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlHeader_MouseUp);
            // 
            // BaseTitleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.ClientSize = new System.Drawing.Size(550, 450);
            this.Controls.Add(this.pnlHeader);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "BaseTitleForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BaseTitleForm";
            this.Load += new System.EventHandler(this.BaseTitleForm_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public DevComponents.DotNetBar.PanelEx pnlMax;
        private DevComponents.DotNetBar.PanelEx pnlMin;
        private DevComponents.DotNetBar.PanelEx pnlClose;
        public DevComponents.DotNetBar.PanelEx pnlHeader;
        public System.Windows.Forms.Label lblTitle;
    }
}
