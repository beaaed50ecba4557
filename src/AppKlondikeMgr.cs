/*
 * Holds the Klondike global variables and mode manager behind a lazily created singleton. Inst
 * builds and initializes it on first access, returning null while AppMgr.Inst is null, and
 * registers it on AppMgr. OnRelease clears the static so the next access builds a fresh instance.
 */
using Klondike;

// ============================================================
// 文件名：AppKlondikeMgr.cs
// 功能描述：Klondike管理
// ============================================================
public class AppKlondikeMgr
{
    static private AppKlondikeMgr _inst = null;
    static public AppKlondikeMgr Inst
    {
        get
        {
            if (_inst == null)
            {
                if (AppMgr.Inst == null)
                    return null;

                _inst = new AppKlondikeMgr();
                // Runs before registration, so both members exist once AppMgr holds the instance.
                _inst.OnInit();

                AppMgr.Inst.klondikeMgr = _inst;
            }

            return _inst;
        }
    }

    public KlondikeGlobalVar globalVar;
    public AppKlondikeModeMgr modeMgr;

    public void OnInit()
    {
        globalVar = new KlondikeGlobalVar();
        globalVar.OnInit();

        modeMgr = new AppKlondikeModeMgr();
        modeMgr.OnInit();
    }

    public void OnRelease()
    {
        _inst = null;

        modeMgr.OnRelease();
        globalVar.OnRelease();
    }
}
