/*
 * The welcome state opens the UI_GameInit screen and starts asset loading through AssetsManager.
 * When GoNext is called, it asks the machine to change state, and NextState then gives
 * State_Lobby. ExitState closes the init screen.
 */
using StateMachines.Game;
using UnityEngine;

namespace StateMachines.Application
{
    /// <summary>
    /// 欢迎状态：在播放游玩场景之前，展示摄像机动画并且做一些资源加载的工作
    /// </summary>
    class State_Welcome : AState
    {
        Ui_GameInit ui;
         

        public override IState NextState
        {
            get
            {
                return new State_Lobby();
            }
        }

        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_GameInit");
        }

        public override void UpdateState(float deltaTime)
        {
            
        }
        protected override void InitState()
        {
            ui=(Ui_GameInit)UIManager.Instance.GetUI("UI_GameInit");
            Debug.Log(AssetsManager.Instance);
            ui.Init(false);
            // ui.ChangeSlider and GoNext are both handed to AssetsManager, which decides when each
            // one is called.
            AssetsManager.Instance.LoadAssets(ui.ChangeSlider, GoNext);         
        }
        void GoNext()
        {
            stateMachine.ChangeState(this);
        }
    }

}
