using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one menu at a time from a stack of states. Showing instantiates a fresh copy of the
/// state's prefab and hiding destroys it, so each visit starts the screen anew.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
	public BaseMenu[] menus;
	public Stack<GameManager.GameState> stack = new Stack<GameManager.GameState>();

	BaseMenu current;

	void Start()
	{
		PushMenu(Singleton<GameManager>.Instance.initialState);
	}

	public void PushMenu(GameManager.GameState state)
	{
		HideMenu();
		stack.Push(state);
		ShowMenu();
	}

	public void PopMenu()
	{
		HideMenu();
		if (stack.Count > 0)
			stack.Pop();
		ShowMenu();
	}

	public void PopMenuToState(GameManager.GameState state)
	{
		HideMenu();
		while (stack.Count > 0 && stack.Peek() != state)
			stack.Pop();
		if (stack.Count == 0)
			stack.Push(state);
		ShowMenu();
	}

	void HideMenu()
	{
		if (current != null)
			Destroy(current.gameObject);
	}

	void ShowMenu()
	{
		if (stack.Count == 0)
			return;
		foreach (BaseMenu menu in menus)
		{
			if (menu.state == stack.Peek())
			{
				current = Instantiate(menu);
				current.gameObject.SetActive(true);
				return;
			}
		}
		Debug.Log("No menu for " + stack.Peek());
	}
}
