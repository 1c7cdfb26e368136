/*
 * Top-level game-flow machine, started at State_GameInit on construction. StateOver fires the
 * return-to-menu callback at most once. reborned, rebornPos and rebornAugle are values the states
 * can share through this machine.
 */
using UnityEngine;
using StateMachines;
namespace StateMachines.Game
{
    class GameStateMachine : StateMachine
    {
        /// <summary>
        /// 触发返回菜单
        /// </summary>
        public GameEvent onStateOver;
        internal bool reborned;
        internal Vector3 rebornPos=Vector3.zero;
        internal Vector3 rebornAugle=Vector3.zero;
        public GameStateMachine(GameEvent StateOverCall)
        {
            this.onStateOver = StateOverCall;
            // State_GameInit.InitState runs inside this call, before the constructor returns.
            this.StartStateMachine(new State_GameInit());
        }
        internal void StateOver()
        {
            if (onStateOver != null)
            {
                onStateOver();
                onStateOver = null;
               
            }
        }
    }
}
