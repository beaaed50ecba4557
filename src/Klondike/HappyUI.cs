/*
 * Overlay with one button whose click goes to HappyMgr.Inst.OnPlayerTerminate; Show and Hide
 * toggle this object's active state.
 */
using UnityEngine;

namespace Klondike
{
    public class HappyUI : MonoBehaviour 
    {
        public GameObject btnHappy;

        // Use this for initialization
        void Start () 
        {
            UIEventListener.Get(btnHappy).onClick = OnBtnHappy;
        }

        void OnBtnHappy(GameObject obj)
        {
            HappyMgr.Inst.OnPlayerTerminate();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }
    }
}
