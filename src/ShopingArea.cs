/*
 * Runs a shopping-list matching game. Start picks two different random sprite indexes in each of
 * five categories, shows them in itemInGrid slots 0 to 9 and copies the ten indexes into
 * GameManager.itemForCasher. Each category's click handler compares the clicked object's name with
 * its two list entries, and each match raises mainGameCounter. When the count reaches 10,
 * GameEndParticle and GameEndParticleOff run on 1 s and 2.5 s timers, hiding the grid and showing
 * the buttons to move on. Escape and the back button open a confirm dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ShopingArea : BaseMenu
{
    [Space(10)]
	[Header("Game Dialogs")]
	[Space(5)]
	public GameObject backDialog;
	public GameObject BG;
	
	/// <summary>
	/// Sprite arrays indexed by the picks in Start: shoeGrid, dressGrid and giftGrid need at least
	/// 4 entries, makeUpGrid 5 and bagGrid 3.
	/// </summary>
	public Sprite[] bagGrid;
	public Sprite[] dressGrid;
	public Sprite[] giftGrid;
	public Sprite[] makeUpGrid;
	public Sprite[] shoeGrid;
	/// <summary>
	/// Ten grid slots, each with an Image and a child named tick carrying a TweenScale.
	/// </summary>
	public GameObject[] itemInGrid;
	/// <summary>
	/// Pairs of sprite indexes per category: 0-1 shoe, 2-3 makeUp, 4-5 dress, 6-7 bag, 8-9 gift;
	/// the two values in a pair always differ.
	/// </summary>
	int[] shoppingList;
	int numTwo;
	/// <summary>
	/// Count of correct matches; finding all ten entries gives 10.
	/// </summary>
	int mainGameCounter;
	public GameObject gameEndParticle;
	public GameObject nextScene;
	public GameObject buttonCashCounter;
	public GameObject grid;
	void Start()
	{
		Singleton<SoundManager>.Instance.PlayBackGround(1);
		mainGameCounter = 0;
		shoppingList = new int[10];

		// The assignment inside the index stores each pick in shoppingList and uses it for the
		// sprite in one step.
		itemInGrid[0].GetComponent<UnityEngine.UI.Image>().sprite = shoeGrid[shoppingList[0] = NumOneGeneration(4)];
		itemInGrid[1].GetComponent<UnityEngine.UI.Image>().sprite = shoeGrid[shoppingList[1] = NumTwoGeneration(4 , shoppingList[0])];

		itemInGrid[2].GetComponent<UnityEngine.UI.Image>().sprite = makeUpGrid[shoppingList[2] = NumOneGeneration(5)];
		itemInGrid[3].GetComponent<UnityEngine.UI.Image>().sprite = makeUpGrid[shoppingList[3] = NumTwoGeneration(5 , shoppingList[2])];

		itemInGrid[4].GetComponent<UnityEngine.UI.Image>().sprite = dressGrid[shoppingList[4] = NumOneGeneration(4)];
		itemInGrid[5].GetComponent<UnityEngine.UI.Image>().sprite = dressGrid[shoppingList[5] = NumTwoGeneration(4 , shoppingList[4])];
	
		itemInGrid[6].GetComponent<UnityEngine.UI.Image>().sprite = bagGrid[shoppingList[6] = NumOneGeneration(3)];
		itemInGrid[7].GetComponent<UnityEngine.UI.Image>().sprite = bagGrid[shoppingList[7] = NumTwoGeneration(3 , shoppingList[6])];

		itemInGrid[8].GetComponent<UnityEngine.UI.Image>().sprite = giftGrid[shoppingList[8] = NumOneGeneration(4)];
		itemInGrid[9].GetComponent<UnityEngine.UI.Image>().sprite = giftGrid[shoppingList[9] = NumTwoGeneration(4 , shoppingList[8])];
		
		// GameManager.itemForCasher needs at least 10 slots to take the same list.
		for(int i = 0; i < shoppingList.Length;i ++)
		{
			Singleton<GameManager>.Instance.itemForCasher[i] = shoppingList[i];
			Debug.Log("value : " +shoppingList[i]);
		}
		
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtnPress();
		}
	}
	/// <summary>
	/// Random.Range with int bounds excludes max, so NumOneGeneration(4) returns 0 to 3.
	/// </summary>
	public int NumOneGeneration(int max)
	{
		return Random.Range(0 , max);
	} 
    /// <summary>
    /// Draws again until the result differs from num: with max 3 and num 1, a draw of 1 retries and
    /// a draw of 0 or 2 is returned.
    /// </summary>
    public int NumTwoGeneration(int max , int num) 
	{
		numTwo = Random.Range(0 , max);
		if(num != numTwo)
		{
			return numTwo;
		}
		else
		{
			return NumTwoGeneration(max , num);
		}
	}
	/// <summary>
	/// A clicked item matches when its GameObject name is the decimal text of a picked index, e.g.
	/// a bag named 2 when shoppingList[6] or [7] is 2. Since the pair differs, one click matches at
	/// most one entry, and a non-match does nothing. On a match the collider is disabled so the
	/// item cannot count twice. Its particleOne child shows, and the tick on that entry's grid slot
	/// plays.
	/// </summary>
	public void OnBagButtonClick(GameObject bag)
	{
		
		Debug.Log("numone : " + shoppingList[6] + " --- numTwo" + shoppingList[7]);
		if(bag.name.Equals(shoppingList[6].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			Debug.Log("correct hit ");
			mainGameCounter ++;
			bag.GetComponent<BoxCollider2D>().enabled = false;
			bag.transform.Find("particleOne").gameObject.SetActive(true);
			bag.GetComponent<TweenScale>().PlayForward();
			itemInGrid[6].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
		if(bag.name.Equals(shoppingList[7].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			bag.GetComponent<BoxCollider2D>().enabled = false;
			bag.transform.Find("particleOne").gameObject.SetActive(true);
			bag.GetComponent<TweenScale>().PlayForward();
			itemInGrid[7].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
	}
	/// <summary>
	/// Same matching as OnBagButtonClick, against shoppingList[4] and [5] and grid slots 4 and 5.
	/// </summary>
	public void OnDressButtonClick(GameObject dress)
	{
		Debug.Log("numone : " + shoppingList[4] + " --- numTwo" + shoppingList[5]);
		if(dress.name.Equals(shoppingList[4].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			dress.GetComponent<BoxCollider2D>().enabled = false;
			dress.transform.Find("particleOne").gameObject.SetActive(true);
			dress.GetComponent<TweenScale>().PlayForward();
			itemInGrid[4].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
		if(dress.name.Equals(shoppingList[5].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			dress.GetComponent<BoxCollider2D>().enabled = false;
			dress.transform.Find("particleOne").gameObject.SetActive(true);
			dress.GetComponent<TweenScale>().PlayForward();
			itemInGrid[5].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
	}
	/// <summary>
	/// Same matching, against shoppingList[8] and [9] and grid slots 8 and 9.
	/// </summary>
	public void OnGiftButtonClick(GameObject gift)
	{
		Debug.Log("numone : " + shoppingList[8] + " --- numTwo" + shoppingList[9]);
		if(gift.name.Equals(shoppingList[8].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			gift.GetComponent<BoxCollider2D>().enabled = false;
			gift.transform.Find("particleOne").gameObject.SetActive(true);
			gift.GetComponent<TweenScale>().PlayForward();
			itemInGrid[8].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
		if(gift.name.Equals(shoppingList[9].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			gift.GetComponent<BoxCollider2D>().enabled = false;
			gift.transform.Find("particleOne").gameObject.SetActive(true);
			gift.GetComponent<TweenScale>().PlayForward();
			itemInGrid[9].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
	}
	/// <summary>
	/// Same matching, against shoppingList[2] and [3] and grid slots 2 and 3.
	/// </summary>
	public void OnMakeUpClick(GameObject makeUp)
	{
		Debug.Log("numone : " + shoppingList[2] + " --- numTwo" + shoppingList[3]);
		if(makeUp.name.Equals(shoppingList[2].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			makeUp.GetComponent<BoxCollider2D>().enabled = false;
			makeUp.transform.Find("particleOne").gameObject.SetActive(true);
			makeUp.GetComponent<TweenScale>().PlayForward();
			itemInGrid[2].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
		if(makeUp.name.Equals(shoppingList[3].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			makeUp.GetComponent<BoxCollider2D>().enabled = false;
			makeUp.transform.Find("particleOne").gameObject.SetActive(true);
			makeUp.GetComponent<TweenScale>().PlayForward();
			itemInGrid[3].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
	}
	/// <summary>
	/// Same matching, against shoppingList[0] and [1] and grid slots 0 and 1.
	/// </summary>
	public void OnShoeClick(GameObject shoe)
	{
		Debug.Log("numone : " + shoppingList[0] + " --- numTwo" + shoppingList[1]);
		if(shoe.name.Equals(shoppingList[0].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			shoe.GetComponent<BoxCollider2D>().enabled = false;
			shoe.transform.Find("particleOne").gameObject.SetActive(true);
			shoe.GetComponent<TweenScale>().PlayForward();
			itemInGrid[0].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
		if(shoe.name.Equals(shoppingList[1].ToString()))
		{
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);

			mainGameCounter ++;
			Debug.Log("correct hit ");
			shoe.GetComponent<BoxCollider2D>().enabled = false;
			shoe.transform.Find("particleOne").gameObject.SetActive(true);
			shoe.GetComponent<TweenScale>().PlayForward();
			itemInGrid[1].transform.Find("tick").gameObject.GetComponent<TweenScale>().PlayForward();
            GameEndCounter();
		}
	}
    /// <summary>
    /// Called after each match; the timer is set only when the count is exactly 10.
    /// </summary>
    public void GameEndCounter()
	{
		if(mainGameCounter == 10)
		{
			Debug.Log("Game End boy ...");
            Invoke("GameEndParticle" , 1f);
		}
	}
	/// <summary>
	/// The particle stays on for 2.5 s before GameEndParticleOff.
	/// </summary>
	public void GameEndParticle()
	{
		CancelInvoke("GameEndParticle");
		gameEndParticle.SetActive(true);
		Invoke("GameEndParticleOff", 2.5f);
	}
	/// <summary>
	/// Hides the grid and shows the two ways on.
	/// </summary>
	public void GameEndParticleOff()
	{
		CancelInvoke("GameEndParticleOff");
		gameEndParticle.SetActive(false);
		grid.SetActive(false);
		nextScene.SetActive(true);
		buttonCashCounter.SetActive(true);
	}
	/// <summary>
	/// Both exit buttons save cashCounter as 1; this one pushes LevelSelectionScene onto the menu
	/// stack.
	/// </summary>
	public void OnNextButtonPress()
	{
		PlayerPrefs.SetInt("cashCounter" , 1);
		PlayerPrefs.Save();
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LevelSelectionScene);
	}
	/// <summary>
	/// RemoveAds reads 0 when never saved, so the interstitial shows unless that key holds another
	/// value.
	/// </summary>
	public void OnButtonCashCounterPress()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			ConsoliAds.Instance.ShowInterstitial(1);
		}
		PlayerPrefs.SetInt("cashCounter" , 1);
		PlayerPrefs.Save();
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.cashCounter);
	}
	/// <summary>
	/// ResetToBeginning before PlayForward makes the dialog tween start over on every open.
	/// </summary>
	public override void OnBackBtnPress ()
	{
		BG.SetActive(true);
		backDialog.SetActive(true);
		backDialog.GetComponent<TweenPosition>().ResetToBeginning();
		backDialog.GetComponent<TweenPosition>().PlayForward();
	}
	/// <summary>
	/// Yes closes the dialog and pops back to LevelSelectionScene; No only closes it.
	/// </summary>
	public void Yes ()
	{
		BG.SetActive(false);
		backDialog.GetComponent<TweenPosition>().ResetToBeginning();
		backDialog.SetActive(false);
		Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
	}
	public void No ()
	{
		BG.SetActive(false);
		backDialog.GetComponent<TweenPosition>().ResetToBeginning();
		backDialog.SetActive(false);
	}
}
