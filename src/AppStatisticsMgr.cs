/*
 * Owns the statistics data and its saver. Both are created lazily on the first Inst access and
 * registered with AppMgr. OnInit loads the file or falls back to defaults. AdsData and GameData
 * only set the changed flag, so Save or OnRelease is what writes them to disk.
 */
using UnityEngine;

using StatisticsData;

public class AppStatisticsMgr
{
	/// <summary>
	/// 各种统计信息数据
	/// </summary>
    public AppStatisticsData data = null;

    AppStatisticsSaver saver = null;
    bool _isChanged = false;

    public static AppStatisticsMgr Inst 
    {
        get {
            if (null == _inst)
            {
                if (null == AppMgr.Inst)
                {
                    return null;
                }

                _inst = new AppStatisticsMgr();
                _inst.OnInit();

                AppMgr.Inst.statMgr = _inst;
            }
            return _inst;
        }
    }

    public void SetChanged ()
    {
        _isChanged = true;
    }



    void LoadData()
    {
    	byte[] bin;
    	int startIdx;
        bool ret = saver.Read(out bin, out startIdx);
        if (ret)
        {
			data.DeSerialize(bin, startIdx);
        }
        else
        {
			// Defaults are flagged as changed, so the next Save replaces the missing or invalid
			// file.
			data.SetDefaultValue();
			SetChanged();
        }
    }

	public void OnInit ()
    {
        _isChanged = false;

        data = new AppStatisticsData();
        data.OnInit();

        saver = new AppStatisticsSaver();
        saver.OnInit();

        LoadData();
    }

    public void OnRelease ()
    {
        // Pending changes are flushed before release, because counter updates only set the changed
        // flag.
        Save();
        saver.OnRelease();
        data.OnRelease();

        _inst = null;
    }

    ///  有改动时存盘
    public void Save ()
    {
        if (!_isChanged)
            return;
        DoSaveFile();
        // Reset only after a successful write, so a thrown exception keeps the data marked
        // unsaved.
        _isChanged = false;
    }

    void DoSaveFile ()
    {
    	byte[] bin;
    	int startIdx;
    	saver.GetWriteBuff(out bin, out startIdx);
		data.Serialize(bin, startIdx);
		saver.Write();
    }

    static AppStatisticsMgr _inst = null;
}
