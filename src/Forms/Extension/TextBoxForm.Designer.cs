namespace EvroTec.Util.Winform.Forms.Extension
{
    partial class TextBoxForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextBoxForm));
            this.txtInfo = new EvroTec.Util.Winform.UserComponents.TextBoxComponent();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMax
            // 
            this.pnlMax.Location = new System.Drawing.Point(502, 12);
            this.pnlMax.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMax.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMax.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMax.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMax.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMax.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMax.Style.BackgroundImage")));
            this.pnlMax.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMax.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMax.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlMax.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMax.Style.GradientAngle = 90;
            this.pnlMax.StyleMouseOver.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMax.StyleMouseOver.BackgroundImage")));
            // 
            // pnlHeader
            // 
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Size = new System.Drawing.Size(552, 40);
            this.pnlHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHeader.Style.BackColor1.Color = GlobalFormConfig.ThemeColor;
            this.pnlHeader.Style.BackColor2.Color = GlobalFormConfig.ThemeColor;
            this.pnlHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHeader.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHeader.Style.GradientAngle = 90;
            this.pnlHeader.Controls.SetChildIndex(this.lblTitle, 0);
            this.pnlHeader.Controls.SetChildIndex(this.pnlMax, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 17);
            this.lblTitle.Text = "BaseTitleForm";
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.Border.Class = "TextBoxBorder";
            this.txtInfo.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtInfo.Location = new System.Drawing.Point(4, 4);
            this.txtInfo.MaxLength = 0;
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.PreventEnterBeep = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(544, 350);
            this.txtInfo.TabIndex = 30;
            // 
            // btnSave
            // 
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSave.Location = new System.Drawing.Point(443, 363);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSave.TabIndex = 31;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.txtInfo);
            this.pnlContainer.Controls.Add(this.btnSave);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 40);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(552, 395);
            this.pnlContainer.TabIndex = 32;
            // 
            // TextBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(552, 435);
            this.Controls.Add(this.pnlContainer);
            this.Name = "TextBoxForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.PanelMax = this.pnlMax;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TextBoxForm";
            this.Load += new System.EventHandler(this.TextBoxForm_Load);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.pnlContainer, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private EvroTec.Util.Winform.UserComponents.TextBoxComponent txtInfo;
        private DevComponents.DotNetBar.ButtonX btnSave;
        private System.Windows.Forms.Panel pnlContainer;
    }
}
