/*
 * Runs a group of tab titles. On the first Update it initialises every title and activates the
 * first one; after that, a title click or OnShow picks the active tab. SetTitleActive turns the
 * matching title on and every other title off. It also passes the new page's index to doorUI and
 * stores that index in lastIdx.
 */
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
    for (int i = 0; i < titleNodes.Length; ++i)
    {
      titleNodes[i].OnInitUI();
    }

    SetTitleActive(titleNodes[0]);
  }
	// Update is called once per frame
	void Update () 
  {
    if (!first)
    {
      first = true;
      OnFirst();
    }
	}

  public void OnShow()
  {
    // lastIdx stays -1 until some title has been activated, so OnShow does nothing before the
    // first Update.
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
    for (int i = 0; i < titleNodes.Length; ++i)
    {
      // A title that is not in titleNodes matches nothing, so every tab is turned off and lastIdx
      // keeps its old value.
      if (title == titleNodes[i])
      {
        titleNodes[i].SetTabActive(true);
        doorUI.OnPageActive(i);
        lastIdx = i;
      }
      else
      {
        titleNodes[i].SetTabActive(false);
      }   
    }
  }
}
