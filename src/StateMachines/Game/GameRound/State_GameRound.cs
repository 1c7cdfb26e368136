/*
 * Round-level game state. NextState returns the next field, and RoundEnd ends the game by calling
 * the machine's GameOver.
 */
using StateMachines.Application;

namespace StateMachines.Game.GameRound
{
    /// <summary>
    /// ReSharper disable once InconsistentNaming
    /// GameRound 游戏流程状态机 游戏流程的整体状态机
    /// </summary>
    class State_GameRound : AState
    {
        private IState next;

        public override IState NextState
        {
            get
            {
                return next;
            }
        }

        public override void ExitState()
        {
        }
        public override void UpdateState(float deltaTime)
        {
        }

        protected override void InitState()
        {
        }

        void RoundEnd()
        {
            stateMachine.GameOver();
        }
    }
}
