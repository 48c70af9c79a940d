/*
 * Shows a random item sprite with a tween on the loading screen, then moves on to character
 * selection after 2.5 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : BaseMenu
{
	public GameObject randomItem;
	public Sprite[] item;
	// Use this for initialization
	void Start()
	{
		RandomItem();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void RandomItem()
	{
		// Integer Range excludes its upper bound, so no is 0, 1 or 2 and item needs three sprites.
		int no = UnityEngine.Random.Range(0, 3);
		randomItem.GetComponent<Image>().sprite = item[no];
		randomItem.GetComponent<Image>().SetNativeSize();
		randomItem.GetComponent<TweenPosition>().ResetAndPlay();
		Invoke("NextSceneTranition", 2.5f);
	}
	void NextSceneTranition()
	{
		CancelInvoke("NextSceneTranition");
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CharacterSelectionScene);
	}

}
