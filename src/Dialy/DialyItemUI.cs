/*
 * One calendar cell. A click on a selectable day plays a sound and makes it the selected day
 * through ItemStateMgr, and FlushUpdate redraws the cell from its DialyItemLogic and the current
 * selection. SetSize scales the three backgrounds and the collider to the given size, and scales
 * the mark and the label by ratios taken in Awake.
 */
using UnityEngine;

namespace Dialy {
    public class DialyItemUI : MonoBehaviour {
        public UILabel textLabel;
        public UISprite bgBlack;
        public UISprite bgBlue;
        public UISprite bgGreen;

        public UISprite finishedSprite;
        public BoxCollider colider;

        public DialyItemLogic logic;

        private float flagWidthRate;
        private float flagHeightRate;

        private float labelWidthRate;
        private float labelHeightRate;

        // Use this for initialization
        void Start() {
            UIEventListener.Get(colider.gameObject).onClick = OnClickIt;
        }

        void OnClickIt(GameObject obj) {
            // Days after today are not selectable, so clicks on them do nothing.
            if (!logic.canSelected) {
                return;
            }

            KlondikeAudioMgr.Inst.PlayClick();
            ItemStateMgr.Inst.SetSelected(logic);
        }

        bool IsSelected() {
            if (logic.day == ItemStateMgr.Inst.selectedDay) {
                return true;
            }
            return false;
        }

        public void FlushUpdate() {
            // A finished day shows its mark in place of the day number.
            if (logic.isFinished) {
                finishedSprite.gameObject.SetActive(true);
                textLabel.gameObject.SetActive(false);
            } else {
                finishedSprite.gameObject.SetActive(false);
                textLabel.gameObject.SetActive(true);
            }

            // Exactly one background is active: black with grey text when the day is not
            // selectable, green for the selected day, blue otherwise.
            if (!logic.canSelected) {
                textLabel.color = new Color(0.4f, 0.4f, 0.4f, 1f);
                bgBlack.gameObject.SetActive(true);
                bgGreen.gameObject.SetActive(false);
                bgBlue.gameObject.SetActive(false);
            } else if (IsSelected()) {
                textLabel.color = new Color(1f, 1f, 1f, 1f);
                bgBlack.gameObject.SetActive(false);
                bgGreen.gameObject.SetActive(true);
                bgBlue.gameObject.SetActive(false);
            } else {
                textLabel.color = new Color(1f, 1f, 1f, 1f);
                bgBlack.gameObject.SetActive(false);
                bgGreen.gameObject.SetActive(false);
                bgBlue.gameObject.SetActive(true);
            }
        }

        public void SetSize(float w, float h) {
            bgBlack.width = (int)w;
            bgBlack.height = (int)h;

            bgGreen.width = (int)w;
            bgGreen.height = (int)h;

            bgBlue.width = (int)w;
            bgBlue.height = (int)h;

            // Collider depth is fixed at 1; only width and height follow the item.
            colider.size = new Vector3(w, h, 1f);

            finishedSprite.width = (int)(w * flagWidthRate);
            finishedSprite.height = (int)(h * flagHeightRate);

            // The label and the finished mark keep the proportions from Awake; Awake must run
            // before SetSize.
            textLabel.width = (int)(w * labelWidthRate);
            textLabel.height = (int)(h * labelHeightRate);
        }

        private void Awake() {
            // Ratios come from the prefab sizes measured against the black background. Example: a
            // background of 100 by 60 with a label of 80 by 30 gives 0.8 and 0.5, so SetSize(150,
            // 93) makes the label 120 by 46, because the cast truncates 46.5.
            flagWidthRate = 1f * finishedSprite.width / bgBlack.width;
            flagHeightRate = 1f * finishedSprite.height / bgBlack.height;

            labelWidthRate = 1f * textLabel.width / bgBlack.width;
            labelHeightRate = 1f * textLabel.height / bgBlack.height;
        }
    }
}
