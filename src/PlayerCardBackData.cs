/*
 * Sorts the card-back catalogue into owned, shop and black-market lists, using the ownership
 * recorded when each node was created. It moves a node into the owned list when that node becomes
 * owned. OnInit builds the catalogue, and OnResetNodes rebuilds the nodes from the current saved
 * states.
 */
using System.Collections.Generic;

public class PlayerCardBackData
{
    public CardBackConfig config;
    public List<CardBackNode> owns = new List<CardBackNode>();
    public List<CardBackNode> shops = new List<CardBackNode>();
    public List<CardBackNode> blacks = new List<CardBackNode>();

    void MoveNode(List<CardBackNode> from, List<CardBackNode> to, CardBackNode node)
    {
        from.Remove(node);
        to.Add(node);
    }

    public bool MoveCardBackNodeToOwns(CardBackNode node)
    {
        if (owns.Contains(node))
        {
            return false;
        }

        node.own = true;

        // A node found in neither list is still marked owned and the method returns true, though
        // no list gains it. Ownership is not written to AppSettingData here, so OnResetNodes
        // rebuilds from whatever AppSettingData records.
        if (shops.Contains(node))
        {
            MoveNode(shops, owns, node);
        }
        else if(blacks.Contains(node))
        {
            MoveNode(blacks, owns, node);
        }

        return true;
    }

    public void OnInit()
    {
        config = new CardBackConfig();
        config.OnInit();

        InitNodes();
    }

    public void OnRelease()
    {
        config.OnRelease();
    }

    public void OnResetNodes()
    {
        InitNodes();
    }

    void InitNodes()
    {
        owns.Clear();
        shops.Clear();
        blacks.Clear();

        for (int i = 0; i < config.configs.Count; i++)
        {
            CardBackNode node = CardBackNode.Create(config.configs[i]);
            AddNode(node);
        }
    }

    void AddNode(CardBackNode node)
    {
        if (node.own)
        {
            owns.Add(node);
        }
        else if (node.config.sale == CardBackConfig.SaleType.Shop)
        {
            shops.Add(node);
        }
        else if (node.config.sale == CardBackConfig.SaleType.Black)
        {
            blacks.Add(node);
        }
    }
}
