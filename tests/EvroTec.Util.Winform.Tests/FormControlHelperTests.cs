/*
 * xUnit tests of FormControlHelper that put a few controls on a form opened by TestUi.Show and
 * check what the helper does with them. The behaviours covered are copying values between controls
 * and the like-named properties of a Dto, walking a control tree, splitting a control name,
 * running an action per selected grid row, previewing a row's image on hover, filling a combo,
 * colouring a status label and gathering check items. Each test disposes its form through using,
 * so no control outlives the test.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using EvroTec.Util.Winform.Helper;
using EvroTec.Util.Winform.UserComponents;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace EvroTec.Util.Winform.Tests
{
    public class FormControlHelperTests
    {
        /// <summary>
        /// Each property matches a control named with a type prefix plus the property name
        /// (chkActive, txtName, cmbDeptId, dtBirthDay, txtRemark, txtPrice, chkVip, cmbCode). Vip
        /// is an int that a check box shows, and Code is a string key that a combo selects.
        /// </summary>
        private class Dto
        {
            public bool Active { get; set; }
            public string Name { get; set; }
            public int DeptId { get; set; }
            public DateTime BirthDay { get; set; }
            public string Remark { get; set; }
            public decimal Price { get; set; }
            public int Vip { get; set; }
            public string Code { get; set; }
        }

        /// <summary>Test grid that lets the test hover and leave cells as the mouse would.</summary>
        private class Grid : DataGridViewComponent
        {
            /// <summary>
            /// Calls the protected OnCellMouseMove directly with the given cell, so no real mouse
            /// or screen position is needed to drive the preview.
            /// </summary>
            public void Hover(int column, int row) =>
                OnCellMouseMove(new DataGridViewCellMouseEventArgs(column, row, 1, 1, new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0)));

            /// <summary>
            /// Raises the grid's cell-leave handling for that cell; the preview is expected to
            /// answer it by hiding its panel.
            /// </summary>
            public void LeaveCell(int column, int row) => OnCellMouseLeave(new DataGridViewCellEventArgs(column, row));
        }

        [Fact]
        public void FormData_MovesChkTxtCmbDtBetweenControlsAndDto_SkippingExclusions()
        {
            var chk = new CheckBoxX() { Name = "chkActive" };
            var txt = new TextBoxX() { Name = "txtName", Text = "old" };
            var cmb = new ComboBoxEx() { Name = "cmbDeptId" };
            var dt = new DateTimeInput() { Name = "dtBirthDay" };
            // txtRemark sits inside a panel so that one container can be excluded.
            // SetFormControlData below passes no such exclusion and fills it, while
            // GetFormControlData excludes pnlSearch and so leaves dto.Remark alone.
            var txtRemark = new TextBoxX() { Name = "txtRemark" };
            var pnlSearch = new Panel();
            pnlSearch.Controls.Add(txtRemark);
            using (Form form = TestUi.Show(chk, txt, cmb, dt, pnlSearch))
            {
                // The combo needs items before a DeptId of 7 can select one, so LoadCombo lists 0
                // and 7 as values.
                FormControlHelper.LoadCombo(cmb, new List<int> { 0, 7 });

                // txt is passed as a control to skip, so it keeps "old" while the other controls
                // take the Dto's values, including txtRemark inside the panel.
                FormControlHelper.SetFormControlData(form, new Dto { Active = true, Name = "Li", DeptId = 7, BirthDay = new DateTime(1990, 5, 6), Remark = "r" }, txt);
                Assert.True(chk.Checked);
                Assert.Equal("old", txt.Text);
                Assert.Equal(7, cmb.SelectedValue);
                Assert.Equal(new DateTime(1990, 5, 6), dt.Value);
                Assert.Equal("r", txtRemark.Text);

                // Every control is changed by hand so that the values read back below can only
                // have come from the controls.
                chk.Checked = false;
                txt.Text = "Wang";
                cmb.SelectedValue = 0;
                dt.Value = new DateTime(2000, 1, 2);
                // DeptId 5 is expected to be overwritten with the combo's 0. Remark "kept"
                // survives because its only control is inside the excluded pnlSearch.
                var dto = new Dto() { DeptId = 5, Remark = "kept" };
                FormControlHelper.GetFormControlData(form, dto, pnlSearch);
                Assert.False(dto.Active);
                Assert.Equal("Wang", dto.Name);
                Assert.Equal(0, dto.DeptId);
                Assert.Equal(new DateTime(2000, 1, 2), dto.BirthDay);
                Assert.Equal("kept", dto.Remark);

                // An unset date leaves the field empty and reads back unset.
                FormControlHelper.SetFormControlData(form, new Dto());
                // The BirthDay of a new Dto is DateTime.MinValue, which lies below the picker's
                // MinDate, so the stub DateTimeInput keeps it as an unshown value and its Value
                // returns it.
                Assert.Equal(DateTime.MinValue, dt.Value);
                // With no exclusion every paired property is read again, so the BirthDay read
                // earlier is replaced by MinValue.
                FormControlHelper.GetFormControlData(form, dto);
                Assert.Equal(DateTime.MinValue, dto.BirthDay);
            }
        }

        [Fact]
        public void SetFormControlData_ConvertsDecimalNumericCheckAndStringCombo()
        {
            var txtPrice = new TextBoxX() { Name = "txtPrice" };
            var chkVip = new CheckBoxX() { Name = "chkVip", Checked = true };
            var cmbCode = new ComboBoxEx() { Name = "cmbCode" };
            using (Form form = TestUi.Show(txtPrice, chkVip, cmbCode))
            {
                // A string-keyed combo: the BindingSource over a dictionary yields KeyValuePair
                // items, shown by Value and valued by Key, so Code "B" has to select the second
                // entry.
                cmbCode.DataSource = new BindingSource(new Dictionary<string, string> { { "A", "Apple" }, { "B", "Banana" } }, null);
                cmbCode.DisplayMember = "Value";
                cmbCode.ValueMember = "Key";

                FormControlHelper.SetFormControlData(form, new Dto() { Price = 12.50m, Vip = 0, Code = "B" });

                // 12.50m carries two decimal places, yet the expected text is "12.5" with the
                // trailing zero dropped.
                Assert.Equal("12.5", txtPrice.Text);
                // An int of 0 is expected to clear a check box that started checked.
                Assert.False(chkVip.Checked);
                Assert.Equal("B", cmbCode.SelectedValue);
            }
        }

        [Fact]
        public void GetAllControls_ReturnsLeavesInTreeOrder_WithoutExcludedContainers()
        {
            var first = new TextBox();
            var nested = new TextBox();
            var kept = new Panel();
            kept.Controls.Add(nested);
            var excluded = new Panel();
            excluded.Controls.Add(new TextBox());
            using (Form form = new Form())
            {
                form.Controls.AddRange(new Control[] { first, kept, excluded });

                // Only leaf controls come back, in Controls order: first, then nested from inside
                // kept. The panel kept is not listed itself, and excluded is skipped together with
                // its child. The form is never shown, so this works on the bare control tree.
                Assert.Equal(new Control[] { first, nested }, FormControlHelper.GetAllControls(form.Controls, excluded));
            }
        }

        [Fact]
        public void GetControlName_SplitsAtFirstCapital()
        {
            // The split falls at the first upper-case letter. cmbtreeDept gives prefix cmbtree and
            // name Dept, a name with no capital gives null, and a capital at index 0 gives an
            // empty prefix.
            var tree = FormControlHelper.GetControlName("cmbtreeDept");
            Assert.Equal(new[] { "cmbtree", "Dept" }, new[] { tree.Key, tree.Value });
            Assert.Null(FormControlHelper.GetControlName("name"));
            var leading = FormControlHelper.GetControlName("Name");
            Assert.Equal(new[] { "", "Name" }, new[] { leading.Key, leading.Value });
        }

        [Fact]
        public void ContextMenuItemClick_RunsActionPerSelectedRow_OrShowsErrorTip()
        {
            // No new-row placeholder is added, so the grid holds exactly the three rows added
            // below, and each can be selected as a whole row.
            var dgv = new DataGridViewComponent() { SelectionMode = DataGridViewSelectionMode.FullRowSelect, AllowUserToAddRows = false };
            dgv.Columns.Add("colId", "Id");
            using (Form form = TestUi.Show(dgv))
            {
                foreach (int id in new[] { 1, 2, 3 })
                {
                    dgv.Rows.Add(new object[] { id });
                }
                // Adding rows to a shown grid can leave the first row selected; clearing the
                // selection gives the no-selection case.
                dgv.ClearSelection();
                var ids = new List<object>();

                FormControlHelper.DataGridViewContextMenuStripItemClick(dgv, row => ids.Add(row.Cells["colId"].Value));
                // With nothing selected, the helper is expected to open a tip form instead of
                // calling the action. The test finds it as the only open form other than its own
                // and closes it by hand.
                Form tip = Application.OpenForms.Cast<Form>().Single(p => p != form);
                Assert.Equal("请先选中需要操作的行", tip.Controls.OfType<Label>().Single().Text);
                tip.Close();
                Assert.Empty(ids);

                dgv.Rows[0].Selected = true;
                dgv.Rows[2].Selected = true;
                FormControlHelper.DataGridViewContextMenuStripItemClick(dgv, row => ids.Add(row.Cells["colId"].Value));
                // The action runs once per selected row: rows 0 and 2, holding ids 1 and 3. The
                // ids are sorted because the order of the selected rows is not part of the check.
                Assert.Equal(new object[] { 1, 3 }, ids.OrderBy(p => p));
            }
        }

        [Fact]
        public void ThumbnailPreview_ShowsImageOfHoveredRowBesideTheCell_HidesOnLeave()
        {
            // A real 20 by 20 PNG in the temp folder gives the preview a file it can load. The
            // file is deleted only after the form and grid have been disposed.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var bitmap = new Bitmap(20, 20))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            var dgv = new Grid() { AllowUserToAddRows = false, Location = new Point(30, 20), Size = new Size(400, 200) };
            dgv.Columns.Add("colId", "Id");
            dgv.Columns.Add("colImage", "Image");
            using (Form form = TestUi.Show(dgv))
            {
                dgv.Rows.Add(1, "");
                dgv.Rows.Add(2, "");
                var asked = new List<long>();
                // Column 1 is the image column. The callback maps a row's id to a file: row 0 (id
                // 1) gets a path that does not exist, and row 1 (id 2) gets the real image. Ids
                // arrive as long even though the cells hold ints. The preview is expected to add a
                // PanelComponent to the form.
                FormControlHelper.ThumbnailPreview(form, dgv, 1, id => { asked.Add(id); return id == 2 ? path : "missing.png"; });
                Panel panel = form.Controls.OfType<PanelComponent>().Single();

                // Hovering row 0 asks for id 1 and finds no file, so the panel stays hidden.
                dgv.Hover(1, 0);
                Assert.False(panel.Visible);
                dgv.Hover(1, 1);
                Assert.True(panel.Visible);
                Assert.NotNull(panel.Controls.OfType<PictureBox>().Single().Image);
                // A second hover over the same cell must not call the callback again, so asked
                // stays at 1, 2.
                dgv.Hover(1, 1);
                Assert.Equal(new long[] { 1, 2 }, asked);
                // The cell's rectangle is converted from grid coordinates to screen coordinates
                // and then to form coordinates, which is the panel's own frame. There the panel's
                // left edge should meet the cell's right edge.
                Rectangle cell = form.RectangleToClient(dgv.RectangleToScreen(dgv.GetCellDisplayRectangle(1, 1, false)));
                Assert.Equal(cell.Right, panel.Left);

                dgv.LeaveCell(1, 1);
                Assert.False(panel.Visible);
            }
            File.Delete(path);
        }

        [Fact]
        public void LoadCombo_ListsValuesAndSelectsZero_DuplicatesThrow()
        {
            var cmb = new ComboBoxEx();
            using (TestUi.Show(cmb))
            {
                // Three values give three items, and the value 0 ends up selected.
                FormControlHelper.LoadCombo(cmb, new List<int> { 0, 5, 10 });
                Assert.Equal(3, cmb.Items.Count);
                Assert.Equal(0, cmb.SelectedValue);
                // A list with a repeated value is expected to throw ArgumentException.
                Assert.Throws<ArgumentException>(() => FormControlHelper.LoadCombo(cmb, new List<int> { 5, 5 }));
            }
        }

        [Fact]
        public void ShowLabelInfoAndError_ColourTheLabel_AlsoFromAnotherThread()
        {
            var lbl = new LabelX();
            using (TestUi.Show(lbl))
            {
                FormControlHelper.ShowLabelInfo(lbl, "saved");
                Assert.Equal(Color.Green, lbl.ForeColor);
                Assert.Equal("saved", lbl.Text);

                // The helper is called from a pool thread. The test pumps messages instead of
                // blocking on the task, so any work the helper hands to the UI thread can run.
                // PumpUntil's result is asserted, so a task that never finishes fails the test.
                Task task = Task.Run(() => FormControlHelper.ShowLabelError(lbl, "failed"));
                Assert.True(TestUi.PumpUntil(() => task.IsCompleted));
                Assert.Equal(Color.Red, lbl.ForeColor);
                Assert.Equal("failed", lbl.Text);
            }
        }

        [Fact]
        public void GetCheckItemList_GathersCheckBoxesAndRadioButtonsAtAnyDepth()
        {
            // These controls are never put on a form. inner holds chkA one level down, the TextBox
            // is not a check item and must be skipped, and rdoC is disabled.
            var panel = new Panel();
            var inner = new Panel();
            inner.Controls.Add(new CheckBoxX() { Name = "chkA", Text = "A", Checked = true });
            panel.Controls.Add(inner);
            panel.Controls.Add(new TextBox() { Name = "txtB" });
            panel.Controls.Add(new RadioButton() { Name = "rdoC", Text = "C", Enabled = false });

            var items = FormControlHelper.GetCheckItemList(panel);

            // Each item carries the control's Name as Key, its Text as Value, its Checked state,
            // and Disabled as the inverse of Enabled.
            Assert.Equal(new[] { "chkA A True False", "rdoC C False True" },
                items.Select(p => $"{p.Key} {p.Value} {p.Checked} {p.Disabled}"));
        }
    }
}
