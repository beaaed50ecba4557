/*
 * Wraps one card-back config with its id and an ownership flag computed once at creation. Free
 * backs are owned, and other backs are owned when AppSettingData records a nonzero state for their
 * id.
 */
using UnityEngine;

public class CardBackNode
{
    public int id;
    public CardBackConfig.BackConfig config;
    public bool own;

    static bool IsOwn(CardBackConfig.BackConfig cfg)
    {
        if (cfg.sale == CardBackConfig.SaleType.Free)
        {
            return true;
        }

        byte state = AppSettingData.Inst.ReadBackState(cfg.id);
        if (state != 0)
        {
            return true;
        }

        return false;
    }

    public static CardBackNode Create(CardBackConfig.BackConfig cfg)
    {
        return new CardBackNode
        {
            id = cfg.id,
            config = cfg,
            own = IsOwn(cfg),
        };
    }

}
