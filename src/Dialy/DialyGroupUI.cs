using UnityEngine;

namespace Dialy {
    public class DialyGroupUI : MonoBehaviour {
        /// <summary>
        /// Side margin as a fraction of the layout width, used on both sides.
        /// </summary>
        [Tooltip("(一边)边界占ScreenWidth的比率")]
        public float LeftSpaceRate;

        [Tooltip("Item间隔占ScreenWidth的比率")]
        public float BetweenSpaceRate;

        // Use this for initialization
        void Start() {
        }

        // Update is called once per frame
        void Update() {
        }

        public void OnInit() {
        }

        public void OnRelease() {
        }
    }
}
