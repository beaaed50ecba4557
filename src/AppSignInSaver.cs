/*
 * Stores the sign-in block in signin.dat under the persistent data folder, behind a four-byte
 * header value. OnInit sizes one shared buffer from AppSignInData.GetBinSize plus the header. Read
 * fills that buffer from the file, and GetWriteBuff exposes it for the caller to fill before
 * Write. In both cases the payload starts at index 4.
 */
using System.IO;
using UnityEngine;
using Klondike;

public class AppSignInSaver
{
    const uint cTitleValue = 0x20255c3d;
    const int cHeadSize = 4;    //  头部检错机制的大小

    string strFilePath = null;
    byte[] bins;
    int binCount;

    public AppSignInSaver ()
    {
       
    }

    /// <summary>
    /// 保存文件初始化
    /// </summary>
    public void OnInit ()
    {
        strFilePath = Application.persistentDataPath + "/signin.dat";
 
        binCount = AppSignInData.GetBinSize() + cHeadSize;
        bins = new byte[binCount];
    }

    public void OnRelease()
    {
    }

    bool _ReadFromFile(BinaryReader br)
    {
        // A file shorter than the buffer fails here, and whatever bytes it did supply stay in the
        // buffer.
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

        // The header is checked only after a full-length read, against the bytes now in the
        // buffer.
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
        // The header goes to offset 0 on each write, and FileMode.Create truncates any previous
        // file.
        start = AppSaverNode.WriteByteByInt(bins, start, cTitleValue);

        FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.ReadWrite);
        BinaryWriter bw = new BinaryWriter(fs);
        bw.Write(bins);
        bw.Close();
        fs.Close();


    }

}
