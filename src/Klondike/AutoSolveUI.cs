/*
 * Thin view for the auto-solve button: a click hands off to AutoSolveMgr.Inst.DoAction, and Show
 * and Hide only toggle this object's active state.
 */
using UnityEngine;

namespace Klondike
{
    public class AutoSolveUI : MonoBehaviour {

        public GameObject btnAutoSolve;

        void Start () 
        {
            // The assignment replaces any click handler already on the button rather than adding
            // another one.
            UIEventListener.Get(btnAutoSolve).onClick = OnBtnAutoSolve;
        }

        public void OnInit()
        {
            
        }

        public void OnRelease()
        {

        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        void OnBtnAutoSolve(GameObject obj)
        {
            AutoSolveMgr.Inst.DoAction();
        }

    }
}
