/*
 * Thin subclasses of WinForms and library controls: a plain text box, a panel and a label that can
 * draw a one-pixel border in a chosen colour, and a grid that reports a column's right edge in
 * form coordinates.
 */
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.UserComponents
{
    /// <summary>
    /// 文本框组件
    /// </summary>
    public class TextBoxComponent : TextBoxX
    {
    }

    /// <summary>
    /// 带边框颜色的Panel，BorderColor不为Empty时画1像素边框
    /// </summary>
    public class PanelComponent : Panel
    {
        private Color borderColor = Color.Empty;

        public PanelComponent()
        {
            // Without ResizeRedraw, only the newly exposed area repaints on resize, leaving old
            // border lines inside the panel.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Color BorderColor
        {
            get { return borderColor; }
            // Invalidate forces a repaint, so a new colour shows at once, and setting Empty
            // removes the border.
            set { borderColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!borderColor.IsEmpty)
            {
                // The border is drawn after the base paint, so it sits on top of the background.
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, ButtonBorderStyle.Solid);
            }
        }
    }

    /// <summary>
    /// 带边框颜色的Label，BorderColor不为Empty时画1像素边框
    /// </summary>
    public class LabelComponent : Label
    {
        private Color borderColor = Color.Empty;

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!borderColor.IsEmpty)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, ButtonBorderStyle.Solid);
            }
        }
    }

    /// <summary>
    /// 表格组件
    /// </summary>
    public class DataGridViewComponent : DataGridView
    {
        /// <summary>
        /// 列右边缘的横坐标（所在窗体的客户区坐标），缩略图显示在列的右侧
        /// </summary>
        public int GetColumnLocation(int columnIndex)
        {
            // With cutOverflow false, the full column rectangle is used even if the column is
            // partly scrolled out. A column that is not displayed gives an empty rectangle, so
            // Right is 0.
            Point right = new Point(GetColumnDisplayRectangle(columnIndex, false).Right, 0);
            Form form = FindForm();
            // The point goes from grid client to screen to form client: a column ending at 120 in
            // a grid placed at x = 50 gives about 170. Without a form, the grid's own coordinate
            // is returned.
            return form == null ? right.X : form.PointToClient(PointToScreen(right)).X;
        }
    }
}
