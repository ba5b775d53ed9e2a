// Stand-in for NGUI's UISprite (no NGUI here): holds its atlas and sprite name, draws nothing.
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>Sizing to the sprite's pixels needs the atlas art, which is absent: size stays.</summary>
    public void MakePixelPerfect() { }
}
