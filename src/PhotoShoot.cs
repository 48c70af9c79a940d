/*
 * Runs a photo-shoot screen. Start moves the shared dress-up character from GameManager under
 * _LevelLogic and starts an endless eye-blink loop. Pressing magOne, magTwo or magThree sets a
 * first-stage flag, and MagGotWaySmall turns it into a second-stage flag and shows the viewfinder
 * and camera button. OnCameraClick then starts a chain timed by Invoke: RemoveLight after 1 s,
 * ShowMagzine after another 1 s and NextLevel after 1.2 s. In that chain a copy of the character
 * is posed on the chosen object. Escape or the back button opens a confirm dialog answered by Yes
 * or No.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PhotoShoot : BaseMenu
{
	[Space(10)]
	[Header("Game Dialogs")]
	[Space(5)]
	public GameObject backDialog;
	public GameObject BG;
	public GameObject 	_LevelLogic;
	public GameObject childObject;
	public GameObject eyeBlinkCopy;
	public GameObject magOne;
	public GameObject magOneChild;
	public GameObject magTwo;
	public GameObject magTwoChild;
	public GameObject magThree;
	public GameObject magThreeChild;
	public GameObject realLight;
	public GameObject 	light;
	public GameObject 	viewFinder;
	public GameObject 	cameraClick;
	/// <summary>
	/// isMagOne, isMagTwo and isMagThree mark a press until MagGotWaySmall clears them;
	/// isMagOneOne, isMagTwoTwo and isMagThreeThree carry that choice on to ShowMagzine, which
	/// clears the one it handles.
	/// </summary>
	bool 				isMagOne;
	bool 				isMagTwo;
	bool 				isMagThree;
	bool 				isMagOneOne;
	bool 				isMagTwoTwo;
	bool 				isMagThreeThree;
	/// <summary>
	/// Parents for the posed copy; the chosen one also plays its TweenScale in ShowMagzine.
	/// </summary>
	public GameObject 	magOneOne;
	public GameObject 	magTwoTwo;
	public GameObject 	magThreeThree;
	public GameObject nextScene;
	public GameObject handPointer;
	public GameObject rightHand;
	public GameObject buttonShopingArea;
    void Start ()
	{
		Singleton<SoundManager>.Instance.PlayBackGround(0);
		isMagOne = false;
		isMagTwo = false;
		isMagThree = false;

		isMagOneOne = false;
		isMagTwoTwo = false;
		isMagThreeThree = false;
		// The inspector value of childObject is replaced by the shared DressUpCharacter, and
		// setting its parent moves that same object under _LevelLogic at 0.8 scale.
		childObject = Singleton<GameManager>.Instance.DressUpCharacter;
		childObject.SetActive(true);
		childObject.transform.parent = _LevelLogic.transform;
		childObject.transform.localScale = Vector3.one * 0.8f;
		childObject.transform.localPosition = new Vector3(-0.12f, -0.18f, 0f);

		// The character needs a direct child named eyeBlink, because Find returns null otherwise
		// and reading .gameObject then throws before the blink loop is scheduled.
		eyeBlinkCopy = childObject.transform.Find("eyeBlink").gameObject;
		Invoke("BlinkOnOne" , 0.5f) ;
	}
	/// <summary>
	/// BlinkOnOne and BlinkOffOne schedule each other, so eyeBlink shows for 0.5 s and hides for
	/// 2.5 s, a 3 s cycle with no end condition here; cancelling first drops any pending duplicate
	/// so one loop runs.
	/// </summary>
	public void BlinkOnOne()
	{
		CancelInvoke("BlinkOnOne");
		eyeBlinkCopy.SetActive(true);
		Invoke("BlinkOffOne" , 0.5f) ;
	}
	public void BlinkOffOne()
	{
		CancelInvoke("BlinkOffOne");
		eyeBlinkCopy.SetActive(false);
		Invoke("BlinkOnOne" , 2.5f) ;
	}
	private void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtnPress();
		}
	}
	/// <summary>
	/// Each of the three press handlers plays the button sound and disables the pressed object's
	/// collider so it cannot be pressed twice. It plays forward the TweenPosition on realLight and
	/// on the other two, then sets its own first-stage flag.
	/// </summary>
	public void OnMagzineOnePress ()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("One is Press");
		magOne.GetComponent<BoxCollider2D>().enabled = false;
		realLight.GetComponent<TweenPosition>().PlayForward();
		magTwo.GetComponent<TweenPosition>().PlayForward();
		magThree.GetComponent<TweenPosition>().PlayForward();
		isMagOne = true;
	}
	public void OnMagzineTwoPress ()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("Two is Press");
		magTwo.GetComponent<BoxCollider2D>().enabled = false;
		realLight.GetComponent<TweenPosition>().PlayForward();
		magOne.GetComponent<TweenPosition>().PlayForward();
		magThree.GetComponent<TweenPosition>().PlayForward();
		isMagTwo = true;
	}
	public void OnMagzineThreePress ()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log("Three is Press");
		magThree.GetComponent<BoxCollider2D>().enabled = false;
		realLight.GetComponent<TweenPosition>().PlayForward();
		magOne.GetComponent<TweenPosition>().PlayForward();
		magTwo.GetComponent<TweenPosition>().PlayForward();
		isMagThree = true;
	}

	/// <summary>
	/// Each of magOne, magTwo and magThree needs at least two TweenScale components, taken in
	/// component order: index 0 is disabled and index 1 is played. Only the magOne branch also
	/// plays a second TweenPosition.
	/// </summary>
	public void MagGotWaySmall()
	{
		magOne.GetComponents<TweenScale>()[0].enabled = false;
		magTwo.GetComponents<TweenScale>()[0].enabled = false;
		magThree.GetComponents<TweenScale>()[0].enabled = false;

		magOne.GetComponents<TweenScale>()[1].PlayForward();
		magTwo.GetComponents<TweenScale>()[1].PlayForward();
		magThree.GetComponents<TweenScale>()[1].PlayForward();

		// The else-if chain handles one flag only, so if several objects were pressed first,
		// magOne wins over magTwo and magTwo over magThree. All three are cleared afterwards, so a
		// repeat call without a new press shows nothing.
		if(isMagOne)
		{
			magOne.GetComponents<TweenPosition>()[1].PlayForward();
			cameraClick.SetActive(true);
			isMagOneOne = true;
			viewFinder.SetActive(true);
		}
		else if(isMagTwo)
		{
			cameraClick.SetActive(true);
			isMagTwoTwo = true;
			viewFinder.SetActive(true);
		}
		else if(isMagThree)
		{
			cameraClick.SetActive(true);
			isMagThreeThree = true;
			viewFinder.SetActive(true);
		}
		isMagOne = false;
		isMagTwo = false;
		isMagThree = false;
	}

	public void OnCameraClick()
	{
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
		viewFinder.SetActive(false);
		light.SetActive(true);
		Invoke("RemoveLight" , 1f);
	}
	/// <summary>
	/// Hides the camera UI and all three pressed objects and reverses the realLight tween;
	/// ShowMagzine runs 1 s later.
	/// </summary>
	public void RemoveLight()
	{
		CancelInvoke("RemoveLight");
		light.SetActive(false);
		viewFinder.SetActive(false);
		realLight.GetComponent<TweenPosition>().PlayReverse();
		cameraClick.SetActive(false);
		magOne.SetActive(false);
		magTwo.SetActive(false);
		magThree.SetActive(false);
		Invoke("ShowMagzine" , 1f);
	}
	/// <summary>
	/// Only the first second-stage flag that is set gets handled; with none set, nothing happens
	/// and NextLevel is never scheduled. The three branches differ only in which of magOneOne,
	/// magTwoTwo or magThreeThree is scaled and used as parent.
	/// </summary>
	public void ShowMagzine()
	{
		CancelInvoke("ShowMagzine");
		if(isMagOneOne)
		{
			magOneOne.GetComponent<TweenScale>().PlayForward();
			// The live character and rightHand are hidden, and a new Instantiate copy of
			// DressUpCharacter is posed instead; every branch stores the copy in magOneChild.
			childObject.SetActive(false);
			rightHand.SetActive(false);
			magOneChild = Instantiate(Singleton<GameManager>.Instance.DressUpCharacter , Vector3.zero , Quaternion.identity);

			magOneChild.transform.parent = magOneOne.transform;
			magOneChild.SetActive(true);
			magOneChild.transform.localScale = Vector3.one * 0.7f;
			// Pose relative to the parent: 0.7 scale, offset (-0.31, -0.93) and a 12.21 degree
			// turn about z.
			magOneChild.transform.localPosition = new Vector3(-0.31f , -0.93f, 0f);
			magOneChild.transform.localRotation = Quaternion.Euler(0f ,0f , 12.21f);
			// The copy must contain eyeBlink, leftHand and rightSholder/rightHand at these paths;
			// disabling their TweenRotation holds the limbs still.
			magOneChild.transform.Find("eyeBlink").gameObject.SetActive(false);
			magOneChild.transform.Find("leftHand").gameObject.GetComponent<TweenRotation>().enabled = false;

			magOneChild.transform.Find("rightSholder").gameObject.transform.Find("rightHand").gameObject.SetActive(true);
			magOneChild.transform.Find("rightSholder").gameObject.transform.Find("rightHand").GetComponent<TweenRotation>().enabled = false;

			// Every active object tagged character needs a SpriteRenderer, and its sortingOrder is
			// multiplied by 450, which keeps relative order: 2 becomes 900, 3 becomes 1350 and 0
			// stays 0.
			GameObject[] gameChildTags = GameObject.FindGameObjectsWithTag("character");
			foreach( GameObject go in gameChildTags)
			{
				go.GetComponent<SpriteRenderer>().sortingOrder = go.GetComponent<SpriteRenderer>().sortingOrder * 450;
			}
			isMagOneOne = false;
			Invoke("NextLevel" , 1.2f);
		}
		else if(isMagTwoTwo)
		{
			magTwoTwo.GetComponent<TweenScale>().PlayForward();
			childObject.SetActive(false);
			rightHand.SetActive(false);
			magOneChild = Instantiate(Singleton<GameManager>.Instance.DressUpCharacter , Vector3.zero , Quaternion.identity);

			magOneChild.transform.parent = magTwoTwo.transform;
			magOneChild.SetActive(true);
			magOneChild.transform.localScale = Vector3.one * 0.7f;
			magOneChild.transform.localPosition = new Vector3(-0.31f , -0.93f, 0f);
			magOneChild.transform.localRotation = Quaternion.Euler(0f ,0f , 12.21f);
			magOneChild.transform.Find("eyeBlink").gameObject.SetActive(false);
			magOneChild.transform.Find("leftHand").gameObject.GetComponent<TweenRotation>().enabled = false;

			magOneChild.transform.Find("rightSholder").gameObject.transform.Find("rightHand").gameObject.SetActive(true);
			magOneChild.transform.Find("rightSholder").gameObject.transform.Find("rightHand").GetComponent<TweenRotation>().enabled = false;

			GameObject[] gameChildTags = GameObject.FindGameObjectsWithTag("character");
			foreach( GameObject go in gameChildTags)
			{
				go.GetComponent<SpriteRenderer>().sortingOrder = go.GetComponent<SpriteRenderer>().sortingOrder * 450;
			}
			isMagTwoTwo = false;
			Invoke("NextLevel" , 1.2f);
		}
		else if(isMagThreeThree)
		{
			magThreeThree.GetComponent<TweenScale>().PlayForward();
			childObject.SetActive(false);
			rightHand.SetActive(false);
			magOneChild = Instantiate(Singleton<GameManager>.Instance.DressUpCharacter , Vector3.zero , Quaternion.identity);

			magOneChild.transform.parent = magThreeThree.transform;
			magOneChild.SetActive(true);
			magOneChild.transform.localScale = Vector3.one * 0.7f;
			magOneChild.transform.localPosition = new Vector3(-0.31f , -0.93f, 0f);
			magOneChild.transform.localRotation = Quaternion.Euler(0f ,0f , 12.21f);
			magOneChild.transform.Find("eyeBlink").gameObject.SetActive(false);
			magOneChild.transform.Find("leftHand").gameObject.GetComponent<TweenRotation>().enabled = false;

			magOneChild.transform.Find("rightSholder").gameObject.transform.Find("rightHand").gameObject.SetActive(true);
			magOneChild.transform.Find("rightSholder").gameObject.transform.Find("rightHand").GetComponent<TweenRotation>().enabled = false;

			GameObject[] gameChildTags = GameObject.FindGameObjectsWithTag("character");
			foreach( GameObject go in gameChildTags)
			{
				go.GetComponent<SpriteRenderer>().sortingOrder = go.GetComponent<SpriteRenderer>().sortingOrder * 450;
			}
			isMagThreeThree = false;
			Invoke("NextLevel" , 1.2f);
		}
	}
	public void NextLevel()
	{
		CancelInvoke("NextLevel");
		nextScene.SetActive(true);
		buttonShopingArea.SetActive(true);
	}
	/// <summary>
	/// Both exit buttons save shopingStore as 1 and isGirlSet as 0; this one pops back to
	/// LevelSelectionScene.
	/// </summary>
	public void OnNextButtonPress()
	{
		PlayerPrefs.SetInt("shopingStore" , 1);
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("isGirlSet" , 0);
		PlayerPrefs.Save();
		Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
	}
	/// <summary>
	/// GetInt reads 0 when RemoveAds was never saved, so the interstitial shows unless that key
	/// holds another value; the shopping area is then pushed onto the menu stack.
	/// </summary>
	public void OnButtonShopintPress()
	{
		if(PlayerPrefs.GetInt("RemoveAds") == 0)
		{
			ConsoliAds.Instance.ShowInterstitial(1);
		}
		PlayerPrefs.SetInt("shopingStore" , 1);
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("isGirlSet" , 0);
		PlayerPrefs.Save();
		Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.ShopingArea);
	}
	/// <summary>
	/// Disabling the TweenPosition stops the viewFinder where it is.
	/// </summary>
	public void OnViewFinderPress()
	{
		handPointer.SetActive(false);
		viewFinder.GetComponent<TweenPosition>().enabled = false;
	}
   	/// <summary>
   	/// ResetToBeginning before PlayForward makes the dialog tween start over on every open, also
   	/// after an earlier Yes or No.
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
