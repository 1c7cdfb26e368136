/*
 * Round machine whose GameOver clears its current and previous state and then fires the game-over
 * callback. The callback is nulled afterwards, so repeated calls do nothing.
 */
using UnityEngine;
using StateMachines;

namespace StateMachines.Game.GameRound
{ 
    class GameRoundStateMachine:StateMachine
    {
        private GameEvent onGameOver;
        public GameRoundStateMachine(GameEvent onGameOverCall)
        {
            this.onGameOver = onGameOverCall;
        }

        internal void GameOver()
        {
            if (onGameOver!=null)
            {
                CloseStateMachin();
                onGameOver();
                onGameOver = null;
            }
        }
    }
}
