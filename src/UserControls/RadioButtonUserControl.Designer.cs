namespace EvroTec.Util.Winform.UserControls
{
    partial class RadioButtonUserControl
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
            this.flPnlContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flPnlContainer
            // 
            this.flPnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flPnlContainer.Location = new System.Drawing.Point(0, 0);
            this.flPnlContainer.Name = "flPnlContainer";
            this.flPnlContainer.Size = new System.Drawing.Size(206, 23);
            this.flPnlContainer.TabIndex = 0;
            // 
            // RadioButtonUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flPnlContainer);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "RadioButtonUserControl";
            this.Size = new System.Drawing.Size(206, 23);
            this.Load += new System.EventHandler(this.RadioButtonUserControl_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flPnlContainer;
    }
}
