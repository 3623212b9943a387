using DevComponents.DotNetBar.Controls;
using EvroTec.Util.Model;
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.UserControls
{
    /// <summary>
    /// 下拉复选框
    /// </summary>
    public partial class MultiComboBoxUserControl : BaseUserControl
    {
        /// <summary>
        /// 指定选择(复选)框的最大高度
        /// </summary>
        public int maxHeight = 390;

        /// <summary>
        /// 是否含有搜索功能
        /// </summary>
        public bool hasSearch = true;

        /// <summary>
        /// 控件的高度
        /// </summary>
        private int controlHeight = 23;

        /// <summary>
        /// 多余的高度
        /// </summary>
        private int redundantHeight = 10;

        /// <summary>
        /// 控件顺序
        /// </summary>
        private int controlIndex = 0;

        /// <summary>
        /// 开始位置
        /// </summary>
        private int location = 2;

        /// <summary>
        /// 底部高度
        /// </summary>
        private int bottom = 5;

        /// <summary>
        /// 用于过滤的复选框列表
        /// </summary>
        List<CheckItem> checkBoxItemList = new List<CheckItem>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiComboBoxUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 界面加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiComboBox_Load(object sender, EventArgs e)
        {
            // Starts collapsed; the panel shows only after a click on cmbValue.
            pnlParent.Visible = false;
        }

        /// <summary>
        /// 复选框状态改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX item = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (item != null)
            {
                if (item.Name == "0")
                {
                    SelectOrUnselectAll(item.Checked);
                }
                else
                {
                    var selectedList = GetSelectedValueList();
                    AutoSelectOrUnselectAll(selectedList);
                    // Lists the values even when every item is checked; only the "全部" box writes
                    // "全部".
                    cmbValue.Text = string.Join("，", selectedList);
                }
            }
        }

        /// <summary>
        /// 鼠标离开时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_MouseLeave(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX item = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            item.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// 鼠标进入时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_MouseHover(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX item = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            item.BackColor = System.Drawing.Color.FromArgb(254, 249, 195);
        }

        /// <summary>
        /// 容器离开时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiComboBox_Leave(object sender, EventArgs e)
        {
            pnlParent.Visible = false;
            // Shrinks back to the combo box alone so the hidden panel takes no room.
            this.Height = cmbValue.Height;
            pnlParent.SendToBack();
        }

        /// <summary>
        /// 下拉框点击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbValue_Click(object sender, EventArgs e)
        {
            if (pnlParent.Visible)
            {
                MultiComboBox_Leave(sender, e);
            }
            else
            {
                pnlParent.Visible = true;
                // The drop-down panel is a child of this control, so the control grows to show it;
                // redundantHeight adds 10 pixels of slack.
                this.Height = cmbValue.Height + pnlParent.Height + redundantHeight;
                pnlParent.BringToFront();
            }
        }

        /// <summary>
        /// 文本框值改变时(搜索功能)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            TextBoxX textBox = sender as TextBoxX;
            // Case-sensitive substring match on the trimmed text; empty text matches every item.
            // ToList gives a new list, so the "全部" entry RefreshComboBox adds never reaches
            // checkBoxItemList.
            var list = checkBoxItemList.Where(p => p.Value.Contains(textBox.Text.Trim())).ToList();
            RefreshComboBox(list);
        }

        /// <summary>
        /// 通过checkItem集合数据初始化下拉的复选框
        /// </summary>
        /// <param name="list"></param>
        public void InitMultiComboBox(List<CheckItem> list)
        {
            pnlParent.BorderColor = GlobalFormConfig.BorderColor;
            pnlParent.Padding = new Padding(0);
            pnlContainer.Margin = new Padding(0);
            pnlContainer.Padding = new Padding(0);
            pnlItem.Margin = new Padding(0);
            pnlItem.Padding = new Padding(0);

            // Key "0" is reserved for the "全部" checkbox, which the change handler and
            // AutoSelectOrUnselectAll find by that name.
            if (list.Where(p => p.Key == "0").Any())
            {
                throw new Exception("Key的值不能含有0");
            }
            // Clears and disposes earlier items and the earlier search box so that calling again
            // does not stack them.
            foreach (Control control in pnlItem.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            pnlItem.Controls.Clear();
            checkBoxItemList.Clear();
            // Copies, so that the ticks kept here across a search leave the caller's items alone.
            checkBoxItemList.AddRange(list.Select(p => new CheckItem { Key = p.Key, Value = p.Value, Checked = p.Checked }));

            // Computed before "全部" is added. An empty list counts as all selected, so the text
            // becomes "全部".
            var isSelectedAll = list.Where(p => p.Checked).Count() == list.Count;
            //搜索框
            if (hasSearch)
            {
                TextBoxX textBox = new TextBoxX();
                textBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                textBox.Border.Class = "TextBoxBorder";
                textBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                textBox.Margin = new Padding(3, 4, 3, 4);
                textBox.Location = new System.Drawing.Point(location, location - 1);
                // Width minus the left offset keeps the right edge in line with the panel.
                textBox.Size = new System.Drawing.Size(pnlItem.Width - location, controlHeight);
                textBox.KeyUp += new KeyEventHandler(TextBox_KeyUp);
                pnlItem.Controls.Add(textBox);

                // Shifts every row down one slot to make room for the search box.
                controlIndex = 1;
            }
            //全选
            list = list.ToList();
            list.Insert(0, new CheckItem { Key = "0", Value = "全部", Checked = isSelectedAll });
            // The "全部" entry is inserted into a copy, so the caller's list is left as it was.
            // checkBoxItemList was filled before this, so it holds only the real items.
            for (int i = 0; i < list.Count; i++)
            {
                DevComponents.DotNetBar.Controls.CheckBoxX item = new DevComponents.DotNetBar.Controls.CheckBoxX();
                item.Name = list[i].Key;
                item.Text = list[i].Value;
                item.Checked = list[i].Checked;
                item.FocusCuesEnabled = false;
                item.MouseHover += new System.EventHandler(this.CheckBox_MouseHover);
                item.MouseLeave += new System.EventHandler(this.CheckBox_MouseLeave);
                // Rows are 23 pixels apart. With search on, the search box takes row 0 and adds a
                // 2-pixel gap, so "全部" sits at 25 and the first item at 48. Without search they
                // sit at 0 and 23.
                item.Location = new System.Drawing.Point(location, (i + controlIndex) * controlHeight + (controlIndex > 0 ? location : 0));
                item.Size = new System.Drawing.Size(pnlItem.Width, controlHeight);
                item.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
                pnlItem.Controls.Add(item);
            }

            if (isSelectedAll)
            {
                cmbValue.Text = "全部";
            }
            else
            {
                cmbValue.Text = string.Join("，", list.Where(p => p.Checked).Select(p => p.Value));
            }

            pnlItem.Location = new System.Drawing.Point(0, 0);
            SetPanelHeight(list.Count);

            this.Height = cmbValue.Height;
            pnlParent.Visible = false;
        }

        /// <summary>
        /// 得到下拉菜单中的所有的数据集
        /// </summary>
        /// <returns></returns>
        public List<CheckItem> GetCheckBoxItemList()
        {
            // Every item: a shown box gives its tick, an item hidden by a search the tick it had
            // when the search hid it.
            var shownList = FormControlHelper.GetCheckItemList(pnlItem);
            return checkBoxItemList.Select(p => shownList.FirstOrDefault(q => q.Key == p.Key) ?? p).ToList();
        }

        /// <summary>
        /// 得到下拉菜单中的所有的选择项数据集
        /// </summary>
        /// <returns></returns>
        public List<CheckItem> GetCheckBoxSelectedItemList()
        {
            return GetCheckBoxItemList().Where(p => p.Checked).ToList();
        }

        /// <summary>
        /// 得到动态复选框中所有选中项的key
        /// </summary>
        /// <returns></returns>
        public List<string> GetSelectedKeyList()
        {
            var checkItemList = GetCheckBoxSelectedItemList();
            return checkItemList.Select(p => p.Key).ToList();
        }

        /// <summary>
        /// 得到动态复选框中所有选中的值
        /// </summary>
        /// <returns></returns>
        public List<string> GetSelectedValueList()
        {
            var checkItemList = GetCheckBoxSelectedItemList();
            return checkItemList.Select(p => p.Value).ToList();
        }

        /// <summary>
        /// 根据key的集合进行选择
        /// </summary>
        /// <param name="keyList"></param>
        public void SetSelectedByKey(List<string> keyList)
        {
            var list = FormControlHelper.GetChildControl<DevComponents.DotNetBar.Controls.CheckBoxX>(pnlItem);
            // Checks every box, "全部" included, when every item key, that is every box except
            // "全部", is in keyList.
            if (list.Select(p => p.Name).Where(p => keyList.Contains(p)).Count() == list.Count - 1)
            {
                SelectOrUnselectAll(true);
                return;
            }
            // Checks the boxes whose key is listed and unchecks the rest. The "全部" box is
            // skipped: unchecking it would uncheck every box, and it follows the items anyway.
            foreach (DevComponents.DotNetBar.Controls.CheckBoxX checkBox in list)
            {
                if (checkBox.Name != "0")
                {
                    checkBox.Checked = keyList.Contains(checkBox.Name);
                }
            }
        }

        /// <summary>
        /// 重新刷新复选框
        /// </summary>
        /// <param name="list"></param>
        private void RefreshComboBox(List<CheckItem> list)
        {
            List<DevComponents.DotNetBar.Controls.CheckBoxX> checkBoxs = FormControlHelper.GetChildControl<DevComponents.DotNetBar.Controls.CheckBoxX>(pnlItem);
            foreach (DevComponents.DotNetBar.Controls.CheckBoxX checkBox in checkBoxs)
            {
                // Only checkboxes are removed; the search box stays. The loop walks a separate
                // list, so removing from pnlItem.Controls inside it is allowed. The box's tick is
                // kept on its item first.
                checkBoxItemList.Where(p => p.Key == checkBox.Name).ToList().ForEach(p => p.Checked = checkBox.Checked);
                pnlItem.Controls.Remove(checkBox);
                checkBox.Dispose();
            }

            //全选
            list.Insert(0, new CheckItem { Key = "0", Value = "全部", Checked = checkBoxItemList.All(p => p.Checked) });
            for (int i = 0; i < list.Count; i++)
            {
                DevComponents.DotNetBar.Controls.CheckBoxX item = new DevComponents.DotNetBar.Controls.CheckBoxX();
                item.Name = list[i].Key;
                item.Text = list[i].Value;
                // Every rebuilt box keeps its item's tick; "全部" is checked when every item is.
                item.Checked = list[i].Checked;
                item.FocusCuesEnabled = false;
                item.MouseHover += new System.EventHandler(this.CheckBox_MouseHover);
                item.MouseLeave += new System.EventHandler(this.CheckBox_MouseLeave);
                item.Location = new System.Drawing.Point(location, (i + controlIndex) * controlHeight + (controlIndex > 0 ? location : 0));
                item.Size = new System.Drawing.Size(pnlItem.Width, controlHeight);
                item.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
                pnlItem.Controls.Add(item);
            }
            SetPanelHeight(list.Count);
        }

        /// <summary>
        /// 设置Panel的高度
        /// </summary>
        private void SetPanelHeight(int checkBoxCount)
        {
            //设置高度
            pnlItem.Height = (controlIndex + checkBoxCount) * controlHeight + bottom;
            // pnlItem height is (controlIndex + boxes) * 23 + 5. For example, search plus "全部"
            // plus 3 items gives 5 * 23 + 5 = 120. The shown panels are capped at maxHeight, so 21
            // boxes with search (511) show as 390 and scroll inside pnlContainer.
            pnlContainer.Height = Math.Min(maxHeight, pnlItem.Height);
            pnlParent.Height = Math.Min(maxHeight, pnlItem.Height) + bottom;
        }

        /// <summary>
        /// 选择或反选
        /// </summary>
        /// <param name="selectAll"></param>
        private void SelectOrUnselectAll(bool selectAll)
        {
            var checkBoxs = FormControlHelper.GetChildControl<DevComponents.DotNetBar.Controls.CheckBoxX>(pnlItem);
            foreach (DevComponents.DotNetBar.Controls.CheckBoxX checkBox in checkBoxs)
            {
                // Detached while setting, so the boxes do not each fire CheckedChanged and rewrite
                // the text and the "全部" box once per item.
                checkBox.CheckedChanged -= CheckBox_CheckedChanged;
                checkBox.Checked = selectAll;
                checkBox.CheckedChanged += CheckBox_CheckedChanged;
            }
            if (selectAll)
            {
                cmbValue.Text = "全部";
            }
            else
            {
                cmbValue.Text = string.Empty;
            }
        }

        /// <summary>
        /// 动态设置全选按钮的状态
        /// </summary>
        /// <param name="selectedList"></param>
        private void AutoSelectOrUnselectAll(List<string> selectedList)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX allCheckBox = pnlItem.Controls.Find("0", false).FirstOrDefault() as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (allCheckBox != null)
            {
                // Detached so that setting the "全部" box does not run SelectOrUnselectAll and
                // overwrite every item.
                allCheckBox.CheckedChanged -= CheckBox_CheckedChanged;
                // Compares against the full item list, counting the items a search hides too.
                if (selectedList.Count == checkBoxItemList.Count)
                {
                    allCheckBox.Checked = true;
                }
                else
                {
                    allCheckBox.Checked = false;
                }
                allCheckBox.CheckedChanged += CheckBox_CheckedChanged;
            }
        }
    }
}
