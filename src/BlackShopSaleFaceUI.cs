/*
 * Shows or hides the face-card page of the hidden shop when the shop switches pages.
 */
using UnityEngine;
using Klondike;

public class BlackShopSaleFaceUI : MonoBehaviour
{
    public SettingBlackShopUI blackShopUI;

    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
