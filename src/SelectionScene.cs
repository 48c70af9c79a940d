/*
 * Shows the LevelCompleted particle effect while this menu is open, and turns it off when leaving
 * forward through GoAhead or back through OnBackBtnPress.
 */
using UnityEngine;


public class SelectionScene : BaseMenu
{
	
	 public SpriteRenderer sp;
	void Start ()
	{
		Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(true);
	}
	public void GoAhead ()
	{
	      	Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.GamePlayScene);
		Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(false);
	}
	public void  Delay()
	{
	}
	public override void OnBackBtnPress ()
	{
		Singleton<MenuManager>.Instance.PopMenu();
		Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(false);
	}
}
