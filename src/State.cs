/*
 * Base state with empty hooks. OnStateEnter stores the owner, so overrides must call the base
 * method to keep it.
 */
using UnityEngine;

public class State
{
	protected object owner;

	public virtual void OnStateEnter(object owner)
	{
		this.owner = owner;
    }

	public virtual void Update()
	{

	}

    public virtual void OnKeyDown(KeyCode key)
    {

    }

	public virtual void OnStateLeave(State nextState)
	{

	}

}
