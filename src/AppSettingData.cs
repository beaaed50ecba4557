/*
 * Holds the app's persisted settings (volume, chosen card back and face, hand preference,
 * wrong-move tips, 19 reserved words) plus one owned flag per card back and per card face, and
 * packs them into a fixed-size binary block. Serialize and DeSerialize walk the fields in the same
 * fixed order, so the two must change together. Each Change method updates a field and calls
 * AppSettingMgr.Inst.SetChanged, so the manager's next Save writes the file. Four of them also
 * trigger an AppEventMgr event so the UI can refresh. OnInit and OnRelease set and clear the
 * static instance behind Inst.
 */
using UnityEngine;

using Klondike;


public class AppSettingData
{
    /// <summary>
    /// Reserved words keep spare room in the saved block, so a later setting can use one without
    /// changing the block size.
    /// </summary>
    public const int cReserveCount = 19;
    public const int cBackCount = 100;
    public const int cFaceCount = 100;

    /// <summary>
    /// 音量
    /// </summary>
    private uint _audioVolum;
    public uint audioVolum {  get { return _audioVolum; } }


    /// <summary>
    /// 牌背图案 0 : 背景对应 0
    /// </summary>
    private uint _cardBack;
    public uint cardBack { get { return _cardBack; } }

    /// <summary>
    /// 牌面图案 0 : 背景对应 0
    /// </summary>
    private uint _cardFace;
    public uint cardFace { get { return _cardFace; } }


    /// <summary>
    /// 是哪只手 0 : 右手 , 1 : 左手
    /// </summary>
    private uint _useLeftHand;
    public uint useLeftHand { get { return _useLeftHand; } }


    /// <summary>
    /// 错误操作提示 0 : 不需要 , 1 : 需要
    /// </summary>
    private uint _wrongOperTips;
    public uint wrongOperTips { get { return _wrongOperTips; } }


    /// <summary>
    /// 预留数据
    /// </summary>
    private uint[] _reserves = new uint[cReserveCount];

    /// <summary>
    /// 牌背是否有(购买)
    /// </summary>
    private byte[] _backData = new byte[cBackCount];


    /// <summary>
    /// 牌面是否有(购买)
    /// </summary>
    private byte[] _faceData = new byte[cFaceCount];


    static private AppSettingData _inst = null;
    /// <summary>
    /// Before OnInit has run, this falls back to AppSettingMgr.Inst.data. That getter builds the
    /// manager, and the manager's OnInit calls data.OnInit, so later calls take the fast path. It
    /// depends on AppMgr.Inst existing, because otherwise AppSettingMgr.Inst is null.
    /// </summary>
    static public AppSettingData Inst 
    { 
        get 
        {
            if (_inst == null)
            {
                return AppSettingMgr.Inst.data;
            }
            return _inst;
        } 
    }

    
    /// <summary>
    /// Must equal what Serialize writes: 200 flag bytes plus 24 uint fields (5 settings and 19
    /// reserves). That leaves 96 bytes, or 4 per field; adding a field or changing a count constant
    /// needs this total updated too.
    /// </summary>
    static public int GetBinSize()
    {
        return 296;
    }

    /// <summary>
    /// Writes from start onward and returns the index just past the last byte. The caller's buffer
    /// must hold at least start plus GetBinSize bytes.
    /// </summary>
    public int Serialize(byte[] bin, int start)
    {
        int p = start;
        p = AppSaverNode.WriteByteByInt(bin, p, _audioVolum);
        p = AppSaverNode.WriteByteByInt(bin, p, _cardBack);
        p = AppSaverNode.WriteByteByInt(bin, p, _cardFace);

        p = AppSaverNode.WriteByteByInt(bin, p, _useLeftHand);
        p = AppSaverNode.WriteByteByInt(bin, p, _wrongOperTips);
        for (int i = 0; i < cReserveCount; ++i)
        {
            p = AppSaverNode.WriteByteByInt(bin, p, _reserves[i]);
        }

        for (int i = 0; i < cBackCount; ++i)
        {
            bin[p++] = _backData[i];
        }
        for (int i = 0; i < cFaceCount; ++i)
        {
            bin[p++] = _faceData[i];
        }

        return p;
    }

