/*
 * Tests of the main-window shell that GlobalFormConfig keeps in static lists: module tiles in a
 * header panel that show their module forms in the body, a left menu inside a module that opens
 * page forms, the CreateBodyForm cache, hosting forms in the main form, a panel or a dialog, and
 * saved window states. The forms under test are small types in this namespace, registered through
 * TestUi.Register whenever a test instance is built. Dispose undoes each static change a test
 * makes, dropping cached forms by this namespace's prefix, so the next test starts from empty
 * lists.
 */
using DevComponents.DotNetBar;
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.UserControls;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EvroTec.Util.Winform.Tests.Shell
{
    public class ShellMain : BaseMainForm
    {
        /// <summary>
        /// Body is added before Header. WinForms lays out docked controls starting from the
        /// last-added one, so Header takes the top strip first and Body fills what is left.
        /// </summary>
        public Panel Body = new Panel { Dock = DockStyle.Fill };
        public PanelEx Header = new PanelEx { Dock = DockStyle.Top, Height = 102 };
        public ShellMain() { Size = new Size(800, 600); Controls.Add(Body); Controls.Add(Header); }
        /// <summary>
        /// The panel where module forms are shown; the tests look for them in main.Body.
        /// </summary>
        public override Panel GetBodyPanel() => Body;
        public override void Exit() => Close();
    }

    // Module forms carry a Name, as designer-made forms do: ShowBaseModuleForm finds a module's form in the body by Name.
    public class OrderModule : BaseForm { public OrderModule() { Name = nameof(OrderModule); } }
    public class ClientModule : BaseForm { public ClientModule() { Name = nameof(ClientModule); } }
    public class ReportModule : BaseForm { } // never registered

    public class StockModule : BaseForm
    {
        /// <summary>
        /// These are the panels the menu items target: each item's form goes into PageBody and,
        /// because ShowStatusBar is set, its status bar into PageBottom.
        /// </summary>
        public Panel PageBody = new Panel { Dock = DockStyle.Fill }, PageBottom = new Panel();
        public StockModule()
        {
            Name = nameof(StockModule);
            // Each item names its page by FullName, which CreateBodyForm also accepts. ShowLoading
            // leads to the PictureBoxLoading checked in the menu test. MenuControl is added last,
            // so it docks left before PageBody fills the rest.
            MenuControl = new LeftMenuUserControl { Dock = DockStyle.Left };
            foreach (Type page in new[] { typeof(InPage), typeof(OutPage) })
            {
                MenuControl.MenuList.Add(new MenuInfo { Text = page.Name, FormFullName = page.FullName, PanelBody = PageBody, PanelBodyBottom = PageBottom, ShowStatusBar = true, ShowLoading = true });
            }
            MenuControl.InitMenu();
            Controls.AddRange(new Control[] { PageBody, PageBottom, MenuControl });
        }
    }

    public class InPage : BaseForm
    {
        /// <summary>
        /// Counts LeftMenu_Active calls, so the test can see when this page's menu item is
        /// activated, including on a return to the module.
        /// </summary>
        public int Activations;
        public override void LeftMenu_Active(object sender, EventArgs e) => Activations++;
    }
    public class OutPage : BaseForm
    {
        public int Activations;
        public override void LeftMenu_Active(object sender, EventArgs e) => Activations++;
    }
    /// <summary>
    /// A titled form whose pnlHeader is expected to be hidden once the form is embedded in the
    /// body.
    /// </summary>
    public class TitledPage : BaseTitleForm { }
    /// <summary>
    /// Text and Size are what ShowDialogForm is expected to copy: the dialog's title, and its size
    /// of 400 by 300 plus FormTitleHeight.
    /// </summary>
    public class DetailPage : BaseForm { public DetailPage() { Text = "订单详情"; Size = new Size(400, 300); } }

    internal static class Ui
    {
        /// <summary>Hands the next modal window to inspect, then closes it if inspect did not.</summary>
        public static void OnModal(Action<Form> inspect) =>
            TestUi.WhenModalShown(m =>
            {
                // The flag records a close that inspect started, so the finally block does not
                // close the window twice. Setting a DialogResult other than None also closes a
                // modal form, so that case is skipped too.
                bool closing = false;
                m.FormClosing += (sender, e) => closing = true;
                try { inspect(m); } finally { if (!closing && m.DialogResult == DialogResult.None) m.Close(); }
            });
    }

    /// <summary>Each test gets a fresh instance; Dispose resets the static registry (test types live in this namespace).</summary>
    public class ShellTests : IDisposable
    {
        // GlobalFormConfig puts Assembly.GetEntryAssembly() into AssemblyList even when it is null (as under the test
        // host), and CreateBodyForm then fails on it; a program always has an entry assembly, so drop the null here.
        private readonly bool hadNull = GlobalFormConfig.AssemblyList.Remove(null);

        /// <summary>
        /// Set by ShowMain. Tests that never call ShowMain leave it null, which Dispose handles
        /// through ?.
        /// </summary>
        private ShellMain main;

        /// <summary>
        /// xUnit builds a new instance for every test, so the types are registered again before
        /// each one.
        /// </summary>
        public ShellTests()
        {
            TestUi.Register(typeof(OrderModule), typeof(ClientModule), typeof(StockModule), typeof(InPage), typeof(OutPage), typeof(TitledPage), typeof(DetailPage));
        }

        /// <summary>
        /// The two 1 by 1 bitmaps are distinct objects, so tests can tell by reference whether a
        /// tile shows its normal or its selected background.
        /// </summary>
        private BaseModuleForm Tile(string text, BaseForm form)
        {
            var module = new BaseModuleForm { Text = text, BaseForm = form, BackgroundImage = new Bitmap(1, 1), SelectedBackgroundImage = new Bitmap(1, 1) };
            GlobalFormConfig.AddBaseModuleForm(module);
            return module;
        }

        /// <summary>
        /// Tiles have to be added before this call, since ShowAllBaseModuleForm lays them into
        /// Header. Pump then lets the shown form handle its messages before any clicks are
        /// simulated.
        /// </summary>
        private void ShowMain()
        {
            main = new ShellMain();
            GlobalFormConfig.ShowAllBaseModuleForm(main.Header);
            main.Show();
            TestUi.Pump(50);
        }

        public void Dispose()
        {
            // FormList is keyed by type full name, so this prefix picks out only this namespace's
            // forms. ToList copies the keys because the loop removes entries.
            foreach (string key in GlobalFormConfig.FormList.Keys.Where(k => k.StartsWith(typeof(ShellMain).Namespace + ".")).ToList())
            {
                GlobalFormConfig.FormList[key]?.Dispose();
                GlobalFormConfig.FormList.Remove(key);
            }
            main?.Dispose();
            GlobalFormConfig.MainFormInstance = null;
            // Each tile's module form is disposed before the tile list is cleared; the saved form
            // states are cleared as well.
            GlobalFormConfig.BaseModuleFormList.ForEach(p => p.BaseForm.Dispose());
            GlobalFormConfig.BaseModuleFormList.Clear();
            GlobalFormConfig.FormStateList.Clear();
            // Puts back, at the front of the list, the null entry that the field initializer
            // removed.
            if (hadNull)
            {
                GlobalFormConfig.AssemblyList.Insert(0, null);
            }
        }

        [Fact]
        public void ModuleTiles_ShowTheirModuleInTheBody()
        {
            BaseModuleForm order = Tile("订单", new OrderModule()), client = Tile("客户", new ClientModule());
            // This tile repeats the first tile's text together with the second tile's form type,
            // and it is expected not to be added.
            Tile("订单", new ClientModule());
            ShowMain();
            Assert.Equal(new[] { order, client }, GlobalFormConfig.BaseModuleFormList);
            Assert.Equal(new Control[] { order.Panel, client.Panel }, main.Header.Controls.Cast<Control>());
            // Tiles are 80 by 100, one pixel down from the top, with a one-pixel gap between them.
            Assert.Equal(new Rectangle(0, 1, 80, 100), order.Panel.Bounds);
            Assert.Equal(new Rectangle(81, 1, 80, 100), client.Panel.Bounds);

            TestUi.Click(order.Panel);
            OrderModule orderForm = main.Body.Controls.OfType<OrderModule>().Single();
            Assert.True(orderForm.Visible);
            TestUi.Click(client.Panel);
            ClientModule clientForm = main.Body.Controls.OfType<ClientModule>().Single();
            Assert.True(clientForm.Visible);
            Assert.False(orderForm.Visible);
            // The selected tile shows its SelectedBackgroundImage and every other tile its
            // BackgroundImage, compared by reference.
            Assert.Same(client.SelectedBackgroundImage, client.Panel.Style.BackgroundImage);
            Assert.Same(order.BackgroundImage, order.Panel.Style.BackgroundImage);
            TestUi.Click(order.Panel);
            // A second click on a tile reuses the form already in the body instead of making a new
            // one.
            Assert.Same(orderForm, main.Body.Controls.OfType<OrderModule>().Single());
            Assert.True(orderForm.Visible);
            Assert.False(clientForm.Visible);
            Assert.Same(order.SelectedBackgroundImage, order.Panel.Style.BackgroundImage);
            Assert.Same(client.BackgroundImage, client.Panel.Style.BackgroundImage);
        }

        [Fact]
        public void ShowBaseModuleForm_WithoutModuleOrRegisteredForm_ShowsNothing()
        {
            BaseModuleForm report = Tile("报表", new ReportModule());
            ShowMain();
            // Null, a panel that belongs to no tile, and a tile whose form has no Name and whose
            // type was never registered all give null, and nothing reaches the body.
            Assert.Null(GlobalFormConfig.ShowBaseModuleForm(null));
            Assert.Null(GlobalFormConfig.ShowBaseModuleForm(new PanelEx { Text = "无此模块" }));
            Assert.Null(GlobalFormConfig.ShowBaseModuleForm(report.Panel));
            Assert.Empty(main.Body.Controls);
        }

        [Fact]
        public void LeftMenu_OpensItemFormsAndRestoresCheckedItem()
        {
            BaseModuleForm stock = Tile("库存", new StockModule()), order = Tile("订单", new OrderModule());
            ShowMain();
            TestUi.Click(stock.Panel);
            // FormList keeps the module form under its type's full name.
            var module = (StockModule)GlobalFormConfig.FormList[typeof(StockModule).FullName];
            MenuInfo inItem = module.MenuControl.MenuList[0], outItem = module.MenuControl.MenuList[1];

            // Opening an item puts its page in PageBody, its status bar in PageBottom and the
            // loading picture in PageBody, and activates the page once.
            TestUi.Click(inItem.Label);
            var inPage = (InPage)inItem.Form;
            Assert.Same(module.PageBody, inPage.Parent);
            Assert.True(inPage.Visible);
            Assert.Same(module.PageBottom, inPage.StatusBar.Parent);
            Assert.Same(module.PageBody, inPage.PictureBoxLoading.Parent);
            Assert.Equal(1, inPage.Activations);

            TestUi.Click(outItem.Label);
            var outPage = (OutPage)outItem.Form;
            Assert.True(outPage.Visible);
            Assert.False(inPage.Visible);
            Assert.True(outItem.Checked && !inItem.Checked);
            // Both items' status bars share the bottom panel: the open item's must be the one in view.
            Assert.Same(outPage.StatusBar, module.PageBottom.GetChildAtPoint(new Point(5, 5)));

            // Leaving the module and coming back re-activates only the checked item: OutPage's
            // count rises to 2, OutPage is shown again, and InPage stays hidden.
            TestUi.Click(order.Panel);
            TestUi.Click(stock.Panel);
            Assert.Equal(2, outPage.Activations);
            Assert.True(outPage.Visible);
            Assert.False(inPage.Visible);
        }

        [Fact]
        public void CreateBodyForm_CachesRegisteredFormsAndHidesEmbeddedTitle()
        {
            // Looking up by name and looking up by type return the same cached instance.
            BaseForm byName = GlobalFormConfig.CreateBodyForm(typeof(InPage).FullName);
            Assert.IsType<InPage>(byName);
            Assert.Same(byName, GlobalFormConfig.CreateBodyForm(typeof(InPage)));
            // Passing true forces a new instance, which then replaces the cached one: after byName
            // is disposed, the name lookup gives created.
            BaseForm created = GlobalFormConfig.CreateBodyForm(typeof(InPage), true);
            byName.Dispose();
            Assert.NotSame(byName, created);
            Assert.Same(created, GlobalFormConfig.CreateBodyForm(typeof(InPage).FullName));
            // An unknown type name gives null.
            Assert.Null(GlobalFormConfig.CreateBodyForm("No.Such.Form"));

            var titled = (TitledPage)GlobalFormConfig.CreateBodyForm(typeof(TitledPage));
            ShowMain();
            // Embedded in the body with false as the last argument, the titled form is expected to
            // show with pnlHeader hidden.
            GlobalFormConfig.PutFormInPanel(main.Body, titled, false);
            titled.Show();
            Assert.True(titled.Visible);
            Assert.False(titled.pnlHeader.Visible);
        }

        [Fact]
        public void MainFormHosting_AddsRemovesPlacesAndRemembersForms()
        {
            ShowMain();
            using (var page = new InPage { TopLevel = false })
            using (var window = new OutPage())
            using (var panel = new Panel())
            using (var detail = new DetailPage())
            {
                // With false, true the page goes into the main form's body but stays hidden.
                // Removing it with false takes it out of the body again.
                GlobalFormConfig.AddFormInMainForm(false, true, page);
                Assert.Same(main.Body, page.Parent);
                Assert.False(page.Visible);
                GlobalFormConfig.RemoveFormInMainForm(false, page);
                Assert.Null(page.Parent);

                // With true, the window is expected to stay top-level and shown, and neither call
                // adds anything to the body.
                GlobalFormConfig.AddFormInMainForm(true, true, window);
                GlobalFormConfig.RemoveFormInMainForm(true, window);
                Assert.True(window.Visible && window.TopLevel);
                Assert.Empty(main.Body.Controls);

                // The panel takes the form's size, less StatusBarHeight in height. The form
                // becomes a borderless, non-top-level child that fills the panel.
                GlobalFormConfig.PutFormInPanel(panel, detail, true);
                Assert.Equal(new Size(400, 300 - GlobalFormConfig.StatusBarHeight), panel.Size);
                Assert.Same(panel, detail.Parent);
                Assert.False(detail.TopLevel);
                Assert.Equal(DockStyle.Fill, detail.Dock);
                Assert.Equal(FormBorderStyle.None, detail.FormBorderStyle);

                page.Location = new Point(10, 20);
                window.Location = new Point(30, 40);
                window.Size = new Size(500, 350);
                // Two InPage states are saved. Only the last one, at 50, 60 and sized 320 by 240,
                // is expected to remain, since states are kept one entry per form type full name.
                GlobalFormConfig.SaveFormState(page);
                GlobalFormConfig.SaveFormState(window);
                GlobalFormConfig.SaveFormState(new InPage { Location = new Point(50, 60), Size = new Size(320, 240) });
                FormState state = GlobalFormConfig.FormStateList.Single(p => p.FormName == typeof(InPage).FullName);
                Assert.Equal(new Rectangle(50, 60, 320, 240), new Rectangle(state.Location, state.Size));
                Assert.Equal(window.Bounds, GlobalFormConfig.FormStateList.Where(p => p.FormName == typeof(OutPage).FullName).Select(p => new Rectangle(p.Location, p.Size)).Single());
            }
        }

        [Fact]
        public void ShowDialogForm_ShowsFormInDialogTitledWithItsText()
        {
            BaseDialogForm dialog = null;
            string title = null;
            bool pageShown = false, barBelow = false;
            // The handler is set up before ShowDialogForm, which does not return while the dialog
            // is open. The handler copies what it sees into locals, and these are checked after
            // the dialog has closed.
            Ui.OnModal(m =>
            {
                dialog = (BaseDialogForm)m;
                title = dialog.lblTitle.Text;
                DetailPage page = dialog.pnlBodyTop.Controls.OfType<DetailPage>().Single();
                pageShown = page.Visible;
                barBelow = page.StatusBar.Parent == dialog.pnlBodyBottom;
            });
            GlobalFormConfig.ShowDialogForm(typeof(DetailPage));
            dialog.Dispose();
            Assert.Equal("订单详情", dialog.Text);
            Assert.Equal("订单详情", title);
            Assert.True(pageShown && barBelow);
            // The dialog's size is the page's 400 by 300, plus FormTitleHeight for its title bar.
            Assert.Equal(new Size(400, 300 + GlobalFormConfig.FormTitleHeight), dialog.Size);
        }
    }
}
