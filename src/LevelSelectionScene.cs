/*
 * Shows the stage map. It counts entries to decide when to ask for a rating, shows an interstitial
 * unless ads were removed, and unlocks stage buttons and their shutter tweens from progress flags
 * in PlayerPrefs. Each stage button plays a click sound and pushes its menu through MenuManager,
 * while a looping light blinks. The photo stage opens only once isGirlSet is 1; otherwise a popup
 * offers to go to dress-up instead.
 */
using UnityEngine;
using DG.Tweening;

public class LevelSelectionScene : BaseMenu
{
	[Space(10)]
	[Header("Game Dialogs")]
	[Space(5)]
	public GameObject rateUsDialog;
	public GameObject BG;

	public GameObject light;

	public GameObject makeUpShutter;
	public GameObject dressUpShutter;
	public GameObject photoShotShutter;
	public GameObject shoppingShutter;
	public GameObject cashCounterShutter;

	public GameObject buttonMakeUp;
	public GameObject buttonDressUp;
	public GameObject buttonPhotoShot;
	public GameObject buttonShopping;
	public GameObject buttonCashCounter;

	public GameObject popUp;

	// Use this for initialization
	void Start()
	{
		// rateUsCount is incremented on each entry, so the dialog appears on every third entry (3,
		// 6, 9, ...) until the RateUs pref becomes 1.
		Singleton<GameManager>.Instance.rateUsCount++;
		if (Singleton<GameManager>.Instance.rateUsCount % 3 == 0 && PlayerPrefs.GetInt("RateUs") == 0)
		{
			RateUsPanel();
		}

		if (PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			ConsoliAds.Instance.ShowInterstitial(0);
		}

		// All stage colliders start disabled except the photo stage's, and the checks below
		// re-enable them. Each flag unlocks its own stage and every earlier one, so the furthest
		// flag that is set decides the result: with only cashCounter set, all five stages still
		// open.
		buttonMakeUp.GetComponent<BoxCollider2D>().enabled = false;
		buttonDressUp.GetComponent<BoxCollider2D>().enabled = false;
		buttonPhotoShot.GetComponent<BoxCollider2D>().enabled = true;
		buttonShopping.GetComponent<BoxCollider2D>().enabled = false;
		buttonCashCounter.GetComponent<BoxCollider2D>().enabled = false;


		if (PlayerPrefs.GetInt("makeUp") == 1)
		{
			buttonMakeUp.GetComponent<BoxCollider2D>().enabled = true;
			makeUpShutter.GetComponent<TweenScale>().PlayForward();
		}
		if (PlayerPrefs.GetInt("dressUp") == 1)
		{
			buttonMakeUp.GetComponent<BoxCollider2D>().enabled = true;
			makeUpShutter.GetComponent<TweenScale>().PlayForward();
			buttonDressUp.GetComponent<BoxCollider2D>().enabled = true;
			dressUpShutter.GetComponent<TweenScale>().PlayForward();
		}
		// Needs both photoShot and isGirlSet. It only plays the photo shutter because that
		// collider is already enabled above.
		if (PlayerPrefs.GetInt("photoShot") == 1 && PlayerPrefs.GetInt("isGirlSet") == 1)
		{
			buttonMakeUp.GetComponent<BoxCollider2D>().enabled = true;
			makeUpShutter.GetComponent<TweenScale>().PlayForward();
			buttonDressUp.GetComponent<BoxCollider2D>().enabled = true;
			dressUpShutter.GetComponent<TweenScale>().PlayForward();
			photoShotShutter.GetComponent<TweenScale>().PlayForward();
		}
		if (PlayerPrefs.GetInt("shopingStore") == 1)
		{
			buttonMakeUp.GetComponent<BoxCollider2D>().enabled = true;
			makeUpShutter.GetComponent<TweenScale>().PlayForward();
			buttonDressUp.GetComponent<BoxCollider2D>().enabled = true;
			dressUpShutter.GetComponent<TweenScale>().PlayForward();
			buttonPhotoShot.GetComponent<BoxCollider2D>().enabled = true;
			photoShotShutter.GetComponent<TweenScale>().PlayForward();
			buttonShopping.GetComponent<BoxCollider2D>().enabled = true;
			shoppingShutter.GetComponent<TweenScale>().PlayForward();
		}
		if (PlayerPrefs.GetInt("cashCounter") == 1)
		{
			buttonMakeUp.GetComponent<BoxCollider2D>().enabled = true;
			makeUpShutter.GetComponent<TweenScale>().PlayForward();
			buttonDressUp.GetComponent<BoxCollider2D>().enabled = true;
			dressUpShutter.GetComponent<TweenScale>().PlayForward();
			buttonPhotoShot.GetComponent<BoxCollider2D>().enabled = true;
			photoShotShutter.GetComponent<TweenScale>().PlayForward();
			buttonShopping.GetComponent<BoxCollider2D>().enabled = true;
			shoppingShutter.GetComponent<TweenScale>().PlayForward();
			buttonCashCounter.GetComponent<BoxCollider2D>().enabled = true;
			cashCounterShutter.GetComponent<TweenScale>().PlayForward();
		}

		// Light loop: it first turns on after 1 s, then stays on for 3 s and off for 0.5 s. Each
		// method cancels its own pending call before scheduling the other.
		Invoke("LightOn", 1);
	}

