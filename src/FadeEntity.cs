/*
 * Keeps a screen fade alpha in FadeAlpha and mirrors it to FadeSprite; the owner must call
 * FadeUpdate with a frame delta, and the sprite is hidden whenever alpha is zero or below.
 */
using UnityEngine;

public class FadeEntity : ClassBase {
    public UI2DSprite FadeSprite;

    public cInter FadeAlpha = new cInter();
    public bool IsFade() {
        return (FadeAlpha.Get() > 0);
    }
    public bool IsFadeStop() {
        return FadeAlpha.IsStop();
    }
    public void Init() {
        FadeAlpha.Set(cInter.eInter.eFlat, 1f, 1f, 0.0f);
    }
    public void FadeUpdate( float t ) {
        if (!FadeAlpha.IsStop()) {
            FadeAlpha.UpDate(t);
            UpdateFadeAlpha();
        }
    }
    public void UpdateFadeAlpha() {
        FadeSprite.alpha = FadeAlpha.Get();
        FadeSprite.gameObject.SetActive(FadeAlpha.Get() > 0.0f );
    }
}