    /// <summary>
    /// Reads in exactly the order Serialize wrote, filling the private fields directly, and returns
    /// the index past the block.
    /// </summary>
    public int DeSerialize(byte[] bin, int start)
    {
        int p = start;
        p = AppSaverNode.ReadByteToInt(bin, p, out _audioVolum);
        p = AppSaverNode.ReadByteToInt(bin, p, out _cardBack);
        p = AppSaverNode.ReadByteToInt(bin, p, out _cardFace);

        p = AppSaverNode.ReadByteToInt(bin, p, out _useLeftHand);
        p = AppSaverNode.ReadByteToInt(bin, p, out _wrongOperTips);
        for (int i = 0; i < cReserveCount; ++i)
        {
            p = AppSaverNode.ReadByteToInt(bin, p, out _reserves[i]);
        }

        for (int i = 0; i < cBackCount; ++i)
        {
            _backData[i] = bin[p++];
        }
        for (int i = 0; i < cFaceCount; ++i)
        {
            _faceData[i] = bin[p++];
        }
        return p;
    }


    /// <summary>
    /// Used when no save exists. Volume starts at 1000, right hand is selected and tips are on. The
    /// back and face flags are left as they are, which is all zeros on a fresh instance.
    /// </summary>
    public void SetDefaultValue()
    {
        _audioVolum = 1000;
        _cardBack = 0;
        _cardFace = 0;

        _useLeftHand = 0;
        _wrongOperTips = 1;
        for (int i = 0; i < cReserveCount; ++i)
        {
            _reserves[i] = 0;
        }
    }

    public void OnInit()
    {
        _inst = this;
    }

    public void OnRelease()
    {
        _inst = null;
    }

    private void OnChanged()
    {
        AppSettingMgr.Inst.SetChanged();
    }


    /// <summary>
    /// id must be in 0..99 (cBackCount); anything else throws IndexOutOfRangeException.
    /// </summary>
    public byte ReadBackState(int id)
    {
        return _backData[id];
    }

    public byte ReadFaceState(int id)
    {
        return _faceData[id];
    }


    /// <summary>
    /// Unlike the scalar setters, this marks the data changed even when the value is the same, and
    /// it raises no event.
    /// </summary>
    public void ChangeBackState(int id, byte val)
    {
        _backData[id] = val;
        OnChanged();
    }

    public void ChangeFaceState(int id, byte val)
    {
        _faceData[id] = val;
        OnChanged();
    }


    /// <summary>
    /// An equal value returns early, so the save is not marked dirty for nothing.
    /// </summary>
    public void ChangeWrongOperTips(uint val)
    {
        if (_wrongOperTips == val)
        {
            return;
        }
        _wrongOperTips = val;
        OnChanged();
    }

    public void ChangeUseLeftHand(uint leftHand)
    {
        if (_useLeftHand == leftHand)
        {
            return;
        }

        _useLeftHand = leftHand;
        // The field is set before the event fires, so handlers that read Inst see the new hand
        // setting.
        OnChanged();

        //触发事件
        AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgSettingUseLeftHandChange, null);
    }


    public void ChangeAudioVolum(uint volum)
    {
        if (_audioVolum == volum)
        {
            return;
        }

        _audioVolum = volum;
        OnChanged();

        // Listeners pick up the new volume from audioVolum; the event itself carries no payload.
        AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgSettingAudioVolumChange, null);
    }


    public void ChangeCardBack(uint val)
    {
        if (_cardBack == val)
        {
            return;
        }

        _cardBack = val;
        OnChanged();

        AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgSettingCardBackChange, null);
    }

    public void ChangeCardFace(uint val)
    {
        if (_cardFace == val)
        {
            return;
        }

        _cardFace = val;
        OnChanged();

        AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgSettingCardFaceChange, null);
    }
}
