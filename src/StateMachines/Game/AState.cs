/*
 * Base for the game-flow states. Entering records the previous state, stores the machine cast to
 * GameStateMachine, and then runs InitState, so a subclass can use stateMachine from InitState on.
 */
using UnityEngine;

namespace StateMachines.Game
{
    abstract class AState : IState
    {
        protected GameStateMachine stateMachine;
        private AState lastState;
        public abstract IState NextState { get;}
        internal abstract void InitState();
        public abstract void ExitState();
        public abstract void UpdateState(float deltaTime);
        public void EnterState(StateMachine stateMachine)
        {
            // The cast throws if a state of this family is entered by any other machine type.
            this.stateMachine = (GameStateMachine)stateMachine;
            this.InitState();
        }
        public void EnterState(IState lastState, StateMachine stateMachine)
        {
            this.lastState = (AState)lastState;
            this.EnterState(stateMachine);
        }
    }
}
