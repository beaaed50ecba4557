/*
 * Owns the sign-in data and its saver. Both are created lazily on the first Inst access and
 * registered with AppMgr. OnInit loads the file into the data or falls back to defaults, and Save
 * writes only after something has marked the data changed.
 */
using UnityEngine;

using StatisticsData;

public class AppSignInMgr
{
	/// <summary>
	/// 签到数据
	/// </summary>
    public AppSignInData data = null;

    AppSignInSaver saver = null;
    bool _isChanged = false;

    public static AppSignInMgr Inst 
    {
        get {
            if (null == _inst)
            {
                if (null == AppMgr.Inst)
                {
                    return null;
                }

                _inst = new AppSignInMgr();
                _inst.OnInit();

                AppMgr.Inst.signInMgr = _inst;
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
			// A missing or invalid file leaves defaults that are marked changed, so the next Save
			// writes a fresh, valid file.
			data.SetDefaultValue();
			SetChanged();
        }
    }

	public void OnInit ()
    {
        _isChanged = false;

        data = new AppSignInData();
        data.OnInit();

        saver = new AppSignInSaver();
        saver.OnInit();

        LoadData();
    }

    public void OnRelease ()
    {
        // There is no Save here, because AppSignInData.ChangeSignIn already saves on each change.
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
        // Cleared only after the write returns, so an exception in DoSaveFile leaves the flag set.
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

    static AppSignInMgr _inst = null;
}
