/*
 * Keeps the running game score, sets it to zero on init and reset, and notifies the mode UI after
 * every change. CalcMoveScore only computes the points for a move between two zone types; it does
 * not change the score, which only AddScore does.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeScoreBoard
    {
        public static KlondikeScoreBoard Inst {
            get {
                return _inst;
            }
        }

        public int gameScore {
            get {
                return _gameScore;
            }
        }

        private void OnGameScoreChanged()
        {
            // Requires GameModeUIEvents.Inst to be set, since OnInit and OnReset also call this.
            GameModeUIEvents.Inst.UIOnScoreChanged();    
        }

        public void OnInit()
        {
            _inst = this;
            _gameScore = 0;
            this.OnGameScoreChanged();
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {
            _gameScore = 0;
            this.OnGameScoreChanged();
        }

        public void AddScore(int score)
        {
            // Negative values subtract, and there is no lower bound on the total.
            _gameScore += score;
            OnGameScoreChanged();
        }

        public int CalcMoveScore(ZoneBase dst, ZoneBase src)
        {
            // Points by destination: Collect gains 10 from Put, Open or User and 0 from Collect.
            // Put and User gain 5 from Open, lose 10 from Collect and get 0 otherwise. Open and
            // Close give 0 from any source. For example, a move from Collect to Put returns −10.
            // An unknown zone type logs an error and scores 0.
            int score = 0;
            if (dst.type == ZoneBase.ZoneType.Collect) {
                if (src.type == ZoneBase.ZoneType.Collect) {
                    score = 0;
                } else if (src.type == ZoneBase.ZoneType.Put) {
                    score = +10;
                } else if (src.type == ZoneBase.ZoneType.Open) {
                    score = +10;
                } else if (src.type == ZoneBase.ZoneType.User) {
                    score = +10;
                } else {
                    Debug.LogError("KlondikeScoreBoard CalcMoveScore 001, src zone type: " + src.type);
                }
            } else if (dst.type == ZoneBase.ZoneType.Put) {
                if (src.type == ZoneBase.ZoneType.Collect) {
                    score = -10;
                } else if (src.type == ZoneBase.ZoneType.Put) {
                    score = 0;
                } else if (src.type == ZoneBase.ZoneType.Open) {
                    score = +5;
                } else if (src.type == ZoneBase.ZoneType.User) {
                    score = 0;
                } else {
                    Debug.LogError("KlondikeScoreBoard CalcMoveScore 002, src zone type: " + src.type);
                }
            } else if (dst.type == ZoneBase.ZoneType.User) {
                if (src.type == ZoneBase.ZoneType.Collect) {
                    score = -10;
                } else if (src.type == ZoneBase.ZoneType.Put) {
                    score = 0;
                } else if (src.type == ZoneBase.ZoneType.Open) {
                    score = +5;
                } else if (src.type == ZoneBase.ZoneType.User) {
                    score = 0;
                } else {
                    Debug.LogError("KlondikeScoreBoard CalcMoveScore 002, src zone type: " + src.type);
                }
            } else if (dst.type == ZoneBase.ZoneType.Open) {
                score = 0;
            } else if (dst.type == ZoneBase.ZoneType.Close) {
                score = 0;
            } else {
                Debug.LogError("KlondikeScoreBoard CalcMoveScore 111, dst zone type: " + dst.type);
            }
            return score;
        }

        public KlondikeScoreBoard()
        { }

        private int _gameScore;

        private static KlondikeScoreBoard _inst = null;
    }
}
