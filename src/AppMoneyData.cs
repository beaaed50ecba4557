/*
 * Holds the player's money and call balances plus four ad timestamps, and converts them to and
 * from a fixed 252-byte big-endian block using AppSaverNode's word helpers. AppMoneyMgr creates
 * the instance and calls OnInit to register it. It then fills the instance with DeSerialize or
 * SetDefaultValue and calls Serialize when saving. Every mutator reports back through OnChanged so
 * the manager knows a save is due, and the money and call mutators also raise their change event.
 * After loading, the manager runs DoCheck to pull back any ad timestamp that lies ahead of the
 * current time.
 */
using System;

using Klondike;

public class AppMoneyData {
    /// <summary>
    /// Count of reserve words stored after the six named fields; Serialize and DeSerialize both
    /// carry them, and SetDefaultValue zeroes them.
    /// </summary>
    private const int cReserveCount = 57;
    private static AppMoneyData _inst = null;

    private UInt32 _money;
    private UInt32 _call;
    private UInt32 _adsGiftTime;
    private UInt32 _adsMoneyTime;
    private UInt32 _adsMerchantTime;
    private UInt32 _adsNoEnoughCallTime;
    private UInt32[] _reserves = new UInt32[cReserveCount];

    public UInt32 money {
        get { return _money; }
    }

    public UInt32 call {
        get { return _call; }
    }

    public UInt32 adsGiftTime {
        get { return _adsGiftTime; }
    }

    public UInt32 adsMoneyTime {
        get { return _adsMoneyTime; }
    }

    public UInt32 adsMerchantTime {
        get { return _adsMerchantTime; }
    }

    public UInt32 adsNoEnoughCallTime {
        get { return _adsNoEnoughCallTime; }
    }

    /// <summary>
    /// When no instance has registered, this falls back to the manager's data. Getting
    /// AppMoneyMgr.Inst builds the manager, whose OnInit creates a data instance and registers it.
    /// </summary>
    public static AppMoneyData Inst {
        get {
            if (_inst == null) {
                return AppMoneyMgr.Inst.data;
            }
            return _inst;
        }
    }

    /// <summary>
    /// One 4-byte word per field: six named fields plus 57 reserves gives (57 + 6) * 4 = 252 bytes,
    /// matching what Serialize writes.
    /// </summary>
    public static int GetBinSize() {
        return (cReserveCount + 6) * 4;
    }

    /// <summary>
    /// Writes the fields in a fixed order and returns the offset just past them; DeSerialize must
    /// read in the same order, and bin needs GetBinSize bytes free from start.
    /// </summary>
    public int Serialize(byte[] bin, int start) {
        int offset = start;

        offset = AppSaverNode.WriteByteByInt(bin, offset, _money);
        offset = AppSaverNode.WriteByteByInt(bin, offset, _call);
        offset = AppSaverNode.WriteByteByInt(bin, offset, _adsGiftTime);
        offset = AppSaverNode.WriteByteByInt(bin, offset, _adsMoneyTime);
        offset = AppSaverNode.WriteByteByInt(bin, offset, _adsMerchantTime);
        offset = AppSaverNode.WriteByteByInt(bin, offset, 
            _adsNoEnoughCallTime);

        for (int i = 0; i < cReserveCount; i++) {
            offset = AppSaverNode.WriteByteByInt(bin, offset, _reserves[i]);
        }

        return offset;
    }

    public int DeSerialize(byte[] bin, int start) {
        int offset = start;

        offset = AppSaverNode.ReadByteToInt(bin, offset, out _money);
        offset = AppSaverNode.ReadByteToInt(bin, offset, out _call);
        offset = AppSaverNode.ReadByteToInt(bin, offset, out _adsGiftTime);
        offset = AppSaverNode.ReadByteToInt(bin, offset, out _adsMoneyTime);
        offset = AppSaverNode.ReadByteToInt(bin, offset, out _adsMerchantTime);
        offset = AppSaverNode.ReadByteToInt(bin, offset, 
            out _adsNoEnoughCallTime);

        for (int i = 0; i < cReserveCount; i++) {
            offset = AppSaverNode.ReadByteToInt(bin, offset, out _reserves[i]);
        }

        return offset;
    }

    private void OnChanged() {
        AppMoneyMgr.Inst.SetChanged();
    }

    /// <summary>
    /// Clamps any ad timestamp later than the current time down to it; for example, a stored 1000
    /// with a current time of 900 becomes 900. Returns true if any field moved, so the caller can
    /// mark the data for saving.
    /// </summary>
    public bool DoCheck() {
        UInt32 curTime = AppTimeMgr.Inst.GetCurrentTimeStamp();

        bool hasChanged = false;

        if (_adsGiftTime > curTime) {
            _adsGiftTime = curTime;
            hasChanged = true;
        }

        if (_adsMoneyTime > curTime) {
            _adsMoneyTime = curTime;
            hasChanged = true;
        }

        if (_adsMerchantTime > curTime) {
            _adsMerchantTime = curTime;
            hasChanged = true;
        }

        if (_adsNoEnoughCallTime > curTime) {
            _adsNoEnoughCallTime = curTime;
            hasChanged = true;
        }

        return hasChanged;
    }

    public void SetDefaultValue() {
        _money = 24;
        _call = 5;
        _adsGiftTime = 0;
        _adsMoneyTime = 0;
        _adsMerchantTime = 0;
        _adsNoEnoughCallTime = 0;

        for (int i = 0; i < cReserveCount; i++) {
            _reserves[i] = 0;
        }
    }

    public void OnInit() {
        _inst = this;
    }

    public void OnRelease() {
        _inst = null;
    }

    /// <summary>
    /// The ad-time setters only mark the data dirty; unlike the balance mutators, they raise no
    /// event.
    /// </summary>
    public void ChangeAdsNoEnoughTime(UInt32 time) {
        _adsNoEnoughCallTime = time;
        OnChanged();
    }

    public void ChangeAdsGiftTime(UInt32 time) {
        _adsGiftTime = time;
        OnChanged();
    }

    public void ChangeAdsMoneyTime(UInt32 time) {
        _adsMoneyTime = time;
        OnChanged();
    }

    public void ChangeAdsMerchantTime(UInt32 time) {
        _adsMerchantTime = time;
        OnChanged();
    }

    public void AddMoney(UInt32 val) {
        _money += val;
        OnChanged();

        AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgMoneyChanged, null);
    }

    /// <summary>
    /// Saturates at zero instead of wrapping: money 10 minus 15 leaves 0.
    /// </summary>
    public void SubMoney(UInt32 val) {
        if (_money >= val) {
            _money -= val;
        }
        else {
            _money = 0;
        }
        OnChanged();

        AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgMoneyChanged, null);
    }

    public void AddCall(UInt32 val) {
        _call += val;
        OnChanged();

        AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgCallChanged, null);
    }

    public void SubCall(UInt32 val) {
        if (_call >= val) {
            _call -= val;
        }
        else {
            _call = 0;
        }
        OnChanged();

        AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgCallChanged, null);
    }
}
