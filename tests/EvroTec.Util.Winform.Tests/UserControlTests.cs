using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using EvroTec.Util.Model;
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvroTec.Util.Winform.Tests
{
    public class UserControlTests
    {
        private static CheckItem Item(string key, string value, bool isChecked = false)
        {
            return new CheckItem() { Key = key, Value = value, Checked = isChecked };
        }

        [Fact]
        public void MultiComboBox_InitAllSearchAndSelection()
        {
            var multi = new MultiComboBoxUserControl();
            using (ControlUi.Show(multi))
            {
                Assert.Throws<Exception>(() => multi.InitMultiComboBox(new List<CheckItem> { Item("0", "zero") }));
                multi.InitMultiComboBox(new List<CheckItem> { Item("1", "Apple", true), Item("2", "Banana"), Item("3", "Cherry", true) });
                var text = ControlUi.Find<ComboBoxEx>(multi, "cmbValue");
                Assert.Equal("Apple，Cherry", text.Text);

                ControlUi.Click(ControlUi.Find<CheckBoxX>(multi, "2"));
                Assert.True(ControlUi.Find<CheckBoxX>(multi, "0").Checked);
                Assert.Equal(new[] { "1", "2", "3" }, multi.GetSelectedKeyList());

                ControlUi.Click(ControlUi.Find<CheckBoxX>(multi, "0"));
                Assert.Empty(multi.GetSelectedValueList());
                Assert.Equal("", text.Text);
                ControlUi.Click(ControlUi.Find<CheckBoxX>(multi, "0"));
                Assert.Equal("全部", text.Text);

                multi.SetSelectedByKey(new List<string> { "1", "2" });
                Assert.Equal(new[] { "Apple", "Banana" }, multi.GetSelectedValueList());
                Assert.False(ControlUi.Find<CheckBoxX>(multi, "0").Checked);

                TextBoxX search = ControlUi.Find<Panel>(multi, "pnlItem").Controls.OfType<TextBoxX>().Single();
                search.Text = "an";
                ControlUi.Raise(search, "OnKeyUp", new KeyEventArgs(Keys.N));
                Assert.Equal(new[] { "Banana" }, multi.GetCheckBoxItemList().Select(p => p.Value));
            }
        }

        [Fact]
        public void MultiSelect_ClickingItemsAndAll_ChangesSelection()
        {
            var multi = new MultiSelectUserControl();
            using (ControlUi.Show(multi))
            {
                List<KeyValueType> reported = null;
                multi.SelectChangeEvent = list => reported = list;
                multi.BindData(new List<KeyValueType> { new KeyValueType { Key = "1", Value = "A" }, new KeyValueType { Key = "2", Value = "B" } });
                Func<string> selected = () => string.Join(",", multi.GetSelected().Select(p => p.Key));
                Assert.Equal("1,2", selected());

                ControlUi.Click(ControlUi.Find<LabelX>(multi, "1"));
                Assert.Equal("1", selected());
                Assert.Equal(GlobalFormConfig.ThemeColor, ControlUi.Find<LabelX>(multi, "1").BackColor);
                Assert.Same(multi.keyValueList, reported);

                ControlUi.Click(ControlUi.Find<LabelX>(multi, "1"));
                Assert.Equal("1,2", selected());
                ControlUi.Click(ControlUi.Find<LabelX>(multi, "0"));
                Assert.Equal("1,2", selected());

                ControlUi.Click(ControlUi.Find<LabelX>(multi, "2"));
                ControlUi.Click(ControlUi.Find<LabelX>(multi, "0"));
                Assert.Equal("0:1,1:0,2:0", string.Join(",", reported.Select(p => p.Key + ":" + p.Type)));
            }
        }

        [Fact]
        public void Pagination_PageClickAndPageSize_UpdatePaginationAndRaiseClick()
        {
            var pager = new PaginationUserControl();
            var pagination = new Pagination() { PageIndex = 1, PageSize = 10, TotalCount = 45 };
            using (ControlUi.Show(pager))
            {
                int clicks = 0;
                pager.paginationClick += (sender, e) => clicks++;
                pager.InitPagination(pagination);

                ControlUi.Click(ControlUi.Find<FlowLayoutPanel>(pager, "flPnlContainer").Controls.OfType<PaginationLable>().Single(p => p.Text == "3"));
                Assert.Equal(3, pagination.PageIndex);

                ControlUi.Find<FlowLayoutPanel>(pager, "flPnlContainer").Controls.OfType<ComboBoxEx>().Single().SelectedIndex = 1;
                Assert.Equal(50, pagination.PageSize);
                Assert.Equal(1, pagination.PageIndex);
                Assert.Equal(2, clicks);
            }
        }

        [Theory]
        [InlineData(1, 45, "(上一页) 1 2 3 4 5 下一页")]
        [InlineData(3, 200, "上一页 1 2 3 4 5 ... 20 下一页")]
        [InlineData(10, 200, "上一页 1 ... 9 10 11 ... 20 下一页")]
        [InlineData(20, 200, "上一页 1 ... 16 17 18 19 20 (下一页)")]
        public void Pagination_Strip_FollowsPageCountAndCurrentPage(int pageIndex, int totalCount, string strip)
        {
            using (var pager = new PaginationUserControl())
            {
                pager.InitPagination(new Pagination() { PageIndex = pageIndex, PageSize = 10, TotalCount = totalCount });

                var labels = ControlUi.Find<FlowLayoutPanel>(pager, "flPnlContainer").Controls.OfType<PaginationLable>().Skip(3);
                Assert.Equal(strip, string.Join(" ", labels.Select(p => p.Enabled ? p.Text : "(" + p.Text + ")")));
            }
        }

        [Fact]
        public void RadioButton_InitAndClick_ReportCheckedItem()
        {
            var radio = new RadioButtonUserControl();
            using (ControlUi.Show(radio))
            {
                Assert.Equal("选项", radio.GetCheckSelectedItem().Value);
                CheckItem reported = null;
                radio.ItemChecked = item => reported = item;

                radio.InitRadioButton(new List<CheckItem> { Item("a", "A"), Item("b", "B", true) });
                Assert.Equal("b", reported.Key);

                ControlUi.Click(ControlUi.Find<RadioButton>(radio, "a"));
                Assert.Equal("a", reported.Key);
                Assert.Equal("a", radio.GetCheckSelectedItem().Key);
                Assert.Equal(2, radio.GetCheckItemList().Count);
            }
        }

        [Fact]
        public void SingleComboBox_ShowsValues_ClickOrDeleteAtRightEdge_ShowHide()
        {
            var single = new SingleComboBoxUserControl();
            using (ControlUi.Show(single))
            {
                Assert.False(single.Visible);
                CheckItem clicked = null, deleted = null;
                single.ItemClick = item => clicked = item;
                single.ItemDelete = item => deleted = item;
                single.SingleComboBoxInit(new List<CheckItem> { Item("1", "Apple"), Item("2", "Banana") });
                single.SingleComboBoxShow();
                Assert.True(single.Visible);

                LabelX label = ControlUi.Find<LabelX>(single, "2");
                Assert.Equal("Banana", label.Text);
                ControlUi.Click(label, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal("2", clicked.Key);
                Assert.Null(deleted);
                ControlUi.Click(label, new MouseEventArgs(MouseButtons.Left, 1, label.Width - 5, 5, 0));
                Assert.Equal("2", deleted.Key);

                single.SingleComboBoxHide();
                Assert.False(single.Visible);
            }
        }
    }

    /// <summary>Shows controls on a form and drives them through their own event methods.</summary>
    internal static class ControlUi
    {
        public static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Raises an event through the control's own protected On... method, as user input does.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void Click(Control control, EventArgs e = null)
        {
            Raise(control, "OnClick", e ?? EventArgs.Empty);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }
    }
}
