/*
 * Keeps a fixed pool of RotateMovingUI nodes assigned in the inspector. Start fills the free list,
 * GetFreeUI hands out the front entry and PutUI returns one. RotateMovingUI itself has empty Start
 * and Update methods.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 支持牌移动的旋转支持   用于支撑   CloseZone 到  OpenZone
/// </summary>
namespace Klondike
{
    public class RotateMovingMgrUI : MonoBehaviour
    {
        public RotateMovingUI[] nodes;

        // private
        List<RotateMovingUI> freeList = new List<RotateMovingUI>();

        void Start()
        {
            OnInitUI();
        }

        // private
        private void OnInitUI()
        {
            freeList.Clear();

            for (int i = 0; i < nodes.Length; i++)
            {
                freeList.Add(nodes[i]);
            }
        }

        // life
        public RotateMovingUI GetFreeUI()
        {
            // Returns null and logs an error when the pool is empty, including before Start has
            // filled it.
            if (freeList.Count == 0)
            {
                Debug.LogError("RotateMovingMgrUI GetFreeUI error");
                return null;
            }

            RotateMovingUI ret = freeList[0];
            freeList.RemoveAt(0);
            return ret;
        }

        public void PutUI(RotateMovingUI ui)
        {
            // A node already in the free list is rejected with an error, so returning it twice
            // cannot duplicate it.
            if (freeList.Contains(ui))
            {
                Debug.LogError("RotateMovingMgrUI PutUI error");
                return;
            }
            freeList.Add(ui);
        }
    }

    public class RotateMovingUI : MonoBehaviour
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
