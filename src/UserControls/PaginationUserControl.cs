/*
 * Builds a pager strip inside a flow panel: a total-count label, a page-size combo box and, when
 * there is at least one page, previous, numbered and next labels. InitPagination keeps the
 * caller's Pagination object and rebuilds every child from it. Clicking a page label or choosing a
 * page size writes PageIndex or PageSize back into that same object and then raises
 * paginationClick. The handler is expected to reload data and call InitPagination again, which
 * redraws the strip. PaginationLable is used for every cell; cells built with a page number carry
 * it in Tag and highlight the current page.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using EvroTec.Util.Extension;
using EvroTec.Util.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvroTec.Util.Winform.Forms;
using EvroTec.Util.Winform.UserComponents;
using EvroTec.Util.Winform.UserControls;

namespace EvroTec.Util.Winform.UserControls
{
    /// <summary>
    /// 分页用户控件
    /// </summary>
    public partial class PaginationUserControl : BaseUserControl
    {
        #region 变量
        /// <summary>
        /// 分页对象
        /// </summary>
        private Pagination pagination;
        /// <summary>
        /// 分页控件选中事件
        /// </summary>
        public event EventHandler paginationClick;
        /// <summary>
        /// 分页数量列表
        /// </summary>
        public List<int> pageSizeList = new List<int>();
        /// <summary>
        /// 分页标签的高
        /// </summary>
        int PageLabelHeight = 23;
        /// <summary>
        /// 分页标签的宽
        /// </summary>
        int PageLabelWidth = 50;
        /// <summary>
        /// 上一页下一页标签的宽
        /// </summary>
        int PreviousAndNextPageLabelWidth = 60;
        #endregion

        #region 构造函数
        public PaginationUserControl()
        {
            InitializeComponent();
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 控件初始化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaginationUserControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 分页下拉选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbEachPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is the combo box built in InitPagination, and its selected item is one of
            // the ints added there, turned back into an int with ParseToInt.
            var cmb = sender as ComboBoxEx;
            pagination.PageSize = cmb.SelectedItem.ParseToInt();
            // Page index goes back to 1 because a new page size changes how many pages there are,
            // so the old index may no longer exist.
            pagination.PageIndex = 1;
            paginationClick.Invoke(sender, e);
        }

        /// <summary>
        /// 分页标签涮新正确页码事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Lbl_Click(object sender, EventArgs e)
        {
            // Only labels built with a page number have a Tag. The "..." labels are also wired to
            // this handler but have none, so clicking them changes nothing and raises no event.
            var lbl = sender as PaginationLable;
            if (lbl != null && lbl.Tag != null)
            {
                // Tag holds the target page; for previous and next it is PageIndex - 1 and
                // PageIndex + 1, as worked out when the strip was built.
                pagination.PageIndex = lbl.Tag.ParseToInt();
                paginationClick.Invoke(sender, e);
            }
        }
        #endregion

        #region 加载分页控件
        /// <summary>
        /// 初始化分页
        /// </summary>
        /// <param name="pagination"></param>
        public void InitPagination(Pagination pagination)
        {
            this.pagination = pagination;
            // The whole strip is rebuilt on every call, so the caller calls this again after each
            // page change to redraw. The old labels and combo box are disposed.
            foreach (Control control in flPnlContainer.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            flPnlContainer.Controls.Clear();

            var lblTotalCount = new PaginationLable();
            lblTotalCount.Text = string.Format("共 {0} 条", pagination.TotalCount);
            // Width starts at 40 pixels and adds 7 per digit of the total; for 1234 rows that is
            // 40 + 4 * 7 = 68.
            int width = 40;
            width += 7 * pagination.TotalCount.ToString().Length;
            lblTotalCount.Size = new Size(width, this.PageLabelHeight);
            this.flPnlContainer.Controls.Add(lblTotalCount);

            var lblPageEachCount = new PaginationLable();
            lblPageEachCount.Text = "每页显示";
            lblPageEachCount.Size = new Size(this.PreviousAndNextPageLabelWidth, this.PageLabelHeight);
            this.flPnlContainer.Controls.Add(lblPageEachCount);

            var cmbEachPage = new ComboBoxEx();
            // pageSizeList is read each time the strip is built, so a caller-filled list replaces
            // the default choices of 10, 50 and 100 from the next InitPagination on.
            if (pageSizeList.Any())
            {
                foreach (int item in pageSizeList)
                {
                    cmbEachPage.Items.Add(item);
                }
            }
            else
            {
                cmbEachPage.Items.Add(10);
                cmbEachPage.Items.Add(50);
                cmbEachPage.Items.Add(100);
            }
            // The current size is shown through Text rather than by selecting an item. The change
            // handler is attached only afterwards, so building the strip does not itself raise
            // paginationClick.
            cmbEachPage.Text = pagination.PageSize.ToString();
            cmbEachPage.Size = new System.Drawing.Size(45, this.PageLabelHeight - 5);
            cmbEachPage.Margin = new Padding(0);
            cmbEachPage.SelectedIndexChanged += new System.EventHandler(this.CmbEachPage_SelectedIndexChanged);
            this.flPnlContainer.Controls.Add(cmbEachPage);

            var lblPageCount = new PaginationLable();
            lblPageCount.Text = "条";
            lblPageCount.Size = new Size(18, this.PageLabelHeight);
            this.flPnlContainer.Controls.Add(lblPageCount);
            // With zero pages only the count and page-size controls appear, and no navigation
            // labels are built.
            if (pagination.TotalPage != 0)
            {
                // Previous points at PageIndex - 1, which is 0 on page 1; the label is disabled
                // further down in that case.
                PaginationLable lblPreviousPage = new PaginationLable(pagination, pagination.PageIndex - 1);
                lblPreviousPage.Click += new EventHandler(Lbl_Click);
                lblPreviousPage.Text = "上一页";
                lblPreviousPage.Size = new Size(this.PreviousAndNextPageLabelWidth, this.PageLabelHeight);
                lblPreviousPage.BorderStyle = BorderStyle.FixedSingle;
                this.flPnlContainer.Controls.Add(lblPreviousPage);

                // Page 1 is shown first whichever layout follows.
                var lbl_1_Page = new PaginationLable(pagination, 1);
                lbl_1_Page.Click += new EventHandler(Lbl_Click);
                lbl_1_Page.Text = "1";
                lbl_1_Page.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                lbl_1_Page.BorderStyle = BorderStyle.FixedSingle;
                this.flPnlContainer.Controls.Add(lbl_1_Page);

                // Up to 10 pages are listed in full. Beyond that, one of three windows is shown,
                // followed by the last page. With 20 pages: on page 3 the strip reads 1 2 3 4 5
                // ... 20; on page 18 it reads 1 ... 16 17 18 19 20; on page 10 it reads 1 ... 9 10
                // 11 ... 20.
                if (pagination.TotalPage <= 10)
                {
                    for (int i = 2; i <= pagination.TotalPage; i++)
                    {
                        var lbl_other_Page = new PaginationLable(pagination, i);
                        lbl_other_Page.Click += new EventHandler(Lbl_Click);
                        lbl_other_Page.Text = i.ToString();
                        lbl_other_Page.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                        lbl_other_Page.BorderStyle = BorderStyle.FixedSingle;
                        this.flPnlContainer.Controls.Add(lbl_other_Page);
                    }
                }
                else
                {
                    // Near the start, pages 2 to 5 follow page 1, then one ellipsis.
                    if (pagination.PageIndex <= 4)
                    {
                        for (int i = 2; i <= 4; i++)
                        {
                            var lbl_other_Page = new PaginationLable(pagination, i);
                            lbl_other_Page.Click += new EventHandler(Lbl_Click);
                            lbl_other_Page.Text = i.ToString();
                            lbl_other_Page.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                            lbl_other_Page.BorderStyle = BorderStyle.FixedSingle;
                            this.flPnlContainer.Controls.Add(lbl_other_Page);
                        }
                        var lbl_other_Page1 = new PaginationLable(pagination, 5);
                        lbl_other_Page1.Click += new EventHandler(Lbl_Click);
                        lbl_other_Page1.Text = "5";
                        lbl_other_Page1.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                        lbl_other_Page1.BorderStyle = BorderStyle.FixedSingle;
                        this.flPnlContainer.Controls.Add(lbl_other_Page1);

                        var lbl_HavePagination = new PaginationLable();
                        lbl_HavePagination.Click += new EventHandler(Lbl_Click);
                        lbl_HavePagination.Text = "...";
                        lbl_HavePagination.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                        lbl_HavePagination.BorderStyle = BorderStyle.FixedSingle;
                        this.flPnlContainer.Controls.Add(lbl_HavePagination);
                    }
                    else if (pagination.TotalPage - pagination.PageIndex < 4)
                    {
                        var lbl_HavePagination = new PaginationLable();
                        lbl_HavePagination.Click += new EventHandler(Lbl_Click);
                        lbl_HavePagination.Text = "...";
                        lbl_HavePagination.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                        lbl_HavePagination.BorderStyle = BorderStyle.FixedSingle;
                        this.flPnlContainer.Controls.Add(lbl_HavePagination);

                        for (int i = pagination.TotalPage - 4; i < pagination.TotalPage; i++)
                        {
                            var lbl_other_Page = new PaginationLable(pagination, i);
                            lbl_other_Page.Click += new EventHandler(Lbl_Click);
                            lbl_other_Page.Text = i.ToString();
                            lbl_other_Page.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                            lbl_other_Page.BorderStyle = BorderStyle.FixedSingle;
                            this.flPnlContainer.Controls.Add(lbl_other_Page);
                        }
                    }
                    else
                    {
                        var lbl_HavePagination = new PaginationLable();
                        lbl_HavePagination.Click += new EventHandler(Lbl_Click);
                        lbl_HavePagination.Text = "...";
                        lbl_HavePagination.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                        lbl_HavePagination.BorderStyle = BorderStyle.FixedSingle;
                        this.flPnlContainer.Controls.Add(lbl_HavePagination);

                        // Middle window: the current page with one neighbour on each side, framed
                        // by two ellipses.
                        for (int i = pagination.PageIndex - 1; i <= pagination.PageIndex + 1; i++)
                        {
                            var lbl_other_Page = new PaginationLable(pagination, i);
                            lbl_other_Page.Click += new EventHandler(Lbl_Click);
                            lbl_other_Page.Text = i.ToString();
                            lbl_other_Page.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                            lbl_other_Page.BorderStyle = BorderStyle.FixedSingle;
                            this.flPnlContainer.Controls.Add(lbl_other_Page);
                        }

                        var lbl_HavePagination2 = new PaginationLable();
                        lbl_HavePagination2.Click += new EventHandler(Lbl_Click);
                        lbl_HavePagination2.Text = "...";
                        lbl_HavePagination2.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                        lbl_HavePagination2.BorderStyle = BorderStyle.FixedSingle;
                        this.flPnlContainer.Controls.Add(lbl_HavePagination2);
                    }

                    // In every layout above 10 pages, the last page closes the run of numbers.
                    var lbl_TotalPage_Page = new PaginationLable(pagination, pagination.TotalPage);
                    lbl_TotalPage_Page.Click += new EventHandler(Lbl_Click);
                    lbl_TotalPage_Page.Text = pagination.TotalPage.ToString();
                    lbl_TotalPage_Page.Size = new Size(this.PageLabelWidth, this.PageLabelHeight);
                    lbl_TotalPage_Page.BorderStyle = BorderStyle.FixedSingle;
                    this.flPnlContainer.Controls.Add(lbl_TotalPage_Page);
                }

                // Next points at PageIndex + 1, which is past the end on the last page; the label
                // is disabled just below in that case.
                PaginationLable lblNextPage = new PaginationLable(pagination, pagination.PageIndex + 1);
                lblNextPage.Click += new EventHandler(Lbl_Click);
                lblNextPage.Text = "下一页";
                lblNextPage.Size = new Size(this.PreviousAndNextPageLabelWidth, this.PageLabelHeight);
                lblNextPage.BorderStyle = BorderStyle.FixedSingle;
                this.flPnlContainer.Controls.Add(lblNextPage);

                // Both checks run, so a single page disables previous and next together.
                if (pagination.PageIndex == 1)
                {
                    lblPreviousPage.Enabled = false;
                }
                if (pagination.PageIndex == pagination.TotalPage)
                {
                    lblNextPage.Enabled = false;
                }
            }
        }
        #endregion
    }

    #region 分页标签控件
    /// <summary>
    /// Pager cell label. The parameterless constructor makes plain captions with no Tag and no hand
    /// cursor. The page constructor stores the page number in Tag, shades the cell whose number
    /// equals the current PageIndex, and switches to a hand cursor on mouse-over.
    /// </summary>
    public class PaginationLable : LabelComponent
    {
        /// <summary>
        /// The getter ignores whatever was set, so text is always centred; the setter still hands
        /// the value to the base control.
        /// </summary>
        public override ContentAlignment TextAlign
        {
            get { return ContentAlignment.MiddleCenter; }
            set { base.TextAlign = value; }
        }

        /// <summary>
        /// Serves both as the border colour of every cell and as the background of the current-page
        /// cell.
        /// </summary>
        Color defaultBorderColor = Color.FromArgb(244, 244, 244);
        Color defaultForeColor = Color.FromArgb(103, 106, 108);

        /// <summary>
        /// Shared spacing of 3 pixels left and right and 1 above, applied by both constructors.
        /// </summary>
        Padding margin = new Padding(3, 1, 3, 0);
        public PaginationLable()
        {
            BorderColor = defaultBorderColor;
            ForeColor = defaultForeColor;
            this.Margin = this.margin;
        }

        public PaginationLable(Pagination pagination, int pageIndex)
        {
            this.Tag = pageIndex;
            // The comparison is made once, at construction, so the highlight reflects the
            // PageIndex at the time InitPagination ran.
            if (pagination.PageIndex == pageIndex)
            {
                this.BackColor = defaultBorderColor;
            }
            BorderColor = defaultBorderColor;
            ForeColor = defaultForeColor;
            this.MouseMove += new MouseEventHandler(this.PaginationLable_MouseMove);
            this.Margin = this.margin;
        }

        private void PaginationLable_MouseMove(object sender, MouseEventArgs e)
        {
            // 鼠标放上去显示手形
            this.Cursor = Cursors.Hand;
        }
    }
    #endregion
}
