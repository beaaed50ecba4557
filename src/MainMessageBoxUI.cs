/*
 * Two-button confirmation dialog that keeps a single callback. Show sets the text, stores the
 * callback and activates the dialog. Confirm reports Ok, while cancel and the close button both
 * report Cancle; the callback is invoked before the dialog hides.
 */
using UnityEngine;


public class MainMessageBoxUI : MonoBehaviour
{
    public enum ReturnFlag
    {
        Ok,
        Cancle,
    }

    public delegate void OnMessageCallback (ReturnFlag flag);

    public GameObject btnConfirm;
    public GameObject btnCancle;
    public GameObject btnClose;
    public UILabel textLabel;

    private OnMessageCallback callback;

    private void Start()
    {
        UIEventListener.Get(btnConfirm).onClick = OnClickConfirm;
        UIEventListener.Get(btnCancle).onClick = OnClickCancle;
        // Closing the dialog counts as cancelling.
        UIEventListener.Get(btnClose).onClick = OnClickCancle;
    }

    private static MainMessageBoxUI _inst = null;
    public static MainMessageBoxUI Inst { get { return _inst; } }

    public void OnInitUI()
    {
        _inst = this;
    }

    public void OnReleaseUI()
    {
        _inst = null;
    }

    void Awake()
    {
    }

    void OnDestroy()
    {
        OnReleaseUI();
    }


    public void Show(string text, OnMessageCallback func)
    {
        textLabel.text = text;
        // A new Show replaces any pending callback, so the earlier caller is never told how its
        // dialog ended.
        callback = func;
        this.gameObject.SetActive(true);
    }

    private void CloseUI()
    {
        this.gameObject.SetActive(false);
    }

    private void OnClickConfirm(GameObject obj)
    {
        if (callback != null)
        {
            callback.Invoke(ReturnFlag.Ok);
        }
        CloseUI();
    }

    private void OnClickCancle(GameObject obj)
    {
        if (callback != null)
        {
            callback.Invoke(ReturnFlag.Cancle);
        }
        CloseUI();
    }



}
