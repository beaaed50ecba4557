/*
 * Stores game commands as a UInt32 stack on a List, newest last; the savers fill and write this
 * same list through GetCmdList.
 */
using System;
using System.Collections.Generic;

namespace Klondike {
	public class AppCmdContainer {
		private List<UInt32> cmdList = new List<UInt32>();

		public AppCmdContainer() {
		}

		public List<UInt32> GetCmdList() {
			return cmdList;
		}

		private void VarInit() {
			cmdList.Clear();
		}

		public void OnInit() {
			VarInit();
		}

		public void OnRelease() {
		}

		public void Clear() {
			cmdList.Clear();
		}

		public void PushCmd(UInt32 cmd) {
			cmdList.Add(cmd);
		}

		public bool IsEmpty() {
			if (cmdList.Count == 0) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// The caller must check IsEmpty first: an empty list gives index -1, and the List indexer
		/// throws.
		/// </summary>
		public UInt32 PopCmd() {
			int last = cmdList.Count - 1;

			UInt32 ret = cmdList[last];
			cmdList.RemoveAt(last);
			return ret;
		}

		/// <summary>
		/// topIndex 0 is the newest command. With 3 commands, topIndex 1 reads index 1, while
		/// topIndex 3 gives -1 and returns false with cmd 0.
		/// </summary>
		public bool GetTopCmd(int topIndex, out UInt32 cmd) {
			cmd = 0;
			int beginOffset = cmdList.Count - 1;

			int foundOffset = beginOffset - topIndex;
			if (foundOffset < 0) {
				return false;
			}

			cmd = cmdList[foundOffset];
			return true;
		}
	}
}
