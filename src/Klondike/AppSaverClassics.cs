/*
 * Classics save format: ClassicsHdr appends a version word and the difficulty to the common
 * 40-byte header, making 48 bytes, and handles those words after the base ones. The saver supplies
 * the file path and allocates the header and its read buffer, while AppSaverNode does the loading
 * and saving.
 */
using System;
using UnityEngine;

namespace Klondike {
	public class AppSaverClassics : AppSaverNode {
		public class ClassicsHdr : AppSaverNode.FileHdr {
			private const UInt32 cTitleClassicsValue = 0x0C24051A;
			private const UInt32 cClassicsVersion = 0x00000002;

			public UInt32 ClassicsVersion;
			public UInt32 Difficulty;

			public override UInt32 GetTitleValue() {
				return cTitleClassicsValue;
			}

			/// <summary>
			/// A file carrying another mode's title, save version or Classics version is rejected
			/// here.
			/// </summary>
			public override bool IsValid() {
				if (!base.IsValid()) {
					return false;
				}

				if (ClassicsVersion != cClassicsVersion) {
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

				ClassicsVersion = 0;
				Difficulty = 0;
			}

			/// <summary>
			/// Difficulty counts three times on top of the base sum; for example, difficulty 2 adds
			/// 6.
			/// </summary>
			public override UInt32 CalcHdrSum() {
				UInt32 sum = Difficulty;
				sum *= 3;
				return sum + base.CalcHdrSum();
			}

			/// <summary>
			/// Sets its own words first, then the base fills in the title, version and state from
			/// the same data, which must be AppDataClassics.
			/// </summary>
			public override void FillFileHdr(AppDataNode kdata) {
				AppDataClassics cdata = (AppDataClassics)kdata;

				Difficulty = cdata.difficulty;
				ClassicsVersion = cClassicsVersion;

				base.FillFileHdr(kdata);
			}

			/// <summary>
			/// hdrBuff is sized by GetFileHdrSize, so buffers read by the saver pass this length
			/// check.
			/// </summary>
			public override int InitByByte(byte[] bin) {
				if (bin.Length != GetFileHdrSize()) {
					return -1;
				}

				int offset = 0;
				offset = base.InitByByte(bin);
				offset = ReadByteToInt(bin, offset, out ClassicsVersion);
				offset = ReadByteToInt(bin, offset, out Difficulty);

				return offset;
			}

			public override int WriteToByte(byte[] bin, int offset) {
				offset = base.WriteToByte(bin, offset);
				offset = WriteByteByInt(bin, offset, ClassicsVersion);
				offset = WriteByteByInt(bin, offset, Difficulty);

				return offset;
			}
		}

		private const string cSaveFileName = "/classics.sav";

		public override string GetFilePath() {
			string filePath = Application.persistentDataPath + cSaveFileName;
			return filePath;
		}

		public override void OnInit() {
			fileHdr = new ClassicsHdr();
			fileHdr.Clear();
			hdrBuff = new byte[fileHdr.GetFileHdrSize()];
		}

		public override void OnRelease() {
		}

	}
}
