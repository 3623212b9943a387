namespace EvroTec.Util.Winform.Forms
{
    partial class BaseDialogForm
    {
        private void InitializeComponent()
        {
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlBodyTop = new System.Windows.Forms.Panel();
            this.pnlBodyBottom = new System.Windows.Forms.Panel();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.Color.White;
            this.pnlBody.Controls.Add(this.pnlBodyTop);
            this.pnlBody.Controls.Add(this.pnlBodyBottom);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Name = "pnlBody";
            // 
            // pnlBodyTop
            // 
            this.pnlBodyTop.Name = "pnlBodyTop";
            // 
            // pnlBodyBottom
            // 
            this.pnlBodyBottom.Name = "pnlBodyBottom";
            // 
            // BaseDialogForm
            // 
            this.Controls.Add(this.pnlBody);
            this.Name = "BaseDialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.pnlBody, 0);
            this.pnlBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlBody;
        public System.Windows.Forms.Panel pnlBodyTop;
        public System.Windows.Forms.Panel pnlBodyBottom;
    }
}
