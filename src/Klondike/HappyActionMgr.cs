/*
 * Runs the end-of-game card animation. DoAction prepares the collect-zone cards and starts the
 * move-to-bottom action, and OnUpdate drives it each frame. The game state switches to Result when
 * the action reports done, or at once when HappyMgr signals termination.
 */
namespace Klondike
{
    public class HappyActionMgr
    {
        HappyActionPrepare prepareWorker = new HappyActionPrepare();
        HappyActionMoveToBottom actionMoveToBottom = new HappyActionMoveToBottom();

        public HappyActionMgr()
		{
		}
        public void OnEnter()
        {
        }

		public void OnExit()
        {
		}     

        private void OnActionFinished()
        {
            KlondikeGameState.Inst.GoTo(StateBase.GameState.Result);
        }

		public void DoAction()
        {
            prepareWorker.DoPrepare();
            actionMoveToBottom.DoAction();
        }
        public void OnUpdate(float dt)
        {
            if(HappyMgr.Inst.isTerminate)
            {
                actionMoveToBottom.Terminate();
                OnActionFinished();
                return;
            }

            if (actionMoveToBottom.OnUpdate(dt))
            {
                OnActionFinished();
            }
        }
    }
}
