/*
 * Drives one tab header. A click on its widget is passed to the owning EuiTabControl. SetTabActive
 * switches the background sprite between the two layouts measured by EuiTabCtrlTitleLocation,
 * applies the owner's colours, and shows or hides the linked page. OnInitUI has to run before
 * SetTabActive, because it finds the page component and records the layout.
 */
using UnityEngine;

public class EuiTabCtrlTitle : MonoBehaviour
{
  public EuiTabControl father;
  public UIWidget tabTitleWidget;
  public UISprite bgSprite;
  public GameObject tabPage;
  public UILabel titleTextLabel;

  private EuiTabCtrlPageInterface pageInterface;

  private EuiTabCtrlTitleLocation location = new EuiTabCtrlTitleLocation();

  public void OnInitUI()
  {
    pageInterface = tabPage.GetComponent<EuiTabCtrlPageInterface>();
    location.InitLocation(tabTitleWidget);
  }
	// Use this for initialization
	void Start ()
	{
	  UIEventListener.Get(tabTitleWidget.gameObject).onClick =  OnClickTitle;
    OnInitUI();
	}

  void OnClickTitle(GameObject obj)
  {
    father.OnClickTabTitle(this);
    KlondikeAudioMgr.Inst.PlayClick();
  }
  public void SetTabActive(bool active)
  {
    if (active)
    {
      bgSprite.transform.localPosition = location.ActivePos;
      // The sizes are stored as floats and are cut down to whole pixels here.
      bgSprite.width =(int) location.ActiveWidth;
      bgSprite.height = (int)location.ActiveHeight;
      bgSprite.color = father.activeColor;
      titleTextLabel.color = father.activeTextColor;
    }
    else
    {
      bgSprite.transform.localPosition = location.NoActivePos;
      bgSprite.width = (int)location.NoActiveWidth;
      bgSprite.height = (int)location.NoActiveHeight;
      bgSprite.color = father.deActiveColor;
      titleTextLabel.color = father.deActiveTextColor;
    }

    pageInterface.SetPageActive(active);
    
  }
}
