namespace EvroTec.Util.Winform.UserControls
{
    partial class SingleComboBoxUserControl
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

        private void InitializeComponent()
        {
            this.pnlParent = new EvroTec.Util.Winform.UserComponents.PanelComponent();
            this.pnlContainer = new EvroTec.Util.Winform.UserComponents.PanelComponent();
            this.pnlItem = new EvroTec.Util.Winform.UserComponents.PanelComponent();
            this.pnlParent.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlParent
            // 
            this.pnlParent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlParent.BackColor = System.Drawing.Color.White;
            this.pnlParent.BorderColor = System.Drawing.Color.Empty;
            this.pnlParent.Controls.Add(this.pnlContainer);
            this.pnlParent.Location = new System.Drawing.Point(0, 0);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(270, 60);
            this.pnlParent.TabIndex = 3;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlContainer.AutoScroll = true;
            this.pnlContainer.BorderColor = System.Drawing.Color.Empty;
            this.pnlContainer.Controls.Add(this.pnlItem);
            this.pnlContainer.Location = new System.Drawing.Point(2, 2);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(266, 56);
            this.pnlContainer.TabIndex = 1;
            // 
            // pnlItem
            // 
            this.pnlItem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlItem.BorderColor = System.Drawing.Color.Empty;
            this.pnlItem.Location = new System.Drawing.Point(1, 1);
            this.pnlItem.Name = "pnlItem";
            this.pnlItem.Size = new System.Drawing.Size(264, 54);
            this.pnlItem.TabIndex = 0;
            // 
            // SingleComboBoxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlParent);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SingleComboBoxUserControl";
            this.Size = new System.Drawing.Size(270, 60);
            this.Load += new System.EventHandler(this.SingleComboBoxUserControl_Load);
            this.Leave += new System.EventHandler(this.SingleComboBoxUserControl_Leave);
            this.pnlParent.ResumeLayout(false);
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private EvroTec.Util.Winform.UserComponents.PanelComponent pnlParent;
        private EvroTec.Util.Winform.UserComponents.PanelComponent pnlContainer;
        private EvroTec.Util.Winform.UserComponents.PanelComponent pnlItem;
    }
}
