/*
 * Lobby machine that starts at State_Main on construction. StateOver invokes its end callback once
 * and then clears it.
 */
using UnityEngine;

namespace StateMachines.Lobby
{
    class LobbyStateMachine : StateMachine
    {
        private GameEvent onStateOver;
        public LobbyStateMachine(GameEvent onStateOverCall)
        {
            this.onStateOver = onStateOverCall;
            this.StartStateMachine(new State_Main());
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
