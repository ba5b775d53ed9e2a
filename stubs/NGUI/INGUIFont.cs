// Stand-in for NGUI's INGUIFont (no NGUI here): what a font is, as a type.
public interface INGUIFont
{
}
