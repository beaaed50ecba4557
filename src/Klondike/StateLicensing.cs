/*
 * Dealing state in which cards leave the closed stock one at a time, each flying in a straight
 * line to its target column over 0.05 s. Time builds up in oneCardTime; each full interval places
 * the current card and lifts the next one to the top layer, and the leftover positions the card in
 * flight. Player input is locked during the deal, and a press through the licensing input manager
 * finishes the deal at once. When the dealer reports no more cards, the state moves to Playing.
 */
using UnityEngine;


namespace Klondike
{
    public class StateLicensing : StateBase
    {
        private float oneCardTime;

        const float cParamSendCardTime = 0.05f;
        const int cMovingCardLayer = 100;
        LicensingInputMgr inputMgr;

        public StateLicensing()
            : base(GameState.Licensing)
        {
            inputMgr = new LicensingInputMgr();
        }

        public override void OnEnter()
        {
            StartLicensing();

            // This lock is released by StatePlaying on enter, not on exit here.
            PlayerInputMgr.Inst.Lock();
            inputMgr.OnEnable();
        }

        public override void OnExit()
        {
            inputMgr.OnDisable();
        }

        public override void OnUpdate(float dt)
        {
            OnProcess(dt);

            if (inputMgr.CheckInput())
            {
                // A press jumps 100 s ahead, far more than any deal needs at 0.05 s per card, so
                // the loop places every remaining card in this frame.
                OnProcess(100);
            }
        }

        void StartLicensing()
        {
            oneCardTime = 0;
            FunctionLicensing.Inst.Begin();

            PrepareTopCardLayer();
        }

        void OnFinishLicensing()
        {
            FunctionLicensing.Inst.End();

            KlondikeGameState.Inst.GoTo(GameState.Playing);
        }

        void OnMoving()
        {
            PockerCardLogic topPocker = FunctionLicensing.Inst.GetCurrentLicensingPocker();
            ZonePut dstZone = FunctionLicensing.Inst.GetCurrentTargetZone();
            // Fraction of the flight done, capped at 1. For example, 0.02 s into a 0.05 s flight
            // puts the card 40% of the way from the stock to the column.
            float movingRate = oneCardTime / cParamSendCardTime;
            if (movingRate > 1)
                movingRate = 1;

            Vector3 srcPos = KlondikeZoneMgr.Inst.closeZone.GetPosition();
            Vector3 dstPos = dstZone.GetPosition();

            float dis = Vector3.Distance(srcPos, dstPos);
            Vector3 dir = (dstPos - srcPos).normalized;
            float curRate = dis * movingRate;
            Vector3 pos = srcPos + curRate * dir;

            topPocker.SetPosition(pos);
        }

        bool OnFinishMovingOneCard()
        {
            int ret = FunctionLicensing.Inst.LicensingOnePocker();

            KlondikeAudioMgr.Inst.PlayLicensing();
            // A return value of 1 means more cards remain; any other value ends the deal.
            if (ret == 1)
            {
                return false;
            }

            return true;
        }

        void PrepareTopCardLayer()
        {
            PockerCardLogic topPocker = FunctionLicensing.Inst.GetCurrentLicensingPocker();
            // Raised to layer 100 so the card in flight draws above the piles it passes over.
            topPocker.SetLayer(cMovingCardLayer);
        }

        void OnProcess(float dt)
        {
            oneCardTime += dt;

            // A long frame can finish several cards. A dt of 0.12 places two cards (0.12, then
            // 0.07, then 0.02) and leaves the third 40% along its flight.
            while (oneCardTime >= cParamSendCardTime)
            {
                bool isEnd = OnFinishMovingOneCard();
                if (isEnd)
                {
                    OnFinishLicensing();
                    return;
                }
                PrepareTopCardLayer();

                oneCardTime -= cParamSendCardTime;
            }

            OnMoving();
        }
    }

}
