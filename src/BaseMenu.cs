using UnityEngine;

/// <summary>
/// A screen that MenuManager shows for its state. Escape is the back button.
/// </summary>
public class BaseMenu : MonoBehaviour
{
	public GameManager.GameState state;

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtnPress();
		}
	}

	public virtual void OnBackBtnPress()
	{
		Singleton<MenuManager>.Instance.PopMenu();
	}
}
