/*
 * Leisure save format: LeisureHdr appends a version word and the user-zone mask to the common
 * 40-byte header, 48 bytes in total. The saver picks leisure.sav under
 * Application.persistentDataPath and allocates the header and a read buffer of that size, leaving
 * file handling to AppSaverNode.
 */
using System;
using UnityEngine;

namespace Klondike {
	public class AppSaverLeisure : AppSaverNode
	{
		public class LeisureHdr : AppSaverNode.FileHdr {
			private const UInt32 cTitleClassicsValue = 0x0C24051B;
			private const UInt32 cLeisureVersion = 0x00001002;

			public UInt32 LeisureVersion;
			public UInt32 UserZoneMask;

			public override UInt32 GetTitleValue() {
				return cTitleClassicsValue;
			}

			public override bool IsValid() {
				if (!base.IsValid()) {
					return false;
				}

				// A version mismatch rejects the whole file, so the data is cleared and no
				// commands are loaded.
				if (LeisureVersion != cLeisureVersion) {
					return false;
				}

				return true;
			}

			public override UInt32 GetFileHdrSize() {
				UInt32 hdrSize = 2 * 4;
				return hdrSize + base.GetFileHdrSize();
			}

			public override void Clear() {
				base.Clear();

				LeisureVersion = 0;
				UserZoneMask = 0;
			}

			/// <summary>
			/// The mask counts three times on top of the base sum; for example, mask 0x5 adds 15.
			/// </summary>
			public override UInt32 CalcHdrSum() {
				UInt32 sum = UserZoneMask;
				sum *= 3;
				return sum + base.CalcHdrSum();
			}

			public override void FillFileHdr(AppDataNode kdata) {
				AppDataLeisure ldata = (AppDataLeisure)kdata;

				UserZoneMask = ldata.userZoneMask;
				LeisureVersion = cLeisureVersion;

				base.FillFileHdr(kdata);
			}

			/// <summary>
			/// Returns -1 without reading when bin is not exactly the header size; otherwise it
			/// returns the offset after the mask, 48.
			/// </summary>
			public override int InitByByte(byte[] bin) {
				if (bin.Length != GetFileHdrSize()) {
					return -1;
				}

				int offset = 0;
				offset = base.InitByByte(bin);
				offset = ReadByteToInt(bin, offset, out LeisureVersion);
				offset = ReadByteToInt(bin, offset, out UserZoneMask);

				return offset;
			}

			/// <summary>
			/// The word order must match InitByByte: base words, then version, then mask.
			/// </summary>
			public override int WriteToByte(byte[] bin, int offset) {
				offset = base.WriteToByte(bin, offset);
				offset = WriteByteByInt(bin, offset, LeisureVersion);
				offset = WriteByteByInt(bin, offset, UserZoneMask);

				return offset;
			}
		}

		private const string cSaveFileName = "/leisure.sav";

		public AppSaverLeisure() {
		}

		public override string GetFilePath() {
			string filePath = Application.persistentDataPath + cSaveFileName;
			return filePath;
		}

		public override void OnInit() {
			fileHdr = new LeisureHdr();
			fileHdr.Clear();
			hdrBuff = new byte[fileHdr.GetFileHdrSize()];
		}

		public override void OnRelease() {
		}
	}
}
