// Stand-in for the DotNetBar component library (not served by any package registry):
// a Panel that paints its Style (back colour, background image, text) and uses
// StyleMouseOver while the mouse is over it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A colour of a style; Alpha caps the colour's own alpha.
    /// </summary>
    public class StyleColor
    {
        public Color Color { get; set; } = Color.Empty;

        public byte Alpha { get; set; } = 255;

        public eColorSchemePart ColorSchemePart { get; set; }

        internal Color Effective
        {
            get { return Color.IsEmpty ? Color : Color.FromArgb(Math.Min(Alpha, Color.A), Color); }
        }
    }

    /// <summary>
    /// How a PanelEx is painted.
    /// </summary>
    public class PanelStyle
    {
        private readonly Action changed;
        private Image backgroundImage;

        internal PanelStyle(Action changed)
        {
            this.changed = changed;
        }

        public StringAlignment Alignment { get; set; } = StringAlignment.Center;

        public StringAlignment LineAlignment { get; set; } = StringAlignment.Center;

        public StyleColor BackColor1 { get; } = new StyleColor();

        public StyleColor BackColor2 { get; } = new StyleColor();

        public StyleColor ForeColor { get; } = new StyleColor();

        public StyleColor BorderColor { get; } = new StyleColor();

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; changed(); }
        }

        public eBorderType Border { get; set; }

        public eBorderSide BorderSide { get; set; }

        public int GradientAngle { get; set; }

        public Font Font { get; set; }

        public int MarginTop { get; set; }
    }

    public class PanelEx : Panel
    {
        private bool mouseOver;

        public PanelEx()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Style = new PanelStyle(Invalidate);
            StyleMouseOver = new PanelStyle(Invalidate);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelStyle Style { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelStyle StyleMouseOver { get; }

        public Color CanvasColor { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public Color DisabledBackColor { get; set; }

        public DialogResult DialogResult { get; set; }

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // This stub fills only BackColor1. BackColor2, GradientAngle, Border and BorderColor
            // are stored but never drawn, whereas DotNetBar's PanelEx paints a gradient and a
            // border from them.
            Color back = Style.BackColor1.Effective;
            if (back.A > 0)
            {
                using (Brush brush = new SolidBrush(back))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            // While the mouse is over the panel, this stub uses only StyleMouseOver's
            // BackgroundImage and ignores its colours and text settings, unlike DotNetBar's
            // PanelEx, which paints with the mouse-over style.
            Image image = (mouseOver ? StyleMouseOver.BackgroundImage : null) ?? Style.BackgroundImage;
            if (image != null)
            {
                e.Graphics.DrawImage(image, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }
            Color foreColor = Style.ForeColor.Effective.IsEmpty ? ForeColor : Style.ForeColor.Effective;
            Rectangle bounds = new Rectangle(0, Style.MarginTop, Width, Math.Max(0, Height - Style.MarginTop));
            using (Brush brush = new SolidBrush(foreColor))
            using (StringFormat format = new StringFormat { Alignment = Style.Alignment, LineAlignment = Style.LineAlignment })
            {
                e.Graphics.DrawString(Text, Style.Font ?? Font, brush, bounds, format);
            }
        }
    }
}
