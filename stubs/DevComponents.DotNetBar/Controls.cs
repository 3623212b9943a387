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
                // The symbol sits flush against the edge that ImagePosition names, in a box as wide as the glyph.
                using (Font font = new Font(Font.FontFamily, SymbolSize > 0 ? SymbolSize : Font.Size))
                {
                    TextFormatFlags symbolFlags = TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter;
                    int width = TextRenderer.MeasureText(e.Graphics, Symbol, font, Size, symbolFlags).Width;
                    Rectangle symbolBounds = new Rectangle(ImagePosition == eImagePosition.Right ? Width - width : 0, 0, width, Height);
                    TextRenderer.DrawText(e.Graphics, Symbol, font, symbolBounds, SymbolColor.IsEmpty ? ForeColor : SymbolColor, symbolFlags);
                    textBounds.Width -= width;
                    if (ImagePosition != eImagePosition.Right)
                    {
                        textBounds.X += width;
                    }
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
    /// <summary>
    /// A DateTimePicker that takes any DateTime: one it cannot show (DateTime.MinValue is the empty value)
    /// leaves the field blank, and Value gives it back until a date is set or picked.
    /// </summary>
    public class DateTimeInput : DateTimePicker
    {
        private DateTime? unshownValue;
        private DateTimePickerFormat shownFormat;
        private string shownCustomFormat;

        public new DateTime Value
        {
            get { return unshownValue ?? base.Value; }
            set
            {
                if (value >= MinDate && value <= MaxDate)
                {
                    ShowValue();
                    base.Value = value;
                    return;
                }
                if (unshownValue == null)
                {
                    shownFormat = Format;
                    shownCustomFormat = CustomFormat;
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = " ";
                }
                unshownValue = value;
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            ShowValue();
            base.OnValueChanged(eventargs);
        }

        private void ShowValue()
        {
            if (unshownValue != null)
            {
                unshownValue = null;
                Format = shownFormat;
                CustomFormat = shownCustomFormat;
            }
        }
    }
}
