/*
 * Acts as the button for one card-face choice. The face page sets faceUI in its Start, and a click
 * reports faceIndex to that page.
 */
using UnityEngine;

public class CardFaceItemUI : MonoBehaviour 
{
    [HideInInspector]
    public PageFaceUI faceUI;
    public GameObject selectFlag;
 
    /// <summary>
    /// PageFaceUI uses this value as an index into its faceItems array.
    /// </summary>
    public int faceIndex;
    
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnBtnClick;
    }
    void Update()
    {
    }
    void OnBtnClick(GameObject obj)
    {
        faceUI.OnSelectFace(faceIndex);
    }

    public void SetSelect(bool sel)
    {
        selectFlag.SetActive(sel);
    }
}
