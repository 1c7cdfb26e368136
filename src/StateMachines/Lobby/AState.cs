/*
 * Base for the lobby states. Entering records the previous state, casts the machine to
 * LobbyStateMachine, and then calls InitState.
 */
using UnityEngine;
using StateMachines;
namespace StateMachines.Lobby
{
    abstract class AState : IState
    {
        /// <summary>
        /// Private, so lobby subclasses cannot read the previous state.
        /// </summary>
        private AState lastState;
        protected LobbyStateMachine stateMachine;
        public abstract IState NextState { get;}
        internal abstract void InitState();
        public abstract void ExitState();
        public abstract void UpdateState(float deltaTime);
        public void EnterState(StateMachine stateMachine)
        {
            this.stateMachine = (LobbyStateMachine)stateMachine;
            this.InitState();
        }
        public void EnterState(IState lastState, StateMachine stateMachine)
        {
            this.lastState = (AState)lastState;
            this.EnterState(stateMachine);
        }
    }
}
