/*
 * Polls the bound keys each time Update is called, runs each pressed key's optional action, then
 * passes that key to every non-null state machine in GameInfo.stateMachines.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class InputManager
{

	Dictionary<KeyCode,Action> keybinds = new Dictionary<KeyCode, Action>();

	public InputManager()
	{

	}

	public void BindKey(KeyCode key)
	{
		keybinds.Add(key,null);
	}

	public void BindKey(KeyCode key, Action action)
	{
		keybinds.Add(key,action);
	}

	public void Update()
	{
		if(!Input.anyKey)
			return;
		GetInput();
	}

	void GetInput()
	{
		foreach (KeyValuePair<KeyCode,Action> pair in keybinds)
		{
			// GetKey is true on every frame a key is held, so actions and OnKeyDown repeat while
			// it is held, not only on the first press.
			if(Input.GetKey(pair.Key))
			{
				if(pair.Value != null)
					pair.Value();
				UpdateStateMachines(pair.Key);
			}
		}
	}

	void UpdateStateMachines(KeyCode key)
	{
		foreach (StateMachine sm in GameInfo.stateMachines)
		{
			if(sm != null)
				sm.OnKeyDown(key);
		}
	}
}
