/*
 * Base for application states. On entry a state receives the machine and optionally the previous
 * state, then runs its own InitState. Subclasses provide NextState as the successor, ExitState for
 * cleanup, and UpdateState for per-frame work driven by the machine.
 */
using UnityEngine;

namespace StateMachines.Application
{
    abstract class AState : IState
    {
        protected ApplicationStateMachine stateMachine;
        protected AState lastState;

        public abstract IState NextState { get; }

        /// <summary>
        /// 进入状态,第一次初始化状态
        /// </summary>
        protected abstract void InitState();
        /// <summary>
        /// 进入状态
        /// </summary>
        public void EnterState(StateMachine stateMachine)
        {
            // The machine is cast to ApplicationStateMachine, so entering with any other
            // StateMachine throws InvalidCastException.
            this.stateMachine = (ApplicationStateMachine)stateMachine;
            InitState();
        }
        public void EnterState(IState lastState, StateMachine stateMachine)
        {
            // The previous state is stored before the single-argument overload runs InitState, so
            // InitState can already read lastState.
            this.lastState = (AState)lastState;
            EnterState(stateMachine);
        }

        /// <summary>
        /// 退出状态：做退出状态时候儿应该清除的那些
        /// </summary>
        public abstract void ExitState();
        /// <summary>
        /// 这个函数根据需求调用：比如对于发射状态，可以挑战飞机的发射状态。
        /// </summary>
        public abstract void UpdateState(float deltaTime);
    }
}
