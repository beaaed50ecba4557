/*
 * Holds the last sign-in date and the consecutive-day count, and converts them to and from a byte
 * block at a given offset. ChangeSignIn marks AppSignInMgr as changed and saves to disk at once.
 * DeSerialize and SetDefaultValue set the fields without marking anything.
 */
using Klondike;

///  签到数据
public class AppSignInData
{
    /// <summary>
    /// Padding values written after the four real fields. Together they make 31 values, which
    /// GetBinSize's 124 bytes cover at four bytes each.
    /// </summary>
    const int cReserveCount = 27;

    uint _signInYear;
    uint _signInMonth;
    uint _signInDay;

    uint _continuousSignIn;     //  连续签到天数统计

    uint[] _reserves = new uint[cReserveCount];

    public AppSignInData()
    {
    }

    //  Properties
    public uint signInYear {
        get {
            return _signInYear;
        }
    }

    public uint signInMonth {
        get {
            return _signInMonth;
        }
    }

    public uint signInDay {
        get {
            return _signInDay;
        }
    }

    public uint continuousSignIn {
        get {
            return _continuousSignIn;
        }
    }


    /// <summary>
    /// 计算二进制数组大小
    /// </summary>
    /// <returns></returns>
    public static int GetBinSize()
    {
    	return 124;
    }

    public void OnInit ()
    {
    }

    public void OnRelease ()
    {
    }

    public int Serialize (byte[] bin, int start)
    {
        // The layout is positional, so Serialize and DeSerialize must list the fields in the same
        // order. Each returns the offset just past its last value.
        int offset = start;
        offset = AppSaverNode.WriteByteByInt(bin, offset, _signInYear);
        offset = AppSaverNode.WriteByteByInt(bin, offset, _signInMonth);
        offset = AppSaverNode.WriteByteByInt(bin, offset, _signInDay);

        offset = AppSaverNode.WriteByteByInt(bin, offset, _continuousSignIn);

        for (int i = 0; i < cReserveCount; i++)
        {
            offset = AppSaverNode.WriteByteByInt(bin, offset, _reserves[i]);
        }

        return offset;
    }

    public int DeSerialize (byte[] bin, int start)
    {
        int offset = start;
        offset = AppSaverNode.ReadByteToInt(bin, offset, out _signInYear);
        offset = AppSaverNode.ReadByteToInt(bin, offset, out _signInMonth);
        offset = AppSaverNode.ReadByteToInt(bin, offset, out _signInDay);

        offset = AppSaverNode.ReadByteToInt(bin, offset, out _continuousSignIn);

        for (int i = 0; i < cReserveCount; i++)
        {
            offset = AppSaverNode.ReadByteToInt(bin, offset, out _reserves[i]);
        }
        return offset;
    }

    public void SetDefaultValue()
    {
        _signInYear = 0;
        _signInMonth = 0;
        _signInDay = 0;

        _continuousSignIn = 0;

        for (int i = 0; i < cReserveCount; i++)
        {
            _reserves[i] = 0;
        }
    }


    public void ChangeSignIn (int year, int month, int day, int continuous)
    {
        // Year, month and day are stored exactly as given, with no range check.
        _signInYear = (uint)year;
        _signInMonth = (uint)month;
        _signInDay = (uint)day;
        _continuousSignIn = (uint)continuous;

        OnChanged();
    }


    void OnChanged()
    {
        // Inst returns null when AppMgr.Inst is null, so this call needs the app manager to exist.
        AppSignInMgr.Inst.SetChanged();
        AppSignInMgr.Inst.Save();
    }

}
