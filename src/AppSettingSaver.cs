/*
 * Persists a fixed-size settings record to a file in the app's persistent data folder. OnInit must
 * run first, because it sets the path and sizes the one shared buffer as the settings payload plus
 * a 4-byte header. Read loads the file into that buffer and checks the header. GetWriteBuff hands
 * out the same buffer so callers can fill the payload. Write stamps the header value into the
 * first four bytes and writes the whole buffer out.
 */
using System.IO;
using UnityEngine;
using Klondike;
public class AppSettingSaver
{
    private const uint cTitleValue = 0x3a3b0c3e;
    private const int cHeadSize = 4;
    private string settingFilePath;
    private byte[] bins;
    private int binCount;
    public AppSettingSaver()
    {
    }
    public void OnInit()
    {
        settingFilePath = Application.persistentDataPath + "/setting.cfg";
        // The buffer holds the header followed by the payload; for example, a 20-byte payload
        // gives a 24-byte buffer.
        binCount = AppSettingData.GetBinSize() + cHeadSize ;
        bins = new byte[binCount];
    }

    public void OnRelease()
    {
    }
    bool _ReadFromFile(BinaryReader br)
    {
         // The read counts as failed when one Read call returns fewer bytes than the buffer
         // length, as it does for a shorter file.
         int readLength = br.Read(bins, 0, bins.Length);
         if (readLength != bins.Length)
         {
             return false;
         }
         return true;
    }
    bool CheckTitle()
    {
         uint title;
         // The first four bytes must match the header value, so a file written in another format
         // is rejected.
         AppSaverNode.ReadByteToInt(bins, 0, out title);
         if (title != cTitleValue)
         {  
             return false;
         }
         return true;
    }
    bool ReadFromFile()
    {
        if (!File.Exists(settingFilePath))
        {  return false;  }
        using (FileStream fs = new FileStream(settingFilePath, FileMode.Open, FileAccess.Read)) 
        using (BinaryReader br = new BinaryReader(fs))
        {
            bool isOk = _ReadFromFile(br);
            fs.Close();
            br.Close();
            if (isOk)
            {   isOk = CheckTitle();    }
           return  isOk;
        }
    }

    public bool Read(out byte[] data, out int startIdx)
    {
        // Both outputs are assigned before the file is read, so they are set even when this
        // returns false.
        data = bins;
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
        int idx = 0;
        // Only the header is written here; the payload bytes from cHeadSize onward are whatever
        // callers put through GetWriteBuff.
        idx = Klondike.AppSaverNode.WriteByteByInt(bins, idx, cTitleValue);
        // FileMode.Create replaces any existing settings file.
        using (FileStream fs = new FileStream(settingFilePath, FileMode.Create)) 
        using (BinaryWriter bw = new BinaryWriter(fs))
        {
            bw.Write(bins);
            bw.Close();
            fs.Close();
        }
    }
}
