/*
 * Holds top-right and bottom-left anchor objects plus the top and bottom status bar heights used
 * for layout.
 */
using UnityEngine;


public class CommLayoutUI : MonoBehaviour
{
    public GameObject anchorTopRightPoint;
    public GameObject anchorBottomLeftPoint;

    //顶部状态栏高度
    public float topBarHeight;
    //底部状态栏高度
    public float bottomBarHeight;
}
