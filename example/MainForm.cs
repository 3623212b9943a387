/*
 * Main window of the demo: a fixed-height header panel for modules sits above a body panel that
 * fills the rest. The constructor registers two modules, each with a body form created from its
 * type and solid-colour images for the normal and selected states. It then has all modules shown
 * in the header and opens the first one.
 */
using DevComponents.DotNetBar;
using EvroTec.Util.Winform.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Example
{
    /// <summary>
    /// 主窗体：顶部模块，下方主体
    /// </summary>
    public class MainForm : BaseMainForm
    {
        private PanelEx pnlHeader = new PanelEx();
        private Panel pnlBody = new Panel();

        public MainForm()
        {
            this.Name = "MainForm";
            this.Text = "EvroTec.Util.Winform 示例";
            this.ClientSize = new Size(1000, 680);
            this.StartPosition = FormStartPosition.CenterScreen;
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Height = 102;
            pnlHeader.Style.BackColor1.Color = GlobalFormConfig.FixMainFormCenterPanelExBackgroudColor;
            pnlBody.Dock = DockStyle.Fill;
            // pnlBody is added first and the header last, so the header is docked to the top
            // before the fill panel takes the remaining space.
            this.Controls.Add(pnlBody);
            this.Controls.Add(pnlHeader);

            GlobalFormConfig.AddBaseModuleForm(new BaseModuleForm()
            {
                Text = "模块一",
                BaseForm = GlobalFormConfig.CreateBodyForm(typeof(ModuleOneForm)),
                BackgroundImage = PlaceholderImage(Color.SteelBlue),
                SelectedBackgroundImage = PlaceholderImage(Color.Orange)
            });
            GlobalFormConfig.AddBaseModuleForm(new BaseModuleForm()
            {
                Text = "模块二",
                BaseForm = GlobalFormConfig.CreateBodyForm(typeof(ModuleTwoForm)),
                BackgroundImage = PlaceholderImage(Color.SeaGreen),
                SelectedBackgroundImage = PlaceholderImage(Color.Orange)
            });
            GlobalFormConfig.ShowAllBaseModuleForm(pnlHeader);
            // Index 0 is the first module registered above, so the window opens on module one.
            GlobalFormConfig.ShowBaseModuleForm(GlobalFormConfig.BaseModuleFormList[0].Panel);
        }

        public override Panel GetBodyPanel()
        {
            return pnlBody;
        }

        public override void Exit()
        {
            this.Close();
        }

        /// <summary>
        /// 模块图片(占位：单色)
        /// </summary>
        private static Image PlaceholderImage(Color color)
        {
            // The bitmap is 80 by 100 and cleared to one colour. The Graphics is disposed, but the
            // bitmap is returned for the module to keep.
            Bitmap bitmap = new Bitmap(80, 100);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }
    }
}
