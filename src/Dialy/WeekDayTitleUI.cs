using UnityEngine;

namespace Dialy
{
    /// <summary>
    /// Holds no logic of its own; it only marks a weekday title object that GroupTitleUI moves.
    /// </summary>
    public class WeekDayTitleUI : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
