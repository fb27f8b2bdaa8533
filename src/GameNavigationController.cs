using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the stack of states and shows the top one: the panel on screen is destroyed and the
/// state's prefab instantiated, so each visit runs the panel's Start afresh.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
	public enum GameState { MainMenu, PrivacyPolicy, RateUs, SelectionScene, PlayScreen, LiceKillingScreen, FinalScreen }

	// One prefab per state, in the order of GameState.
	public GameObject[] panelPrefabs;
	Stack<GameState> states = new Stack<GameState>();
	GameObject currentPanel;

	void Start()
	{
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel(GameState state)
	{
		states.Push(state);
		ShowPanel(state);
	}

	public void PopMenu()
	{
		states.Pop();
		ShowPanel(states.Peek());
	}

	/// <summary>
	/// Goes back down the stack to state; a state not on it starts the stack afresh.
	/// </summary>
	public void PopMenuToState(GameState state)
	{
		while (states.Count > 0 && states.Peek() != state)
		{
			states.Pop();
		}
		if (states.Count == 0)
		{
			states.Push(state);
		}
		ShowPanel(state);
	}

	void ShowPanel(GameState state)
	{
		if (currentPanel)
		{
			Destroy(currentPanel);
		}
		currentPanel = Instantiate(panelPrefabs[(int)state]);
		currentPanel.SetActive(true);
	}
}
