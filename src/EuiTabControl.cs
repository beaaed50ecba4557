using Klondike;
using UnityEngine;

public class EuiTabControl : MonoBehaviour
{
  public EuiTabCtrlTitle[] titleNodes;
  public SettingDoorUI doorUI;

  public Color activeColor;
  public Color deActiveColor;

  public Color activeTextColor;
  public Color deActiveTextColor;

  private bool first;
  private int lastIdx = -1;
	// Use this for initialization
	void Start ()
	{
	  first = false;
	}

  private void OnFirst()
  {
    for (int loopi = 0; loopi < titleNodes.Length; ++loopi)
    {
      titleNodes[loopi].OnInitUI();
    }

    SetTitleActive(titleNodes[0]);
  }
	// Update is called once per frame
	void Update () 
  {
    // Deferred to the first Update so every title's Start has run; OnFirst needs a non-empty
    // titleNodes.
    if (!first)
    {
      first = true;
      OnFirst();
    }
	}

  public void OnShow()
  {
    // Nothing to restore before any tab has been selected.
    if (lastIdx == -1)
      return;

    SetTitleActive(titleNodes[lastIdx]);
  }
  public void OnClickTabTitle(EuiTabCtrlTitle title)
  {
    SetTitleActive(title);
  }

  void SetTitleActive(EuiTabCtrlTitle title)
  {
    for (int loopi = 0; loopi < titleNodes.Length; ++loopi)
    {
      // A title not in titleNodes deactivates every tab and leaves lastIdx unchanged.
      if (title == titleNodes[loopi])
      {
        titleNodes[loopi].SetTabActive(true);
        doorUI.OnPageActive(loopi);
        lastIdx = loopi;
      }
      else
      {
        titleNodes[loopi].SetTabActive(false);
      }   
    }
  }
}
