/*
 * Starts the application flow in State_Welcome; the states' NextState values then cycle Welcome,
 * Lobby, Game and back to Welcome.
 */
using UnityEngine;
using StateMachines.Application;

namespace StateMachines.Application
{
    class ApplicationStateMachine : StateMachine
    {

        public ApplicationStateMachine()
        {
            StartStateMachine(new State_Welcome());
        }
    }

}
