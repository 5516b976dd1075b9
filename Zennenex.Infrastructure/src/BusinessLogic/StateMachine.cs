using System;
using System.Collections.Generic;

namespace Zennenex.Infrastructure.BusinessLogic
{
    /// <summary>
    /// Table-driven state machine: AddTransition records (state, command) -> next state; MoveNext
    /// takes the transition if one is recorded for the current state (otherwise the command is
    /// dropped) and lets the derived machine act on entering the new state.
    /// </summary>
    public abstract class StateMachine<TState, TCommand>
    {
        private readonly TState _initialState;
        private readonly Dictionary<KeyValuePair<TState, TCommand>, TState> _transitions = new Dictionary<KeyValuePair<TState, TCommand>, TState>();

        protected StateMachine(TState initialState)
        {
            _initialState = initialState;
            CurrentState = initialState;
        }

        public event EventHandler StateMachineSucceeded;
        public event EventHandler StateMachineFailed;

        public TState CurrentState { get; protected set; }

        public abstract string Name { get; }

        protected void AddTransition(TState state, TCommand command, TState nextState)
        {
            _transitions[new KeyValuePair<TState, TCommand>(state, command)] = nextState;
        }

        public bool MoveNext(TCommand command, params object[] parameters)
        {
            TState nextState;
            if (!_transitions.TryGetValue(new KeyValuePair<TState, TCommand>(CurrentState, command), out nextState))
                return false;

            CurrentState = nextState;
            InitializeInnerStateMachine(nextState, command, parameters ?? new object[0]);
            return true;
        }

        public virtual void Reset()
        {
            CurrentState = _initialState;
        }

        public virtual void InitializeInnerStateMachine(TState newState, TCommand command, params object[] parameters)
        {
        }

        protected void OnStateMachineSucceeded(object sender)
        {
            StateMachineSucceeded?.Invoke(sender, EventArgs.Empty);
        }

        protected void OnStateMachineFailed(object sender)
        {
            StateMachineFailed?.Invoke(sender, EventArgs.Empty);
        }
    }
}
