/*
 * Multi-line text dialog: the caller passes initial text and an optional title, and the load
 * handler fills the header and the text box. Save hands the edited text to OnSaveComplete and
 * closes the form.
 */
using DevComponents.DotNetBar;
using EvroTec.Util.Extension;
using EvroTec.Util.Winform.Forms;
using System;

namespace EvroTec.Util.Winform.Forms.Extension
{
    /// <summary>
    /// 多行文本输入弹框
    /// </summary>
    public partial class TextBoxForm : BaseTitleForm
    {
        /// <summary>
        /// 传入的需要修改的对象
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        public TextBoxForm()
        {
            InitializeComponent();
        }

        public TextBoxForm(string info, string title = "")
        {
            this.Info = info;
            this.Title = title;
            InitializeComponent();
        }

        private void TextBoxForm_Load(object sender, EventArgs e)
        {
            //边框
            base.ShowFormBorder(this.pnlContainer);
            // A null or empty title falls back to the default caption.
            if (string.IsNullOrEmpty(this.Title))
            {
                this.lblTitle.Text = "多行文本输入";
            }
            else
            {
                this.lblTitle.Text = this.Title;
            }
            this.txtInfo.Text = Info.ParseToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Passes the text box contents; Info itself is left unchanged.
            OnSaveComplete(this.txtInfo.Text);
            this.Close();
        }
    }
}
