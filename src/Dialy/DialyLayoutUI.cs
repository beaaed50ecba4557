using UnityEngine;

namespace Dialy {
    /// <summary>
    /// The two anchors are the horizontal bounds for the calendar grid.
    /// </summary>
    public class DialyLayoutUI : MonoBehaviour {
        public GameObject leftPoint;
        public GameObject rightPoint;

        // Use this for initialization
        void Start() {
        }

        // Update is called once per frame
        void Update() {
        }
    }
}
