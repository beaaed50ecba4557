/*
 * Draws a month-long completion track in four segments, with a reward item after each segment.
 * DailyMonthRewardUI reads the finished and total day counts from ItemContainer, lights reward
 * flags, fills each bar for its own day range, and then places a day-count marker at the end of
 * the filled track. The marker reads the bar fill back through GetThumbX, so the bars must be set
 * before the marker is placed.
 */
using UnityEngine;

namespace Dialy
{
    public class DailyMonthProgressBarUI : MonoBehaviour
    {
        public UISlider slider;
        //bar width
        public float barWidth;

        /// <summary>
        /// Fill covers the inclusive day range start..end: below it the bar is empty, past it full,
        /// and inside it the value is (finish-start+1)/(end-start+1); for start 8, end 14 and
        /// finish 10 that is 3/7, about 0.43, and finish equal to end gives exactly 1.
        /// </summary>
        public void OnUISetting(int finish, int start, int end)
        {
            if(finish < start)
            {
                slider.value = 0;
                return;
            }

            if(finish > end)
            {
                slider.value = 1;
                return;
            }

            float value = (finish - start + 1) * 1.0f / (end - start + 1);
            slider.value = value;
        }

        /// <summary>
        /// Treats the bar as centered on its local x, so the left edge is x minus half of barWidth,
        /// and the fill fraction of the width is added to it; x 100, width 200 and value 0.5 give
        /// 100.
        /// </summary>
        public float GetThumbX()
        {
            //sliderRect
            float offsetLeft = this.transform.localPosition.x - barWidth / 2;
            return offsetLeft + (slider.value * barWidth);
        }
    }

    public class DailyMonthRewardItemUI : MonoBehaviour
    {
        public GameObject finishFlag;
    }

    public class DailyMonthRewardUI : MonoBehaviour
    {
        public GameObject finishDayObj;
        public UILabel finishDayLabel;

        public DailyMonthRewardItemUI[] items;
        public DailyMonthProgressBarUI[] bars;

        // Use this for initialization
        void Start()
        {

        }

        /// <summary>
        /// Needs at least four items and four bars. Flags are cleared first so that only reached
        /// milestones (days 7, 14, 21 and the month total) stay lit, and the bars cover days 1-7,
        /// 8-14, 15-21 and 22 to the total.
        /// </summary>
        public void OnUISetting()
        {
            int finish = ItemContainer.Inst.GetFinishedCount();
            int total = ItemContainer.Inst.GetTotalDayCount();

            for(int i = 0; i < items.Length; ++i)
            {
                items[i].finishFlag.SetActive(false);
            }

            if(finish == total)
            {
                items[3].finishFlag.SetActive(true);
            }

            if(finish >= 21)
            {
                items[2].finishFlag.SetActive(true);
            }

            if(finish >= 14)
            {
                items[1].finishFlag.SetActive(true);
            }

            if(finish >= 7)
            {
                items[0].finishFlag.SetActive(true);
            }

            bars[0].OnUISetting(finish, 1, 7);
            bars[1].OnUISetting(finish, 8, 14);
            bars[2].OnUISetting(finish, 15, 21);
            bars[3].OnUISetting(finish, 22, total);

            //set finished day
            SettingFinishDay(finish, total);
        }

        /// <summary>
        /// Hides the marker when no day is finished. An exact milestone of 7, 14 or 21 snaps it
        /// onto that reward item, a day inside a segment puts it at that bar's thumb (finish 10
        /// uses bars[1]), and reaching the total puts it on the last item.
        /// </summary>
        private void SettingFinishDay(int finish, int total)
        {
            if(finish == 0)
            {
                finishDayObj.SetActive(false);
                return;
            }
            finishDayLabel.text = finish.ToString();
            finishDayObj.SetActive(true);

            float posValue = 0;
            if(finish < 7)
            {
                posValue = bars[0].GetThumbX();
            }
            else if(finish == 7)
            {
                posValue = items[0].transform.localPosition.x;
            }
            else if(finish < 14)
            {
                posValue = bars[1].GetThumbX();
            }
            else if(finish == 14)
            {
                posValue = items[1].transform.localPosition.x;
            }
            else if(finish < 21)
            {
                posValue = bars[2].GetThumbX();
            }
            else if(finish == 21)
            {
                posValue = items[2].transform.localPosition.x;
            }
            else if(finish < total)
            {
                posValue = bars[3].GetThumbX();
            }
            else
            {
                posValue = items[3].transform.localPosition.x;
            }


            Vector3 pos = finishDayObj.transform.localPosition;
            pos.x = posValue;
            finishDayObj.transform.localPosition = pos;
        }
    }
}
