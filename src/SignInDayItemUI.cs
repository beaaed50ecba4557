/*
 * Toggles the active state of one assigned mask object.
 */
using UnityEngine;

public class SignInDayItemUI : MonoBehaviour {

    public GameObject mask;
    public void SetMaskEnable(bool m)
    {
        // Throws if mask was never assigned.
        mask.SetActive(m);
    }
}
