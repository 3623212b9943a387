/*
 * Drives the WinForms user controls through their public methods and through simulated input
 * raised with TestUi. The assertions check child controls looked up by name, displayed texts and
 * the callbacks the controls invoke. Most tests first show the control on a form so that its Load
 * handler runs before it is initialised. Each test covers one control: a multi-select combo with
 * an all box and a search, a label-based multi-select, the pagination strip, radio buttons and a
 * single-select list.
 */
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
        /// <summary>
        /// Items are unchecked unless isChecked is given.
        /// </summary>
        private static CheckItem Item(string key, string value, bool isChecked = false)
        {
            return new CheckItem() { Key = key, Value = value, Checked = isChecked };
        }

        [Fact]
        public void MultiComboBox_InitAllSearchAndSelection()
        {
            var multi = new MultiComboBoxUserControl();
            using (TestUi.Show(multi))
            {
                // The all box is the child named "0", so an item with key "0" is expected to be
                // rejected with exactly System.Exception.
                Assert.Throws<Exception>(() => multi.InitMultiComboBox(new List<CheckItem> { Item("0", "zero") }));
                var items = new List<CheckItem> { Item("1", "Apple", true), Item("2", "Banana"), Item("3", "Cherry", true) };
                multi.InitMultiComboBox(items);
                // A second initialisation with the same list must not add entries to the caller's
                // list; the count stays 3.
                multi.InitMultiComboBox(items);
                Assert.Equal(3, items.Count);
                var text = TestUi.Find<ComboBoxEx>(multi, "cmbValue");
                // The checked values are joined in list order with a full-width comma.
                Assert.Equal("Apple，Cherry", text.Text);

                // Ticking the last unticked item makes every item ticked, so the all box becomes
                // checked and all three keys count as selected.
                TestUi.Click(TestUi.Find<CheckBoxX>(multi, "2"));
                Assert.True(TestUi.Find<CheckBoxX>(multi, "0").Checked);
                Assert.Equal(new[] { "1", "2", "3" }, multi.GetSelectedKeyList());

                // Clearing the all box unticks every item and empties the text. Checking it again
                // shows the all label instead of listing the values.
                TestUi.Click(TestUi.Find<CheckBoxX>(multi, "0"));
                Assert.Empty(multi.GetSelectedValueList());
                Assert.Equal("", text.Text);
                TestUi.Click(TestUi.Find<CheckBoxX>(multi, "0"));
                Assert.Equal("全部", text.Text);

                // Replaces the whole selection. Because not every item ends up ticked, the all box
                // is cleared, and the later call drops Apple and Banana.
                multi.SetSelectedByKey(new List<string> { "1", "2" });
                Assert.Equal(new[] { "Apple", "Banana" }, multi.GetSelectedValueList());
                Assert.False(TestUi.Find<CheckBoxX>(multi, "0").Checked);
                multi.SetSelectedByKey(new List<string> { "3" });
                Assert.Equal(new[] { "Cherry" }, multi.GetSelectedValueList());

                // A search keeps every tick, also of the items it hides.
                TextBoxX search = TestUi.Find<Panel>(multi, "pnlItem").Controls.OfType<TextBoxX>().Single();
                search.Text = "an";
                // The filter runs on KeyUp, so the event is raised after the text is set. Only
                // Banana contains "an".
                TestUi.Raise(search, "OnKeyUp", new KeyEventArgs(Keys.N));
                Assert.Equal(new[] { "Banana" }, TestUi.Find<Panel>(multi, "pnlItem").Controls.OfType<CheckBoxX>().Where(p => p.Name != "0").Select(p => p.Text));
                // Banana is shown again but stays unticked, because the selection was Cherry
                // alone.
                Assert.False(TestUi.Find<CheckBoxX>(multi, "2").Checked);
                Assert.Equal(new[] { "Apple", "Banana", "Cherry" }, multi.GetCheckBoxItemList().Select(p => p.Value));
                Assert.Equal(new[] { "Cherry" }, multi.GetSelectedValueList());
            }
        }

        [Fact]
        public void MultiSelect_ClickingItemsAndAll_ChangesSelection()
        {
            var multi = new MultiSelectUserControl();
            using (TestUi.Show(multi))
            {
                List<KeyValueType> reported = null;
                multi.SelectChangeEvent = list => reported = list;
                multi.BindData(new List<KeyValueType> { new KeyValueType { Key = "1", Value = "A" }, new KeyValueType { Key = "2", Value = "B" } });
                Func<string> selected = () => string.Join(",", multi.GetSelected().Select(p => p.Key));
                // Right after BindData every item counts as selected.
                Assert.Equal("1,2", selected());

                // With everything selected, clicking one item narrows the selection to that item,
                // marks it in the theme colour and hands the callback the control's own list, the
                // same instance.
                TestUi.Click(TestUi.Find<LabelX>(multi, "1"));
                Assert.Equal("1", selected());
                Assert.Equal(GlobalFormConfig.ThemeColor, TestUi.Find<LabelX>(multi, "1").BackColor);
                Assert.Same(multi.keyValueList, reported);

                // Clicking the only selected item again goes back to all. Clicking all while
                // everything is selected keeps that state.
                TestUi.Click(TestUi.Find<LabelX>(multi, "1"));
                Assert.Equal("1,2", selected());
                TestUi.Click(TestUi.Find<LabelX>(multi, "0"));
                Assert.Equal("1,2", selected());

                TestUi.Click(TestUi.Find<LabelX>(multi, "2"));
                TestUi.Click(TestUi.Find<LabelX>(multi, "0"));
                // The reported list also has the all entry "0". After the all label is clicked,
                // Type 1 marks that entry alone.
                Assert.Equal("0:1,1:0,2:0", string.Join(",", reported.Select(p => p.Key + ":" + p.Type)));
            }
        }

        [Fact]
        public void Pagination_PageClickAndPageSize_UpdatePaginationAndRaiseClick()
        {
            var pager = new PaginationUserControl();
            // 45 rows at 10 per page gives 5 pages.
            var pagination = new Pagination() { PageIndex = 1, PageSize = 10, TotalCount = 45 };
            using (TestUi.Show(pager))
            {
                int clicks = 0;
                // Redrawn after every page change, as the caller is to do.
                pager.paginationClick += (sender, e) => { clicks++; pager.InitPagination(pagination); };
                pager.InitPagination(pagination);

                PaginationLable page3 = TestUi.Find<FlowLayoutPanel>(pager, "flPnlContainer").Controls.OfType<PaginationLable>().Single(p => p.Text == "3");
                TestUi.Click(page3);
                Assert.Equal(3, pagination.PageIndex);
                Assert.True(page3.IsDisposed);

                // Index 1 of the page-size box means 50 rows. A size change resets the page to 1
                // and raises the event a second time.
                TestUi.Find<FlowLayoutPanel>(pager, "flPnlContainer").Controls.OfType<ComboBoxEx>().Single().SelectedIndex = 1;
                Assert.Equal(50, pagination.PageSize);
                Assert.Equal(1, pagination.PageIndex);
                Assert.Equal(2, clicks);
            }
        }

        /// <summary>
        /// With 10 rows per page, 200 rows give 20 pages. Near the ends up to five neighbouring
        /// numbers are shown, and a middle page shows one number on each side between ellipses.
        /// Disabled labels are written in parentheses.
        /// </summary>
        [Theory]
        [InlineData(1, 45, "(上一页) 1 2 3 4 5 下一页")]
        [InlineData(3, 200, "上一页 1 2 3 4 5 ... 20 下一页")]
        [InlineData(10, 200, "上一页 1 ... 9 10 11 ... 20 下一页")]
        [InlineData(20, 200, "上一页 1 ... 16 17 18 19 20 (下一页)")]
        public void Pagination_Strip_FollowsPageCountAndCurrentPage(int pageIndex, int totalCount, string strip)
        {
            // The control is never shown, so InitPagination has to build the labels without any
            // Load.
            using (var pager = new PaginationUserControl())
            {
                pager.InitPagination(new Pagination() { PageIndex = pageIndex, PageSize = 10, TotalCount = totalCount });

                // The first three pagination labels are skipped, so the compared strip starts at
                // the previous-page label.
                var labels = TestUi.Find<FlowLayoutPanel>(pager, "flPnlContainer").Controls.OfType<PaginationLable>().Skip(3);
                Assert.Equal(strip, string.Join(" ", labels.Select(p => p.Enabled ? p.Text : "(" + p.Text + ")")));
            }
        }

        [Fact]
        public void RadioButton_InitAndClick_ReportCheckedItem()
        {
            var radio = new RadioButtonUserControl();
            using (TestUi.Show(radio))
            {
                // Before initialisation the control still returns a placeholder item rather than
                // null.
                Assert.Equal("选项", radio.GetCheckSelectedItem().Value);
                CheckItem reported = null;
                radio.ItemChecked = item => reported = item;

                // Initialising with an item already checked reports that item through ItemChecked
                // straight away.
                radio.InitRadioButton(new List<CheckItem> { Item("a", "A"), Item("b", "B", true) });
                Assert.Equal("b", reported.Key);

                TestUi.Click(TestUi.Find<RadioButton>(radio, "a"));
                Assert.Equal("a", reported.Key);
                Assert.Equal("a", radio.GetCheckSelectedItem().Key);
                Assert.Equal(2, radio.GetCheckItemList().Count);
            }

            // Initialising before the control is shown must keep the checked item through its
            // Load.
            var initialised = new RadioButtonUserControl();
            initialised.InitRadioButton(new List<CheckItem> { Item("a", "A"), Item("b", "B", true) });
            using (TestUi.Show(initialised))
            {
                Assert.Equal("b", initialised.GetCheckSelectedItem().Key);
            }
        }

        [Fact]
        public void SingleComboBox_ShowsValues_ClickOrDeleteAtRightEdge_ShowHide()
        {
            var single = new SingleComboBoxUserControl();
            using (TestUi.Show(single))
            {
                // Hidden after Load until SingleComboBoxShow is called.
                Assert.False(single.Visible);
                CheckItem clicked = null, deleted = null;
                single.ItemClick = item => clicked = item;
                single.ItemDelete = item => deleted = item;
                single.SingleComboBoxInit(new List<CheckItem> { Item("1", "Apple"), Item("2", "Banana") });
                single.SingleComboBoxShow();
                Assert.True(single.Visible);

                LabelX label = TestUi.Find<LabelX>(single, "2");
                Assert.Equal("Banana", label.Text);
                // A click near the left edge selects the item. A click 5 pixels from the right
                // edge deletes it instead.
                TestUi.Click(label, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal("2", clicked.Key);
                Assert.Null(deleted);
                TestUi.Click(label, new MouseEventArgs(MouseButtons.Left, 1, label.Width - 5, 5, 0));
                Assert.Equal("2", deleted.Key);

                single.SingleComboBoxHide();
                Assert.False(single.Visible);
            }
        }
    }
}
