/// <summary>
/// Lazily created holder for the player's card-back data. The first Inst access builds it, runs
/// OnInit and registers it with AppMgr, but returns null while AppMgr.Inst is null. OnRelease
/// clears the instance, so the next access rebuilds it.
/// </summary>
public class PlayerData
{
    public PlayerCardBackData backCard = new PlayerCardBackData();

    public static PlayerData Inst {
        get {
            if (null == _inst)
            {
                if (null == AppMgr.Inst)
                {
                    return null;
                }

                _inst = new PlayerData();
                _inst.OnInit();

                AppMgr.Inst.playerData = _inst;
            }
            return _inst;
        }
    }

    public void OnInit()
    {
        backCard.OnInit();
    }

    public void OnRelease()
    {
        _inst = null;
        backCard.OnRelease();
    }

    static PlayerData _inst = null;
}
