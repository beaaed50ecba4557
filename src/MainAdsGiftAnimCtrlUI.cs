/*
 * Starts and stops the ad gift's icon and badge tweens. Both paths rewind every tween and set both
 * objects back to unit scale, so a start always plays from the beginning and a stop leaves the
 * icons at rest.
 */
using UnityEngine;

public class MainAdsGiftAnimCtrlUI : MonoBehaviour {

    public GameObject iconObj;
    public GameObject adsObj;

    public TweenPosition iconTweenPos;
    public TweenScale iconTweenScale;
    public TweenScale adsTweenScale;

    void ResetFx() {
        iconTweenPos.ResetToBeginning();
        iconTweenScale.ResetToBeginning();
        adsTweenScale.ResetToBeginning();
        iconObj.transform.localScale = Vector3.one;
        adsObj.transform.localScale = Vector3.one;
    }

    public void DoStopAnim() {
        iconTweenPos.enabled = false;
        iconTweenScale.enabled = false;
        adsTweenScale.enabled = false;
        ResetFx();
    }

    public void DoStartAnim() {
        ResetFx();
        iconTweenPos.enabled = true;
        iconTweenScale.enabled = true;
        adsTweenScale.enabled = true;
    }
}
