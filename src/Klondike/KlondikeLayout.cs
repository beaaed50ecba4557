/*
 * Computes screen, game-zone and pocker sizes from two anchor points of a layout UI and publishes
 * them through read-only properties and the Inst singleton. OnInit runs PosInit, which derives the
 * four corners of the play area, then the screen and game-zone size, and last the pocker size.
 * Pocker width is first fitted to the screen width. If a column at that height would not fit in
 * the game zone, a height-based fit is used instead, and the edge and gap values are recomputed
 * from the width left over. Values are valid only after OnInit; OnReset changes nothing.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeLayout
    {
        public float pockerWidth {
            get {
                return this._pockerWidth;
            }
        }

        public float pockerHeight {
            get {
                return this._pockerHeight;
            }
        }

        public float gameZoneWidth {
            get {
                return this._gameZoneWidth;
            }
        }

        public float gameZoneHeight {
            get {
                return this._gameZoneHeight;
            }
        }

        public float screenWidth {
            get {
                return this._screenWidth;
            }
        }

        public float screenHeight {
            get {
                return this._screenHeight;
            }
        }

        public static KlondikeLayout Inst {
            get {
                return _inst;
            }
        }

        public float edgeWidth {
            get {
                return _edgeWidth;
            }
        }

        public float edgeHeight {
            get {
                return _edgeHeight;
            }
        }

        public float pockerSpace {
            get {
                return _pockerSpace;
            }
        }

        public float topBarHeight {
            get {
                return _topBarHeight;
            }
        }

        public float bottomBarHeight {
            get {
                return _bottomBarHeight;
            }
        }

        public bool isUseHeightBase {
            get {
                return _isUseHeightBase;
            }
        }

        private void PosInit(CommLayoutUI ui)
        {
            Vector3 trP = ui.anchorTopRightPoint.transform.localPosition;
            Vector3 blP = ui.anchorBottomLeftPoint.transform.localPosition;
            _topBarHeight = ui.topBarHeight;
            _bottomBarHeight = ui.bottomBarHeight;

            // The play-area corners are the screen anchors moved inward by the bar heights; for
            // example, a top anchor at y 500 with a 60-high top bar gives y 440.
            posTopLeft = new Vector3(blP.x, trP.y - _topBarHeight, 0);
            posTopRight = new Vector3(trP.x, trP.y - _topBarHeight, 0);
            posBottomLeft = new Vector3(blP.x, blP.y + _bottomBarHeight, 0);
            posBottomRight = new Vector3(trP.x, blP.y + _bottomBarHeight, 0);

            // The order matters: GameZoneInit reads the screen size, and PockerSizeInit reads both
            // the screen and game-zone sizes.
            ScreenInit(trP, blP);
            GameZoneInit(ui);
            PockerSizeInit();
        }

        private void ParamUseWidthInit()
        {
            _edgeWidth = _pockerWidth * cEdgeWidthRate;
            _edgeHeight = _pockerHeight * cEdgeHeightRate;
            _pockerSpace = _pockerWidth * cPockerSpaceRate;
        }

        public void OnInit(CommLayoutUI ui)
        {
            this.PosInit(ui);
            KlondikeLayout._inst = this;
        }

        public void OnRelease()
        {
            KlondikeLayout._inst = null;
        }

        public void OnReset()
        {
        }

        public KlondikeLayout()
        { }

        private void ScreenInit(Vector3 topRightPos, Vector3 bottomLeftPos)
        {
            this._screenWidth = topRightPos.x - bottomLeftPos.x;
            this._screenHeight = topRightPos.y - bottomLeftPos.y;
        }

        private void GameZoneInit(CommLayoutUI ui)
        {
            this._gameZoneWidth = this._screenWidth;
            this._gameZoneHeight = this._screenHeight - ui.topBarHeight - ui.bottomBarHeight;
        }

        private void PockerSizeInit()
        {
            CalcPockerSize(KlondikeZoneMgr.cPutZoneCount);

        }

        private void CalcPockerSize(int count)
        {
            float w = _screenWidth;
            // Total width measured in pocker widths is count pockers, plus two edges of 0.05, plus
            // count − 1 gaps of 0.01. For count 7 that is 7.16, so a 1000-wide screen gives
            // pockers about 139.7 wide.
            float h = 1.0f * count + 2.0f * cEdgeWidthRate + (count - 1) * cPockerSpaceRate;
            float width = w / h;
            float height = width * PockerSizeCfg.cBasePockerHeight / PockerSizeCfg.cBasePockerWidth;
            // If the width-fitted pocker is too tall for the game zone, the height fit takes over,
            // and this width becomes its upper bound.
            if (IsNeedUseHeight(width,height)) {
                _isUseHeightBase = true;
                PockerSizeUseHeight(width);
                return;
            }
            _isUseHeightBase = false;
            this._pockerWidth = width;
            this._pockerHeight = height;

            ParamUseWidthInit();
        }

        private void PockerSizeUseHeight(float maxWidth)
        {
            float rateSpace = 0.32f;

            // A column needs 3 + 0.32 × 14.5 = 7.64 pocker heights of vertical room, so the height
            // is the game-zone height divided by 7.64.
            float offsetHeight = 3 + rateSpace * 14.5f;
            float height = _gameZoneHeight / offsetHeight;
            // The height path uses a 105:135 aspect, not the 105:150 used by the width path, so
            // cards come out relatively wider; never wider than the width-fitted card, or the seven
            // columns would overflow the screen.
            float width = height * PockerSizeCfg.cUseHeightPockerWidth / PockerSizeCfg.cUseHeightPockerHeight;
            // The width is clamped to the width fit and the height recomputed with the same
            // aspect, so the pocker shrinks instead of overflowing sideways.
            if (width > maxWidth) {
                width = maxWidth;
                height = width * PockerSizeCfg.cUseHeightPockerHeight / PockerSizeCfg.cUseHeightPockerWidth;
            }
            _pockerWidth = width;
            _pockerHeight = height;

            ParamUseHeightInit();
        }

        private bool IsNeedUseHeight(float w, float h)
        {
            float rateSpace = 0.32f;
            float offsetHeight = 3 + rateSpace * 14.5f;
            // This uses the same 7.64 factor as PockerSizeUseHeight; for example, height 100 needs
            // 764 units, so a 700-high game zone switches to the height fit.
            if (h * offsetHeight > _gameZoneHeight) {
                return true;
            }
            return false;
        }

        private void ParamUseHeightInit()
        {
            this._edgeHeight = _pockerHeight * cEdgeHeightRate;
            this._edgeWidth = _pockerWidth * cEdgeWidthRate;
            this._pockerSpace = _pockerWidth * cPockerSpaceRate;

            // The width left after all columns is split into ten units: two for each side edge and
            // one for each of the six gaps between columns.
            float maxSideSpace = _gameZoneWidth - KlondikeZoneMgr.cPutZoneCount * _pockerWidth;
            float minSpaceW = maxSideSpace / 10f;

            _edgeWidth = minSpaceW * 2f;
            _pockerSpace = minSpaceW;

            // Gaps are capped at one eighth of a pocker width, and the excess goes to the edges.
            // For example, with 100 left over and width 60, the gap of 10 exceeds 7.5, so the gap
            // becomes 7.5 and each edge (100 − 45) / 2 = 27.5.
            if (_pockerSpace > _pockerWidth / 8f) {
                _pockerSpace = _pockerWidth / 8f;
                _edgeWidth = (maxSideSpace - 6 * _pockerSpace) / 2;
            }
        }

        private float _pockerWidth;

        private float _pockerHeight;

        private float _gameZoneWidth;

        private float _gameZoneHeight;

        private float _screenWidth;

        private float _screenHeight;

        private const float cEdgeWidthRate = 0.05f;

        private const float cPockerSpaceRate = 0.01f;

        private const float cEdgeHeightRate = 0.05f;


        private float _edgeWidth;

        private float _edgeHeight;

        private float _pockerSpace ;

        private float _topBarHeight;

        private float _bottomBarHeight;

        private bool _isUseHeightBase;

        public Vector3 posTopLeft;
        public Vector3 posTopRight;
        public Vector3 posBottomLeft;
        public Vector3 posBottomRight;

        private static KlondikeLayout _inst = null;
    }
}
