/*
 * Pass-through state. InitState asks to switch at once, so entering it moves on to a new
 * State_GamePlay within the same call.
 */
using UnityEngine;

namespace StateMachines.Game
{
    class State_GameStart : AState
    {
        private IState next;
        public State_GameStart() { }

        public override IState NextState
        {
            get
            {
                return new State_GamePlay();
            }
        }
        public override void ExitState()
        {
        }
        //  状态工作
        public override void UpdateState(float deltaTime)
        {

        }
        // 状态初始化
        internal override void InitState()
        {
            // This works because the machine makes this state current before calling EnterState,
            // so the equality check in ChangeState passes.
            GoNext();
        }

        private void GoNext()
        {
            this.stateMachine.ChangeState(this);
        }
    }
}
