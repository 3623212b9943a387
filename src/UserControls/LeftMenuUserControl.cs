/*
 * Left-hand menu that turns MenuList into stacked clickable labels. On a click it checks that
 * entry, hides the other entries' forms and shows the clicked entry's form in that entry's panels.
 * Each form is created on its entry's first click and reused afterwards. MenuInfo links entry,
 * label and form, so InitMenu must run after the list is filled and before any click.
 */
using DevComponents.DotNetBar;
using EvroTec.Util.Winform.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.UserControls
{
    /// <summary>
    /// 左侧菜单
    /// </summary>
    public class LeftMenuUserControl : BaseUserControl
    {
        /// <summary>
        /// 菜单高度
        /// </summary>
        private int menuHeight = 40;

        /// <summary>
        /// 菜单列表
        /// </summary>
        public List<MenuInfo> MenuList { get; set; } = new List<MenuInfo>();

        /// <summary>
        /// 根据MenuList创建菜单
        /// </summary>
        public void InitMenu()
        {
            // Clearing removes labels from an earlier InitMenu, so calling it again rebuilds the
            // menu instead of stacking duplicates.
            this.Controls.Clear();
            for (int i = 0; i < MenuList.Count; i++)
            {
                MenuInfo menuInfo = MenuList[i];
                LabelX label = new LabelX();
                label.Text = menuInfo.Text;
                label.Symbol = menuInfo.Symbol;
                label.SymbolSet = menuInfo.SymbolSet;
                // Rows are stacked by index, so the third entry starts at y = 80.
                label.Location = new Point(0, i * menuHeight);
                label.Size = new Size(this.Width, menuHeight);
                label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                label.Cursor = Cursors.Hand;
                label.Click += new EventHandler(Label_Click);
                // A checked entry keeps its selected colour on hover. menuInfo is declared inside
                // the loop, so each handler sees its own entry.
                label.MouseEnter += (sender, e) => label.BackColor = menuInfo.Checked ? GlobalFormConfig.MenuSelectedBackColor : GlobalFormConfig.MenuMouseOverBackColor;
                label.MouseLeave += (sender, e) => SetMenuColor(menuInfo);
                // The label is stored so Label_Click can find the entry from the clicked label and
                // SetMenuColor can recolour it.
                menuInfo.Label = label;
                SetMenuColor(menuInfo);
                this.Controls.Add(label);
            }
        }

        /// <summary>
        /// 点击菜单：选中该菜单，在PanelBody中显示它的窗体，隐藏其它菜单的窗体
        /// </summary>
        private void Label_Click(object sender, EventArgs e)
        {
            // The match is by label reference; First throws if no entry in MenuList holds the
            // clicked label.
            MenuInfo menuInfo = MenuList.First(p => p.Label == sender);
            foreach (MenuInfo item in MenuList)
            {
                // Only the clicked entry ends up checked.
                item.Checked = item == menuInfo;
                SetMenuColor(item);
                if (item != menuInfo)
                {
                    item.Form?.Hide();
                }
            }
            // The status bar and the loading picture are placed once, when the form is created.
            bool isNewForm = menuInfo.Form == null;
            if (isNewForm)
            {
                menuInfo.Form = GlobalFormConfig.CreateBodyForm(menuInfo.FormFullName);
                // A child form from the start: Mono hides a shown form when it stops being top-level.
                menuInfo.Form.TopLevel = false;
            }
            // This runs on every click, so even a reused form goes through it again.
            GlobalFormConfig.ChangePanelBodyFormParent(menuInfo);
            if (isNewForm)
            {
                // PutStatusBarInPanel places a status bar only when ShowStatusBar is set.
                GlobalFormConfig.PutStatusBarInPanel(menuInfo.PanelBody, menuInfo.Form, menuInfo.PanelBodyBottom, menuInfo.ShowStatusBar);
                if (menuInfo.ShowLoading)
                {
                    GlobalFormConfig.PutLoadingInPanel(menuInfo.PanelBody, menuInfo.Form, menuInfo.ShowStatusBar);
                }
            }
            // StatusBar may be null, and then the call is skipped; when present, it is raised
            // above the form.
            menuInfo.Form.StatusBar?.BringToFront();
            // This is called on every click, including repeat clicks on the current entry.
            menuInfo.Form.LeftMenu_Active(sender, e);
        }

        /// <summary>
        /// 选中和未选中的颜色
        /// </summary>
        private void SetMenuColor(MenuInfo menuInfo)
        {
            menuInfo.Label.BackColor = menuInfo.Checked ? GlobalFormConfig.MenuSelectedBackColor : GlobalFormConfig.MenuDefaultBackColor;
            menuInfo.Label.ForeColor = menuInfo.Checked ? Color.White : GlobalFormConfig.MenuDefaultTextColor;
        }
    }
}
