using UnityEngine;
using System.Collections;

/// <summary>
/// Marks a role spawned by the opening cut-scene (StartMoviePlay): it places the role at the start
/// position its RoleItem gives and puts the role's body effect on it, if it has one.
/// </summary>
public class MovieItem : MonoBehaviour
{
    /// <summary>
    /// Places the role; bmain says the role stands in for the main player (it needs nothing extra
    /// here).
    /// </summary>
    public void InitInfo(RoleItem info, bool bmain)
    {
        transform.localPosition = new Vector3(info.StartPosX, 0f, info.StartPosY);
        if (!string.IsNullOrEmpty(info.BodyEffectName))
        {
            StartCoroutine(LoadBodyEffect(info.BodyEffectName));
        }
    }

    IEnumerator LoadBodyEffect(string effectName)
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(effectName, AssetType.Effect));
        Object res = UnitySingleton<AssetManager>.Instance.GetResource(effectName, AssetType.Effect);
        if (res != null)
        {
            GameObject effect = (GameObject)GameObject.Instantiate(res);
            effect.transform.parent = transform;
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
        }
    }
}
