/*
 * Creates the ads logic and the sign-in logic for the main city screen, passes each one its panel
 * from MainCityUI, forwards frame time to both, and releases them in reverse order.
 */
using UnityEngine;

public class MainCityLogicMgr
{
    private MainAdsLogic        adsLogic;
    private SignInLogicMgr      signInLogic;

    public void OnInit(MainCityUI ui)
    {
        adsLogic = new MainAdsLogic();
        adsLogic.OnInit(ui.adsCtrlUI);

        signInLogic = new SignInLogicMgr();
        signInLogic.OnInit(ui.signInUI);
    }

    public void OnRelease()
    {
        signInLogic.OnRelease();
        adsLogic.OnRelease();
    }

    public void OnUpdate(float dt)
    {
        adsLogic.OnUpdate(dt);
        signInLogic.OnUpdate(dt);
    }
}
