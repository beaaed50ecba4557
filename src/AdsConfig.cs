/// <summary>
/// Pairs each ad purpose with the ad type it shows and a cooldown built from multiples of 60*60
/// (for example 60*60*8 = 28800); sign-in has no cooldown.
/// </summary>
public class AdsConfig
{
    public const AdsMgr.AdsType cNoEnoughCallAdsType = AdsMgr.AdsType.Rewarded;
    public const int cNoEnoughCallCDTime = 60 * 60;

    public const AdsMgr.AdsType cMoneyAdsType = AdsMgr.AdsType.Rewarded;
    public const int cMoneyCDTime = 60 * 60 * 8;

    public const AdsMgr.AdsType cGiftBoxAdsType = AdsMgr.AdsType.Rewarded;
    public const int cGiftCDTime = 60 * 60 * 2;

    public const AdsMgr.AdsType cSignInAdsType = AdsMgr.AdsType.Rewarded;
}
