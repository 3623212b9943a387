/*
 * Shows a row of clickable labels, one per key/value entry plus a leading "全部" entry, and uses
 * them as a multi-select filter. BindData keeps the caller's list, adds "全部" at its front and
 * builds the labels. Label_Click changes the Type flags on that shared list, recolours every label
 * through RefreshLabel and passes the whole list to SelectChangeEvent. GetSelected reads the same
 * flags and returns an empty list until BindData has run. Clicks keep "全部" and the items apart:
 * picking an item clears "全部", and picking "全部" clears every item.
 */
using DevComponents.DotNetBar;
using EvroTec.Util.Model;
using EvroTec.Util.Winform.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.UserControls
{
    /// <summary>
    /// 多选组件
    /// </summary>
    public partial class MultiSelectUserControl : BaseUserControl
    {
        /// <summary>
        /// 选择改变事件
        /// </summary>
        public Action<List<KeyValueType>> SelectChangeEvent;

        /// <summary>
        /// 数据集
        /// </summary>
        public List<KeyValueType> keyValueList = null;

        /// <summary>
        /// 默认的背景色
        /// </summary>
        System.Drawing.Color defaultBackColor = System.Drawing.Color.Empty;

        /// <summary>
        /// 默认的前台色
        /// </summary>
        System.Drawing.Color defaultForeColor = System.Drawing.Color.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiSelectUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 界面加载后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiSelectUserControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 绑定并创建
        /// </summary>
        /// <param name="keyValueList"></param>
        public void BindData(List<KeyValueType> keyValueList)
        {
            var labelWidth = 60;
            this.keyValueList = keyValueList;
            // The "全部" entry is inserted with Type 1 into the caller's list, which this control
            // keeps and edits; one inserted by an earlier call is replaced. Type 1 means selected,
            // 0 not selected.
            this.keyValueList.RemoveAll(p => p.Key == "0");
            this.keyValueList.Insert(0, new KeyValueType { Key = "0", Value = "全部", Type = 1 });
            // The old labels are disposed with the fonts they were given.
            foreach (Control control in flpContainer.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
                control.Font.Dispose();
            }
            flpContainer.Controls.Clear();
            // Labels are added in list order, so "全部" comes first. Each label's Name carries its
            // entry's Key, which is how clicks and recolouring find the entry again; if keys
            // repeat, the first match wins.
            for (var i = 0; i < keyValueList.Count; i++)
            {
                KeyValueType keyValueType = keyValueList[i];
                LabelX label = new LabelX();
                label.Name = keyValueType.Key;
                label.Location = new System.Drawing.Point(i * labelWidth + (i > 0 ? 50 : 0), 0);
                label.Size = new System.Drawing.Size(10, 23);
                label.Font = new System.Drawing.Font("Microsoft YaHei", 9.3f);
                label.TextLineAlignment = System.Drawing.StringAlignment.Center;
                label.Text = keyValueType.Value;
                label.Cursor = Cursors.Hand;
                label.Click += Label_Click;
                label.AutoSize = true;
                // These colours are taken from the first label built, before any selection
                // colouring, and are kept for later calls.
                if (defaultBackColor == System.Drawing.Color.Empty)
                {
                    defaultBackColor = label.BackColor;
                }
                if (defaultForeColor == System.Drawing.Color.Empty)
                {
                    defaultForeColor = label.ForeColor;
                }
                // Colours the label from its entry's Type before it is shown, so items the caller
                // passed with Type 1 appear selected alongside "全部".
                SelectUnSelectLabel(label);
                flpContainer.Controls.Add(label);
            }
        }

        /// <summary>
        /// Label点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_Click(object sender, EventArgs e)
        {
            LabelX label = sender as LabelX;
            // The entry is found by key in the shared list, so the Type changes below are seen
            // both in the caller's list and by GetSelected.
            var keyValueType = keyValueList.Where(p => p.Key == label.Name).FirstOrDefault();
            //已选中
            if (keyValueType.Type == 1)
            {
                // Clicking "全部" while it is already selected does nothing and raises no event.
                if (label.Name == "0")
                {
                    return;
                }
                //是最后一个选中的
                if (!keyValueList.Where(p => p.Key != "0" && p.Key != label.Name && p.Type == 1).Any())
                {
                    // Deselecting the last selected item falls back to "全部", so a click never
                    // leaves every entry unselected. For example, with 全部=0, A=1, B=0, clicking A
                    // gives 全部=1, A=0.
                    KeyValueType all = keyValueList.Where(p => p.Key == "0").FirstOrDefault();
                    all.Type = 1;
                }
                keyValueType.Type = 0;
            }
            else
            {
                if (label.Name == "0")
                {
                    // Selecting "全部" first clears every entry, itself included; the line after
                    // this branch then sets "全部" back to 1.
                    foreach (var item in keyValueList)
                    {
                        item.Type = 0;
                    }
                }
                else
                {
                    // Selecting one item clears "全部" but leaves other selected items as they are.
                    // For example, with 全部=0, A=1, clicking B gives A=1, B=1.
                    KeyValueType all = keyValueList.Where(p => p.Key == "0").FirstOrDefault();
                    all.Type = 0;
                }
                keyValueType.Type = 1;
            }
            // Recolours every label, not only the clicked one, since one click can change "全部" and
            // other entries too.
            RefreshLabel();
            if (SelectChangeEvent != null)
            {
                // The handler gets the whole shared list, "全部" entry included, with the updated
                // Type values, not only the selected entries.
                SelectChangeEvent(keyValueList);
            }
        }

        /// <summary>
        /// 重新刷新Label
        /// </summary>
        private void RefreshLabel()
        {
            // Every control in the panel is cast to LabelX; BindData adds nothing else to it.
            foreach (LabelX label in flpContainer.Controls)
            {
                SelectUnSelectLabel(label);
            }
        }

        /// <summary>
        /// 选中或不选中
        /// </summary>
        /// <param name="label"></param>
        private void SelectUnSelectLabel(LabelX label)
        {
            var keyValueType = keyValueList.Where(p => p.Key == label.Name).FirstOrDefault();
            // Type 1 shows the theme colour with white text; any other value shows as unselected.
            switch (keyValueType.Type)
            {
                case 1:
                    label.BackColor = GlobalFormConfig.ThemeColor;
                    label.ForeColor = System.Drawing.Color.White;
                    break;
                default:
                    label.BackColor = System.Drawing.Color.White;
                    label.ForeColor = defaultForeColor;
                    break;
            }
        }

        /// <summary>
        /// 得到选中项
        /// </summary>
        /// <returns></returns>
        public List<KeyValueType> GetSelected()
        {
            if (keyValueList != null)
            {
                // When "全部" is selected, every item is returned whatever its own Type; for
                // example, 全部=1, A=0, B=1 gives A and B. Otherwise only items with Type 1 are
                // returned. Either way the results are the list's own objects.
                if (keyValueList.Where(p => p.Key == "0" && p.Type == 1).Any())
                {
                    return keyValueList.Where(p => p.Key != "0").ToList();
                }
                else
                {
                    return keyValueList.Where(p => p.Key != "0" && p.Type == 1).ToList();
                }
            }
            // Before BindData has run, the list is null and an empty list is returned.
            return new List<KeyValueType>();
        }
    }
}
