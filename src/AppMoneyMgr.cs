/*
 * Lazily creates the single money manager, which builds AppMoneyData and AppMoneySaver, loads the
 * saved block or falls back to defaults, and keeps a dirty flag so Save writes only after a
 * change. OnRelease saves, releases both parts and drops the singleton.
 */
using UnityEngine;

public class AppMoneyMgr {
    private static AppMoneyMgr _inst = null;

    public AppMoneyData data;
    private AppMoneySaver saver;

    private bool _isChanged;
    public AppMoneyMgr() {
    }

    public static AppMoneyMgr Inst {
        get {
            if (_inst == null) {
                if (AppMgr.Inst == null) {
                    return null;
                }

                // Stored before OnInit runs, so any access to Inst during loading gets this same
                // instance instead of building another.
                _inst = new AppMoneyMgr();
                _inst.OnInit();

                AppMgr.Inst.moneyMgr = _inst;
            }
            return _inst;
        }
    }

    public void SetChanged() {
        _isChanged = true;
    }

    private void LoadData() {
        byte[] readBuff;
        int start;

        bool ret = saver.Read(out readBuff, out start);
        if (ret) {
            data.DeSerialize(readBuff, start);
            if (data.DoCheck()) {
                SetChanged();
            }
        }
        else {
            // With no readable save, the defaults are marked changed so the next Save creates the
            // file.
            data.SetDefaultValue();
            SetChanged();
        }
    }

    public void OnInit() {
        _isChanged = false;
        data = new AppMoneyData();
        data.OnInit();

        saver = new AppMoneySaver();
        saver.OnInit();

        LoadData();
    }

    public void OnRelease() {
        Save();

        saver.OnRelease();
        data.OnRelease();

        _inst = null;
    }

    public void Save() {
        if (!_isChanged) {
            return;
        }

        DoSaveFile();

        _isChanged = false;
    }

    private void DoSaveFile() {
        byte[] writeBuff;
        int start;

        saver.GetWriteBuff(out writeBuff, out start);

        data.Serialize(writeBuff, start);

        saver.Write();
    }
}
