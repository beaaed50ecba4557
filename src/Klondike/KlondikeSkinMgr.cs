/*
 * Supplies card skin atlases and sprite names from the player's settings, exposing itself as a
 * static instance from OnInit until OnRelease. OnInit keeps the UI that holds the face atlases,
 * registers the setting-change listeners and loads the back atlas. The back atlas sits in a proxy
 * that is emptied and refilled on each reload, while face atlases are looked up on every call.
 */
namespace Klondike
{
	public class KlondikeSkinMgr
	{
        private SkinContainerUI skinUI;
        private SkinEventWorker eventWorker;
        private BackAtlasProxy backProxy = new BackAtlasProxy();
		private static KlondikeSkinMgr _inst = null;

		public KlondikeSkinMgr()
		{
		}

		public static KlondikeSkinMgr Inst
		{
			get{ return _inst;}
		}

		public void OnInit(SkinContainerUI ui)
		{
            skinUI = ui;
			_inst = this;
			eventWorker = new SkinEventWorker ();
			eventWorker.OnInit ();
			OnReload ();
		}
        /// <summary>
        /// Releases the old back atlas before loading the one chosen in settings. A setting with no
        /// config loads no atlas, as GetCardBackSpriteName then gives no sprite.
        /// </summary>
        public void OnReload()
        {
            // The old atlas is released first, so a setting with no config leaves no back atlas
            // loaded.
            backProxy.CleanAtlas();
            uint itemId = AppSettingMgr.Inst.data.cardBack;
            CardBackConfig.BackConfig config = PlayerData.Inst.backCard.config.FindConfig((int)itemId);
            if (config != null)
                backProxy.OnInitAtlas(config.atlas);
        }

		public void OnRelease()
		{
            backProxy.CleanAtlas();
			eventWorker.OnRelease ();
			_inst = null;
		}

		public void OnReset()
		{
		}

		public UIAtlas GetCardBackAtlas()
		{
            return backProxy.atlas;
        }

		public UIAtlas GetCardFaceAtlas()
		{
            uint itemId = AppSettingMgr.Inst.data.cardFace;
            // An out-of-range face setting falls back to the first atlas.
            if (itemId >= skinUI.faceAtlas.Length)
            {
                itemId = 0;
            }
            return skinUI.faceAtlas[itemId];
        }

        public string GetCardBackSpriteName()
        {
            uint itemId = AppSettingMgr.Inst.data.cardBack;
            CardBackConfig.BackConfig config = PlayerData.Inst.backCard.config.FindConfig((int)itemId);
            if (config == null)
                return string.Empty;
            return config.sprite;
        }

		/// <summary>
		/// A name is a suit letter plus the value padded to two digits; e.g. Hearts with value 7
		/// gives "r07". A suit matching no branch yields only the digits.
		/// </summary>
		public string GetCardFaceSpriteName(PockerCardLogic.Suit suit, int value)
		{
			string spriteName = string.Empty;
			if (suit == PockerCardLogic.Suit.Spades)
			{
				spriteName = "b";
			}
			else if (suit == PockerCardLogic.Suit.Hearts)
			{
				spriteName = "r";
			}
			else if (suit == PockerCardLogic.Suit.Plum)
			{
				spriteName = "m";
			}
			else if (suit == PockerCardLogic.Suit.Square)
			{
				spriteName = "f";
			}
			return string.Format ("{0}{1:D2}", spriteName, value);
		}
	}
}
