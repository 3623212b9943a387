/*
 * Drop-down style list of clickable rows, one LabelX per CheckItem, each with a small symbol at
 * its right edge. SingleComboBoxInit rebuilds the rows and sizes the panels, leaving the control
 * hidden. SingleComboBoxShow refreshes row widths and reveals it, and losing focus hides it again.
 * A click near the right edge raises ItemDelete and any other click raises ItemClick, both with
 * the item whose Key matches the row's Name. The three nested panels run parent (bordered),
 * container (fixed height, scrolling) and item panel (as tall as all rows).
 */
using DevComponents.DotNetBar;
using EvroTec.Util.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvroTec.Util.Winform.Helper;
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.UserComponents;
using EvroTec.Util.Winform.UserControls;

namespace EvroTec.Util.Winform.UserControls
{
    public partial class SingleComboBoxUserControl : BaseUserControl
    {
        #region 事件
        //选项点击两种事件
        public Action<CheckItem> ItemClick;
        public Action<CheckItem> ItemDelete;
        #endregion

        #region 变量
        /// <summary>
        /// Height of the scrolling container in pixels. SetPanelHeight reads it, so a change takes
        /// effect on the next SingleComboBoxInit.
        /// </summary>
        public int maxHeight = 150;
        int controlHeight = 30;
        /// <summary>
        /// Used both as the left offset of each row and as the gap between rows and around the
        /// edges.
        /// </summary>
        int location = 2;
        /// <summary>
        /// 选项列表
        /// </summary>
        List<CheckItem> checkBoxItemList = new List<CheckItem>();
        #endregion

        #region 构造函数
        public SingleComboBoxUserControl()
        {
            InitializeComponent();
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 控件加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SingleComboBoxUserControl_Load(object sender, EventArgs e)
        {
            // Starts hidden; only SingleComboBoxShow makes it visible.
            this.Visible = false;
        }

        /// <summary>
        /// 失焦事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SingleComboBoxUserControl_Leave(object sender, EventArgs e)
        {
            SingleComboBoxHide();
        }
        #endregion

        #region Label事件

        /// <summary>
        /// 鼠标移出事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_MouseLeave(object sender, System.EventArgs e)
        {
            var label = sender as LabelX;
            label.BackColor = Color.White;
        }

        /// <summary>
        /// 鼠标移入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_MouseHover(object sender, System.EventArgs e)
        {
            var label = sender as LabelX;
            // MouseHover fires only after the pointer rests on the row, so the highlight appears
            // with a short delay; MouseLeave restores white.
            label.BackColor = Color.FromArgb(254, 249, 195);
        }

        /// <summary>
        /// 点击选项事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Label_Click(object sender, EventArgs e)
        {
            var lbl = sender as LabelX;
            if (lbl != null)
            {
                bool isDeleted = false;
                var item = this.checkBoxItemList.Where(p => p.Key == lbl.Name).FirstOrDefault();
                // Keyboard or other non-mouse clicks carry no position and count as a plain item
                // click.
                var eventArgs = e as MouseEventArgs;
                if (eventArgs != null)
                {
                    //判断是否在删除x位置,在就是删除
                    if (lbl.Width - eventArgs.Location.X < 10)
                    {
                        isDeleted = true;
                        ItemDelete?.Invoke(item);
                    }
                }
                if (!isDeleted)
                {
                    ItemClick?.Invoke(item);
                }
            }
        }
        #endregion

        #region 控件初始化
        /// <summary>
        /// 初始化
        /// </summary>
        public void SingleComboBoxInit(List<CheckItem> list)
        {
            this.pnlParent.BorderColor = GlobalFormConfig.BorderColor;

            this.pnlParent.Padding = new Padding(0);
            this.pnlContainer.Margin = new Padding(0);
            this.pnlContainer.Padding = new Padding(0);
            this.pnlItem.Margin = new Padding(0);
            this.pnlItem.Padding = new Padding(0);

            // Key "0" is rejected before any rows are cleared, so a failing call leaves the
            // previous rows in place.
            if (list.Where(p => p.Key == "0").Any())
            {
                throw new Exception("Key的值不能含有0");
            }

            foreach (Control control in this.pnlItem.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            this.pnlItem.Controls.Clear();

            checkBoxItemList.Clear();
            checkBoxItemList.AddRange(list);

            //创建LabelX
            for (int i = 0; i < list.Count; i++)
            {
                LabelX labelX = new LabelX();
                labelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                labelX.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
                labelX.Name = list[i].Key;
                // Rows are 30 pixels tall with 2-pixel gaps: row 0 at y = 2, row 1 at y = 34, row
                // 2 at y = 66.
                labelX.Location = new Point(location, i * controlHeight + (i + 1) * location);
                labelX.Size = new Size(pnlItem.Width, controlHeight);
                labelX.ForeColor = System.Drawing.Color.Black;
                labelX.Symbol = "\xf00d";
                labelX.SymbolColor = Color.Silver;
                labelX.SymbolSize = 8;
                labelX.Text = list[i].Value;
                labelX.MouseLeave += new EventHandler(this.Label_MouseLeave);
                labelX.MouseHover += new EventHandler(this.Label_MouseHover);
                labelX.Click += new EventHandler(this.Label_Click);
                this.pnlItem.Controls.Add(labelX);
            }

            //设置itemPanel相对于itemContainer的位置
            this.pnlItem.Location = new Point(0, 0);

            //重置panel的宽高
            SetPanelHeight(list.Count);

            //设置初始状态是隐藏的
            this.Visible = false;
        }

        /// <summary>
        /// 展示
        /// </summary>
        public void SingleComboBoxShow()
        {
            AdjustLabelLocationBecauseOfVerticalScrollBar();
            // The control grows to the parent panel's height, which SetPanelHeight derived from
            // maxHeight.
            this.Height = this.pnlParent.Height;
            this.Visible = true;
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        public void SingleComboBoxHide()
        {
            this.Visible = false;
        }

        /// <summary>
        /// 垂直滚动条 导致的label文字遮挡问题
        /// </summary>
        private void AdjustLabelLocationBecauseOfVerticalScrollBar()
        {
            //在panel内获取所有的labelX,设置label的宽度,因为使用的是相对坐标,所以宽度不减去滚动条的宽度,不会导致文字遮挡
            var list = FormControlHelper.GetChildControl<LabelX>(this.pnlItem);
            foreach (var item in list)
            {
                // pnlItem is anchored left and right, so its width can change after the rows were
                // built; this reapplies the current width.
                item.Size = new Size(pnlItem.Width, this.controlHeight);
            }
        }

        /// <summary>
        /// 重置panel的宽高
        /// </summary>
        private void SetPanelHeight(int itemCount)
        {
            // The item panel is as tall as all rows plus gaps, while the container stays at
            // maxHeight and scrolls the rest. With 3 rows the item panel is 3 * 32 + 2 = 98 and
            // the parent is 150 + 2 * 2 = 154.
            this.pnlItem.Height = itemCount * (this.controlHeight + location) + location;
            this.pnlContainer.Height = maxHeight;
            this.pnlParent.Height = this.pnlContainer.Height + this.pnlContainer.Location.Y * 2;
        }
        #endregion
    }
}
