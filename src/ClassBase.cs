/*
 * Base class for scene scripts that routes BGM loading and fades to the cGameMgr singleton.
 * LoadStartBGM subscribes LoadEndBGM to LoadBGMComp before asking for the load, and the base
 * LoadEndBGM unsubscribes, so an override must do the same, as MenuScene's does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassBase : MonoBehaviour {
    public void LoadStartBGM(string file_name) {
        SingletonMonoBehaviour<cGameMgr>.Instance.LoadBGMComp += LoadEndBGM;
        SingletonMonoBehaviour<cGameMgr>.Instance.LoadStartBGM(file_name);
    }
    public virtual void LoadEndBGM(string bgm_name, BGM bgm) {
        SingletonMonoBehaviour<cGameMgr>.Instance.LoadBGMComp -= LoadEndBGM;
    }
    /// <summary>
    /// With is_coroutine the manager call is made one frame later, after yield return null.
    /// </summary>
    public void FadeIn(float t,bool is_coroutine = false ) {
        if (is_coroutine) {
            StartCoroutine(_FadeIn(t));
        } else {
            SingletonMonoBehaviour<cGameMgr>.Instance.FadeIn(t );
        }
    }
    public void FadeOut(float t, bool is_coroutine = false) {
        if (is_coroutine) {
            StartCoroutine(_FadeOut(t));
        } else {
            SingletonMonoBehaviour<cGameMgr>.Instance.FadeOut(t);
        }
    }
    IEnumerator _FadeIn(float t) {
        yield return null;
        SingletonMonoBehaviour<cGameMgr>.Instance.FadeIn(t);
    }
    IEnumerator _FadeOut(float t) {
        yield return null;
        SingletonMonoBehaviour<cGameMgr>.Instance.FadeOut(t);
    }
}
