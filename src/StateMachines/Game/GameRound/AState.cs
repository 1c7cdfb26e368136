/*
 * Base for the round states. Entering stores the previous state and the machine cast to
 * GameRoundStateMachine, then calls InitState. lastState is protected here, so subclasses can read
 * where they came from.
 */
using UnityEngine;

namespace StateMachines.Game.GameRound
{
    abstract class AState : IState
    {
        protected GameRoundStateMachine stateMachine;
        protected AState lastState;
        public abstract IState NextState { get;}
        protected abstract void InitState();
        public abstract void ExitState();
        public abstract void UpdateState(float deltaTime);
        public void EnterState(StateMachine stateMachine)
        {
            this.stateMachine = (GameRoundStateMachine)stateMachine;
            this.InitState();
        }
        public void EnterState(IState lastState, StateMachine stateMachine)
        {
            this.lastState = (AState)lastState;
            this.EnterState(stateMachine);
        }
    }
}
