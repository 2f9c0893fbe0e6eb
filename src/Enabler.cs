/*
 * Turns inspector-configured groups of GameObjects on or off when this component is enabled or
 * disabled. Each StateHandler pairs a target state with the trigger that applies it. OnEnable and
 * OnDisable walk the list in order and apply every entry whose trigger matches, so a later entry
 * wins if two entries touch the same object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Enabler : MonoBehaviour {

	public enum State
	{
		Enabled,
		Disabled
	}

	public enum Trigger
	{
		OnEnable,
		OnDisable
	}

	[Serializable]
	public class StateHandler
	{
		[Header("What need to happen")]
		public State State;
		[Header("When need it to happen")]
		public Trigger Trigger;
		[Header("The list the action are applied to")]
		public GameObject[] List;
	}

	[SerializeField] private List<StateHandler> _stateList = new List<StateHandler>();

	private void OnEnable()
	{
		foreach(StateHandler sHandler in _stateList)
			if(sHandler.Trigger == Trigger.OnEnable)
				HandleState(sHandler.List, sHandler.State);
	}

	private void OnDisable()
	{
		foreach(StateHandler sHandler in _stateList)
			if(sHandler.Trigger == Trigger.OnDisable)
				HandleState(sHandler.List, sHandler.State);
	}

	private void HandleState(GameObject[] list, State state)
	{
		if(state == State.Enabled)
			EnableList(list);
		if(state == State.Disabled)
			DisableList(list);
	}

	private void EnableList(GameObject[] list)
	{
		// An unassigned array is skipped without error.
		if(list != null)
			foreach(GameObject o in list)
				o.SetActive(true);
	}

	private void DisableList(GameObject[] list)
	{
		if(list != null)
			foreach(GameObject o in list)
				o.SetActive(false);
	}
}
