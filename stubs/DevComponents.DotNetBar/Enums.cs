// Stand-in for the DotNetBar component library (not served by any package registry):
// the enums that src/ names, with those values only.
namespace DevComponents.DotNetBar
{
    public enum eStyle { Office2016, Metro }

    public enum eSymbolSet { Material, Awesome }

    public enum eDotNetBarStyle { StyleManagerControlled }

    public enum eColorSchemePart { None, PanelBorder, PanelText }

    public enum eBorderType { None, SingleLine }

    public enum eBorderSide { None, All }

    public enum eCornerType { Square }

    public enum eButtonColor { OrangeWithBackground }

    public enum eImagePosition { Left, Right }
}
