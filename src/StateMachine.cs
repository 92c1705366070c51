/*
 * Holds one current state and forwards Update and OnKeyDown to it. It registers with
 * StateMachineManager when constructed and unregisters in its finalizer.
 */
using UnityEngine;

public class StateMachine
{
	private object owner;

	public State currentState;
	public State prevState;

	public StateMachine(object owner)
	{
		this.owner = owner;
		StateMachineManager.RegisterStateMachine(this);
	}

	~StateMachine()
	{
		StateMachineManager.UnregisterStateMachine(this);
	}

	public void Update()
	{
		if (owner == null || currentState == null)
		{
			return;
		}

		currentState.Update();
	}

    public void OnKeyDown(KeyCode key)
    {

        if (owner == null || currentState == null)
        {
            return;
        }

        currentState.OnKeyDown(key);

    }

	public void ChangeState(State newState)
	{
		// Skipped for the first state, so prevState stays null until a second change.
		if (owner != null && currentState != null)
        {
			currentState.OnStateLeave(newState);
			prevState = currentState;
		}

		currentState = newState;
		newState.OnStateEnter(owner);
	}

	public void RevertState()
	{
		// The state being left becomes prevState in turn, so repeated calls toggle between two
		// states.
		ChangeState(prevState);
	}
}
