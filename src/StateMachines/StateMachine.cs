/*
 * Base machine that holds the current and previous state. A state asks to leave by passing itself
 * to ChangeState. The machine then reads NextState, runs ExitState on the old state, swaps the
 * two, and enters the new state with the old one as context. Update forwards each tick to the
 * current state only.
 */
using UnityEngine;

namespace StateMachines
{
    class StateMachine
    {
        public StateMachine() { }
        private IState mlastState;
        private IState mCurrentState;
        protected void StartStateMachine(IState StartState)
        {
            if (StartState!=null)
            {
                mCurrentState = StartState;
                mCurrentState.EnterState(this);
            }
        }
        // 状态切换
        internal virtual bool ChangeState(IState fromState)
        {
            //IState格式正确mCurrentState不为空fromState就是mCurrentState本身
            if (fromState != null && mCurrentState != null && fromState.Equals(mCurrentState))
            {
                // NextState is read once per request. States whose getter builds a new object get
                // a fresh instance on each call, even when the switch is refused.
                IState toState = mCurrentState.NextState;
                Debug.Log(fromState.GetType() + " 状态切换至 " + (toState != null ? toState.GetType().ToString() : "null"));
                if (toState != null)
                {//目标不为空才能写
                    if (mCurrentState!=null)
                    {
                        mCurrentState.ExitState();
                    }

                    mlastState = mCurrentState;
                    mCurrentState = toState;
                    // The new state is already current when EnterState runs, so its InitState may
                    // call ChangeState and chain onward at once.
                    mCurrentState.EnterState(mlastState, this);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        internal virtual void Update(float deltaTime)
        {
            if (mCurrentState!=null)
            {
                mCurrentState.UpdateState(deltaTime);
            }
        }

        /// <summary>
        /// After this, ChangeState returns false and Update does nothing until StartStateMachine
        /// runs again.
        /// </summary>
        protected void CloseStateMachin()
        {
            mlastState = null;
            mCurrentState = null;
        }
    }
}
