/*
 * The kids mode reuses the leisure bottom bar unchanged, including its buttons and call function
 * UI.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeKidsBottomBarUI : ModeLeisureBottomBarUI
    {
    }
}
