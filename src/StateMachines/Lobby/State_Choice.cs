/*
 * Lobby state that hides the main camera's second child on entry and names State_Main as its
 * successor.
 */
using StateMachines.Application;
using UnityEngine;

namespace StateMachines.Lobby
{
    /// <summary>
    /// 挑选状态：在按下游玩按钮的情况下，可以尝试还会逗留一会儿
    /// </summary>
    class State_Choice : AState
    {

        public override IState NextState
        {
            get
            {
                return new State_Main();
            }
        }

        public override void ExitState()
        {

        }

        public override void UpdateState(float deltaTime)
        {
        }
        internal override void InitState()
        {
            // GetChild(1) requires the main camera to have at least two children, otherwise it
            // throws.
            Camera.main.transform.GetChild(1).gameObject.SetActive(false);
        }
        private void GoNext()
        {
            stateMachine.ChangeState(this);
        }
    }

}
