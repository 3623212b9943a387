/*
 * Holds application-wide UI state and helpers for hosting forms inside the main window. The static
 * constructor runs on the first touch of the class and fills FormList with form type names mapped
 * to null; CreateBodyForm then creates and caches instances on demand. Modules are registered with
 * AddBaseModuleForm and turned into header panels by ShowAllBaseModuleForm. Clicking a panel calls
 * ShowBaseModuleForm, which swaps the visible form in the main form's body panel. The Put* helpers
 * embed a form, its status bar and a loading image into panels, and ResizeForm supplies border
 * hit-testing.
 */
using DevComponents.DotNetBar;
using EvroTec.Util.Helper;
using EvroTec.Util.Winform.Extension;
using EvroTec.Util.Winform.Forms.Extension;
using EvroTec.Util.Winform.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Forms
{
    public class GlobalFormConfig
    {
        /// <summary>
        /// Set by every BaseMainForm constructor, so the most recently constructed main form wins.
        /// ShowBaseModuleForm, AddFormInMainForm and RemoveFormInMainForm dereference it, so it
        /// must be set before they run.
        /// </summary>
        public static BaseMainForm MainFormInstance { get; set; }

        public static System.Windows.Forms.FormWindowState MainFormWindowState { get; set; }

        /// <summary>
        /// Registration order is the left-to-right order of the header panels. Entries are unique
        /// by Text because AddBaseModuleForm drops repeats, and ShowBaseModuleForm looks modules up
        /// by that Text.
        /// </summary>
        public static List<BaseModuleForm> BaseModuleFormList = new List<BaseModuleForm>();

        /// <summary>
        /// 外键：窗体Type的FullName,值：窗体BaseForm 
        /// </summary>
        public static Dictionary<string, BaseForm> FormList = new Dictionary<string, BaseForm>();

        /// <summary>
        /// 窗体状态列表
        /// </summary>
        public static List<FormState> FormStateList = new List<FormState>();

        /// <summary>
        /// Searched in order by CreateBodyForm: the entry assembly first, then the business DLLs in
        /// the order Directory.GetFiles returned them.
        /// </summary>
        public static List<Assembly> AssemblyList = new List<Assembly>();

        /// <summary>
        /// Subtracted from the body panel height, and used as the status bar height, whenever a
        /// status bar is shown.
        /// </summary>
        public static int StatusBarHeight = 30;

        /// <summary>
        /// Added to a dialog's height in ShowDialogForm to leave room for its title bar.
        /// </summary>
        public static int FormTitleHeight = 40;

        /// <summary>
        /// 整个系统的主题色
        /// </summary>
        public static readonly Color ThemeColor = Color.FromArgb(128, 43, 159);

        /// <summary>
        /// 整个系统的边框线颜色
        /// </summary>
        public static readonly Color BorderColor = Color.FromArgb(220, 220, 220);

        /// <summary>
        /// 整个系统的文本颜色
        /// </summary>
        public static readonly Color DefaultTextColor = Color.FromArgb(21, 66, 139);

        /// <summary>
        /// 菜单默认背景色
        /// </summary>
        public static readonly Color MenuDefaultBackColor = Color.FromArgb(249, 249, 249);//249

        /// <summary>
        /// 菜单选中时背景色
        /// </summary>
        public static readonly Color MenuSelectedBackColor = ThemeColor;

        /// <summary>
        /// 菜单MouseOver时背景色
        /// </summary>
        public static readonly Color MenuMouseOverBackColor = Color.FromArgb(221, 221, 221);

        /// <summary>
        /// 菜单选中底色
        /// </summary>
        public static readonly Color MenuRightTopTextColor = Color.FromArgb(70, 83, 100);

        /// <summary>
        /// 菜单选中底色
        /// </summary>
        public static readonly Color MenuRightTopDefaultBackColor = Color.FromArgb(232, 250, 239);

        /// <summary>
        /// 菜单默认文本颜色
        /// </summary>
        public static readonly Color MenuDefaultTextColor = Color.FromArgb(102, 102, 102);//灰

        /// <summary>
        /// DataGridView选中行时背景色
        /// </summary>
        public static readonly Color RowSelectedColor = Color.FromArgb(188, 200, 241);

        /// <summary>
        /// 顶部的四个模块的顶部布局的背景颜色
        /// </summary>
        public static readonly Color FixMainFormCenterPanelExBackgroudColor = Color.FromArgb(6, 69, 172);

        /// <summary>
        /// 菜单窗口间隔
        /// </summary>
        public static readonly Padding MenuFormPadding = new Padding(0, 1, 0, 0);

        /// <summary>
        /// 基础字体
        /// </summary>
        public static readonly Font BaseFont = new Font("微软雅黑", 9f);

        /// <summary>
        /// DataGridView单元格格式-Red,目前只适用于在代码中为单个单元格设置样式
        /// </summary>
        public static readonly DataGridViewCellStyle DataGridViewCellRed = new DataGridViewCellStyle() { ForeColor = Color.Red };

        /// <summary>
        /// DataGridView单元格格式-Green
        /// </summary>
        public static readonly DataGridViewCellStyle DataGridViewCellGreen = new DataGridViewCellStyle() { ForeColor = Color.Green };

        /// <summary>
        /// 管理器样式
        /// </summary>
        public static eStyle ManagerStyle
        {
            // Holds default(eStyle) until assigned; CustomManagerStyle copies whatever value is
            // here when it runs.
            get; set;
        }

        /// <summary>
        /// Registers the entry assembly plus every file in the application folder whose path
        /// contains "EvroTec.Util.Winform.Business" and ends in ".dll". Only types whose direct base is
        /// BaseForm or BaseTitleForm are registered, with a null value so instances are created
        /// lazily. Deeper subclasses are not registered.
        /// </summary>
        static GlobalFormConfig()
        {
            // An exception ends the scan, and forms not yet reached stay unregistered, so
            // CreateBodyForm returns null for them. Causes include a DLL that fails to load, types
            // that cannot be reflected, or two types with the same full name reaching
            // FormList.Add.
            try
            {
                AssemblyList.Add(Assembly.GetEntryAssembly());
                // The filter runs on the full path. Assembly.Load then receives only the file name
                // without extension, so the assembly is resolved by name rather than loaded from
                // that exact path; a file ending in EvroTec.Util.Winform.Business.Sales.dll is
                // loaded as EvroTec.Util.Winform.Business.Sales.
                var files = Directory.GetFiles(FileHelper.GetApplicationDir()).Where(p => p.Contains("EvroTec.Util.Winform.Business") && p.EndsWith(".dll"));
                foreach (var file in files)
                {
                    var assembly = Assembly.Load(Path.GetFileNameWithoutExtension(Path.GetFileName(file)));
                    AssemblyList.Add(assembly);
                }
                foreach (var assembly in AssemblyList)
                {
                    // GetEntryAssembly can return null when the process was not started from a
                    // managed executable, hence this check.
                    if (assembly != null)
                    {
                        var list = assembly.GetTypes().Where(p => p.BaseType == typeof(BaseForm) || p.BaseType == typeof(BaseTitleForm)).ToList();
                        foreach (Type type in list)
                        {
                            // Null marks the type as known but not yet created; CreateBodyForm
                            // fills the slot on first use.
                            FormList.Add(type.FullName, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the class still finishes initialising with
                // whatever was registered, and the static fields remain usable.
                LogHelper.WriteWithTime(ex, "");
            }
        }

        /// <summary>
        /// Returns true only after setting m.Result to a hit-test code, which tells the caller to
        /// skip the default window procedure. Otherwise m is left untouched and false is returned.
        /// </summary>
        public static bool ResizeForm(System.Windows.Forms.Form form, ref Message m)
        {
            bool isSet = false;
            // Only WM_NCHITTEST and WM_MOUSEMOVE are examined; every other message returns false
            // at once.
            if (m.Msg == 0x0084 || m.Msg == 0x0200)
            {
                // Zones are measured from the outer form size and are 10 pixels thick along each
                // edge.
                Size formSize = form.Size;
                // The packed lParam splits into x (low word) and y (high word).
                // WM_NCHITTEST gives a screen point; WM_MOUSEMOVE already gives a client point.
                Point mousePoint = new Point(m.LParam.ToInt32());
                if (m.Msg == 0x0084)
                {
                    mousePoint = form.PointToClient(mousePoint);
                }
                // Eight disjoint zones: four 10x10 corners, plus four edge strips that stop 10
                // pixels short of each corner. At most one key can match, so iteration order does
                // not matter. For an 800x600 form, point (795, 300) falls in the 0x0B strip (790,
                // 10, 10, 580), and (5, 595) falls in the 0x10 corner (0, 590, 10, 10).
                Dictionary<uint, Rectangle> dicHitTest = new Dictionary<uint, Rectangle> {
                    {0x10, new Rectangle(0, formSize.Height - 10, 10, 10)},
                    {0x0F, new Rectangle(10, formSize.Height - 10, formSize.Width - 20, 10)},
                    {0x11, new Rectangle(formSize.Width - 10, formSize.Height - 10, 10, 10)},
                    {0x0B, new Rectangle(formSize.Width - 10, 10, 10, formSize.Height - 20)},
                    {0x0E, new Rectangle(formSize.Width - 10, 0, 10, 10)},
                    {0x0C, new Rectangle(10, 0, formSize.Width - 20, 10)},
                    {0x0D, new Rectangle(0, 0, 10, 10)},
                    {0x0A, new Rectangle(0, 10, 10, formSize.Height - 20)}
                };
                foreach (var item in dicHitTest)
                {
                    // Rectangle.Contains excludes the right and bottom edges, so x = 800 on an
                    // 800-wide form matches no zone.
                    if (item.Value.Contains(mousePoint))
                    {
                        // The matching rectangle's key becomes the message result, which Windows
                        // reads as the hit-test area for a WM_NCHITTEST point.
                        m.Result = (System.IntPtr)item.Key;
                        isSet = true;
                        break;
                    }
                }
            }
            return isSet;
        }

        /// <summary>
        /// 添加XLableButtonPanel
        /// </summary>
        /// <param name="baseModuleForm"></param>
        public static void AddBaseModuleForm(BaseModuleForm baseModuleForm)
        {
            // Modules are matched by Text alone. A second module with the same Text is ignored
            // even if it opens a different form, so the first registration is kept.
            var list = BaseModuleFormList.Where(p => p.Text == baseModuleForm.Text);
            if (list.Any())
            {
            }
            else
            {
                BaseModuleFormList.Add(baseModuleForm);
            }
        }

        /// <summary>
        /// 显示所有XLableButtonPanel
        /// </summary>
        /// <param name="pnlHeader"></param>
        public static void ShowAllBaseModuleForm(PanelEx pnlHeader)
        {
            // Panels sit one pixel below the header's top and are laid out left to right in list
            // order.
            Point startPoint = new Point(0, 1);
            int panelWidth = 80;
            int panelHeight = 100;
            int marginTop = 66;//45 + 10 + 10 + 1
            for (int i = 0; i < BaseModuleFormList.Count; i++)
            {
                BaseModuleForm baseModuleForm = BaseModuleFormList[i];
                // Each panel is 80x100 and placed at x = i * 81, leaving a one-pixel gap; the
                // third module (i = 2) starts at x = 162. The panel's Name comes from the module's
                // form, so BaseForm must be set before this runs.
                var panel = new PanelEx()
                {
                    Name = baseModuleForm.BaseForm.Name,
                    Text = baseModuleForm.Text,
                    Location = new Point(startPoint.X + (i * panelWidth) + i, startPoint.Y),
                    Size = new Size(panelWidth, panelHeight),
                    Cursor = System.Windows.Forms.Cursors.Hand//让光标显示为鼠标形状
                };
                panel.Style.Font = new Font("Microsoft YaHei", 10.5f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                panel.Style.ForeColor.Color = Color.White;
                panel.Style.MarginTop = marginTop;
                panel.Style.LineAlignment = StringAlignment.Near;
                panel.Style.GradientAngle = 90;
                panel.Style.Alignment = StringAlignment.Center;//文字水平居中
                // Both gradient colours are fully transparent, so only the module's background
                // image is drawn behind the caption.
                panel.Style.BackColor1.Alpha = 0;
                panel.Style.BackColor1.Color = Color.Transparent;
                panel.Style.BackColor2.Alpha = 0;
                panel.Style.BackColor2.Color = Color.Transparent;
                panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                panel.Style.BorderColor.Color = Color.Transparent;
                panel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
                panel.StyleMouseOver.Alignment = StringAlignment.Center;
                panel.StyleMouseOver.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
                panel.StyleMouseOver.LineAlignment = StringAlignment.Near;
                panel.StyleMouseOver.MarginTop = marginTop;
                panel.Style.BackgroundImage = baseModuleForm.BackgroundImage;
                // Hovering swaps in the selected image. ShowBaseModuleForm separately changes the
                // normal-style image to mark the active module.
                panel.StyleMouseOver.BackgroundImage = baseModuleForm.SelectedBackgroundImage;
                // The clicked panel is passed along, and its Text is how ShowBaseModuleForm finds
                // the module again.
                panel.Click += (object sender, EventArgs e) =>
                {
                    ShowBaseModuleForm(sender as PanelEx);
                };
                panel.BringToFront();
                pnlHeader.Controls.Add(panel);
                // ShowBaseModuleForm reads Panel for every module, so this method must run before
                // any module is shown.
                baseModuleForm.Panel = panel;
            }
        }

        /// <summary>
        /// 顶部模块是否被按下
        /// </summary>
        public static BaseForm ShowBaseModuleForm(PanelEx modulePanel)
        {
            // Returns null when the panel is null, when no module has its Text, or when the
            // module's form type is not registered in FormList.
            if (modulePanel != null)
            {
                BaseModuleForm baseModuleForm = BaseModuleFormList.Where(p => p.Text == modulePanel.Text).FirstOrDefault();
                if (baseModuleForm != null)
                {
                    // Uses the cached instance for the module's form type. The module's own
                    // BaseForm object only supplies the type and is not itself what gets shown.
                    BaseForm form = GlobalFormConfig.CreateBodyForm(baseModuleForm.BaseForm.GetType());
                    if (form == null)
                    {
                        return null;
                    }
                    // Requires MainFormInstance to be set, and to override GetBodyPanel, whose
                    // base version throws.
                    Panel panelBody = MainFormInstance.GetBodyPanel();
                    form.TopLevel = false;
                    form.Left = 0;
                    form.Top = 0;
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.Dock = System.Windows.Forms.DockStyle.Fill;
                    // Controls are matched by Name, so the cached form is added on the first click
                    // and reused afterwards. Another control already using that Name stops the
                    // form from being added.
                    var hasSame = panelBody.Controls.OfType<Control>().Where(p => p.Name == form.Name).Any();
                    if (!hasSame)
                    {
                        panelBody.Controls.Add(form);
                    }
                    // The chosen form is shown and every other body control, including other
                    // modules' forms, is hidden.
                    foreach (Control control in panelBody.Controls.OfType<Control>())
                    {
                        if (control != form)
                        {
                            control.Hide();
                        }
                        else
                        {
                            control.Show();
                        }
                    }
                    //显示左侧菜单
                    MenuInfo firstMenuInfo = form.MenuControl?.MenuList.Where(p => p.Checked == true).FirstOrDefault();
                    // With no menu control or no checked entry, the left menu is left as it is.
                    // Otherwise the first checked entry's form gets LeftMenu_Active with null
                    // sender and args, then is moved into its own panel.
                    if (firstMenuInfo != null)
                    {
                        firstMenuInfo.Form?.LeftMenu_Active(null,null);
                        ChangePanelBodyFormParent(firstMenuInfo);
                    }
                    //设置按下时背景色
                    baseModuleForm.Panel.Style.BackgroundImage = baseModuleForm.SelectedBackgroundImage;
                    //设置没有按下时背景色
                    foreach (var baseModuleFormSingle in BaseModuleFormList.Where(p => p.Text != baseModuleForm.Text))
                    {
                        // Other modules get their normal image back, so the clicked module is the
                        // one showing its selected image.
                        baseModuleFormSingle.Panel.Style.BackgroundImage = baseModuleFormSingle.BackgroundImage;
                    }
                    return form;
                }
            }
            return null;
        }
        #region 窗体操作(不会使StartForm成为MainForm的子窗口)

        /// <summary>
        /// 创建窗体。如果FormList中没有该对象，或有但是为null，或create为false时，创建窗体
        /// </summary>
        /// <param name="formName"></param>
        /// <returns></returns>
        public static BaseForm CreateBodyForm(string formName, bool create = false)
        {
            // Only names registered by the static constructor can be created; an unknown name
            // returns null without touching any assembly.
            if (!FormList.Keys.Contains(formName))
            {
                return null;
            }
            // A true create builds a new instance even when one is cached and replaces the cached
            // entry, so later calls return the new one.
            if (FormList[formName] == null || create)
            {
                foreach (var assembly in AssemblyList)
                {
                    // CreateInstance uses the public parameterless constructor and returns null
                    // for assemblies that lack the type, so the loop stops at the first assembly
                    // that has it.
                    var baseForm = assembly.CreateInstance(formName) as BaseForm;
                    if (baseForm != null)
                    {
                        // Compares the direct base type's name, so only immediate BaseTitleForm
                        // subclasses have pnlHeader hidden before being embedded.
                        if (baseForm.GetType().BaseType.Name == "BaseTitleForm")
                        {
                            var baseTitleForm = baseForm as BaseTitleForm;
                            baseTitleForm.pnlHeader.Visible = false;
                        }
                        FormList[formName] = baseForm;
                        break;
                    }
                }
            }
            // If no assembly produced an instance, this returns the previous cached value, which
            // is null on first use.
            return FormList[formName];
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <param name="baseForm"></param>
        /// <returns></returns>
        public static BaseForm CreateBodyForm(Type baseForm, bool create = false)
        {
            // Uses FullName, the same key the static constructor stored.
            string formName = baseForm.FullName;
            return GlobalFormConfig.CreateBodyForm(formName, create);
        }

        /// <summary>
        /// 将窗体放到Panel中
        /// </summary>
        /// <param name="panelBody"></param>
        /// <param name="baseForm"></param>
        /// <param name="showStatusBar"></param>
        public static void PutFormInPanel(Panel panelBody, BaseForm baseForm, bool showStatusBar)
        {
            int width = 16;
            int height = 38;

            panelBody.Margin = new Padding(0, 0, 0, 0);
            panelBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelBody.Location = new Point(0, 0);
            // Sized from the form before it grows. An 800x600 form with a status bar gives an
            // 800x570 panel, leaving the bottom 30 pixels for PutStatusBarInPanel.
            panelBody.Size = new Size(baseForm.Width, baseForm.Height - (showStatusBar ? StatusBarHeight : 0));

            baseForm.FormBorderStyle = FormBorderStyle.None;
            // Each call grows the form by 16x38 again. ChangePanelBodyFormParent therefore only
            // calls this when the form moves to another panel.
            baseForm.Width = baseForm.Width + width;
            baseForm.Height = baseForm.Height + height;

            // TopLevel must be false before the form is added to a panel's Controls, because
            // WinForms rejects adding a top-level control to a container.
            baseForm.TopLevel = false;
            baseForm.Left = 0;
            baseForm.Top = 0;
            // Fill docking then sizes the form to the panel it is added to.
            baseForm.Dock = System.Windows.Forms.DockStyle.Fill;
            panelBody.Controls.Add(baseForm);
        }

        /// <summary>
        /// 将底部的状态栏放到Panel中
        /// </summary>
        /// <param name="panelBody"></param>
        /// <param name="baseForm"></param>
        /// <param name="panelBodyBottom"></param>
        /// <param name="showStatusBar"></param>
        public static void PutStatusBarInPanel(Panel panelBody, BaseForm baseForm, Panel panelBodyBottom, bool showStatusBar)
        {
            // Does nothing without a status bar. It must follow PutFormInPanel, because the bar is
            // placed at y = panelBody.Height, directly under the panel sized there (570 in the
            // 800x600 example).
            if (showStatusBar)
            {
                panelBodyBottom.Margin = new Padding(0, 0, 0, 0);
                panelBodyBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                panelBodyBottom.Location = new Point(0, panelBody.Height);
                panelBodyBottom.Size = new Size(baseForm.Width, StatusBarHeight);

                // A new status bar control is created on every call and becomes the form's
                // StatusBar.
                StatusBarUserControl statusBar = new StatusBarUserControl();
                statusBar.BackColor = Color.White;
                statusBar.Dock = DockStyle.Fill;
                panelBodyBottom.Controls.Add(statusBar);
                baseForm.StatusBar = statusBar;
            }
        }

        /// <summary>
        /// 将异步任务加载时的进度条放到Panel中
        /// </summary>
        /// <param name="panelBody"></param>
        public static void PutLoadingInPanel(Panel panelBody, BaseForm baseForm, bool showStatusBar)
        {
            //将进度条放到Panel中
            PictureBox picLoading = new PictureBox();
            picLoading.Name = "picLoading";
            picLoading.BackColor = Color.White;
            picLoading.BackgroundImageLayout = ImageLayout.None;
            picLoading.Image = Properties.Resources.loading_green;
            // The image's top-left corner, not its centre, sits at the panel centre; an 800x570
            // panel puts it at (400, 285).
            picLoading.Location = new Point(panelBody.Width / 2, panelBody.Height / 2);
            picLoading.Size = new Size(64, 64);
            picLoading.SizeMode = PictureBoxSizeMode.StretchImage;
            // Starts hidden; the form reaches it through PictureBoxLoading, set below.
            picLoading.Visible = false;
            panelBody.Controls.Add(picLoading);
            baseForm.PictureBoxLoading = picLoading;

            //让进度条显示在最前面
            foreach (Control control in panelBody.Controls)
            {
                // Every PictureBox in the panel is raised and every other control lowered, so the
                // loading image sits above an embedded form added before this call.
                if (control is PictureBox)
                {
                    control.BringToFront();
                }
                else
                {
                    control.SendToBack();
                }
            }
        }

        /// <summary>
        /// 将窗体添加到主窗体中的container
        /// </summary>
        /// <param name="isShowForm"></param>
        /// <param name="isInitForm"></param>
        /// <param name="baseForm"></param>
        public static void AddFormInMainForm(bool isShowForm, bool isInitForm, BaseForm baseForm)
        {
            // Both steps go through MainFormInstance.InvokeOnUiThread, so MainFormInstance must
            // already be set.
            MainFormInstance.InvokeOnUiThread(() =>
            {
                if (isInitForm)
                {
                    // Show makes the form visible and raises Load on its first display. Visible is
                    // therefore set again afterwards to restore isShowForm, and with false the
                    // form is initialised but ends hidden.
                    baseForm.Visible = isShowForm;
                    baseForm.Show();
                    baseForm.Visible = isShowForm;
                }
                // A form that is not shown on its own is added to the body panel; it must already
                // have TopLevel false. RemoveFormInMainForm undoes this when called with the same
                // flag.
                if (!isShowForm)
                {
                    MainFormInstance.GetBodyPanel().Controls.Add(baseForm);
                }
            });
        }

        /// <summary>
        /// 将窗体从主窗体中的container中移除
        /// </summary>
        /// <param name="isShowForm"></param>
        /// <param name="baseForm"></param>
        public static void RemoveFormInMainForm(bool isShowForm, BaseForm baseForm)
        {
            MainFormInstance.InvokeOnUiThread(() =>
            {
                if (!isShowForm)
                {
                    // Removing a control that is not in the collection has no effect.
                    MainFormInstance.GetBodyPanel().Controls.Remove(baseForm);
                }
            });
        }

        /// <summary>
        /// 创建窗体操作。将窗体放到baseForm中，显示baseForm窗体
        /// </summary>
        /// <param name="baseForm"></param>
        public static void ShowDialogForm(Type baseForm)
        {
            BaseDialogForm dialogForm = new BaseDialogForm();
            // create is true, so each call builds a fresh instance and replaces the cached one in
            // FormList. An unregistered type makes this null, and the next line then throws.
            var form = GlobalFormConfig.CreateBodyForm(baseForm, true);
            dialogForm.Text = form.Text;
            dialogForm.Width = form.Width;
            // Adds the 40-pixel title height; a 600-high form gives a 640-high dialog.
            dialogForm.Height = form.Height + FormTitleHeight;
            // Order matters: PutFormInPanel sizes pnlBodyTop before PutStatusBarInPanel places the
            // bar under it.
            GlobalFormConfig.PutFormInPanel(dialogForm.pnlBodyTop, form, true);
            GlobalFormConfig.PutStatusBarInPanel(dialogForm.pnlBodyTop, form, dialogForm.pnlBodyBottom, true);
            form.Show();
            // ShowDialog blocks until the dialog closes; the embedded form was made visible just
            // before.
            dialogForm.ShowDialog();
        }

        #endregion 窗体操作(不会使StartForm成为MainForm的子窗口)

        /// <summary>
        /// 定制管理器样式
        /// </summary>
        /// <param name="styleManager"></param>
        public static void CustomManagerStyle(StyleManager styleManager)
        {
            // Copies the current value, so a later change to ManagerStyle needs another call.
            styleManager.ManagerStyle = GlobalFormConfig.ManagerStyle;
        }

        /// <summary>
        /// 保存窗体状态
        /// </summary>
        /// <param name="form"></param>
        public static void SaveFormState(BaseForm form)
        {
            // There is one entry per form type, keyed by full name, so two open instances of the
            // same form overwrite the same entry.
            var formState = FormStateList.Where(p => p.FormName == form.GetType().FullName).FirstOrDefault();
            if (formState == null)
            {
                formState = new FormState() { FormName = form.GetType().FullName };
                FormStateList.Add(formState);
            }
            // A new entry is added to the list before its values are set, and existing entries are
            // updated in place.
            formState.Location = form.Location;
            formState.Size = form.Size;
        }
        /// <summary>
        /// 改变窗体体的父控件
        /// </summary>
        /// <param name="menuInfo"></param>
        public static void ChangePanelBodyFormParent(MenuInfo menuInfo)
        {
            // The form is shown even when it is already in its target panel.
            menuInfo.Form.Show();
            // Only a form not already in its target panel is detached and passed to
            // PutFormInPanel. This keeps repeated calls from growing the form by another 16x38
            // each time.
            if (!menuInfo.PanelBody.Controls.Contains(menuInfo.Form))
            {
                // Null-conditional access covers a form that has no parent yet.
                menuInfo.Form.Parent?.Controls?.Remove(menuInfo.Form);
                GlobalFormConfig.PutFormInPanel(menuInfo.PanelBody, menuInfo.Form, menuInfo.ShowStatusBar);
            }
        }
    }
}
