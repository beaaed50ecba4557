/*
 * Holds the gift and money ad panels, which MainCityLogicMgr passes to MainAdsLogic.
 */
using UnityEngine;

public class MainAdsCtrlUI : MonoBehaviour
{
    public MainAdsGiftUI        adsGiftUI;
    public MainAdsMoneyUI       adsGoldUI;
}
