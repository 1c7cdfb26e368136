/*
 * Short pause after play. InitState sets a half-second delay; when UpdateState has counted it
 * down, the state names State_GameEnd as next and asks to switch.
 */
using UnityEngine;

namespace StateMachines.Game
{
    class State_GameResult : AState
    {
        private IState next;
        private float delaytime;
        public State_GameResult(bool win) { }

        public override IState NextState
        {
            get
            {
                // Null until the delay runs out, so an earlier ChangeState from this state returns
                // false.
                return next;
            }
        }
        public override void ExitState()
        {
        }
        //  状态工作
        public override void UpdateState(float deltaTime)
        {
            if (delaytime>0)
            {
                delaytime -= deltaTime;
                if (delaytime<=0)
                {
                    DelaySwicthState();
                }
            }
        }
        // 状态初始化
        internal override void InitState()
        {
            delaytime = 0.5f;
        }
        void DelaySwicthState()
        {
            this.next = new State_GameEnd();
            this.stateMachine.ChangeState(this);
        }
    }
}
