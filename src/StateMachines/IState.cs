/*
 * Declares the state contract: enter with or without the previous state, update with elapsed time,
 * then exit.
 */
namespace StateMachines {
    interface IState {
        IState NextState { get; }
        void EnterState(StateMachine stateMachine);
        void EnterState(IState lastState, StateMachine stateMachine);
        void UpdateState(float deltaTime);
        void ExitState();
    }
}
