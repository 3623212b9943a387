// Stand-in for the DotNetBar component library (not served by any package registry):
// the plain WinForms controls that src/ uses, with the members that it sets.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Border and background settings of a control.
    /// </summary>
    public class ElementStyle
    {
        public string Class { get; set; }

        public eCornerType CornerType { get; set; }
    }

    /// <summary>
    /// A Label that also draws a symbol (a glyph of Font at SymbolSize) beside its text.
    /// </summary>
    public class LabelX : Label
    {
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public eImagePosition ImagePosition { get; set; }

        public string Symbol { get; set; }

        public eSymbolSet SymbolSet { get; set; }

        public Color SymbolColor { get; set; }

        public float SymbolSize { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle textBounds = ClientRectangle;
            if (!string.IsNullOrEmpty(Symbol))
            {
                int width = Math.Min(Width, Height);
                Rectangle symbolBounds = new Rectangle(ImagePosition == eImagePosition.Right ? Width - width : 0, 0, width, Height);
                using (Font font = new Font(Font.FontFamily, SymbolSize > 0 ? SymbolSize : Font.Size))
                {
                    TextRenderer.DrawText(e.Graphics, Symbol, font, symbolBounds, SymbolColor.IsEmpty ? ForeColor : SymbolColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
                textBounds.Width -= width;
                if (ImagePosition != eImagePosition.Right)
                {
                    textBounds.X += width;
                }
            }
            TextFormatFlags flags = TextLineAlignment == StringAlignment.Near ? TextFormatFlags.Top
                : TextLineAlignment == StringAlignment.Far ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }
    }

    public class StyleManager : Component
    {
        public eStyle ManagerStyle { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public bool FocusCuesEnabled { get; set; } = true;

        protected override bool ShowFocusCues
        {
            get { return FocusCuesEnabled && base.ShowFocusCues; }
        }
    }

    public class TextBoxX : TextBox
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle Border { get; } = new ElementStyle();

        /// <summary>
        /// Swallows Enter in a single-line box, where it would only beep.
        /// </summary>
        public bool PreventEnterBeep { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && !Multiline && e.KeyChar == '\r')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }

    public class ComboBoxEx : ComboBox
    {
        public bool FocusCuesEnabled { get; set; } = true;

        public eDotNetBarStyle Style { get; set; }

        protected override bool ShowFocusCues
        {
            get { return FocusCuesEnabled && base.ShowFocusCues; }
        }
    }

    /// <summary>
    /// A drop-down of bound items; SelectedValue follows ValueMember as in a ComboBox.
    /// </summary>
    public class ComboTree : ComboBox
    {
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker
    {
    }
}
