/*
 * Shared save-file engine for the game modes: a file is a header of big-endian 32-bit words
 * followed by the command list, one word per command. SaveToFile builds the header from an
 * AppDataNode, sums header and commands into a checksum, and overwrites the file. LoadFromFile
 * reads the header through hdrBuff into the subclass's fileHdr and checks title, version, size and
 * checksum. Only then does it fill the command list and the data node. Subclasses supply the path
 * and create fileHdr and hdrBuff in OnInit, which must run before any load or save.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;

namespace Klondike {
	public abstract class AppSaverNode {
		private const UInt32 cSaveFileVersion = 5;

		/// <summary>
		/// Ten words, 40 bytes, in the order WriteToByte and InitByByte use; subclasses append
		/// their own words after these.
		/// </summary>
		public abstract class FileHdr {
			public UInt32 Title;
			public UInt32 FileSize;
			public UInt32 CheckSum;

			public UInt32 FlopPockerCount;
			public UInt32 GameTime;
			public UInt32 SaveVersion;

			public UInt32 ShuffleRandSeedLow;
			public UInt32 ShuffleRandSeedHigh;
			public UInt32 Reserve1;
			public UInt32 Reserve2;

			public abstract UInt32 GetTitleValue();

			public virtual bool IsValid() {
				if (Title != GetTitleValue()) {
					return false;
				}

				if (SaveVersion != cSaveFileVersion) {
					return false;
				}

				return true;
			}

			public virtual UInt32 GetFileHdrSize() {
				return 10 * 4;
			}

			public virtual void Clear() {
				Title = 0;
				FileSize = 0;
				CheckSum = 0;
				FlopPockerCount = 0;
				GameTime = 0;
				SaveVersion = 0;
				ShuffleRandSeedLow = 0;
				ShuffleRandSeedHigh = 0;
				Reserve1 = 0;
				Reserve2 = 0;
			}

			/// <summary>
			/// Title and CheckSum are left out; the other eight words are summed and doubled in
			/// UInt32 arithmetic.
			/// </summary>
			public virtual UInt32 CalcHdrSum() {
				UInt32 checkSum = FileSize + FlopPockerCount + GameTime + 
					SaveVersion + ShuffleRandSeedLow + ShuffleRandSeedHigh +
					Reserve1 + Reserve2;
				checkSum *= 2;
				return checkSum;
			}

			public virtual void FillFileHdr(AppDataNode kdata) {
				Title = GetTitleValue();
				SaveVersion = cSaveFileVersion;

				ShuffleRandSeedLow = kdata.shuffleRandSeedLow;
				ShuffleRandSeedHigh = kdata.shuffleRandSeedHigh;
				FlopPockerCount = kdata.flopPockerCount;
				GameTime = kdata.gameTime;

				Reserve1 = 0;
				Reserve2 = 0;
			}

			public virtual int InitByByte(byte[] bin) {
				int offset = 0;
				offset = ReadByteToInt(bin, offset, out Title);
				offset = ReadByteToInt(bin, offset, out FileSize);
				offset = ReadByteToInt(bin, offset, out CheckSum);
				offset = ReadByteToInt(bin, offset, out FlopPockerCount);
				offset = ReadByteToInt(bin, offset, out GameTime);
				offset = ReadByteToInt(bin, offset, out SaveVersion);
				offset = ReadByteToInt(bin, offset, out ShuffleRandSeedLow);
				offset = ReadByteToInt(bin, offset, out ShuffleRandSeedHigh);
				offset = ReadByteToInt(bin, offset, out Reserve1);
				offset = ReadByteToInt(bin, offset, out Reserve2);

				return offset;
			}

			public virtual int WriteToByte(byte[] bin, int offset) {
				offset = WriteByteByInt(bin, offset, Title);
				offset = WriteByteByInt(bin, offset, FileSize);
				offset = WriteByteByInt(bin, offset, CheckSum);
				offset = WriteByteByInt(bin, offset, FlopPockerCount);
				offset = WriteByteByInt(bin, offset, GameTime);
				offset = WriteByteByInt(bin, offset, SaveVersion);
				offset = WriteByteByInt(bin, offset, ShuffleRandSeedLow);
				offset = WriteByteByInt(bin, offset, ShuffleRandSeedHigh);
				offset = WriteByteByInt(bin, offset, Reserve1);
				offset = WriteByteByInt(bin, offset, Reserve2);

				return offset;
			}
		}

		protected FileHdr fileHdr;
		protected byte[] hdrBuff;

		public abstract string GetFilePath();

		public abstract void OnInit();

		public abstract void OnRelease();

		/// <summary>
		/// File.Delete does not throw when the file is absent.
		/// </summary>
		public void DeleteSaveFile() {
			string filePath = GetFilePath();
			File.Delete(filePath);
		}

		/// <summary>
		/// Clears both targets first and again on failure, so a failed load never leaves a partial
		/// command list or stale data.
		/// </summary>
		public bool LoadFromFile(List<UInt32> list, AppDataNode kdata) {
			list.Clear();
			kdata.Clear();

			bool ret = ReadFromFile(list, kdata);
			if (!ret) {
				list.Clear();
				kdata.Clear();
				return false;
			}

			return true;
		}

		public void SaveToFile(List<UInt32> cmds, AppDataNode data) {
			byte[] buff = BuildData(cmds, data);
			WriteToFile(buff);
		}

		private bool _ReadFromFile(List<UInt32> cmdList, AppDataNode kdata, 
				BinaryReader br) {

			//read 
			int readCount = br.Read(hdrBuff, 0, hdrBuff.Length);
			// A file shorter than the header is treated as invalid.
			if (readCount != hdrBuff.Length) {
				return false;
			}

			fileHdr.Clear();
			fileHdr.InitByByte(hdrBuff);

			if (!fileHdr.IsValid()) {
				return false;
			}

			// The subtraction is unsigned, so a FileSize smaller than the header wraps to a huge
			// value and fails the 0x400000 limit. For example, a FileSize of 60 with a 48-byte
			// header leaves 12 bytes, or three commands.
			UInt32 cmdSize = fileHdr.FileSize - (UInt32)hdrBuff.Length;
			if (cmdSize > 0x400000) {
				return false;
			}

			if (cmdSize % 4 != 0) {
				return false;
			}

			byte[] cmdBuff = new byte[cmdSize];
			readCount = br.Read(cmdBuff, 0, (int)cmdSize);
			if (readCount != cmdSize) {
				return false;
			}

			UInt32 cmdCount = cmdSize / 4;
			int offset = 0;
			// Must match BuildData: the header sum plus every command, so a header sum of 100 with
			// commands 1 and 2 gives 103.
			UInt32 checkSum = fileHdr.CalcHdrSum();
			for (int i = 0; i < cmdCount; i++) {
				UInt32 cmd;
				offset = ReadByteToInt(cmdBuff, offset, out cmd);
				cmdList.Add(cmd);

				checkSum += cmd;
			}

			if (checkSum != fileHdr.CheckSum) {
				return false;
			}

			// The data node is only touched after the checksum passes.
			kdata.InitWithFileHdr(fileHdr);

			return true;
		}

		private bool ReadFromFile(List<UInt32> cmdList, AppDataNode kdata) {
			string filePath = GetFilePath();
			if (!File.Exists(filePath)) {
                return false;
            }

			// Opened read-only; the caller has already checked that the file exists.
			FileStream fs = 
				new FileStream(filePath, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(fs);

			bool ret = _ReadFromFile(cmdList, kdata, br);

			fs.Close();
			br.Close();

			return ret;
		}

		private void WriteToFile(byte[] data) {
			string filePath = GetFilePath();
			// FileMode.Create replaces any existing file, so each save holds only the current
			// list.
			FileStream fs = 
				new FileStream(filePath, FileMode.Create, 
					FileAccess.ReadWrite);

			BinaryWriter bw = new BinaryWriter(fs);
			bw.Write(data);
			bw.Close();
			fs.Close();
		}

		private byte[] BuildData(List<UInt32> list, AppDataNode kdata) {
			// Header size plus four bytes per command, for example 48 + 3 * 4 = 60.
			UInt32 fileSize = fileHdr.GetFileHdrSize() +
				(UInt32)(list.Count * 4);

			UInt32 checkSum = 0;

			byte[] bin = new byte[fileSize];
			
			for (int i = 0; i < list.Count; i++) {
				checkSum += list[i];
			}

			int offset = 0;

			// FileSize has to be set before CalcHdrSum because the header sum includes it;
			// CheckSum is stored last since the sum excludes it.
			fileHdr.Clear();
			fileHdr.FillFileHdr(kdata);
			fileHdr.FileSize = fileSize;
			checkSum += fileHdr.CalcHdrSum();
			fileHdr.CheckSum = checkSum;
			offset = fileHdr.WriteToByte(bin, offset);

			for (int i = 0; i < list.Count; i++) {
				offset = WriteByteByInt(bin, offset, list[i]);
			}

			return bin;
		}

		/// <summary>
		/// Big-endian: 0x01020304 is stored as bytes 01 02 03 04. Returns the offset after the four
		/// bytes; the array must have room for them.
		/// </summary>
		public static int WriteByteByInt(byte[] data, int offset, UInt32 value) {
			data[offset] = (byte)((value & 0xff000000) >> 24);
			data[offset + 1] = (byte)((value & 0x00ff0000) >> 16);
			data[offset + 2] = (byte)((value & 0x0000ff00) >> 8);
			data[offset + 3] = (byte)(value & 0x000000ff);

			return offset + 4;
		}

		private static UInt32 Joint_4Byte(byte b1, byte b2, byte b3, byte b4) {
			return (UInt32)b1 << 24 | (UInt32)b2 << 16 | (UInt32)b3 << 8 | b4;
		}

		/// <summary>
		/// Inverse of WriteByteByInt: reads four bytes from offset and returns offset + 4.
		/// </summary>
		public static int ReadByteToInt(byte[] data, int offset,
				out UInt32 value) {
			value = 0;
			value = Joint_4Byte(data[offset], data[offset + 1],
					data[offset + 2], data[offset + 3]);
			return offset + 4;
		}
	}
}
