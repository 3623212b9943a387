namespace EvroTec.Util.Winform.UserControls
{
    partial class MultiComboBoxUserControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContainer = new EvroTec.Util.Winform.UserComponents.PanelComponent();
            this.pnlItem = new EvroTec.Util.Winform.UserComponents.PanelComponent();
            this.pnlParent = new EvroTec.Util.Winform.UserComponents.PanelComponent();
            this.cmbValue = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.pnlContainer.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.AutoScroll = true;
            this.pnlContainer.BorderColor = System.Drawing.Color.Empty;
            this.pnlContainer.Controls.Add(this.pnlItem);
            this.pnlContainer.Location = new System.Drawing.Point(3, 4);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(355, 36);
            this.pnlContainer.TabIndex = 1;
            // 
            // pnlItem
            // 
            this.pnlItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlItem.BorderColor = System.Drawing.Color.Empty;
            this.pnlItem.Location = new System.Drawing.Point(3, 8);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Size = new System.Drawing.Size(349, 19);
            this.pnlItem.TabIndex = 0;
            // 
            // pnlParent
            // 
            this.pnlParent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlParent.BackColor = System.Drawing.Color.White;
            this.pnlParent.BorderColor = System.Drawing.Color.Empty;
            this.pnlParent.Controls.Add(this.pnlContainer);
            this.pnlParent.Location = new System.Drawing.Point(0, 27);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(361, 48);
            this.pnlParent.TabIndex = 2;
            // 
            // cmbValue
            // 
            this.cmbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbValue.DisplayMember = "Text";
            this.cmbValue.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbValue.FocusCuesEnabled = false;
            this.cmbValue.FormattingEnabled = true;
            this.cmbValue.ItemHeight = 18;
            this.cmbValue.Location = new System.Drawing.Point(0, 0);
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Size = new System.Drawing.Size(361, 24);
            this.cmbValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbValue.TabIndex = 3;
            this.cmbValue.Click += new System.EventHandler(this.cmbValue_Click);
            // 
            // MultiComboBoxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cmbValue);
            this.Controls.Add(this.pnlParent);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "MultiComboBoxUserControl";
            this.Size = new System.Drawing.Size(361, 24);
            this.Load += new System.EventHandler(this.MultiComboBox_Load);
            this.Leave += new System.EventHandler(this.MultiComboBox_Leave);
            this.pnlContainer.ResumeLayout(false);
            this.pnlParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private UserComponents.PanelComponent pnlContainer;
        private UserComponents.PanelComponent pnlItem;
        private UserComponents.PanelComponent pnlParent;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbValue;
    }
}
