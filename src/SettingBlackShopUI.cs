/*
 * Runs the hidden shop overlay that the door opens. ShowBack or ShowFace records which page is
 * showing, swaps the sub-pages and then picks a greeting. The first greeting is used unless the
 * back page has no offers left or the face page is showing. A purchase sets another line of text,
 * and closing resets the state to Idle.
 */
using UnityEngine;
using Klondike;

public class SettingBlackShopUI : MonoBehaviour
{
    enum BlackShopState
    {
        Idle,
        Back,
        Face,
    }
    private BlackShopState state = BlackShopState.Idle;
    public BlackShopSaleBackUI saleBackUI;
    public BlackShopSaleFaceUI saleFaceUI;
    public GameObject btnClose;
    public GameObject btnDoor;
    private void Start()
    {
        UIEventListener.Get(btnClose).onClick = OnClickExit;
        UIEventListener.Get(btnDoor).onClick = OnClickExit;
    }
    private void CloseUI()
    {
        state = BlackShopState.Idle;
        gameObject.SetActive(false);   
    }
    private void ShowUI()
    {
        // The greeting is chosen before activation, so ShowBack and ShowFace must set the state
        // first.
        FlashUI();   
        gameObject.SetActive(true);
    }
    public void OnAfterBuy()
    {
        sayTextLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10105);
    }

    public UILabel sayTextLabel;
    /// <summary>
    /// For example, state Back with no offers left gives statement 10104, and state Back with one
    /// offer gives 10092.
    /// </summary>
    private void FlashUI()
    {
        bool showFirst = true;
        if (state == BlackShopState.Back)
        {
            if (saleBackUI.nodes.Count == 0)
            {
                showFirst = false;
            }
        }
        else if (state == BlackShopState.Face)
        {
            showFirst = false;
        }
        if (showFirst)
        {
            sayTextLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10092);
        }
        else
        {
            sayTextLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10104);
        }
    }
    public void ShowBack()
    {
        state = BlackShopState.Back;
        // The back page builds its offers here, before FlashUI reads nodes.Count.
        saleBackUI.Show();
        saleFaceUI.Hide();
        ShowUI();
    }
    public void ShowFace()
    {
        state = BlackShopState.Face;
        saleBackUI.Hide();
        saleFaceUI.Show();
        ShowUI();
    }

    private void OnClickExit(GameObject obj)
    {
        CloseUI();
        KlondikeAudioMgr.Inst.PlayClick();
    }
    
    
}
