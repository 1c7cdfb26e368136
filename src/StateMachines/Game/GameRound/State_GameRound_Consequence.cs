/*
 * Round state that receives a direction vector on construction. Its OnDone callback either
 * advances the machine, where NextState is a new State_GameRound_Decision, or ends the game
 * through GameOver, depending on the flag it receives.
 */
using UnityEngine;

namespace StateMachines.Game.GameRound
{
    /// <summary>
    /// 播放子弹造成后果
    /// </summary>
    class State_GameRound_Consequence : AState
    {
        Vector3 dirction;
        float timeCount;

        public State_GameRound_Consequence(Vector3 dirction)
        {
            this.dirction = dirction;
        }

        public override IState NextState
        {
            get
            {
                return new State_GameRound_Decision();
            }
        }
        public override void ExitState()
        {
        }
        public override void UpdateState(float deltaTime)
        {
        }

        protected override void InitState()
        {
        }

        /// <summary>
        /// 动画
        /// </summary>
        private void ShowSpeedUp()
        {
        }
        /// <summary>
        /// 回调事件
        /// </summary>
        void OnSpeedUp()
        {
        }
        void AllBallRecycled()
        {
        }
        void OnDone(bool goOn)
        {
            // goOn true continues the round through ChangeState(this); false ends the game.
            if (goOn)
            {
                stateMachine.ChangeState(this);
            }
            else
            {
                stateMachine.GameOver();
            }
        }
    }
}
