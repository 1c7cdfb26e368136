/*
 * Gameplay state. On entry it opens the play UI, starts the game, allows item creation, shows a
 * banner ad and registers GoNext as GameMain's game-over callback. Each frame it ends the round as
 * a win when no enemies remain, or as a timeout when the UI countdown runs out. The restart and
 * lobby buttons clear the match first. Restart re-enters State_GameInit, while lobby exits by hand
 * and reports StateOver without a transition.
 */
using UnityEngine;
using DG.Tweening;

namespace StateMachines.Game
{
    class State_GamePlay : AState
    {
        private IState next;
        private UI_GamePlay ui;
        private float dt;
        public State_GamePlay() { }

        public override IState NextState
        {
            get
            {
                return next;
            }
        }
        public override void ExitState()
        {
            GameMain.Instance.GameEnd();
            ui.UIRoundingExit();
            UIManager.Instance.CloseUI("UI_GamePlay");
            AndroidSDK.Instance.CAll_DestroyBannerAd();

        }
        public override void UpdateState(float deltaTime)
        {
            if (GameMain.Instance.enemys.Count <= 0)
            {
                GoNext();
            }

            // (Count + 1) == 2 holds only when exactly one enemy is left, so the countdown
            // advances only then.
            if ((GameMain.Instance.enemys.Count + 1) == 2)
            {
               float val= ui.TimeCountText(deltaTime);
                if (val<=0)
                {
                    GoNextTimeOut();
                }
            }
            AndroidSDK.Instance.Update_BannerIsShow();
        }

        internal override void InitState()
        {
            ui = (UI_GamePlay)UIManager.Instance.GetUI("UI_GamePlay");
            GameMain.Instance.GameStart();
            ui.Init(GoLobby, GoRestart);
            // When GameMain invokes gameOver, the round moves to State_GameResult(true) through
            // GoNext.
            GameMain.Instance.gameOver = this.GoNext;
            ItemManager.Instance.IsCanCreat = true;
            AndroidSDK.Instance.CAll_ShowBannerAd();
        }

        private void GoNext()
        {
            next = new State_GameResult(true);
            this.stateMachine.ChangeState(this);
        }
        private void GoNextTimeOut()
        {
            next = new State_GameResult(false);
            this.stateMachine.ChangeState(this);
        }
        private void GoRestart()
        {//重新开始
            ClearMatch();
            // next is set before ChangeState so that the machine reads it as NextState.
            next = new State_GameInit();
            this.stateMachine.ChangeState(this);
        }
        private void GoLobby()
        {//返回主城
            ClearMatch();
            // ExitState runs by hand because StateOver makes no transition that would call it.
            this.ExitState();
            this.stateMachine.StateOver();
        }
        /// <summary>
        /// Clears the balls and items as State_GameEnd does; the game-over callback goes first, so
        /// the crushed player does not open the result.
        /// </summary>
        private void ClearMatch()
        {
            GameMain.Instance.gameOver = null;
            EnemyManager.Instance.DestoryAll();
            PlayerManager.Instance.DestoryAll();
            ItemManager.Instance.IsCanCreat = false;
        }
    }
}
