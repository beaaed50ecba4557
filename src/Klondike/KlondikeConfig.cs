/*
 * Holds the fixed animation durations, in seconds, for the Klondike table and exposes them through
 * a static instance. OnInit fills every value through LoadConfig and only then publishes the
 * instance, so Inst is null before OnInit and again after OnRelease; callers must keep to that
 * order. OnReset changes nothing, so the values stay the same for the whole session.
 */
using UnityEngine;

namespace Klondike
{   
    public class KlondikeConfig
    {
        private static KlondikeConfig _inst = null;
        public static KlondikeConfig Inst
        {
            get
            {
                return _inst;
            }
        }

        private float _shakeTime;
        public float shakeTime {get{return _shakeTime;}}
                
        private float _flopTime;
        public float flopTime {get{return _flopTime;}}

        private float _openZoneAppearTime;
        public float openZoneAppearTime {get{return _openZoneAppearTime;}}

        private float _openZoneWithCloseTime_1;
        public float openZoneWithCloseTime_1{get{return _openZoneWithCloseTime_1;}}

        private float _openZoneWithCloseTime_2;
        public float openZoneWithCloseTime_2{get{return _openZoneWithCloseTime_2;}}

        private float _openZoneWithCloseTime_3;
        public float openZoneWithCloseTime_3{get{return _openZoneWithCloseTime_3;}}

        private float _openToCloseMorePockerTime;
        public float openToCloseMorePockerTime{get{return _openToCloseMorePockerTime;}}



        private float _moveTotalTime;
        public float moveTotalTime{get{return _moveTotalTime;}}

        private float _moveBackTime;
        public float moveBackTime{get{return _moveBackTime;}}

        private void LoadConfig()
        {
            _openZoneWithCloseTime_1 = 0.2f;
            _openZoneWithCloseTime_2 = 0.25f;
            _openZoneWithCloseTime_3 = 0.3f;

            _openToCloseMorePockerTime = 0.4f;

            // The appear time reuses the first close-zone time, so both are 0.2 seconds; changing
            // the first one changes both.
            _openZoneAppearTime = _openZoneWithCloseTime_1;


            _moveTotalTime = 0.175f;
            _moveBackTime = 0.15f;

            _shakeTime = 1f;
            _flopTime = 0.18f;
        }

        public void OnInit()
        {
            LoadConfig();
            // Set only after LoadConfig, so no reader of Inst sees an instance whose times are
            // still zero.
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {
        }
    }
}
