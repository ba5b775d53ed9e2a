// Stand-in for NGUI's UISlider (no NGUI here): a progress bar the user can drag; holds its value.
public class UISlider : UIProgressBar
{
}
