/*
 * Final game state. On entry it increments PlayeGameCOunt, sets NowDays to now, adds the match's
 * kills to KillCount, and hands GoNext to the UI_GameEnd screen. When the screen calls back, the
 * state tears the match down itself and reports StateOver. NextState is null, so ChangeState never
 * moves past this state.
 */
using UnityEngine;
using StateMachines.Game.GameRound;
using System;
using DG.Tweening;
using UnityEngine.Events;

namespace StateMachines.Game
{
    class State_GameEnd : AState
    {
        private UI_GameEnd ui;
        public State_GameEnd() { }

        public override IState NextState
        {
            get
            {
                return null;
            }
        }
        public override void ExitState()
        {
            ui.UIGameEndExit();
            UIManager.Instance.CloseUI("UI_GameEnd");
            EnemyManager.Instance.DestoryAll();
            PlayerManager.Instance.DestoryAll();
            ItemManager.Instance.IsCanCreat = false;
        }

        public override void UpdateState(float deltaTime)
        {

        }

        internal override void InitState()
        {
            GameSave.Instance.PlayeGameCOunt++;
            GameSave.Instance.NowDays = DateTime.Now;
            GameSave.Instance.KillCount += GameMain.Instance.playerKillCount;
            ui = (UI_GameEnd)UIManager.Instance.GetUI("UI_GameEnd");
            ui.Init(GoNext);
        }
        private void GoNext()
        {
            // ExitState is called directly because no machine transition leaves this state to call
            // it.
            this.ExitState();
            this.stateMachine.StateOver();
        }

        private void AndroidRateCallBack(bool falg)
        { 
        }
    }
}
