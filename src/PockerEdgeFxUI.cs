/*
 * Highlight frame drawn around a card. It is green when selected, yellow for a hint and hidden by
 * SetDisable, and it is sized from the card width scale.
 */
using UnityEngine;
using Klondike;

public class PockerEdgeFxUI : MonoBehaviour {

	public UISprite edgeSprite;
	void Start () 
	{
	}
	public void SetSize(float rate)
	{
        edgeSprite.width = (int)(124f * rate);
        if (KlondikeLayout.Inst.isUseHeightBase) {
            // At rate 1.0 the frame is 124 wide and 151 tall here, truncated from 151.2, or 168
            // tall otherwise.
            edgeSprite.height = (int)(151.2f * rate);
        } else {
            edgeSprite.height = (int)(168f * rate);
        }
	}
	public void SetLayer(int lay)
	{
		edgeSprite.depth = lay;
	}
	public void SetDisable()
	{
		this.gameObject.SetActive(false);
	}
	public void SetSelected()
	{
		edgeSprite.color = Color.green;
		this.gameObject.SetActive(true);
	}
	public void SetHint()
	{
		edgeSprite.color = Color.yellow;
		this.gameObject.SetActive(true);
	}
	public void SetAtlas(UIAtlas atlas)
	{
        // The sprite name is reset only when the atlas changes, so repeated calls with the same
        // atlas do nothing.
        if (edgeSprite.atlas == atlas) {
            return;
        }
		edgeSprite.atlas = atlas;
		edgeSprite.spriteName = "z_selected";
	}
}
