// Stand-in for NGUI's INGUIAtlas (no NGUI here): what an atlas is, as a type.
public interface INGUIAtlas
{
}
