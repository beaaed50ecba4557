/*
 * Flips a card by parenting it to a pooled holder set midway between start and end, then turning
 * that holder about its Y axis. The shared flop curve reshapes progress, and once the angle passes
 * a threshold the card's picture is switched. The finish hook sets the final angle, returns the
 * card to the game UI at its end position and logical layer, and gives the holder back to the
 * pool. If the picture was not switched yet, the hook switches it, so each run switches it once.
 */
using UnityEngine;

namespace Klondike{
public class AppearExeRotate : AppearExeBase
{
    private Vector3 startPos;
    private Vector3 endPos;
    private float dstAngle;
    private AnimationCurve curve;
    private bool isChange;
    private RotateMovingUI fatherUI;

    public AppearExeRotate(){}

    public void SetupRotate(PockerCardLogic card, Vector3 start, Vector3 end, float time, float angle)
    {
        OnBaseSetup(card, time);
        startPos = start;
        endPos = end;
        // Its sign picks the switching threshold in IsNeedChange, as well as the turning
        // direction.
        dstAngle = angle;
        curve = CurveConfigScript.Inst.flopCurve;
        isChange = false;
        fatherUI = null;

        OnSetupInit();
    }

    public void OnSetupInit()
    {}

    public override void OnStartRunning()
    {
        // If the pool has no free holder, this only logs; OnExecute and OnExeFinished then skip
        // the holder and still handle the picture.
        fatherUI = KlondikeGameUI.Inst.rotateMovingMgr.GetFreeUI();
        if(null == fatherUI)
        {
            Debug.LogError("AppearExeRotate error at OnStartRunning, fatherUI is null ");
            return;
        }
        // The holder starts at zero angle, so the card keeps its start position when reparented
        // under it.
        Vector3 p = (startPos + endPos)/2;
        fatherUI.transform.localPosition = p;
        fatherUI.transform.localEulerAngles = Vector3.zero;
        pocker.SetAppearPosition(startPos);
        // The card is drawn on the rotate layer while under the holder; the finish hook restores
        // its logical layer.
        pocker.cardUI.transform.SetParent(fatherUI.transform);
        pocker.SetAppearLayer(PockerLayerCfg.cRotatePockerLayer);
    }

    public override void OnExeFinished()
    {
        if(null != fatherUI)
        {
            // The holder is set to the exact target angle before the card leaves it, so a last
            // frame short of the target does not matter.
            fatherUI.transform.localEulerAngles = new Vector3(0, dstAngle, 0);
            pocker.cardUI.transform.SetParent(KlondikeGameUI.Inst.transform);
            pocker.SetLogicPosition(pocker.GetLogicPosition());
            pocker.SetAppearPosition(endPos);
            pocker.SetAppearLayer(pocker.GetLogicLayer());
            KlondikeGameUI.Inst.rotateMovingMgr.PutUI(fatherUI);
            fatherUI = null;
        }
        // A step ended early, or whose angle never reached the threshold, still switches the
        // picture here.
        if(!isChange)
        {
            ChangeToBack();
        }
        base.OnExeFinished();
    }

    public override void OnExecute(float rate)
    {
        // Example: dstAngle -180 and a curve value of 0.45 give a holder angle of -81.
        float newRate = curve.Evaluate(rate);
        float curAngle = dstAngle * newRate;
        if(null != fatherUI)
        {
            fatherUI.transform.localEulerAngles = new Vector3(0, curAngle, 0);
        }
        // After the switch, only the holder angle keeps changing.
        if(isChange)
        {
            return;
        }

        if(IsNeedChange(curAngle))
        {
            ChangeToBack();
            isChange = true;
        }
        
    }

    public virtual void ChangeToBack()
    {
        pocker.cardUI.SwitchPicture();
    }

    /// <summary>
    /// The threshold depends on the hand setting and the sign of dstAngle. Right-handed with
    /// dstAngle -180, an angle of -81 passes -78 and switches, but -72 does not; left-handed with
    /// dstAngle 180, the angle must reach 80.
    /// </summary>
    bool IsNeedChange(float angle)
    {
        bool useLeftHand = ZoneLayoutCtrl.Inst.useLeftHand;
        if(useLeftHand)
        {
            if(dstAngle > 0)
            {
                if(angle >= 80)
                {
                    return true;
                }
            }
            else
            {
                if(angle <= -100)
                {
                    return true;
                }
            }
        }
        else
        {
            if(dstAngle > 0)
            {
                if(angle >= 102)
                {
                    return true;
                }
            }
            else
            {
                if(angle <= -78)
                {
                    return true;
                }
            }
        }
        return false;
    }
}

}
