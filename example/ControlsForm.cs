/*
 * Demo page that builds its controls in code, fills them with sample data and sends every
 * callback's output to one result label. The constructor adds the controls, creates the buttons,
 * binds data and hooks callbacks; the radio and single-choice lists are filled later, in the Load
 * event. When the left menu activates the page, the label shows the server time difference
 * instead.
 */
using EvroTec.Util.Model;
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.Forms.Extension;
using EvroTec.Util.Winform.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Example
{
    /// <summary>
    /// 五个用户控件，多行文本弹框、ShowDialogForm和两个提醒声音
    /// </summary>
    public class ControlsForm : BaseForm
    {
        /// <summary>
        /// This is the shared output for all demo callbacks, so each callback overwrites the
        /// previous text.
        /// </summary>
        private Label lblResult = new Label() { Location = new Point(20, 20), Size = new Size(760, 23), ForeColor = Color.Blue };
        private MultiComboBoxUserControl multiComboBox = new MultiComboBoxUserControl() { Location = new Point(20, 60), Width = 300 };
        private MultiSelectUserControl multiSelect = new MultiSelectUserControl() { Location = new Point(360, 60), Width = 420 };
        private RadioButtonUserControl radioButton = new RadioButtonUserControl() { Location = new Point(360, 110), Width = 420 };
        private PaginationUserControl pagination = new PaginationUserControl() { Location = new Point(20, 440), Width = 780 };
        private SingleComboBoxUserControl singleComboBox = new SingleComboBoxUserControl() { Location = new Point(360, 190) };

        public ControlsForm()
        {
            this.Name = "ControlsForm";
            this.Size = new Size(820, 540);
            this.BackColor = Color.White;
            this.Controls.AddRange(new Control[] { lblResult, multiComboBox, multiSelect, radioButton, pagination, singleComboBox });
            AddButton("多行文本", 150, (sender, e) =>
            {
                // The editor starts with the label's current text. The save callback is set before
                // the modal ShowDialog, so it is in place when the user saves.
                var textBoxForm = new TextBoxForm(lblResult.Text, "编辑结果");
                textBoxForm.OnSaveComplete = text => lblResult.Text = "保存：" + text;
                textBoxForm.ShowDialog();
            });
            AddButton("弹框", 190, (sender, e) => GlobalFormConfig.ShowDialogForm(typeof(DialogContentForm)));
            AddButton("新消息", 230, (sender, e) => EvroTecGlobalWinformConfig.PlayNewMessage());
            AddButton("派单", 270, (sender, e) => EvroTecGlobalWinformConfig.PlayOrderMessage());
            AddButton("弹出列表", 310, (sender, e) => singleComboBox.SingleComboBoxShow());

            multiComboBox.InitMultiComboBox(Items("苹果", "香蕉", "橙子"));
            multiSelect.BindData(new List<KeyValueType>() { new KeyValueType() { Key = "1", Value = "待付款" }, new KeyValueType() { Key = "2", Value = "已发货" } });
            // The handler ignores its list argument, asks the control for the current selection
            // and joins each selected item's Value.
            multiSelect.SelectChangeEvent = list => lblResult.Text = "多选：" + string.Join("，", multiSelect.GetSelected().Select(p => p.Value));
            // One Pagination object is shared by the control and the click handler: 235 rows at 10
            // per page make 24 pages.
            var page = new Pagination() { PageIndex = 1, PageSize = 10, TotalCount = 235 };
            pagination.InitPagination(page);
            // Each click reports the shared page object and then re-inits the control with it.
            pagination.paginationClick += (sender, e) =>
            {
                lblResult.Text = $"第 {page.PageIndex} 页，每页 {page.PageSize} 条";
                pagination.InitPagination(page);
            };
            // Choosing an item also closes the pop-up list.
            singleComboBox.ItemClick = item => { lblResult.Text = "单选：" + item.Value; singleComboBox.SingleComboBoxHide(); };
            singleComboBox.ItemDelete = item => lblResult.Text = "删除：" + item.Value;
            // The null-conditional tolerates a null item, leaving only the prefix.
            radioButton.ItemChecked = item => lblResult.Text = "单选框：" + item?.Value;
            // After the controls' own Load, which shows a placeholder option and hides the pop-up list.
            this.Load += (sender, e) =>
            {
                radioButton.InitRadioButton(Items("男", "女"));
                singleComboBox.SingleComboBoxInit(Items("北京", "上海", "广州"));
            };
        }

        public override void LeftMenu_Active(object sender, EventArgs e)
        {
            // The left menu calls this on every activation, so the figure is read fresh each time.
            lblResult.Text = $"与服务器的时间差：{EvroTecGlobalConfig.UserConfig.TimeDifference} 秒";
        }

        /// <summary>
        /// All buttons share the column at x = 20, and the callers space them 40 pixels apart.
        /// </summary>
        private void AddButton(string text, int top, EventHandler click)
        {
            Button button = new Button() { Text = text, Location = new Point(20, top), Size = new Size(100, 30) };
            button.Click += click;
            this.Controls.Add(button);
        }

        private static List<CheckItem> Items(params string[] values)
        {
            // Keys are 1-based positions and only the first item starts checked, e.g. Items("a",
            // "b") gives keys "1" and "2" with "1" checked.
            return values.Select((value, i) => new CheckItem() { Key = (i + 1).ToString(), Value = value, Checked = i == 0 }).ToList();
        }
    }
}
