using UnityEngine;
using System.Collections;

/// <summary>
/// Boss intro movie of a map (bossmovieconfig), played on the main player's object when a map is
/// entered: the birth effect, then the action effect, with the camera in movie mode and the skip
/// button shown. StopBossMoive ends it early (the "Btn_SkipBossMovie" button).
/// </summary>
public class BossMoive : MonoBehaviour
{
    bool bPlaying = false;

    /// <summary>
    /// Plays the movie of the current map; maps without one play nothing.
    /// </summary>
    public void PlayMove()
    {
        BossMoveInfo info = UnitySingleton<DataManager>.Instance.GetBossMovieInfo((int)UnitySingleton<SceneManager>.Instance.CurMapID);
        if (info == null)
            return;
        StopAllCoroutines();
        StartCoroutine(PlayMovie(info));
    }

    IEnumerator PlayMovie(BossMoveInfo info)
    {
        bPlaying = true;
        Player player = GetComponent<Player>();
        CameraController cc = GetComponent<CameraController>();
        if (cc != null)
        {
            cc.bBossMovie = info.CameraBMove;
        }
        UnitySingleton<UIManager>.Instance.CreatSkipBtn();
        UnitySingleton<UIManager>.Instance.ShowEndMovieButton(true);

        if (player != null && info.BirthEffect > 0)
        {
            UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(info.BirthEffect, player, 0, info.BirthEffectLastTime, false, 0);
        }
        yield return new WaitForSeconds(info.EffectDelayTime);
        if (player != null && info.ActEffectID > 0)
        {
            UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(info.ActEffectID, player, 0, info.ActEffectLastTime, false, 0);
        }
        yield return new WaitForSeconds(Mathf.Max(info.BirthEffectLastTime - info.EffectDelayTime, info.ActEffectLastTime));
        StopBossMoive();
    }

    /// <summary>
    /// Ends the movie: the camera follows the player again and the skip button goes away.
    /// </summary>
    public void StopBossMoive()
    {
        StopAllCoroutines();
        if (!bPlaying)
            return;
        bPlaying = false;
        CameraController cc = GetComponent<CameraController>();
        if (cc != null)
        {
            cc.bBossMovie = false;
        }
        UnitySingleton<UIManager>.Instance.ShowEndMovieButton(false);
    }
}
