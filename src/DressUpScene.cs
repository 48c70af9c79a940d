/*
 * Runs the dress-up menu. It dresses the selected character with base sprites, lets the player
 * pick hair, dress, shoes, bag and gift from sliding grids, and shows the next and photo-shoot
 * buttons once all five categories are picked. Each pick swaps a sprite, sets one of the flags
 * isOne to isFive and lights a particle. Timed Invoke calls then hide the particle and recheck the
 * flags in NextScene. Both exits clone the dressed body into GameManager.DressUpCharacter and
 * write progress flags to PlayerPrefs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DressUpScene : BaseMenu
{
	[Space(10)]
	[Header("Game Dialogs")]
	[Space(5)]
	public GameObject backDialog;
	public GameObject BG;

	/// <summary>
	/// Root of the dressed character. Both exits clone it with Instantiate, so the clone keeps its
	/// children in their current active states.
	/// </summary>
	public GameObject body;
	public GameObject dress;
	public GameObject eyeFront;
	public GameObject eyeLash;
	public GameObject eyeShades;
	public GameObject lips;
	public GameObject hair;
	public GameObject cheekShades;
	public GameObject earing;
	public GameObject necklace;
	public GameObject shoe;
	public GameObject bag;
	public GameObject eyeBlink;
	public GameObject gift;
	public GameObject leftHand;
	public GameObject rightHand;
	public GameObject rightShoulder;
	public GameObject eyeBehind;

	public Sprite[] bagSprite;
	public Sprite[] cheekshadeSprite;
	public Sprite[] dressSprite;
	public Sprite[] earingRingSprite;
	public Sprite[] eyeShadeSprite;
	public Sprite[] giftSprite;
	public Sprite[] hairSprite;
	public Sprite[] lashesSprite;
	public Sprite[] lensSprite;
	public Sprite[] lipsSprite;
	public Sprite[] necklaceSprite;
	public Sprite[] shoeSprite;

	/// <summary>
	/// Per-character base sprites, read by Start at fixed slots 0 to 8: body, lashes, eye, lips,
	/// blink, dress, left hand, right hand (an Image, not a SpriteRenderer) and right shoulder.
	/// Each array needs at least nine entries.
	/// </summary>
	public Sprite[] characterOne;
	public Sprite[] characterTwo;
	public Sprite[] characterThree;

	public GameObject hairGrid;
	public GameObject dressGrid;
	public GameObject shoeGrid;
	public GameObject bagGrid;
	public GameObject giftGrid;

	/// <summary>
	/// Tick marks per category in the order hair, dress, shoe, bag, gift (indices 0 to 4). The grid
	/// handlers switch them on and nothing here switches them off.
	/// </summary>
	public GameObject[] tickArray;

	/// <summary>
	/// Each flag is set once its category has been picked, and NextScene needs all five to be true.
	/// Start clears them, so progress counts per visit.
	/// </summary>
	private bool isOne;
	private bool isTwo;
	private bool isThree;
	private bool isFour;
	private bool isFive;

	public GameObject nextScene;
	public GameObject buttonPhotoShoot;

	public ScrollRect hairScroll;
	public ScrollRect dressScroll;
	public ScrollRect shoeScroll;
	public ScrollRect bagScroll;
	public ScrollRect giftScroll;

	public GameObject rewardedPopUp;
	/// <summary>
	/// Lock object whose video was last requested. OnGiveReward acts on whatever this holds when
	/// the ad completes.
	/// </summary>
	public GameObject tempForVideo;
	public GameObject label;

	/// <summary>
	/// Subscribing on enable and unsubscribing on disable attaches the reward handler only while
	/// this menu is active, and re-enabling it does not stack a second subscription.
	/// </summary>
	private void OnEnable()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent += OnGiveReward;
	}
	private void OnDisable()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= OnGiveReward;
	}
	/// <summary>
	/// Raised by the ad SDK's completed event; it clears isRewarded on the stored lock's LockItem.
	/// </summary>
	private void OnGiveReward()
	{
		tempForVideo.GetComponent<LockItem>().isRewarded = false;
	}

	// Use this for initialization
	void Start()
	{
		Singleton<SoundManager>.Instance.PlayBackGround(2);

		isOne = false;
		isTwo = false;
		isThree = false;
		isFour = false;
		isFive = false;

		// Character 1, 2 or 3 picks the base sprite set and a default hairstyle (hairSprite slot
		// 4, 9 or 8, so hairSprite needs at least ten entries). Any other value leaves the scene's
		// own sprites in place.
		if (Singleton<GameManager>.Instance.SelectedCharacter == 1)
		{
			body.GetComponent<SpriteRenderer>().sprite = characterOne[0];
			eyeLash.GetComponent<SpriteRenderer>().sprite = characterOne[1];
			eyeFront.GetComponent<SpriteRenderer>().sprite = characterOne[2];
			lips.GetComponent<SpriteRenderer>().sprite = characterOne[3];
			eyeBlink.GetComponent<SpriteRenderer>().sprite = characterOne[4];
			dress.GetComponent<SpriteRenderer>().sprite = characterOne[5];
			leftHand.GetComponent<SpriteRenderer>().sprite = characterOne[6];
			rightHand.GetComponent<Image>().sprite = characterOne[7];
			rightShoulder.GetComponent<SpriteRenderer>().sprite = characterOne[8];
			hair.GetComponent<SpriteRenderer>().sprite = hairSprite[4];
		}

		if (Singleton<GameManager>.Instance.SelectedCharacter == 2)
		{
			body.GetComponent<SpriteRenderer>().sprite = characterTwo[0];
			eyeLash.GetComponent<SpriteRenderer>().sprite = characterTwo[1];
			eyeFront.GetComponent<SpriteRenderer>().sprite = characterTwo[2];
			lips.GetComponent<SpriteRenderer>().sprite = characterTwo[3];
			eyeBlink.GetComponent<SpriteRenderer>().sprite = characterTwo[4];
			dress.GetComponent<SpriteRenderer>().sprite = characterTwo[5];
			leftHand.GetComponent<SpriteRenderer>().sprite = characterTwo[6];
			rightHand.GetComponent<Image>().sprite = characterTwo[7];
			rightShoulder.GetComponent<SpriteRenderer>().sprite = characterTwo[8];
			hair.GetComponent<SpriteRenderer>().sprite = hairSprite[9];
		}

		if (Singleton<GameManager>.Instance.SelectedCharacter == 3)
		{
			body.GetComponent<SpriteRenderer>().sprite = characterThree[0];
			eyeLash.GetComponent<SpriteRenderer>().sprite = characterThree[1];
			eyeFront.GetComponent<SpriteRenderer>().sprite = characterThree[2];
			lips.GetComponent<SpriteRenderer>().sprite = characterThree[3];
			eyeBlink.GetComponent<SpriteRenderer>().sprite = characterThree[4];
			dress.GetComponent<SpriteRenderer>().sprite = characterThree[5];
			leftHand.GetComponent<SpriteRenderer>().sprite = characterThree[6];
			rightHand.GetComponent<Image>().sprite = characterThree[7];
			rightShoulder.GetComponent<SpriteRenderer>().sprite = characterThree[8];
			hair.GetComponent<SpriteRenderer>().sprite = hairSprite[8];
		}


		// Runs after the character defaults so the saved makeup choices win. Each index held on
		// GameManager must lie inside its sprite array.
		if (PlayerPrefs.GetInt("isMakeUpDone") == 1)
		{
			hair.GetComponent<SpriteRenderer>().sprite = hairSprite[Singleton<GameManager>.Instance.hair];
			lips.GetComponent<SpriteRenderer>().sprite = lipsSprite[Singleton<GameManager>.Instance.lipstick];
			eyeFront.GetComponent<SpriteRenderer>().sprite = lensSprite[Singleton<GameManager>.Instance.eye];
			cheekShades.GetComponent<SpriteRenderer>().sprite = cheekshadeSprite[Singleton<GameManager>.Instance.cheekShades];
			eyeShades.GetComponent<SpriteRenderer>().sprite = eyeShadeSprite[Singleton<GameManager>.Instance.eyeShades];
			necklace.GetComponent<SpriteRenderer>().sprite = necklaceSprite[Singleton<GameManager>.Instance.necklace];
			gift.GetComponent<SpriteRenderer>().sprite = giftSprite[Singleton<GameManager>.Instance.gift];
			earing.GetComponent<SpriteRenderer>().sprite = earingRingSprite[Singleton<GameManager>.Instance.earing];
			eyeLash.GetComponent<SpriteRenderer>().sprite = lashesSprite[Singleton<GameManager>.Instance.lashes];
		}

		// The rightHand child of rightSholder is hidden here, so the clone made on exit also
		// starts with it hidden.
		body.transform.localScale = Vector3.one * 0.8f;
		body.SetActive(true);
		body.transform.Find("rightSholder").gameObject.transform.Find("rightHand").gameObject.SetActive(false);

		Invoke("BlinkOnOne", 0.5f);

	}

	/// <summary>
	/// BlinkOnOne and BlinkOffOne schedule each other: the blink sprite shows for 0.5 s and hides
	/// for 2.5 s, giving a 3 s cycle. Each method cancels its own pending call first, so only one
	/// call of each is ever queued.
	/// </summary>
	public void BlinkOnOne()
	{
		CancelInvoke("BlinkOnOne");
		eyeBlink.SetActive(true);
		Invoke("BlinkOffOne", 0.5f);
	}

	public void BlinkOffOne()
	{
		CancelInvoke("BlinkOffOne");
		eyeBlink.SetActive(false);
		Invoke("BlinkOnOne", 2.5f);
	}

	// Update is called once per frame
	void Update()
	{

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtnPress();
		}
	}

	/// <summary>
	/// Every category button follows this pattern. The chosen grid's tween plays forward and the
	/// other four play in reverse, so only one grid is slid in at a time.
	/// </summary>
	public void OnHairButtonPress()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("OnHairButtonPress");
		hairGrid.GetComponent<TweenPosition>().PlayForward();
		dressGrid.GetComponent<TweenPosition>().PlayReverse();
		shoeGrid.GetComponent<TweenPosition>().PlayReverse();
		bagGrid.GetComponent<TweenPosition>().PlayReverse();
		giftGrid.GetComponent<TweenPosition>().PlayReverse();
	}

	/// <summary>
	/// Grid buttons carry 1-based numeric names, so a button named "3" selects hairSprite[2]. A
	/// non-numeric name makes int.Parse throw, and a number larger than the array length goes out
	/// of range.
	/// </summary>
	public void OnHairGridPress(GameObject button)
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
		// Cancelling the pending removal restarts the 1.5 s window, so rapid picks keep the
		// particle lit until 1.5 s after the last one.
		CancelInvoke("RemoveHairParticle");
		hair.GetComponent<SpriteRenderer>().sprite = hairSprite[int.Parse(button.name) - 1];
		hair.transform.Find("particleOne").gameObject.SetActive(true);
		tickArray[0].SetActive(true);
		isOne = true;
		Invoke("RemoveHairParticle", 1.5f);
	}

	/// <summary>
	/// Hides the sparkle and then rechecks completion one second later, so for hair the check runs
	/// 2.5 s after the last pick.
	/// </summary>
	public void RemoveHairParticle()
	{
		CancelInvoke("RemoveHairParticle");
		hair.transform.Find("particleOne").gameObject.SetActive(false);
		Invoke("NextScene", 1f);
	}

	public void OnDressButtonPress()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("OnDressButtonPress");
		hairGrid.GetComponent<TweenPosition>().PlayReverse();
		shoeGrid.GetComponent<TweenPosition>().PlayReverse();
		bagGrid.GetComponent<TweenPosition>().PlayReverse();
		giftGrid.GetComponent<TweenPosition>().PlayReverse();

		dressGrid.GetComponent<TweenPosition>().PlayForward();


	}

	public void OnDressGridClick(GameObject button)
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
		tickArray[1].SetActive(true);
		CancelInvoke("RemoveDressParticle");
		dress.GetComponent<SpriteRenderer>().sprite = dressSprite[int.Parse(button.name) - 1];
		dress.transform.Find("particleOne").gameObject.SetActive(true);
		isTwo = true;
		Invoke("RemoveDressParticle", 1.5f);
	}

	public void RemoveDressParticle()
	{
		CancelInvoke("RemoveDressParticle");
		dress.transform.Find("particleOne").gameObject.SetActive(false);
		Invoke("NextScene", 1f);
	}

	public void OnShoeButtonPress()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("OnShoeButtonPress");
		hairGrid.GetComponent<TweenPosition>().PlayReverse();

		bagGrid.GetComponent<TweenPosition>().PlayReverse();
		giftGrid.GetComponent<TweenPosition>().PlayReverse();
		dressGrid.GetComponent<TweenPosition>().PlayReverse();
		shoeGrid.GetComponent<TweenPosition>().PlayForward();

	}

	/// <summary>
	/// Shoe picks light two particle children, and RemoveShoeParticle hides both together.
	/// </summary>
	public void OnShoeGridClick(GameObject button)
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
		tickArray[2].SetActive(true);
		CancelInvoke("RemoveShoeParticle");
		shoe.GetComponent<SpriteRenderer>().sprite = shoeSprite[int.Parse(button.name) - 1];
		shoe.transform.Find("particleOne").gameObject.SetActive(true);
		shoe.transform.Find("particleTwo").gameObject.SetActive(true);
		isThree = true;
		Invoke("RemoveShoeParticle", 1.5f);

	}

	public void RemoveShoeParticle()
	{
		CancelInvoke("RemoveShoeParticle");
		shoe.transform.Find("particleOne").gameObject.SetActive(false);
		shoe.transform.Find("particleTwo").gameObject.SetActive(false);
		Invoke("NextScene", 1f);
	}

	public void OnBagButtonPress()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("OnBagButtonPress");
		hairGrid.GetComponent<TweenPosition>().PlayReverse();
		giftGrid.GetComponent<TweenPosition>().PlayReverse();
		dressGrid.GetComponent<TweenPosition>().PlayReverse();
		shoeGrid.GetComponent<TweenPosition>().PlayReverse();
		bagGrid.GetComponent<TweenPosition>().PlayForward();
	}

	/// <summary>
	/// Overload of the parameterless bag button. This one takes the tapped grid button, applies the
	/// bag pick and lights only particleTwo.
	/// </summary>
	public void OnBagButtonPress(GameObject button)
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
		tickArray[3].SetActive(true);

		CancelInvoke("RemoveBagParticle");
		bag.GetComponent<SpriteRenderer>().sprite = bagSprite[int.Parse(button.name) - 1];
		bag.transform.Find("particleTwo").gameObject.SetActive(true);
		isFour = true;
		Invoke("RemoveBagParticle", 1.5f);
	}

	public void RemoveBagParticle()
	{
		CancelInvoke("RemoveBagParticle");
		bag.transform.Find("particleTwo").gameObject.SetActive(false);
		Invoke("NextScene", 1f);
	}


	public void OnGiftButtonPress()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("OnGiftButtonPress");
		hairGrid.GetComponent<TweenPosition>().PlayReverse();
		dressGrid.GetComponent<TweenPosition>().PlayReverse();
		shoeGrid.GetComponent<TweenPosition>().PlayReverse();
		bagGrid.GetComponent<TweenPosition>().PlayReverse();
		giftGrid.GetComponent<TweenPosition>().PlayForward();
	}

	/// <summary>
	/// Gift uses a 1 s particle window instead of 1.5 s, so its completion check runs 2 s after the
	/// last pick.
	/// </summary>
	public void OnGiftGridPress(GameObject button)
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
		tickArray[4].SetActive(true);
		CancelInvoke("RemoveGiftParticle");
		gift.GetComponent<SpriteRenderer>().sprite = giftSprite[int.Parse(button.name) - 1];
		gift.transform.Find("particleOne").gameObject.SetActive(true);
		isFive = true;
		Invoke("RemoveGiftParticle", 1f);
	}

	public void RemoveGiftParticle()
	{
		CancelInvoke("RemoveGiftParticle");
		gift.transform.Find("particleOne").gameObject.SetActive(false);
		Invoke("NextScene", 1f);
	}

	/// <summary>
	/// Every particle removal ends here. The buttons appear only when all five flags are true, and
	/// nothing before the next Start clears the flags, so once shown they stay shown.
	/// </summary>
	public void NextScene()
	{
		CancelInvoke("NextScene");
		if (isOne && isTwo && isThree && isFour && isFive)
		{
			nextScene.SetActive(true);
			buttonPhotoShoot.SetActive(true);
		}
	}

	/// <summary>
	/// Particles are switched off before Instantiate because the clone copies the hierarchy with
	/// its current active states. The photoShot and isGirlSet prefs written here are what
	/// LevelSelectionScene reads to unlock the photo stage and to allow the photo shoot.
	/// </summary>
	public void OnNextButtonPress()
	{
		gift.transform.Find("particleOne").gameObject.SetActive(false);
		bag.transform.Find("particleTwo").gameObject.SetActive(false);
		shoe.transform.Find("particleOne").gameObject.SetActive(false);
		shoe.transform.Find("particleTwo").gameObject.SetActive(false);
		dress.transform.Find("particleOne").gameObject.SetActive(false);
		hair.transform.Find("particleOne").gameObject.SetActive(false);

		PlayerPrefs.SetInt("photoShot", 1);

		PlayerPrefs.SetInt("isGirlSet", 1);
		PlayerPrefs.Save();
		Singleton<GameManager>.Instance.DressUpCharacter = Instantiate(body);
		Singleton<GameManager>.Instance.DressUpCharacter.SetActive(false);
		PlayerPrefs.SetInt("isGirlSet", 1);
		PlayerPrefs.Save();
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LevelSelectionScene);
	}

	/// <summary>
	/// Same hand-off as OnNextButtonPress, but it goes to PhotoShoot. It first shows an
	/// interstitial from placement 1 unless the RemoveAds pref is non-zero.
	/// </summary>
	public void OnButtonPhotoShootPress()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			ConsoliAds.Instance.ShowInterstitial(1);
		}
		gift.transform.Find("particleOne").gameObject.SetActive(false);
		bag.transform.Find("particleTwo").gameObject.SetActive(false);
		shoe.transform.Find("particleOne").gameObject.SetActive(false);
		shoe.transform.Find("particleTwo").gameObject.SetActive(false);
		dress.transform.Find("particleOne").gameObject.SetActive(false);
		hair.transform.Find("particleOne").gameObject.SetActive(false);

		PlayerPrefs.SetInt("photoShot", 1);

		PlayerPrefs.SetInt("isGirlSet", 1);
		PlayerPrefs.Save();
		Singleton<GameManager>.Instance.DressUpCharacter = Instantiate(body);
		Singleton<GameManager>.Instance.DressUpCharacter.SetActive(false);
		PlayerPrefs.SetInt("isGirlSet", 1);
		PlayerPrefs.Save();
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.PhotoShoot);
	}

	//Back Button features.

	public override void OnBackBtnPress()
	{
		// Also reached from the Escape key in Update. The tween is reset before it plays, so the
		// dialog slides in from its start each time.
		BG.SetActive(true);
		backDialog.SetActive(true);
		backDialog.GetComponent<TweenPosition>().ResetToBeginning();
		backDialog.GetComponent<TweenPosition>().PlayForward();
	}
	/// <summary>
	/// Only Yes leaves the menu, popping back to level selection; No just hides the dialog.
	/// </summary>
	public void Yes()
	{
		BG.SetActive(false);
		backDialog.GetComponent<TweenPosition>().ResetToBeginning();
		backDialog.SetActive(false);
		Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
	}
	public void No()
	{
		BG.SetActive(false);
		backDialog.GetComponent<TweenPosition>().ResetToBeginning();
		backDialog.SetActive(false);
	}

	/// <summary>
	/// Opens the unlock popup and remembers the tapped lock for OnGiveReward to use once the video
	/// completes.
	/// </summary>
	public void OnRewardedVideoPress(GameObject videoLock)
	{
		Debug.Log("OnRewarded video click ...");
		rewardedPopUp.SetActive(true);
		label.SetActive(false);
		tempForVideo = videoLock;
	}

	public void OnFreeUnlockClick()
	{
		Debug.Log("FreeUnlockClick");
		// If placement 2 has a video ready, it is shown, the popup closes and the reward arrives
		// through OnGiveReward. Otherwise the label appears in the popup, and RewardedVideoPopOff
		// hides both after 1.8 s.
		if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
		{
			Debug.Log("Video Available Yes");
			ConsoliAds.Instance.ShowRewardedVideo(2);
			label.SetActive(false);
			rewardedPopUp.SetActive(false);
		}
		else
		{
			label.SetActive(true);
			rewardedPopUp.SetActive(true);
			Invoke("RewardedVideoPopOff", 1.8f);
		}
	}

	public void RewardedVideoPopOff()
	{
		CancelInvoke("RewardedVideoPopOff");
		label.SetActive(false);
		rewardedPopUp.SetActive(false);
	}
	/// <summary>
	/// Closes the popup and starts the unlock-all purchase; nothing in this class reacts to its
	/// result.
	/// </summary>
	public void OnUnLockAllPress()
	{
		Debug.Log("FreeUnlockClick");
		rewardedPopUp.SetActive(false);
		IAPPlugin.BuyProduct("com.fun.unlockall");
	}
}
