/*
 * Reports whether Escape went down this frame; Unity raises the same key for Android's back
 * button.
 */
using UnityEngine;

public class KeyCodeChecker
{
    public static bool HasBackKey()
    {
        if ( Input.GetKeyDown(KeyCode.Escape) )
        {
            return true;
        }

        return false;
    }
}
