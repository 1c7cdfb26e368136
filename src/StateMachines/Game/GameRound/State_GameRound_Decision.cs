/*
 * Round state that waits for SetDecision to receive a direction. It then names a consequence state
 * built from that direction as next and asks the machine to switch, passing itself so the request
 * is honored.
 */
using UnityEngine;
using StateMachines.Game.GameRound;

namespace StateMachines.Game.GameRound
{
    class State_GameRound_Decision : AState
    {
        private IState next;
        public State_GameRound_Decision() { }

        public override IState NextState
        {
            get
            {
                // Null until a decision is set, so ChangeState refuses to leave this state before
                // then.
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
        private void SetDecision(Vector3 dirction)
        {
            next = new State_GameRound_Consequence(dirction);
            this.stateMachine.ChangeState(this);
        }
    }
}
