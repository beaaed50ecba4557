/*
 * The same start and stop tween control as the gift animation, used by the money ad button. Each
 * call rewinds all three tweens and resets both objects to unit scale, so a start replays from the
 * beginning.
 */
using UnityEngine;

public class MainMoneyAnimCtrlUI : MonoBehaviour {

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
