/*
 * Moves values between WinForms controls and an object's properties using a naming convention:
 * each control name is split at its first uppercase letter into a type prefix and a property name.
 * The prefix picks which DotNetBar control type is read or written through ReflectionHelper. The
 * form-level Get and Set overloads flatten the control tree with GetAllControls and then call the
 * per-control overloads, passing the same exclusion array along. ThumbnailPreview creates one
 * hidden panel per call, and its grid mouse handlers reuse that panel through ShowThumbnail and
 * GetThumbnailLocationY. Small helpers fill combos, run batch row actions, collect check items and
 * colour status labels.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using EvroTec.Util.Extension;
using EvroTec.Util.Helper;
using EvroTec.Util.Model;
using EvroTec.Util.Winform.Extension;
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.UserComponents;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Helper
{
    /// <summary>
    /// All members are static and keep no state, except the panel and event handlers that
    /// ThumbnailPreview attaches to a form and grid.
    /// </summary>
    public class FormControlHelper
    {
        #region Get FormControlData

        /// <summary>
        /// 从窗体获取数据
        /// 方法约定使用规则:    
        /// EG:
        /// Entity:User
        /// 控件名必须为chkTest, txtName, dtBirthDay
        /// </summary>
        public static void GetFormControlData<T>(Form form, T param, params Control[] excludeControlArr) where T : class
        {
            // The list holds only leaf controls, so containers such as panels are never matched by
            // name themselves; only their children are.
            List<Control> list = GetAllControls(form.Controls, excludeControlArr);
            foreach (var control in list)
            {
                // The exclusion array is passed again even though GetAllControls already dropped
                // excluded controls and their descendants; the second check matters when the
                // per-control overload is called directly.
                GetFormControlData(control, param, excludeControlArr);
            }
        }

        /// <summary>
        /// 从控件获取数据赋值给DTO
        /// 控件约定使用规则:
        /// EG:
        /// Entity:User
        /// 控件名必须为chkTest, txtName, dtBirthDay
        /// </summary>
        public static void GetFormControlData<T>(Control control, T param, params Control[] excludeControlArr) where T : class
        {
            //需排除的控件
            if (excludeControlArr != null && !excludeControlArr.Where(p => p == control).Any())
            {
                // This is reached only with a non-null exclusion array that does not contain this
                // control. Calling with no excluded controls passes an empty array, which
                // qualifies. Example: "txtName" yields Key "txt" and Value "Name", so the text
                // goes to param's Name property.
                KeyValue controlKeyValue = GetControlName(control.Name);
                //符合命名规则的控件
                if (controlKeyValue != null)
                {
                    // Prefix matching is exact and case-sensitive, so "cmbTreeDept" yields Key
                    // "cmb" and is handled as a ComboBoxEx, not a ComboTree; the tree prefix must
                    // be written all lowercase.
                    switch (controlKeyValue.Key)
                    {
                        //勾选框
                        case "chk":
                            // If the prefix matches but the control is of another type, the null
                            // check skips it without throwing.
                            var chk = control as CheckBoxX;
                            if (chk != null)
                            {
                                ReflectionHelper.SetObjectPropertyValue(param, controlKeyValue.Value, chk.Checked);
                            }
                            break;
                        //文本框
                        case "txt":
                            var txt = control as TextBoxX;
                            if (txt != null)
                            {
                                ReflectionHelper.SetObjectPropertyValue(param, controlKeyValue.Value, txt.Text);
                            }
                            break;
                        //下拉框
                        case "cmb":
                            var cmb = control as ComboBoxEx;
                            if (cmb != null)
                            {
                                // SelectedValue is passed as whatever object the combo's
                                // ValueMember yields, possibly null with no selection; conversion
                                // to the property type is left to ReflectionHelper.
                                ReflectionHelper.SetObjectPropertyValue(param, controlKeyValue.Value, cmb.SelectedValue);
                            }
                            break;
                        //树型下拉菜单
                        case "cmbtree":
                            var cmbTree = control as ComboTree;
                            if (cmbTree != null)
                            {
                                ReflectionHelper.SetObjectPropertyValue(param, controlKeyValue.Value, cmbTree.SelectedValue);
                            }
                            break;
                        //时间选择控件
                        case "dt":
                            var dt = control as DateTimeInput;
                            if (dt != null)
                            {
                                ReflectionHelper.SetObjectPropertyValue(param, controlKeyValue.Value, dt.Value);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        #region Set FormControlData  设置窗体数据

        /// <summary>
        /// 将DTO值赋值给窗体控件
        /// 控件约定使用规则:
        /// EG:
        /// Entity:User
        /// 控件名必须为chkTest, txtName, dtBirthDay
        /// </summary>
        /// <param name="form">窗口</param>
        /// <param name="param">值</param>
        public static void SetFormControlData<T>(Form form, T param, params Control[] excludeControlArr) where T : class
        {
            // This is the same leaf-only walk as the Get path, so containers never receive a
            // value.
            List<Control> list = GetAllControls(form.Controls, excludeControlArr);
            foreach (var control in list)
            {
                SetFormControlData(control, param, excludeControlArr);
            }
        }

        /// <summary>
        /// 将DTO值赋值给控件
        /// 控件约定使用规则:
        /// EG:
        /// Entity:User
        /// 控件名必须为chkTest, txtName, dtBirthDay
        /// </summary>
        /// <param name="control">窗口控件</param>
        /// <param name="param">值</param>
        public static void SetFormControlData<T>(Control control, T param, params Control[] excludeControlArr) where T : class
        {
            //需排除的控件
            if (excludeControlArr != null && !excludeControlArr.Where(p => p == control).Any())
            {
                KeyValue controlKeyValue = GetControlName(control.Name);
                //符合命名规则的控件
                if (controlKeyValue != null)
                {
                    // The property is read before the prefix is checked against the cases, so
                    // every conventionally named control causes a lookup, even one whose prefix no
                    // case handles.
                    var controlValue = ReflectionHelper.GetObjectPropertyValue(param, controlKeyValue.Value);

                    switch (controlKeyValue.Key)
                    {
                        //勾选框
                        case "chk":
                            var chk = control as CheckBoxX;
                            if (chk != null && controlValue != null)
                            {
                                // Numeric values check the box when they equal 1 and uncheck it
                                // otherwise.
                                if (controlValue.IsNumericType()) //数值型 只有0和1
                                {
                                    chk.Checked = controlValue.ParseToInt() == 1;
                                }
                                else
                                {
                                    // Non-numeric values, such as a bool property, go through
                                    // ParseToBool.
                                    chk.Checked = controlValue.ParseToBool();
                                }
                            }
                            break;
                        //文本框
                        case "txt":
                            var txt = control as TextBoxX;
                            if (txt != null && controlValue != null)
                            {
                                // The decimal check uses the runtime type name; decimals are
                                // formatted through MoneyHelper.RemovePointZero instead of the
                                // plain string conversion used for every other type.
                                if (controlValue.GetType().Name == "Decimal")
                                {
                                    txt.Text = MoneyHelper.RemovePointZero(controlValue.ParseToDecimal());
                                }
                                else
                                {
                                    txt.Text = controlValue.ParseToString();
                                }
                            }
                            break;
                        //下拉框
                        case "cmb":
                            var cmb = control as ComboBoxEx;
                            if (cmb != null)
                            {
                                // A null property value leaves an existing selection untouched.
                                // The return ends only this per-control call, so the form overload
                                // still goes on to the remaining controls.
                                if (controlValue == null && cmb.SelectedValue != null)
                                    return;

                                // The type of the combo's current SelectedValue decides the
                                // conversion: a string key gets ParseToString, and anything else,
                                // including no current selection, gets ParseToInt. Example: a
                                // combo filled by LoadCombo has int keys, so the value is passed
                                // through ParseToInt.
                                if (cmb.SelectedValue?.GetType().Name == nameof(String))
                                {
                                    cmb.SelectedValue = controlValue.ParseToString();
                                }
                                else
                                {
                                    cmb.SelectedValue = controlValue.ParseToInt();
                                }
                            }
                            break;
                        //树型下拉菜单
                        case "cmbtree":
                            var cmbTree = control as ComboTree;
                            if (cmbTree != null)
                            {
                                // The rules match the combo case: null keeps the current
                                // selection, and the current value's type picks the string or int
                                // conversion.
                                if (controlValue == null && cmbTree.SelectedValue != null)
                                    return;

                                if (cmbTree.SelectedValue?.GetType().Name == nameof(String))
                                {
                                    cmbTree.SelectedValue = controlValue.ParseToString();
                                }
                                else
                                {
                                    cmbTree.SelectedValue = controlValue.ParseToInt();
                                }
                            }
                            break;
                        //时间选择控件
                        case "dt":
                            var dt = control as DateTimeInput;
                            if (dt != null && controlValue != null)
                            {
                                // Convert.ToDateTime accepts a DateTime or a parsable string and
                                // throws for values it cannot convert.
                                dt.Value = Convert.ToDateTime(controlValue);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #endregion

        #region 控件扩展

        /// <summary>
        /// 获取窗口所有控件 
        /// </summary>
        /// <param name="controlCollection">窗体控件集合或组合控件集合</param>
        public static List<Control> GetAllControls(Control.ControlCollection controlCollection, params Control[] excludeControlArr)
        {
            List<Control> result = new List<Control>();

            // This is a recursive depth-first walk; each container's descendants are inlined at
            // the container's position in collection order.
            foreach (Control control in controlCollection)
            {
                //需要排除的控件不添加进返回值列表中
                if (!excludeControlArr.Where(p => p == control).Any())
                {
                    // Only controls without children are added. A container contributes its
                    // descendants but never itself, while an empty container counts as a leaf and
                    // is added.
                    if (control.Controls?.Count > 0)
                    {
                        var list = GetAllControls(control.Controls, excludeControlArr);
                        if (list.Any())
                        {
                            result.AddRange(list);
                        }
                    }
                    else
                    {
                        result.Add(control);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取指定控件集合下的指定类型子控件集合
        /// </summary>
        public static List<T> GetChildControl<T>(Control control) where T : class
        {
            List<T> result = new List<T>();

            // Only direct children are examined, unlike the recursive GetAllControls; items that
            // are not of type T are skipped by the as cast.
            foreach (var item in control.Controls)
            {
                T val = item as T;
                if (val != null)
                {
                    result.Add(val);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取控件list
        /// </summary>
        public static List<CheckItem> GetCheckItemList(Control control)
        {
            List<CheckItem> list = new List<CheckItem>();

            // No exclusions are passed, so params supplies an empty array, and check boxes nested
            // inside containers are still found because leaves are returned.
            var allControls = GetAllControls(control.Controls);

            foreach (var item in allControls)
            {
                //CheckBoxX CheckItem
                CheckBoxX checkBoxX = item as CheckBoxX;
                // Key is the control's name and Value its caption; Disabled is the inverse of
                // Enabled.
                if (checkBoxX != null)
                {
                    list.Add(new CheckItem()
                    {
                        Key = checkBoxX.Name,
                        Value = checkBoxX.Text,
                        Checked = checkBoxX.Checked,
                        Disabled = !checkBoxX.Enabled
                    });
                }

                //RadioButton CheckItem
                RadioButton radioButton = item as RadioButton;
                // Each check box or radio button produces one item, in the tree order returned by
                // GetAllControls.
                if (radioButton != null)
                {
                    list.Add(new CheckItem()
                    {
                        Key = radioButton.Name,
                        Value = radioButton.Text,
                        Checked = radioButton.Checked,
                        Disabled = !radioButton.Enabled
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// The name is split at its first uppercase ASCII letter, so "chkTest" gives Key "chk" and
        /// Value "Test". A name beginning with a capital gives an empty Key that matches no case,
        /// and a name with no capital, or an empty name, returns null.
        /// </summary>
        public static KeyValue GetControlName(string name)
        {
            KeyValue keyValue = new KeyValue();
            foreach (char item in name.ToCharArray())
            {
                if (item >= 'A' && item <= 'Z')
                {
                    // IndexOf finds the first occurrence of this letter, which is the current
                    // position because no earlier character was uppercase.
                    int index = name.IndexOf(item);
                    keyValue.Key = name.Substring(0, index);
                    keyValue.Value = name.Substring(index);
                    return keyValue;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 鼠标悬停在表格图片列时显示缩略图预览
        /// </summary>
        /// <param name="form">当前窗体</param>
        /// <param name="dgv">表格</param>
        /// <param name="imageColumnIndex">图片列</param>
        /// <param name="getImagePath">获取图片方法</param>
        public static void ThumbnailPreview(Form form, DataGridViewComponent dgv, int imageColumnIndex, Func<long, string> getImagePath)
        {
            // The panel is 399 by 399 pixels, and the picture box is inset one pixel on each side,
            // leaving 397 by 397 so the panel's border stays visible.
            var thumbnailWidth = 399;
            PanelComponent pnlImage = new PanelComponent()
            {
                Location = new Point(0, 0),
                Size = new Size(thumbnailWidth, thumbnailWidth),
                BorderColor = GlobalFormConfig.BorderColor
            };
            // Both handlers below share this panel, which starts hidden and above the form's other
            // controls; calling ThumbnailPreview again for the same grid adds a second panel and a
            // second pair of handlers.
            form.Controls.Add(pnlImage);
            pnlImage.BringToFront();
            pnlImage.Visible = false;

            PictureBox picImage = new PictureBox()
            {
                Location = new Point(1, 1),
                Size = new Size(pnlImage.Width - 2, pnlImage.Height - 2),
                SizeMode = PictureBoxSizeMode.CenterImage
            };
            pnlImage.Controls.Add(picImage);

            dgv.CellMouseLeave += (sender, e) =>
            {
                // Header rows have a negative row index and are ignored.
                if (e.RowIndex < 0)
                    return;

                // Leaving any image cell hides the preview, so moving into another row's image
                // cell loads that row's image afresh.
                if (e.ColumnIndex == imageColumnIndex)
                {
                    pnlImage.Visible = false;
                    form.Cursor = Cursors.Default;
                }
            };

            dgv.CellMouseMove += (sender, e) =>
            {
                if (e.RowIndex < 0)
                    return;

                if (e.ColumnIndex == imageColumnIndex)
                {
                    // The image is loaded only while the panel is hidden, so moving within one
                    // image cell does not reread the file on every mouse event.
                    if (!pnlImage.Visible)
                    {
                        // Any exception, from a missing cell value to an unreadable image file, is
                        // swallowed and the preview simply does not appear.
                        try
                        {
                            // The id comes from the first of colId, colProductId and colSkuId that
                            // exists and parses to non-zero. Example: colId holding 0 and
                            // colProductId holding 42 passes 42 to getImagePath. If none yields an
                            // id, getImagePath receives 0.
                            long id = 0;
                            if (dgv.Columns.Contains("colId"))
                            {
                                id = dgv.Rows[e.RowIndex].Cells["colId"].Value.ParseToLong();
                            }

                            if (id == 0 && dgv.Columns.Contains("colProductId"))
                            {
                                id = dgv.Rows[e.RowIndex].Cells["colProductId"].Value.ParseToLong();
                            }

                            if (id == 0 && dgv.Columns.Contains("colSkuId"))
                            {
                                id = dgv.Rows[e.RowIndex].Cells["colSkuId"].Value.ParseToLong();
                            }

                            string imagePath = getImagePath(id);
                            // The panel's left edge lines up with the image column's x-location;
                            // the vertical position is worked out later from the cursor.
                            var locationX = dgv.GetColumnLocation(imageColumnIndex);
                            ShowThumbnail(form, pnlImage, picImage, imagePath, locationX);
                            // The hand cursor is set even when ShowThumbnail found no file and
                            // left the panel hidden.
                            form.Cursor = Cursors.Hand;
                        }
                        catch
                        {
                        }
                    }
                }
            };
        }

        /// <summary>
        /// 只添加tag值 不添加默认值
        /// </summary>
        public static void LoadCombo(ComboBoxEx cmb, List<int> list)
        {
            cmb.Items.Clear();

            Dictionary<int, int> dataSource = new Dictionary<int, int>();

            foreach (var item in list)
            {
                // Each number becomes a dictionary key, so a duplicate in the list makes
                // Dictionary.Add throw.
                dataSource.Add(item, item);
            }

            // Each number serves as both its label and its value; setting SelectedValue to 0
            // matches an entry only if the list contains 0.
            cmb.DataSource = new BindingSource(dataSource, null);
            cmb.DisplayMember = "Value";
            cmb.ValueMember = "Key";
            cmb.SelectedValue = 0;
        }


        /// <summary>
        /// 批量操作按钮公用方法
        /// </summary>
        public static void DataGridViewContextMenuStripItemClick(DataGridViewComponent dgv, Action<DataGridViewRow> action)
        {
            // Rows are handled in SelectedRows collection order, not necessarily display order,
            // and each row is fetched again from Rows by its index before action runs.
            DataGridViewSelectedRowCollection rowCollection = dgv.SelectedRows;
            if (rowCollection.Count == 0)
            {
                // With nothing selected, an error tip is shown and action never runs.
                BaseMsgTipFormHelper.ShowError("请先选中需要操作的行", 3000);
                return;
            }

            for (int i = 0; i < rowCollection.Count; i++)
            {
                action(dgv.Rows[rowCollection[i].Index]);
            }
        }

        /// <summary>
        /// 显示控件信息到Label
        /// </summary>
        public static void ShowLabelInfo(LabelX lbl, string message)
        {
            // The colour and text are changed inside one delegate handed to
            // InvokeOnUiThreadIfRequired, so both are applied in the same call.
            lbl.InvokeOnUiThreadIfRequired(() =>
            {
                lbl.ForeColor = Color.Green;
                lbl.Text = message;
            });
        }

        /// <summary>
        /// 显示报错信息到Label
        /// </summary>
        public static void ShowLabelError(LabelX lbl, string message)
        {
            // This follows the same pattern as ShowLabelInfo, with red marking an error.
            lbl.InvokeOnUiThreadIfRequired(() =>
                {
                    lbl.ForeColor = Color.Red;
                    lbl.Text = message;
                });
        }

        #region ShowThumbnail

        /// <summary>
        /// 显示预览小图
        /// </summary>
        /// <param name="form">当前窗体</param>
        /// <param name="pnlImage">放置图片的容器</param>
        /// <param name="picImage">图片控件</param>
        /// <param name="imagePath">图片路径</param>
        /// <param name="locationX">横坐标位置</param>
        private static void ShowThumbnail(Form form, PanelComponent pnlImage, PictureBox picImage, string imagePath, int locationX)
        {
            // The panel is moved before the file check, so a missing file still repositions it
            // while it stays hidden.
            pnlImage.Location = new Point
            {
                X = locationX,
                Y = GetThumbnailLocationY(form, pnlImage.Height)
            };
            if (File.Exists(imagePath))
            {
                var fullImage = ImageHelper.FromFileUnlock(imagePath);
                // The image is scaled to the picture box size; the callback returning false and
                // IntPtr.Zero are the abort callback and callback data that GetThumbnailImage
                // requires.
                var image = fullImage.GetThumbnailImage(picImage.Width, picImage.Height, () => { return false; }, IntPtr.Zero);
                // The full image and the previous thumbnail are no longer needed.
                fullImage.Dispose();
                picImage.Image?.Dispose();
                picImage.Image = image;
                // The panel is shown only after the new image is in place; when the file does not
                // exist, the panel keeps its hidden state.
                pnlImage.Visible = true;
            }
        }

        /// <summary>
        /// 计算Thumbnail的纵坐标，使其以鼠标位置为中心显示
        /// </summary>
        /// <param name="form">当前窗口</param>
        /// <param name="imageHeight">图片高度</param>
        private static int GetThumbnailLocationY(Form form, int imageHeight)
        {
            int locationY = 0;
            // Example with the 399-pixel panel: half height is 199. A cursor at client Y 100 gives
            // 0. At Y 300 it gives 101, and 101 + 399 = 500 fits a 600-pixel form. At Y 500 it
            // gives 301, but 301 + 399 = 700 exceeds 600, so the result is clamped to 201.
            int imageHalfHeight = imageHeight / 2;

            //如果鼠标的Y坐标小于图片高度的一半时，Y坐标设置为0 让容器置于窗体顶端
            if (form.PointToClient(Cursor.Position).Y < imageHalfHeight)
            {
                locationY = 0;
            }
            else
            {
                // Centring puts the panel's middle at the cursor; the bottom clamp compares
                // against the form's outer Size height, while the cursor is in client coordinates.
                locationY = (form.PointToClient(Cursor.Position).Y - imageHalfHeight);

                //如果超出界限移动位置，防止图片显示不完全
                if (locationY + imageHeight > form.Size.Height)
                    locationY = form.Size.Height - imageHeight;
            }
            return locationY;
        }
        #endregion
    }
}
