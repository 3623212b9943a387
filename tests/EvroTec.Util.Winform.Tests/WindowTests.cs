/*
 * Checks the custom window shell: dragging, maximising and closing through the title bar; hit
 * tests on the resize border; the multi-line TextBoxForm dialog; generated save-file names; and
 * the base font set on BaseUserControl. TitleForm exposes protected members of BaseTitleForm so
 * the tests can switch off maximising and pass messages straight to WndProc. NoteControl starts
 * with a font that differs from the base font, so the test can see Load replace it.
 */
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.Forms.Extension;
using EvroTec.Util.Winform.Helper;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvroTec.Util.Winform.Tests.Shell
{
    public class TitleForm : BaseTitleForm
    {
        /// <summary>
        /// The 800x600 size matches the coordinates in the hit-test table.
        /// </summary>
        public TitleForm() { Size = new Size(800, 600); }
        public bool MaxEnabled { set { MaximizedEnable = value; } }
        /// <summary>
        /// Message is a struct, so the result set by WndProc is read from the copy that is
        /// returned.
        /// </summary>
        public Message Send(Message m) { WndProc(ref m); return m; }
    }

    public class NoteControl : BaseUserControl
    {
        /// <summary>
        /// A non-default font, so that it can be seen being replaced when the control loads.
        /// </summary>
        public NoteControl() { Font = new Font(FontFamily.GenericSerif, 20f); }
    }

    public class WindowTests
    {
        private static MouseEventArgs Mouse(int x, int y, MouseButtons button = MouseButtons.Left) => new MouseEventArgs(button, 1, x, y, 0);

        [Fact]
        public void TitleBar_DragsMaximisesAndCloses()
        {
            var form = new TitleForm();
            form.Show();
            form.Location = new Point(100, 100);
            TestUi.Pump(50);
            TestUi.Raise(form.pnlHeader, "OnMouseDown", Mouse(10, 10));
            TestUi.Raise(form.pnlHeader, "OnMouseMove", Mouse(60, 30));
            // The mouse moves from (10,10) to (60,30), a shift of (50,20), so the form moves from
            // (100,100) to (150,120).
            Assert.Equal(new Point(150, 120), form.Location);
            TestUi.Raise(form.pnlHeader, "OnMouseUp", Mouse(60, 30));
            // After MouseUp, and after a right-button press, moving the mouse must not drag the
            // form.
            TestUi.Raise(form.pnlHeader, "OnMouseMove", Mouse(90, 90));
            TestUi.Raise(form.pnlHeader, "OnMouseDown", Mouse(10, 10, MouseButtons.Right));
            TestUi.Raise(form.pnlHeader, "OnMouseMove", Mouse(90, 90));
            Assert.Equal(new Point(150, 120), form.Location);
            TestUi.Click(form.Controls.Find("pnlClose", true).Single());
            Assert.True(form.IsDisposed);

            // Xvfb has no window manager to maximise a shown window, so the window state is toggled before showing.
            using (var unshown = new TitleForm())
            {
                // Double-clicking the title maximises the window.
                TestUi.Raise(unshown.lblTitle, "OnMouseDoubleClick", Mouse(1, 1));
                Assert.Equal(FormWindowState.Maximized, unshown.WindowState);
                TestUi.Raise(unshown.pnlHeader, "OnMouseDown", Mouse(10, 10));
                TestUi.Raise(unshown.pnlHeader, "OnMouseMove", Mouse(60, 30));
                // A maximised window cannot be dragged, so it stays at its unshown location (0,0).
                Assert.Equal(Point.Empty, unshown.Location);
                TestUi.Click(unshown.pnlMax);
                Assert.Equal(FormWindowState.Normal, unshown.WindowState);
                // With maximising turned off, a double-click leaves the window state unchanged.
                unshown.MaxEnabled = false;
                TestUi.Raise(unshown.pnlHeader, "OnMouseDoubleClick", Mouse(1, 1));
                Assert.Equal(FormWindowState.Normal, unshown.WindowState);
            }
        }

        [Fact]
        public void ResizeForm_AnswersBorderHitTestsOnly()
        {
            using (var form = new TitleForm())
            {
                form.Show();
                form.Location = new Point(100, 100);
                TestUi.Pump(50);
                // lParam packs screen coordinates, with y in the high word and x in the low word,
                // offset by the window's 100,100 location. For example (795,595) becomes 695 << 16
                // | 895.
                Func<int, int, int, Message> at = (msg, x, y) => Message.Create(form.Handle, msg, IntPtr.Zero, (IntPtr)((y + 100) << 16 | (x + 100)));
                // x, y inside the 800x600 window and the hit-test code expected there (0: none).
                int[,] hits = { { 5, 300, 0x0A }, { 795, 300, 0x0B }, { 400, 5, 0x0C }, { 5, 5, 0x0D }, { 795, 5, 0x0E }, { 400, 595, 0x0F }, { 5, 595, 0x10 }, { 795, 595, 0x11 }, { 400, 300, 0 } };
                for (int i = 0; i < hits.GetLength(0); i++)
                {
                    Message m = at(0x0084, hits[i, 0], hits[i, 1]);
                    // A border point returns true with its code in Result. The centre row (code 0)
                    // returns false and leaves Result at zero.
                    Assert.Equal(hits[i, 2] != 0, GlobalFormConfig.ResizeForm(form, ref m));
                    Assert.Equal((IntPtr)hits[i, 2], m.Result);
                }
                // A different message at the same corner point is not handled, so the position
                // alone does not trigger a resize answer.
                Message click = at(0x0201, 795, 595);
                Assert.False(GlobalFormConfig.ResizeForm(form, ref click));
                Assert.Equal(IntPtr.Zero, click.Result);

                Assert.Equal((IntPtr)0x11, form.Send(at(0x0084, 795, 595)).Result);
                form.MaxEnabled = false;
                // Once maximising is off, the form's WndProc stops giving the corner resize
                // answer.
                Assert.NotEqual((IntPtr)0x11, form.Send(at(0x0084, 795, 595)).Result);
            }
        }

        [Fact]
        public void TextBoxForm_ShowsInfoAndTitle_SaveHandsBackTextAndCloses()
        {
            string title = null, info = null, saved = null;
            bool closedBySave = false;
            var form = new TextBoxForm("旧备注", "备注") { OnSaveComplete = text => saved = text };
            // Runs once the dialog is up. PerformClick on save raises FormClosing synchronously,
            // so closing is already set when it is read.
            Ui.OnModal(m =>
            {
                title = form.lblTitle.Text + "|" + form.Text;
                Control box = m.Controls.Find("txtInfo", true).Single();
                info = box.Text;
                box.Text = "新备注";
                bool closing = false;
                m.FormClosing += (sender, e) => closing = true;
                ((Button)m.Controls.Find("btnSave", true).Single()).PerformClick();
                closedBySave = closing;
            });
            // Blocks until the modal handler closes the dialog.
            form.ShowDialog();
            form.Dispose();
            Assert.Equal("备注|备注", title);
            Assert.Equal("旧备注", info);
            Assert.Equal("新备注", saved);
            Assert.True(closedBySave);

            // If closing through pnlClose called OnSaveComplete, saved would become null. The
            // final assertion checks that it did not.
            using (var untitled = new TextBoxForm(null) { OnSaveComplete = text => saved = null })
            {
                untitled.Show();
                TestUi.Pump(50);
                // With no title given, a default title is used and the text box starts empty.
                Assert.Equal("多行文本输入", untitled.lblTitle.Text);
                Assert.Equal("", untitled.Controls.Find("txtInfo", true).Single().Text);
                TestUi.Click(untitled.Controls.Find("pnlClose", true).Single());
                Assert.Equal("新备注", saved);
            }
        }

        [Fact]
        public void SaveFileDialogCustom_NamesFileAndGivesNullOnCancel()
        {
            string softwareName = EvroTecGlobalConfig.SoftwareConfig.SoftwareName;
            // A fixed software name makes the generated file name predictable. The finally block
            // restores it.
            EvroTecGlobalConfig.SoftwareConfig.SoftwareName = "进销存";
            try
            {
                // One second is taken off because the timestamp in the name has no fraction of a
                // second.
                DateTime before = DateTime.Now.AddSeconds(-1);
                Ui.OnModal(m => ((Button)m.AcceptButton).PerformClick());
                SaveFileDialog saved = FormDialogHelper.SaveFileDialogCustom("报表", ".xlsx");
                string name = Path.GetFileName(saved.FileName);
                Assert.Matches(@"^进销存报表\d{14}\.xlsx$", name);
                // The timestamp starts at 5, after the three-character software name and the
                // two-character title.
                Assert.InRange(DateTime.ParseExact(name.Substring(5, 14), "yyyyMMddHHmmss", null), before, DateTime.Now);

                bool plainName = false;
                Ui.OnModal(m =>
                {
                    plainName = m.Controls.OfType<ComboBox>().Any(p => p.Text == "报表.xlsx");
                    ((Button)m.CancelButton).PerformClick();
                });
                // With both flags false, the dialog offers the plain title and extension without
                // prefix or timestamp. Cancelling returns null.
                Assert.Null(FormDialogHelper.SaveFileDialogCustom("报表", ".xlsx", false, false));
                Assert.True(plainName);
            }
            finally
            {
                EvroTecGlobalConfig.SoftwareConfig.SoftwareName = softwareName;
            }
        }

        [Fact]
        public void BaseUserControl_TakesBaseFontOnLoad()
        {
            using (var form = new Form())
            {
                var note = new NoteControl();
                form.Controls.Add(note);
                form.Show();
                TestUi.Pump(50);
                // Load replaces the control's own font with the shared BaseFont instance itself,
                // not with a copy.
                Assert.Same(GlobalFormConfig.BaseFont, note.Font);
            }
        }
    }
}
