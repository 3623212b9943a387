/*
 * Sample module and menu pages. Module one pairs a left menu with a right area whose two panels
 * are shared by both menu entries, so each entry's form and status bar go into the same place.
 * Module two is a titled form, the status page shows its loading picture when activated, and the
 * last form is opened as a dialog.
 */
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.UserControls;
using System.Drawing;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Example
{
    /// <summary>
    /// 模块一：左侧菜单，菜单的窗体显示在右侧
    /// </summary>
    public class ModuleOneForm : BaseForm
    {
        public ModuleOneForm()
        {
            this.Name = "ModuleOneForm";
            Panel pnlRight = new Panel() { Dock = DockStyle.Fill };
            Panel pnlBody = new Panel();
            Panel pnlBodyBottom = new Panel();
            pnlRight.Controls.Add(pnlBody);
            pnlRight.Controls.Add(pnlBodyBottom);
            LeftMenuUserControl leftMenu = new LeftMenuUserControl() { Dock = DockStyle.Left, Width = 160 };
            this.Controls.Add(pnlRight);
            // The menu is added after the fill panel, so it is docked to the left first.
            this.Controls.Add(leftMenu);
            leftMenu.MenuList.Add(new MenuInfo() { Text = "控件", FormFullName = typeof(ControlsForm).FullName, PanelBody = pnlBody, PanelBodyBottom = pnlBodyBottom });
            leftMenu.MenuList.Add(new MenuInfo() { Text = "状态栏", FormFullName = typeof(StatusForm).FullName, PanelBody = pnlBody, PanelBodyBottom = pnlBodyBottom, ShowStatusBar = true, ShowLoading = true });
            // InitMenu builds the labels from MenuList, so both entries must be added before it
            // runs.
            leftMenu.InitMenu();
            this.MenuControl = leftMenu;
        }
    }

    /// <summary>
    /// 模块二：标题窗体，嵌入主窗体时隐藏标题栏
    /// </summary>
    public class ModuleTwoForm : BaseTitleForm
    {
        public ModuleTwoForm()
        {
            this.Name = "ModuleTwoForm";
            this.lblTitle.Text = "模块二";
            this.Controls.Add(new Label() { Text = "模块二的内容", Location = new Point(20, 60), AutoSize = true });
        }
    }

    /// <summary>
    /// 带状态栏和等待中图片的菜单窗体：激活时显示等待中图片
    /// </summary>
    public class StatusForm : BaseForm
    {
        public StatusForm()
        {
            this.Name = "StatusForm";
            this.Size = new Size(820, 540);
            this.Controls.Add(new Label() { Text = "状态栏在下方；激活时显示等待中图片", Location = new Point(20, 20), AutoSize = true });
        }

        public override void LeftMenu_Active(object sender, System.EventArgs e)
        {
            // PictureBoxLoading is set here because this form's menu entry has ShowLoading, and
            // the menu places the picture before it calls LeftMenu_Active.
            this.PictureBoxLoading.Visible = true;
            this.PictureBoxLoading.BringToFront();
        }
    }

    /// <summary>
    /// ShowDialogForm打开的窗体
    /// </summary>
    public class DialogContentForm : BaseForm
    {
        public DialogContentForm()
        {
            this.Name = "DialogContentForm";
            this.Text = "弹框示例";
            this.Size = new Size(400, 200);
            this.Controls.Add(new Label() { Text = "ShowDialogForm打开的窗体", Location = new Point(20, 20), AutoSize = true });
        }
    }
}
