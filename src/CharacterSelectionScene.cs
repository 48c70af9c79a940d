/*
 * Handles choosing one of three characters. A single press on a character makes it the focus: it
 * scales up, is drawn in front with its name label shown, and loses its collider. The other two
 * shrink back, go behind, and become pressable again. A confirm click on the focused character's
 * name (Sophia, Emma or Olivia) moves the others away and sparks its particle effect. It then
 * stores the choice in GameManager.SelectedCharacter, and one second later NextSceneTranition
 * saves a PlayerPrefs flag and opens level selection.
 */
using UnityEngine;

public class CharacterSelectionScene : BaseMenu
{

	public GameObject characterOne;
	public GameObject characterTwo;
	public GameObject characterThree;

	private void Start()
	{ 
	}

	/// <summary>
	/// Escape goes through the same path as the on-screen back button.
	/// </summary>
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnBackBtnPress ();
		}
	}

	public void OnCharacterOnePress(){
		Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.PopUp);
        // Sorting order 2 for the body and 3 for its name puts the focused character and its label
        // above the others, which are set to 1.
        characterOne.GetComponent<SpriteRenderer>().sortingOrder = 2;
        characterOne.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 3;
		characterOne.GetComponent<TweenScale>().PlayForward ();
        characterOne.transform.Find("name").gameObject.SetActive(true);
		// Disabling the focused character's collider stops repeat presses from replaying its
		// pop-up sound and scale tween; the other two re-enable theirs so focus can move.
		characterOne.GetComponent<BoxCollider2D>().enabled = false;

		characterTwo.GetComponent<TweenScale>().PlayReverse ();
        characterTwo.GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterTwo.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterTwo.transform.Find("name").gameObject.SetActive(false);
		characterTwo.GetComponent<BoxCollider2D>().enabled = true;

		characterThree.GetComponent<TweenScale>().PlayReverse ();
        characterThree.GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterThree.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterThree.transform.Find("name").gameObject.SetActive(false);
		characterThree.GetComponent<BoxCollider2D>().enabled = true;
	}

	public void OnCharacterTwoPress(){
		Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.PopUp);
		characterTwo.GetComponent<TweenScale>().PlayForward ();
        characterTwo.GetComponent<SpriteRenderer>().sortingOrder = 2;
        characterTwo.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 3;
        characterTwo.transform.Find("name").gameObject.SetActive(true);
		characterTwo.GetComponent<BoxCollider2D>().enabled = false;

		characterOne.GetComponent<TweenScale>().PlayReverse ();
        characterOne.GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterOne.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterOne.transform.Find("name").gameObject.SetActive(false);
		characterOne.GetComponent<BoxCollider2D>().enabled = true;

		characterThree.GetComponent<TweenScale>().PlayReverse ();
        characterThree.GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterThree.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterThree.transform.Find("name").gameObject.SetActive(false);
		characterThree.GetComponent<BoxCollider2D>().enabled = true;
	}

	public void OnCharacterThreePress(){
		Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.PopUp);
		characterThree.GetComponent<TweenScale>().PlayForward ();
        characterThree.GetComponent<SpriteRenderer>().sortingOrder = 2;
        characterThree.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 3;
        characterThree.transform.Find("name").gameObject.SetActive(true);
		characterThree.GetComponent<BoxCollider2D>().enabled = false;

		characterTwo.GetComponent<TweenScale>().PlayReverse ();
        characterTwo.GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterTwo.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterTwo.transform.Find("name").gameObject.SetActive(false);
		characterTwo.GetComponent<BoxCollider2D>().enabled = true;

		characterOne.GetComponent<TweenScale>().PlayReverse ();
        characterOne.GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterOne.transform.Find("name").GetComponent<SpriteRenderer>().sortingOrder = 1;
        characterOne.transform.Find("name").gameObject.SetActive(false);
		characterOne.GetComponent<BoxCollider2D>().enabled = true;
	}


	public void OnSophiaClick(){
		Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log ("On Sophia click");
		// Each character object holds two TweenPosition components. Index 0 moves a character out
		// of the way when another is picked, and index 1 is played only on the picked one. Sophia
		// (characterOne) plays no tween of its own.
		characterTwo.GetComponents<TweenPosition> () [0].PlayForward ();
		characterThree.GetComponents<TweenPosition> () [0].PlayForward ();
        characterOne.transform.Find("name").transform.Find("Particle").gameObject.SetActive(true);

        // The number mapping is Sophia 1, Emma 2, Olivia 3, matching characterOne, characterTwo
        // and characterThree; the index does not follow the order the handlers appear in.
        Singleton<GameManager>.Instance.SelectedCharacter = 1;//SOPHIA

		// The one-second delay lets the move-out tweens and particles play before the scene
		// changes.
		Invoke ("NextSceneTranition", 1f);
	}

	public void OnOliviaClick(){
		Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log ("On Olivia click");
		characterOne.GetComponents<TweenPosition> () [0].PlayForward ();
		characterTwo.GetComponents<TweenPosition> () [0].PlayForward ();
		characterThree.GetComponents<TweenPosition> () [1].PlayForward ();
        characterThree.transform.Find("name").transform.Find("Particle").gameObject.SetActive(true);

        Singleton<GameManager>.Instance.SelectedCharacter = 3;//OLIVIA

		Invoke ("NextSceneTranition", 1f);
	}

	public void OnEmmaClick(){
		Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.Buttons[0]);
		Debug.Log ("On Emma click");
		characterOne.GetComponents<TweenPosition> () [0].PlayForward ();
		characterThree.GetComponents<TweenPosition> () [0].PlayForward ();
		characterTwo.GetComponents<TweenPosition> () [1].PlayForward ();
        characterTwo.transform.Find("name").transform.Find("Particle").gameObject.SetActive(true);

        Singleton<GameManager>.Instance.SelectedCharacter = 2;//EMMA

		Invoke ("NextSceneTranition", 1f);
	}

	private void NextSceneTranition(){
		// Cancelling any still-pending calls means that several confirm clicks made within the
		// delay lead to just one PushMenu.
		CancelInvoke ("NextSceneTranition");
		// The flag is saved right away, so it is stored on disk before the next scene loads.
		PlayerPrefs.SetInt ("makeUp", 1);
		PlayerPrefs.Save ();
		MenuManager.Instance.PushMenu (GameManager.GameState.LevelSelectionScene);
	}

	public override void OnBackBtnPress ()
	{
		// Back from this scene always returns to the start scene, whatever character is in focus.
		MenuManager.Instance.PopMenuToState (GameManager.GameState.StartGameScene);
	}


}
