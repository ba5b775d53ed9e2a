// Stand-in for NGUI's UIBasicSprite (no NGUI here): the common base of UISprite and UITexture.
public abstract class UIBasicSprite : UIWidget
{
    public float fillAmount = 1f;
}
