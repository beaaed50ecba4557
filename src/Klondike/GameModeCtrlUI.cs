/*
 * Switches the top and bottom bars to match the active game mode. OnModeActive walks every mode
 * index, turning on only the bars at the given index and turning off the rest.
 */
using UnityEngine;

namespace Klondike
{
    public class GameModeCtrlUI : MonoBehaviour
    {
        public GameObject[] newGameObjs;

        public GameObject[] winnerObjs;

        public GameObject[] deadObjs;

        /// <summary>
        /// Indexed by mode number. Both bar arrays must hold at least GameMode.cModeCount entries;
        /// null entries are skipped.
        /// </summary>
        public GameObject[] topBars = new GameObject[GameMode.cModeCount];

        public GameObject[] bottomBars = new GameObject[GameMode.cModeCount];

        public void OnInit()
        {

        }

        public void OnRelease()
        {

        }

        void ActiveComponent(int idx, bool active)
        {
            if (topBars[idx] != null)
            {
                topBars[idx].SetActive(active);
            }

            if (bottomBars[idx] != null)
            {
                bottomBars[idx].SetActive(active);
            }
        }

        public void OnModeActive(int mode)
        {
            // A mode outside 0 to cModeCount minus 1 leaves every bar inactive.
            for (int i = 0; i < GameMode.cModeCount; i++)
            {
                bool active = false;

                if (mode == i)
                {
                    active = true;
                }

                ActiveComponent(i, active);
            }
        }
    }
}
