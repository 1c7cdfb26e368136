/*
 * The lobby application state. It hides the gameplay UI and runs a nested LobbyStateMachine. When
 * the lobby machine calls back, this state asks the application machine to move on, and its
 * NextState is a new State_Game.
 */
using UnityEngine;
using StateMachines.Lobby;
using DG.Tweening;
namespace StateMachines.Application
{
    /// <summary>
    /// 大厅状态，大厅-》游戏中-》死亡
    /// </summary>
    internal class State_Lobby : AState
    {

        private LobbyStateMachine lobbyStateMachine;

        public override IState NextState
        {
        
            get
            {
                return new State_Game();
            }
        }

        public override void ExitState()
        {
        }

        public override void UpdateState(float deltaTime)
        {
            // The null check keeps updates that come before InitState from failing.
            if (lobbyStateMachine != null)
            {
                //更新Main的状态
                lobbyStateMachine.Update(deltaTime);
            }
        }
        protected override void InitState()
        {
            // The gameplay UI is only deactivated here, not closed, and State_Game closes it on
            // exit.
            UIManager.Instance.GetUI("UI_GamePlay").gameObject.SetActive(false);
            lobbyStateMachine = new LobbyStateMachine(GoNext);
        }
        void GoNext()
        {
            stateMachine.ChangeState(this);
        }
    }
}
