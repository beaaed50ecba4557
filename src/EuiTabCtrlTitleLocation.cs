/*
 * Works out the active and inactive layouts for a tab background from the widget's size. For
 * example, a widget 90 high stays at the origin when inactive; when active it is 90*4/3 = 120,
 * plus 2*2 = 124 high, and is raised by 120/8 = 15.
 */
using UnityEngine;

public class EuiTabCtrlTitleLocation
{
  public Vector3 ActivePos;
  public Vector3 NoActivePos;

  public float ActiveWidth;
  public float ActiveHeight;
  public float NoActiveWidth;
  public float NoActiveHeight;

  public void InitLocation(UIWidget ui)
  {
    NoActivePos = Vector3.zero;
    NoActiveWidth = ui.width;
    NoActiveHeight = ui.height;

    ActiveWidth = NoActiveWidth;
    ActiveHeight = NoActiveHeight * 4.0f/3.0f;

    const float offsetY = 2;
    float posDt = ActiveHeight / 8;

    ActivePos = NoActivePos;
    ActivePos.y += posDt;
    ActiveHeight += offsetY * 2;
  }
}
