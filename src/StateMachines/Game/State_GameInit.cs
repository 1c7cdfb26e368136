/*
 * First game state. It starts a new game, deactivates the Camera child of TempScene, resets the
 * camera mover and shows the loading UI, then begins match loading with progress fed to the UI
 * slider. The switch to State_GameStart comes from either the load-complete callback or the
 * 3-second countdown in UpdateState.
 */
using UnityEngine;

namespace StateMachines.Game
{
    class State_GameInit : AState
    {
        private Ui_GameInit ui;
        private float time = 3.0f;
        public State_GameInit() { }

        public override IState NextState
        {
            get
            {
                return new State_GameStart();
            }
        }
        // 离开状态
        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_GameInit");
        }
        //  状态工作
        public override void UpdateState(float deltaTime)
        {
            if (time>0)
            {
                time-=deltaTime;
                // Fires once: when time reaches zero or below, the outer check fails on every later
                // frame.
                if (time<=0)
                {
                    GoNext();
                }
            }
        }
        // 状态初始化
        internal override void InitState()
        {
            GameMain.Instance.NewGame();
            GameObject.Find("TempScene").transform.Find("Camera").gameObject.SetActive(false);
            CameraMove.Instance.Reset();
            ui = (Ui_GameInit)UIManager.Instance.GetUI("UI_GameInit");
            ui.Init(true);
            AssetsManager.Instance.LoadMatch(ui.ChangeSlider, GoNext);
        }

        private void GoNext()
        {
            // Whichever of the load callback and the countdown arrives second is ignored. By then
            // this state is no longer current, so ChangeState returns false.
            this.stateMachine.ChangeState(this);
        }
    }
}
