/*
 * Short-lived tip banner. Show sets the text and a 3-second timer. Update counts down while the
 * banner is active and hides it when time runs out, and the close button hides it early.
 */
using UnityEngine;

public class MainTipsUI : MonoBehaviour
{
    public UILabel tipsLabel;

    public GameObject closeBtn;

    private float time;
    private const float cSustainTime = 3.0f;

    private static MainTipsUI _inst = null;

    public static MainTipsUI Inst { get { return _inst; } }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(closeBtn).onClick = OnClickIt;
    }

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

    public void Show(string text)
    {
        tipsLabel.text = text;
        time = cSustainTime;
        this.gameObject.SetActive(true);
    }

    private void CloseUI()
    {
        this.gameObject.SetActive(false);
    }

    private void OnClickIt(GameObject obj)
    {
        CloseUI();
    }

    private void Update()
    {
        // time starts at 0, so if the banner is active before any Show, it hides on its first
        // Update.
        time -= Time.deltaTime;
        if (time < 0.0f)
        {
            CloseUI();
        }
    }
}
