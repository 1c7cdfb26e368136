/*
 * The in-game application state. InitState creates a nested GameStateMachine whose finish callback
 * hands control back to the application machine. Each update is forwarded to that machine, and
 * exiting closes the gameplay UI.
 */
using UnityEngine;
using StateMachines.Game;

namespace StateMachines.Application
{
    class State_Game : AState
    {

        private GameStateMachine gameStateMachine;

        public override IState NextState
        {
            get
            {
                return new State_Welcome();
            }
        }

        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_GamePlay");
        }

        //游戏中的东西
        public override void UpdateState(float deltaTime)
        {
            // This relies on InitState having already created gameStateMachine.
            gameStateMachine.Update(deltaTime);
        }


        protected override void InitState()
        {
            gameStateMachine = new GameStateMachine(OnGameFinish);
            NameManager.Instance.PlayerNameUpdate();
        }
        private void ZYDataCallBack()
        {
        }
        private void OnGameFinish()
        {
            // Passing this lets the machine use NextState, which is a fresh State_Welcome.
            stateMachine.ChangeState(this);
        }



    }

}
