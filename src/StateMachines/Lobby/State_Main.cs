/*
 * Lobby home state. It opens UI_GameStart, turns sound playing on, and gives the UI GoNext as its
 * callback. GoNext closes the UI and reports the state as over to the machine.
 */
using StateMachines.Application;

namespace StateMachines.Lobby
{
    /// <summary>
    /// 主页状态：会有最开始的逗留！
    /// </summary>
    class State_Main : AState
    {

        private IState next;
        private UI_GameStart ui;

        public override IState NextState
        {
            get
            {
                return next;
            }
        }

        /// <summary>
        /// 停留一段时间后才切除进入游戏中的状态
        /// </summary>
        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_GameStart");
            ui.Exit();
        }

        public override void UpdateState(float deltaTime)
        {
        }

        internal override void InitState()
        {
            ui = (UI_GameStart)UIManager.Instance.GetUI("UI_GameStart");
            SoundManager.Instance.IsPlay = true;
            ui.Init(GoNext);
        }
        void GoNext()
        {
            // ExitState runs here first, so the UI is closed and ui.Exit is called before
            // StateOver.
            ExitState();
            stateMachine.StateOver();
        }
    }
}
