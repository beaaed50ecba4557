/*
 * Builds the fixed catalogue of card backs, each with an id, price, sale type, sprite name, atlas
 * index and star rating. The catalogue is kept both as a list in insertion order and as a map by
 * id. OnInit clears and refills both. FindConfig looks a back up by id, and GetStarString turns a
 * star count into a grade letter.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardBackConfig
{
    /// <summary>
    /// CardBackNode treats Free backs as always owned, while PlayerCardBackData sorts unowned Shop
    /// and Black backs into separate lists.
    /// </summary>
    public enum SaleType
    {
        Free,
        Shop,
        Black,
    }

    public class BackConfig
    {
        int _id;
        int _price;
        SaleType _sale;
        string _sprite;
        int _atlas;
        int _star;

        public int id { get => _id; }

        public int price { get => _price; }

        public SaleType sale { get => _sale; }

        public string sprite { get => _sprite; }

        public int atlas { get => _atlas; }
        
        public int star { get => _star; }

        public static BackConfig Create(int Id, int Price, SaleType Sale, string Name, int AtlasIdx, int Star)
        {
            return new BackConfig
            {
                _id = Id,
                _price = Price,
                _sale = Sale,
                _sprite = Name,
                _atlas = AtlasIdx,
                _star = Star,
            };
        }
    }

    Dictionary<int, BackConfig> map = new Dictionary<int, BackConfig>();
    public List<BackConfig> configs = new List<BackConfig>();

    /// <summary>
    /// Returns null for an id that was never added or that AddNode rejected.
    /// </summary>
    public BackConfig FindConfig(int id)
    {
        if (map.ContainsKey(id))
        {
            return map[id];
        }
        return null;
    }

    void AddNode(int Id, int Price, SaleType Sale, string Name, int AtlasIdx, int Star)
    {

        // Ids outside 0 to AppSettingData.cBackCount - 1 are logged and skipped, so they appear in
        // neither the map nor the list.
        if (Id < 0 || Id >= AppSettingData.cBackCount)
        {
            Debug.LogError("Card Back Config ID Error !!!! " + Id);
            return;
        }

        BackConfig config = BackConfig.Create(Id, Price, Sale, Name, AtlasIdx, Star);

        // A repeated id replaces the map entry but still appends to configs, so the list would
        // hold both entries.
        map[Id] = config;
        configs.Add(config);
    }

    void AddAllNode ()
    {
        AddNode(0, 0, SaleType.Free, "back00", 0, 2);
        AddNode(1, 0, SaleType.Free, "back01", 0, 2);
        AddNode(2, 0, SaleType.Free, "09", 1, 3);
        AddNode(3, 50, SaleType.Shop, "07", 1, 2);
        AddNode(4, 60, SaleType.Shop, "04", 1, 2);
        AddNode(5, 100, SaleType.Shop, "05", 1, 3);
        AddNode(6, 120, SaleType.Shop, "01", 1, 3);
        AddNode(7, 120, SaleType.Shop, "02", 1, 3);
        AddNode(8, 200, SaleType.Shop, "08", 1, 3);
        AddNode(9, 300, SaleType.Shop, "back03", 0, 3);
        AddNode(10, 300, SaleType.Shop, "back05", 0, 3);
        AddNode(11, 360, SaleType.Shop, "10", 1, 3);
        AddNode(12, 360, SaleType.Shop, "11", 1, 3);
        AddNode(13, 380, SaleType.Shop, "back06", 0, 3);
        AddNode(14, 380, SaleType.Shop, "13", 1, 3);
        AddNode(15, 480, SaleType.Shop, "14", 1, 4);
        AddNode(16, 480, SaleType.Shop, "back43", 0, 4);

        // These prices work out to 480, 480, 500 and 600, before the 1000 of id 44.
        AddNode(40, 360 + 120, SaleType.Black, "03", 1, 4);
        AddNode(41, 480, SaleType.Black, "06", 1, 4);
        AddNode(42, 360 + 120 + 20, SaleType.Black, "12", 1, 4);
        AddNode(43, 1000-400, SaleType.Black, "back40", 0, 4);

        AddNode(44, 1000, SaleType.Black, "back04", 0, 5);
    }

    public void OnInit()
    {
        map.Clear();
        configs.Clear();
        AddAllNode();
    }

    public void OnRelease()
    {
    }

    public static string GetStarString(int star)
    {
        // Stars 1 to 5 map to C, B, A, S and SS. Any other value, such as 0 or 6, falls back to C.
        string result = "C";
        if (star == 1)
        {
            result = "C";
        }
        else if (star == 2)
        {
            result = "B";
        }
        else if (star == 3)
        {
            result = "A";
        }
        else if (star == 4)
        {
            result = "S";
        }
        else if (star == 5)
        {
            result = "SS";
        }

        return result;
    }
}
