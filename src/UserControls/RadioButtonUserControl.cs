/*
 * Shows one radio button per CheckItem in a flow panel and reports the selection through the
 * ItemChecked callback. InitRadioButton replaces the buttons and the stored item list, then
 * reports the first item marked Checked. After that, each button that becomes checked is matched
 * back to its item by Key, which is stored as the button's Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvroTec.Util.Model;
using System.Drawing;
using EvroTec.Util.Winform.Helper;
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.UserControls;

namespace EvroTec.Util.Winform.UserControls
{
    public partial class RadioButtonUserControl : BaseUserControl
    {
        /// <summary>
        /// This is a public delegate field, not an event, and it is read at call time. It must be
        /// assigned before InitRadioButton for the initial selection to be reported.
        /// </summary>
        public Action<CheckItem> ItemChecked;

        List<CheckItem> checkItemList = new List<CheckItem>();
        public Padding padding = new Padding(3, 0, 3, 0);

        public RadioButtonUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Placeholder shown until the caller supplies real options. Load runs when the control is
        /// first shown; a list set before then is kept.
        /// </summary>
        private void RadioButtonUserControl_Load(object sender, EventArgs e)
        {
            if (this.checkItemList.Any())
            {
                return;
            }
            var checkItem1 = new CheckItem()
            {
                Key = "0",
                Value = "选项",
                Checked = true
            };
            InitRadioButton(new List<CheckItem>() { checkItem1 });
        }

        public void InitRadioButton(List<CheckItem> list)
        {
            // Clears both the item list and the buttons, disposing the buttons, so repeated calls do
            // not stack up options.
            this.checkItemList.Clear();
            foreach (Control control in this.flPnlContainer.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            this.flPnlContainer.Controls.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                var radioButton = CreateRadioButton(item);
                this.flPnlContainer.Controls.Add(radioButton);
            }
            // Items are kept as given; this class does not update their Checked flags when the
            // user picks another button.
            this.checkItemList.AddRange(list);

            //选择选定的项
            var checkedItem = this.checkItemList.Where(p => p.Checked).FirstOrDefault();
            // With no item marked Checked, no callback is raised; with several, only the first is
            // reported.
            if (checkedItem != null)
            {
                ItemChecked?.Invoke(checkedItem);
            }
        }

        public List<CheckItem> GetCheckItemList()
        {
            return FormControlHelper.GetCheckItemList(this);
        }

        /// <summary>
        /// Reads the state back through FormControlHelper rather than from the stored list, and
        /// returns the first checked item or null.
        /// </summary>
        public CheckItem GetCheckSelectedItem()
        {
            List<CheckItem> list = FormControlHelper.GetCheckItemList(this);
            return list.Where(p => p.Checked).FirstOrDefault();
        }

        #region 创建选项
        /// <summary>
        ///初始化RadioButton
        /// </summary>
        /// <param name="checkItem"></param>
        /// <returns></returns>
        private RadioButton CreateRadioButton(CheckItem checkItem)
        {
            RadioButton res = new RadioButton();
            res.AutoSize = true;
            res.Name = checkItem.Key;
            res.Text = checkItem.Value;
            // Checked is set before the CheckedChanged handler is attached, so building a button
            // raises no ItemChecked.
            res.Checked = checkItem.Checked;
            res.BackColor = Color.White;
            res.Margin = new Padding(0, 0, 20, 0);
            res.ForeColor = GlobalFormConfig.DefaultTextColor;
            res.UseVisualStyleBackColor = false;
            res.CheckedChanged += new System.EventHandler(RadioButton_CheckedChanged);
            return res;
        }

        /// <summary>
        /// 单选框选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                // CheckedChanged fires for the button being cleared as well as the one being set;
                // only the newly checked one is reported.
                if (radioButton.Checked)
                {
                    //选择选定的项
                    var checkedItem = this.checkItemList.Where(p => p.Key == radioButton.Name).FirstOrDefault();
                    // With duplicate keys, the first matching item is the one reported.
                    ItemChecked?.Invoke(checkedItem);
                }
            }
        }
        #endregion
    }
}
