/*
 * Owns the settings data and the saver that stores it, and writes the file only when something has
 * marked it dirty. The first access to Inst creates the manager, and OnInit builds the data and
 * saver, then either loads the saved block or applies defaults. Save serializes data into the
 * buffer the saver provides and then asks the saver to write.
 */
using UnityEngine;

using Klondike;


public class AppSettingMgr
{
    public AppSettingData data;
    public AppSettingSaver saver;

    private bool _isChanged;

    private static AppSettingMgr _inst = null;
    public static AppSettingMgr Inst
    {
        get
        {
            if (_inst == null)
            {
                // Until AppMgr exists, no manager is created and callers receive null.
                if (AppMgr.Inst == null)
                {
                    return null;
                }
                _inst = new AppSettingMgr();
                _inst.OnInit();

                AppMgr.Inst.settingMgr = _inst;
            }
            return _inst;
        }
    }


    public void SetChanged()
    {
        _isChanged = true;
    }
    

    private void LoadData()
    {
        byte[] bin;
        int start;
        bool has = saver.Read(out bin, out start);
        if (has)
        {
            data.DeSerialize(bin, start);
        }
        else
        {
            data.SetDefaultValue();
            // Defaults are marked changed so that the next Save creates a file holding them.
            SetChanged();
        }
    }

    public void OnInit()
    {
        _isChanged = false;

        data = new AppSettingData();
        // Registers the data instance before LoadData fills it, so AppSettingData.Inst is already
        // valid while loading.
        data.OnInit();

        saver = new AppSettingSaver();
        saver.OnInit();

        LoadData();
    }

    public void OnRelease()
    {
        saver.OnRelease();

        data.OnRelease();

        _inst = null;
    }

    public void Save()
    {
        if (!_isChanged)
        {
            return;
        }

        DoSaveFile();
        // The dirty flag is cleared only after the write call returns.
        _isChanged = false;
    }

    private void DoSaveFile()
    {
        byte[] bin;
        int start;
        saver.GetWriteBuff(out bin, out start);

        // Writes GetBinSize bytes at the offset the saver chose.
        data.Serialize(bin, start);

        saver.Write();
    }
}
