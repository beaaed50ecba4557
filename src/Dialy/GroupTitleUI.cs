/*
 * Lines up the weekday column titles with the day grid by copying each column's x from
 * ItemLayoutMgr.
 */
using UnityEngine;

namespace Dialy
{
    public class GroupTitleUI : MonoBehaviour
    {
        public WeekDayTitleUI[] weekDayTitles;

        void Start()
        {

        }

        void Update()
        {

        }

        public void OnUISetting()
        {
            for (int i = 0; i < weekDayTitles.Length; ++i)
            {
                // Title i takes the x of grid position i and keeps its own y and z.
                Vector3 titlePos = ItemLayoutMgr.Inst.GetPosition(i);
                float posValue = titlePos.x;

                titlePos = weekDayTitles[i].transform.localPosition;
                titlePos.x = posValue;
                weekDayTitles[i].transform.localPosition = titlePos;
            }
        }
    }
}
