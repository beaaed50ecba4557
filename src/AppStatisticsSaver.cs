/*
 * Reads and writes the statistics block in stat.dat under the persistent data folder, behind a
 * four-byte header value. One buffer serves both directions, sized in OnInit from
 * AppStatisticsData.GetBinSize plus the header. Read loads the file into it, and GetWriteBuff
 * lends it to the caller to fill before Write, with the payload starting at index 4.
 */
using System.IO;
using UnityEngine;
using Klondike;

public class AppStatisticsSaver
{
    const uint cTitleValue	 = 0x30323f5a;
    const int cHeadSize = 4;    //  头部检错机制的大小

    string strFilePath = null;
    byte[] bins;
    int binCount;

    public AppStatisticsSaver ()
    {
       
    }

    /// <summary>
    /// 保存文件初始化
    /// </summary>
    public void OnInit ()
    {
        strFilePath = Application.persistentDataPath + "/stat.dat";
 
        binCount = AppStatisticsData.GetBinSize() + cHeadSize;
        bins = new byte[binCount];
    }

    public void OnRelease()
    {
    }

    bool _ReadFromFile(BinaryReader br)
    {
        // Any read shorter than the buffer counts as failure, and the buffer keeps whatever bytes
        // did arrive.
        int num_read = br.Read(bins, 0, bins.Length);
        if (num_read != bins.Length)
        {
            return false;
        }
        return true;
    }

    bool CheckTitle ()
    {
        uint titleVal;
        AppSaverNode.ReadByteToInt(bins, 0, out titleVal);
        if (titleVal != cTitleValue)
        {
            return false;
        }
        return true;
    }

    bool ReadFromFile()
    {
        if (!File.Exists(strFilePath))
        {
            return false;
        }

        FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(fs);

        // The header value is compared only when the whole buffer was read.
        bool ret = _ReadFromFile(br);

        fs.Close();
        br.Close();

        //  检测头部是否有效
        if (ret)
            ret = CheckTitle();
        return ret;
    }

    //  get 读出的二进制数据
    public bool Read (out byte[] data, out int startIdx)
    {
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
        // Each write stamps the header at offset 0, and FileMode.Create replaces the whole file.
        start = AppSaverNode.WriteByteByInt(bins, start, cTitleValue);

        FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.ReadWrite);
        BinaryWriter bw = new BinaryWriter(fs);
        bw.Write(bins);
        bw.Close();
        fs.Close();


    }

}
