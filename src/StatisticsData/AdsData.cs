/*
 * Counts ad views by kind and stores them as a fixed 64-byte block inside the statistics data.
 * Each Add method increments one counter and flags AppStatisticsMgr as changed without saving. The
 * manager later writes the block through Serialize. DeSerialize and SetDefaultValue refill the
 * counters at load without setting the flag.
 */
using Klondike;

namespace StatisticsData
{
    //  广告数据统计
    public class AdsData
    {
        /// <summary>
        /// Five counters plus these eleven padding values make 16 values, which fill GetBinSize's
        /// 64 bytes at four bytes each. Adding a counter means taking one value from here to keep
        /// the size unchanged.
        /// </summary>
        const int cReserveCount = 11;

        uint _watchGift;
        uint _watchMoney;
        uint _watchForTicket_Kids;
        uint _watchForTicket_Leisure;
        uint _watchForTicket_Dialy;

        uint[] _reserves = new uint[cReserveCount];

        public uint watchGift {
            get {
                return _watchGift;
            }
        }

        public uint watchMoney {
            get {
                return _watchMoney;
            }
        }


        public uint watchForTicket_Kids {
            get {
                return _watchForTicket_Kids;
            }
        }


        public uint watchForTicket_Leisure {
            get {
                return _watchForTicket_Leisure;
            }
        }


        public uint watchForTicket_Dialy {
            get {
                return _watchForTicket_Dialy;
            }
        }

        /// <summary>
        /// 计算二进制数组大小
        /// </summary>
        /// <returns></returns>
        public static int GetBinSize()
        {
            return 64;
        }

        void OnChanged ()
        {
            // Inst builds the manager on first use and returns null when AppMgr.Inst is null, so
            // counting needs the app manager to exist.
            AppStatisticsMgr.Inst.SetChanged();
        }

        public void AddWatchGift()
        {
            ++_watchGift;
            OnChanged();
        }

        public void AddWatchMoney()
        {
            ++_watchMoney;
            OnChanged();
        }

        /// <summary>
        /// 统计各个场景广告机
        /// </summary>
        public void AddWatchForTicket_Kids()
        {
            ++_watchForTicket_Kids;
            OnChanged();
        }

        public void AddWatchForTicket_Leisure()
        {
            ++_watchForTicket_Leisure;
            OnChanged();
        }

        public void AddWatchForTicket_Dialy()
        {
            ++_watchForTicket_Dialy;
            OnChanged();
        }

        

        //  重置到默认状态
        public void SetDefaultValue ()
        {
            _watchGift = 0;
            _watchMoney = 0;
            _watchForTicket_Kids = 0;
            _watchForTicket_Leisure = 0;
            _watchForTicket_Dialy = 0;

            // The reserves are zeroed too, so the unused padding is written as zeros.
            for (int i = 0; i < cReserveCount; i++)
                _reserves[i] = 0;
        }

        //  序列化存储到数组中
        public int Serialize (byte[] bin, int start)
        {
            // The field order here is the on-disk layout and must match DeSerialize exactly. The
            // returned offset is where AppStatisticsData continues with the game records.
            int offset = start;
            offset = AppSaverNode.WriteByteByInt(bin, offset, _watchGift);
            offset = AppSaverNode.WriteByteByInt(bin, offset, _watchMoney);

            offset = AppSaverNode.WriteByteByInt(bin, offset, _watchForTicket_Kids);
            offset = AppSaverNode.WriteByteByInt(bin, offset, _watchForTicket_Leisure);
            offset = AppSaverNode.WriteByteByInt(bin, offset, _watchForTicket_Dialy);

            for (int i = 0; i < cReserveCount; i++)
                offset = AppSaverNode.WriteByteByInt(bin, offset, _reserves[i]);

            return offset;
        }

        //  从数组中反序列化
        public int DeSerialize (byte[] bin, int start)
        {
            // Reads straight into the fields. Reordering here without changing Serialize would
            // shift every later value, including the GameData blocks that follow.
            int offset = start;
            offset = AppSaverNode.ReadByteToInt(bin, offset, out _watchGift);
            offset = AppSaverNode.ReadByteToInt(bin, offset, out _watchMoney);

            offset = AppSaverNode.ReadByteToInt(bin, offset, out _watchForTicket_Kids);
            offset = AppSaverNode.ReadByteToInt(bin, offset, out _watchForTicket_Leisure);
            offset = AppSaverNode.ReadByteToInt(bin, offset, out _watchForTicket_Dialy);

            for (int i = 0; i < cReserveCount; i++)
                offset = AppSaverNode.ReadByteToInt(bin, offset, out _reserves[i]);
			return offset;
        }



    }
}
