// Stand-in for NGUI's UITexture (no NGUI here): holds its texture and material, draws nothing.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    Material mMaterial;

    public Material material
    {
        get { if (mMaterial == null) mMaterial = new Material(Shader.Find("Unlit/Transparent Colored")); return mMaterial; }
        set { mMaterial = value; }
    }

    /// <summary>Takes the texture's size, as NGUI does.</summary>
    public void MakePixelPerfect()
    {
        if (mainTexture == null) return;
        width = mainTexture.width;
        height = mainTexture.height;
    }
}
