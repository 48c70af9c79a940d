/*
 * Runs a checkout mini-game where ten chosen products are scanned one at a time and then paid for
 * by card. Start fills ten item/monitor sprite slots from per-category sprite arrays, using the
 * indices stored in GameManager.itemForCasher. It then resets the shared GameManager.CashCounter
 * and shows slot 0. Each laser release advances the counter through ItemScanned and
 * ItemNextGetReady. At 10, the credit card takes over and chains HighLightCreditCard,
 * OnCreditCardButtonPress, StopCardAnimation and NextLevel. Escape and the back button open a
 * confirm dialog whose Yes returns to level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashCounter : BaseMenu
{
    [Space(10)]
    [Header("Game Dialogs")]
    [Space(5)]
    public GameObject backDialog;

    public GameObject BG;

    /// <summary>
    /// Each category has a grid sprite for the item itself and a matching monitor sprite for the
    /// scanner screen, and both are indexed by the same itemForCasher value.
    /// </summary>
    public Sprite[] bagGrid;
    public Sprite[] bagMonitor;
    public Sprite[] dressGrid;
    public Sprite[] dressMonitor;
    public Sprite[] giftGrid;
    public Sprite[] giftMonitor;
    public Sprite[] makeUpGrid;
    public Sprite[] makeUpMonitor;
    public Sprite[] shoeGrid;
    public Sprite[] shoeMonitor;
    public GameObject item;
    public GameObject monitor;
    public GameObject laser;
    /// <summary>
    /// Scan-order slots, filled in Start; both arrays need at least ten elements, since slots 0 to
    /// 9 are written and later read by ItemNextGetReady.
    /// </summary>
    public Sprite[] itemPreset;
    public Sprite[] monitorPreset;
    public GameObject scanner;
    public GameObject creditCard;
    public Sprite cardSprite;
    public GameObject cash;

    public GameObject paid;

    public GameObject nextScene;

    public GameObject handPointer;

    private void Start()
    {
        Singleton<SoundManager>.Instance.PlayBackGround (2);
        // Categories are fixed in pairs: slots 0-1 shoes, 2-3 make-up, 4-5 dresses, 6-7 bags, 8-9
        // gifts. For example, if itemForCasher[2] is 4, the third scanned item shows makeUpGrid[4]
        // with makeUpMonitor[4].
        itemPreset[0] = shoeGrid[Singleton<GameManager>.Instance.itemForCasher[0]];
        monitorPreset[0] = shoeMonitor[Singleton<GameManager>.Instance.itemForCasher[0]];

        itemPreset[1] = shoeGrid[Singleton<GameManager>.Instance.itemForCasher[1]];
        monitorPreset[1] = shoeMonitor[Singleton<GameManager>.Instance.itemForCasher[1]];

        itemPreset[2] = makeUpGrid[Singleton<GameManager>.Instance.itemForCasher[2]];
        monitorPreset[2] = makeUpMonitor[Singleton<GameManager>.Instance.itemForCasher[2]];

        itemPreset[3] = makeUpGrid[Singleton<GameManager>.Instance.itemForCasher[3]];
        monitorPreset[3] = makeUpMonitor[Singleton<GameManager>.Instance.itemForCasher[3]];

        itemPreset[4] = dressGrid[Singleton<GameManager>.Instance.itemForCasher[4]];
        monitorPreset[4] = dressMonitor[Singleton<GameManager>.Instance.itemForCasher[4]];

        itemPreset[5] = dressGrid[Singleton<GameManager>.Instance.itemForCasher[5]];
        monitorPreset[5] = dressMonitor[Singleton<GameManager>.Instance.itemForCasher[5]];

        itemPreset[6] = bagGrid[Singleton<GameManager>.Instance.itemForCasher[6]];
        monitorPreset[6] = bagMonitor[Singleton<GameManager>.Instance.itemForCasher[6]];

        itemPreset[7] = bagGrid[Singleton<GameManager>.Instance.itemForCasher[7]];
        monitorPreset[7] = bagMonitor[Singleton<GameManager>.Instance.itemForCasher[7]];

        itemPreset[8] = giftGrid[Singleton<GameManager>.Instance.itemForCasher[8]];
        monitorPreset[8] = giftMonitor[Singleton<GameManager>.Instance.itemForCasher[8]];

        itemPreset[9] = giftGrid[Singleton<GameManager>.Instance.itemForCasher[9]];
        monitorPreset[9] = giftMonitor[Singleton<GameManager>.Instance.itemForCasher[9]];	

		handPointer.GetComponent<TweenPosition>().PlayForward();

        // The counter lives on GameManager, so it is reset here before showing slot 0; otherwise a
        // value left from an earlier visit would skip items or jump straight to payment.
        Singleton<GameManager>.Instance.CashCounter = 0;
        ItemNextGetReady(Singleton<GameManager>.Instance.CashCounter);
    }

	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnBackBtnPress ();
		}
	}

    public void LaserPress()
    {
        laser.GetComponent<TweenScale>().PlayForward();
		
		handPointer.SetActive (false);
    }

    public void LaserRelease()
    {
        laser.GetComponent<TweenScale>().PlayReverse();
        monitor.SetActive(true);
        cash.SetActive(true);
        // Cancelling first means several releases within one second still give a single scan, so
        // the counter advances once per pass.
        CancelInvoke("ItemScanned");
        Invoke("ItemScanned", 1f);
    }

    public void ItemScanned()
    {
        Singleton<GameManager>.Instance.CashCounter++;
        ItemNextGetReady(Singleton<GameManager>.Instance.CashCounter);
    }

    public void ItemNextGetReady(int itemNum)
    {
        // 10 means all ten slots (0 to 9) have been scanned; the scanner is hidden so no further
        // presses can advance the counter.
        if(itemNum == 10){
            Debug.Log("Level is COmplete ...");
            cash.SetActive(false);
            monitor.SetActive(false);
            scanner.SetActive(false);
            creditCard.SetActive(true);
            creditCard.GetComponent<TweenPosition>().PlayForward();
            // creditCard's TweenScale components are used by position: 0 on entry, 1 for the
            // highlight pulse, 2 for the final shrink, so their order on the object must stay as
            // is.
            creditCard.GetComponents<TweenScale>()[0].PlayForward();
        } else{
            // Monitor and cash are hidden until the next laser release, so the screen shows the
            // new item's price only after it is scanned.
            monitor.SetActive(false);
            cash.SetActive(false);
            
            item.GetComponent<Image>().sprite = itemPreset[itemNum];
            item.GetComponent<Image>().SetNativeSize();
            monitor.GetComponent<Image>().sprite = monitorPreset[itemNum];
            monitor.GetComponent<Image>().SetNativeSize();
            item.GetComponent<TweenPosition>().PlayForward();
        }
    }

    public void HighLightCreditCard()
    {
        creditCard.GetComponents<TweenScale>()[1].PlayForward();
        // The card's collider is enabled only here, so it cannot be tapped before it is
        // highlighted.
        creditCard.GetComponent<BoxCollider2D>().enabled = true;
    }

    public void OnCreditCardButtonPress()
    {
        Debug.Log("OnCreditCardButtonPress");
        creditCard.GetComponents<TweenScale>()[1].enabled = false;
        creditCard.GetComponent<SpriteRenderer>().sprite = cardSprite;
        // Turning the collider off blocks a second tap while the swipe animation and its delayed
        // callback run.
        creditCard.GetComponent<BoxCollider2D>().enabled = false;
        creditCard.GetComponent<Animator>().enabled = true;
		Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.CardSwipe);
        Invoke("StopCardAnimation",1.05f);
    }

    public void StopCardAnimation()
    {
        CancelInvoke("StopCardAnimation");
        creditCard.GetComponent<Animator>().enabled = false;
        // Starting the shrink from the current scale avoids a jump from wherever the Animator left
        // the card.
        creditCard.GetComponents<TweenScale>()[2].from = creditCard.transform.localScale;
        creditCard.GetComponents<TweenScale>()[2].PlayForward();
        paid.SetActive(true);
        Invoke("NextLevel",1.2f);
    }

    public void NextLevel()
    {
        CancelInvoke("NextLevel");
        nextScene.SetActive(true);
    }

    public void OnNextButtonPress()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.LevelSelectionScene);
    }

    public override void OnBackBtnPress()
    {
		BG.SetActive (true);
        backDialog.SetActive(true);
        backDialog.GetComponent<TweenPosition>().ResetToBeginning();
        backDialog.GetComponent<TweenPosition>().PlayForward();
    }

    public void Yes() {
		
		BG.SetActive (false);
		backDialog.GetComponent<TweenPosition>().ResetToBeginning();
		backDialog.SetActive(false);
        MenuManager.Instance.PopMenuToState (GameManager.GameState.LevelSelectionScene);
    }

	public void No() {
		
		BG.SetActive (false);
		backDialog.GetComponent<TweenPosition>().ResetToBeginning();
		backDialog.SetActive(false);
	}
}
