/*
 * Computes a 6 by 7 grid of cell centers between the layout's left and right points, together with
 * the cell size. Positions are indexed row by row, 7 per row.
 */
using UnityEngine;

namespace Dialy {
    public class ItemLayoutMgr {
        public const int cMaxPoint = 6 * 7;
        private static ItemLayoutMgr _inst = null;

        float _screenWidth;
        float _itemWidth, _itemHeight;

        // Width
        float leftSpaceWidth;
        float betweenSpaceWidth;

        Vector3[] itemPositions = new Vector3[cMaxPoint];

        public static ItemLayoutMgr Inst {
            get { return _inst; }
        }

        public Vector3 GetPosition(int idx) {
            return itemPositions[idx];
        }

        public float screenWidth {
            get { return _screenWidth; }
        }

        public float itemWidth {
            get { return _itemWidth; }
        }
        public float itemHeight {
            get { return _itemHeight; }
        }

        #region IF
        float GetStartY() {
            // Row 0 centers sit half a cell plus one gap below y 0.
            return -(_itemHeight / 2f + betweenSpaceWidth);
        }
        float GetStartX() {
            return DialyUI.Inst.layoutUI.leftPoint.transform.localPosition.x;
        }

        public void OnInit() {
            _inst = this;
        }

        public void OnRelease() {
            _inst = null;
        }

        public void OnCalcLayout() {
            _screenWidth = DialyUI.Inst.layoutUI.rightPoint.transform.localPosition.x - DialyUI.Inst.layoutUI.leftPoint.transform.localPosition.x;

            leftSpaceWidth = _screenWidth * DialyUI.Inst.groupUI.LeftSpaceRate;
            betweenSpaceWidth = _screenWidth * DialyUI.Inst.groupUI.BetweenSpaceRate;

            // Seven cells, six gaps and two side margins fill the width, and height is width times
            // 0.618. Example: width 700 with rates 0.05 and 0.01 gives margins of 35, gaps of 7,
            // content of 588, and cells 84 wide and about 51.9 high.
            float contentSumWidth = _screenWidth - leftSpaceWidth * 2 - betweenSpaceWidth * 6;
            _itemWidth = contentSumWidth / 7f;
            _itemHeight = _itemWidth * 0.618f;

            OnInitItemPosition();
        }

        void OnInitItemPosition() {
            float y = GetStartY();
            float startX = GetStartX();

            for (int i = 0; i < 6; ++i) {
                float startRealX = startX + leftSpaceWidth;
                // Each next row is one cell height plus one gap lower.
                float realY = y - (i * (_itemHeight + betweenSpaceWidth));

                for (int j = 0; j < 7; ++j) {
                    int idx = (i * 7) + j;
                    var v = Vector3.zero;

                    float realX = startRealX + j * (_itemWidth + betweenSpaceWidth);
                    // x is the cell's left edge plus half its width, so each position is the cell
                    // center.
                    v.x = realX + _itemWidth / 2f;
                    v.y = realY;

                    itemPositions[idx] = v;
                }
            }
        }
        #endregion
    }
}
