/*
 * Groups the three hint effect views and passes initialisation and release on to each of them.
 */
namespace Klondike
{
    using UnityEngine;

    public class KlondikeHintUI : MonoBehaviour 
    {
        public KlondikeHintCloseUI hintCloseUI;
        public KlondikeHintCallUI hintCallUI;
        public KlondikeHintHintUI hintHintUI;

        public void OnInit()
        {   
            hintCloseUI.OnInit();
            hintCallUI.OnInit();
            hintHintUI.OnInit();
        }

        public void OnRelease()
        {
            // Each child is tested first, so release still proceeds when a reference is unset or
            // its Unity object was destroyed; OnInit has no such test.
            if(hintCloseUI) hintCloseUI.OnRelease();
            if(hintCallUI) hintCallUI.OnRelease();
            if(hintHintUI) hintHintUI.OnRelease();
        }
    }
}