	public void LightOn()
	{
		CancelInvoke("LightOn");
		light.SetActive(true);
		Invoke("LightOff", 3);
	}

	public void LightOff()
	{
		CancelInvoke("LightOff");
		light.SetActive(false);
		Invoke("LightOn", 0.5f);
	}


	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtnPress();
		}
	}

	public void MakeUpSceneClick()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("MakeUpSceneClick");
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.MakeUpScene);
	}

	public void DressUpSceneClick()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("DressUpSceneClick");
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.DressUpScene);
	}

	/// <summary>
	/// Without a dressed character (isGirlSet not 1), a popup opens instead. Its dress-up button
	/// leads to the dress-up menu and its cross closes it.
	/// </summary>
	public void PhotoShopSceneClick()
	{
		if (PlayerPrefs.GetInt("isGirlSet") == 1)
			Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.PhotoShoot);
		else
		{
			popUp.SetActive(true);
		}
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("PhotoShopSceneClick");
	}

	public void CashCounterSceneClick()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("CashCounterSceneClick");
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.cashCounter);
	}

	public void ShopingStoreSceneClick()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("ShopingStoreSceneClick");
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.ShopingArea);
	}

	public void OnCharacterSelectionButtonPress()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CharacterSelectionScene);
	}

	/// <summary>
	/// Back, including Escape from Update, returns to character selection.
	/// </summary>
	public override void OnBackBtnPress()
	{
		Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.CharacterSelectionScene);
	}

	public void RateUsPanel()
	{
		BG.SetActive(true);
		rateUsDialog.SetActive(true);
		rateUsDialog.GetComponent<TweenPosition>().ResetToBeginning();
		rateUsDialog.GetComponent<TweenPosition>().PlayForward();
	}
	/// <summary>
	/// Setting RateUs to 1 stops the periodic prompt; No leaves it at 0, so the dialog returns on
	/// the next third entry. The store link comes from the ad SDK.
	/// </summary>
	public void Yes()
	{
		PlayerPrefs.SetInt("RateUs", 1);
		PlayerPrefs.Save();
		BG.SetActive(false);
		rateUsDialog.GetComponent<TweenPosition>().ResetToBeginning();
		rateUsDialog.SetActive(false);
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
	}
	public void No()
	{
		BG.SetActive(false);
		rateUsDialog.GetComponent<TweenPosition>().ResetToBeginning();
		rateUsDialog.SetActive(false);
	}

	public void OnCrossButtonPress()
	{
		popUp.SetActive(false);
	}

	public void OnDressUpButtonPres()
	{
		popUp.SetActive(false);
		DressUpSceneClick();
	}
}
