/*
 * Combines the ad statistics with one game-statistics record per game mode, and serializes them as
 * a single block. The ad data comes first, then each mode's record in index order.
 */
using Klondike;



///  统计数据类
public class AppStatisticsData
{
	/// <summary>
	// 广告统计
	/// </summary>
    public StatisticsData.AdsData ads = null;

	/// <summary>
	// 游戏数据统计
	/// </summary>
    public StatisticsData.GameData[] games = null;

    public AppStatisticsData ()
    {
    }

    public static AppStatisticsData Inst {
        get {
            // Before OnInit runs, this goes through AppStatisticsMgr.Inst, whose lazy creation
            // calls OnInit and so sets _inst.
            return null==_inst ? AppStatisticsMgr.Inst.data : _inst;
        }
    }

    ///  初始化ob对象
    void InitData ()
    {
        ads = new StatisticsData.AdsData();
        int cnt = GameMode.cModeCount;
        // The array length comes from GameMode.cModeCount, and that count also fixes how many
        // blocks Serialize and DeSerialize process.
        games = new StatisticsData.GameData[cnt];

        for (int i = 0; i < cnt; i++)
            games[i] = new StatisticsData.GameData();
    }

	public void OnInit ()
    {
        InitData();
        _inst = this;
    }

    public void OnRelease ()
    {
        _inst = null;
    }

    ///  数组大小配置
    public static int GetBinSize()
    {
    	// 384 holds AdsData's 64 bytes plus four GameData blocks of 80 bytes each.
    	// AppStatisticsSaver sizes its buffer from this value.
    	return 384;
    }

    //  重置到默认状态
    public void SetDefaultValue()
    {
        ads.SetDefaultValue();
        for (int i = 0; i < games.Length; ++i)
            games[i].SetDefaultValue();
    }

    //  序列化存储到数组中
    public int Serialize (byte[] bin, int start)
    {
        int offset = start;
        offset = ads.Serialize(bin, offset);

        for (int i = 0; i < games.Length; ++i )
        {
            offset = games[i].Serialize(bin, offset);
        }

        return offset;
    }

    //  从数组中反序列化
    public int DeSerialize (byte[] bin, int start)
    {
        int offset = start;
        offset = ads.DeSerialize(bin, offset);

        for (int i = 0; i < games.Length; ++i )
        {
        	offset = games[i].DeSerialize(bin, offset);
        }

        return offset;
    }

    static AppStatisticsData _inst = null;
}
