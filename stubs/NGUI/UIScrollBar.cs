// Stand-in for NGUI's UIScrollBar (no NGUI here): holds its position (value) and the visible share
// of the content (barSize).
public class UIScrollBar : UISlider
{
    public float barSize = 1f;
}
