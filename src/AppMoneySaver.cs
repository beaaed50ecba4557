/*
 * Persists a fixed-size byte block to gam.dat in the app's persistent data folder, with a
 * four-byte header value in front of the payload. OnInit must run first, because it sizes the
 * single buffer from AppMoneyData.GetBinSize plus the header. Read and GetWriteBuff both hand out
 * that same array with start index 4. The caller deserializes from the array after Read, or fills
 * it before calling Write.
 */
using System.IO;
using UnityEngine;
using Klondike;


public class AppMoneySaver
{
    const uint cTitleValue = 0x10253a68;
    const int cHeadSize = 4;    //  头部检错机制的大小

    string strFilePath = null;
    byte[] bins;
    int binCount;

    public AppMoneySaver ()
    {
       
    }

    /// <summary>
    /// 保存文件初始化
    /// </summary>
    public void OnInit ()
    {
        strFilePath = Application.persistentDataPath + "/gam.dat";
        binCount = AppMoneyData.GetBinSize() + cHeadSize;
        bins = new byte[binCount];
    }

    public void OnRelease()
    {
    }

    /// <summary>
    /// Succeeds only when the file holds at least the whole buffer and starts with the header; a
    /// shorter file reports failure and leaves the buffer partly filled.
    /// </summary>
    bool _ReadFromFile(BinaryReader br)
    {
        int len = br.Read(bins, 0, bins.Length);
        if (len != bins.Length)
        {
            return false;
        }
        uint titleVal;
        AppSaverNode.ReadByteToInt(bins, 0, out titleVal);
        return titleVal == cTitleValue;
    }

    bool ReadFromFile()
    {
        if (!File.Exists(strFilePath))
        {
            return false;
        }

        FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(fs);
        bool ret = _ReadFromFile(br);
        fs.Close();
        br.Close();

        return ret;
    }

    //  get 读出的二进制数据
    public bool Read (out byte[] data, out int startIdx)
    {
        // The caller receives the internal buffer itself, before the file is read into it. After a
        // failed read it can still hold stale or partial bytes, so the return value must be
        // checked.
        data = bins;

        //  头4字节都用做检错机制
        startIdx = cHeadSize;

        return ReadFromFile();
    }

    public void GetWriteBuff(out byte[] data, out int startIdx)
    {
        data = bins;
        startIdx = cHeadSize;
    }

    public void Write()
    {
        int start = 0;
        // The header is written at offset 0 on every save, so the header and the caller's payload
        // at index 4 go out as one buffer. FileMode.Create replaces any earlier file.
        start = AppSaverNode.WriteByteByInt(bins, start, cTitleValue);

        FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.ReadWrite);
        BinaryWriter bw = new BinaryWriter(fs);
        bw.Write(bins);
        bw.Close();
        fs.Close();
    }
}
