/*
 * Kids mode saves with the Leisure header format but to its own kids.sav file.
 */
using UnityEngine;

namespace Klondike {
	public class AppSaverKids : AppSaverLeisure
	{
		private const string cSaveFileName = "/kids.sav";

		public AppSaverKids() {
		}

		public override string GetFilePath() {
			string filePath = Application.persistentDataPath + cSaveFileName;
			return filePath;
		}
	}
}
