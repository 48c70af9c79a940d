/*
 * Drives a makeup screen where the player picks one option in each of nine categories for a
 * layered sprite character. Start dresses the layers from the selected character's sprite array
 * and starts a timed blink loop. Each category button slides its item grid in and the other grids
 * out, and the numeric name of a clicked grid cell picks the sprite to apply and is stored on
 * GameManager. Every pick plays a short tool or particle effect chained through Invoke timers,
 * marks a tick, sets one of nine flags and schedules NextScene, which reveals the onward buttons
 * once all nine flags are set. The rest handles the back dialog, scene changes that record
 * progress in PlayerPrefs, and rewarded-video and purchase unlocks through ConsoliAds and
 * IAPPlugin.
 */
using UnityEngine;

/// <summary>
/// Inherits from BaseMenu and overrides its OnBackBtnPress, which the Escape key also reaches
/// through Update.
/// </summary>
public class MakeUpScene : BaseMenu
{
    [Space(10)]
    [Header("Game Dialogs")]
    [Space(5)]
    public GameObject backDialog;
    public GameObject BG;

    /// <summary>
    /// Sprite layers of the character; Start fills several of them from the selected character's
    /// array, and the grid handlers replace single layers later.
    /// </summary>
    public GameObject character;
    public GameObject cloth;
    public GameObject eyeBehind;
    public GameObject eyeFront;
    public GameObject eyeBrows;
    public GameObject eyeLash;
    public GameObject lips;
    public GameObject eyeBlink;
    public GameObject hair;
    public GameObject eyeShades;

    /// <summary>
    /// One array per character, read by fixed index in Start: 0 eyeFront, 2 character, 3 eyeBrows,
    /// 4 lips, 6 cloth, 7 eyeBlink, 8 hair, so each array needs at least nine entries; entries 1
    /// and 5 are read from characterOne only.
    /// </summary>
    public Sprite[] characterOne;
    public Sprite[] characterTwo;
    public Sprite[] characterThree;

    /// <summary>
    /// Each category pairs a grid panel, slid with TweenPosition, with a sprite array indexed by
    /// the clicked cell's name minus one.
    /// </summary>
    public GameObject eyeGrid;
    public Sprite[] eyeSprite;

    public GameObject cheekShadeGrid;
    public GameObject cheekShade;
    public Sprite[] cheekShadeSprite;

    public GameObject eyeShadeGrid;
    public GameObject eyeShade;
    /// <summary>
    /// Sprites for the eyeShades layer, indexed like the other grids.
    /// </summary>
    public Sprite[] eyeShareSprite;

    public GameObject lipStickGrid;
    public Sprite[] lipsSprite;
    /// <summary>
    /// Tool that scales and moves over the lips; lipstickToolSprite must line up index for index
    /// with lipsSprite, because both are read with the same cell index.
    /// </summary>
    public GameObject lipstickTool;
    public Sprite[] lipstickToolSprite;

    public GameObject hairGrid;
    public Sprite[] hairSprite;

    public GameObject necklaceGrid;
    public Sprite[] necklaceSprite;
    public GameObject necklace;

    public GameObject giftGrid;
    public Sprite[] giftSprite;
    public GameObject gift;

    public GameObject earingGrid;
    public Sprite[] earingSprite;
    public GameObject earing;

    public GameObject lasheGrid;
    public Sprite[] lasheSprite;

    /// <summary>
    /// Nine tick markers, one per category in the order eye, cheek shade, eye shade, lipstick,
    /// hair, necklace, gift, earring, lashes; a pick switches its tick on and nothing here switches
    /// it off.
    /// </summary>
    public GameObject[] tickArray;

    /// <summary>
    /// Completion flags, one per category in tickArray order; NextScene shows the onward buttons
    /// only when all nine are true, and only Start sets them back to false.
    /// </summary>
    bool isOne;
    bool isTwo;
    bool isThree;
    bool isFour;
    bool isFive;
    bool isSix;
    bool isSeven;
    bool isEight;
    bool isNine;

    /// <summary>
    /// Both stay hidden until NextScene finds every category done.
    /// </summary>
    public GameObject nextScene;
    public GameObject buttonDressUp;
    public UnityEngine.UI.ScrollRect table;

    /// <summary>
    /// Rewarded-unlock state: tempForVideo holds the lock object passed to OnRewardedVideoPress so
    /// OnGiveReward can update it later, and label is a message shown in the popup when no video is
    /// ready.
    /// </summary>
    public GameObject rewardedPopUp;
    public GameObject tempForVideo;
    public GameObject label;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means reward events reach this screen only
    /// while it is enabled.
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
    /// Runs when ConsoliAds reports a finished rewarded video; it clears isRewarded on the LockItem
    /// stored by the last OnRewardedVideoPress, so that press must come first for tempForVideo to
    /// hold an object.
    /// </summary>
    void OnGiveReward()
    {
        tempForVideo.GetComponent<LockItem>().isRewarded = false;
    }

    // Use this for initialization
    void Start()
    {
        // Flags are cleared here so every category must be picked again each time the screen
        // starts.
        Singleton<SoundManager>.Instance.PlayBackGround(1);
        isOne = false;
        isTwo = false;
        isThree = false;
        isFour = false;
        isFive = false;
        isSix = false;
        isSeven = false;
        isEight = false;
        isNine = false;
        // Only the values 1, 2 and 3 change these layers; any other SelectedCharacter leaves them
        // with whatever sprites the scene already has.
        if (Singleton<GameManager>.Instance.SelectedCharacter == 1)
        {
            Debug.Log("Selected Character : " + Singleton<GameManager>.Instance.SelectedCharacter);
            eyeFront.GetComponent<SpriteRenderer>().sprite = characterOne[0];
            character.GetComponent<SpriteRenderer>().sprite = characterOne[2];
            eyeBrows.GetComponent<SpriteRenderer>().sprite = characterOne[3];
            lips.GetComponent<SpriteRenderer>().sprite = characterOne[4];
            cloth.GetComponent<SpriteRenderer>().sprite = characterOne[6];
            eyeBlink.GetComponent<SpriteRenderer>().sprite = characterOne[7];
            hair.GetComponent<SpriteRenderer>().sprite = characterOne[8];
        }
        if (Singleton<GameManager>.Instance.SelectedCharacter == 2)
        {
            Debug.Log("Selected Character : " + Singleton<GameManager>.Instance.SelectedCharacter);
            eyeFront.GetComponent<SpriteRenderer>().sprite = characterTwo[0];
            character.GetComponent<SpriteRenderer>().sprite = characterTwo[2];
            eyeBrows.GetComponent<SpriteRenderer>().sprite = characterTwo[3];
            lips.GetComponent<SpriteRenderer>().sprite = characterTwo[4];
            cloth.GetComponent<SpriteRenderer>().sprite = characterTwo[6];
            eyeBlink.GetComponent<SpriteRenderer>().sprite = characterTwo[7];
            hair.GetComponent<SpriteRenderer>().sprite = characterTwo[8];
        }
        if (Singleton<GameManager>.Instance.SelectedCharacter == 3)
        {
            Debug.Log("Selected Character : " + Singleton<GameManager>.Instance.SelectedCharacter);
            eyeFront.GetComponent<SpriteRenderer>().sprite = characterThree[0];
            character.GetComponent<SpriteRenderer>().sprite = characterThree[2];
            eyeBrows.GetComponent<SpriteRenderer>().sprite = characterThree[3];
            lips.GetComponent<SpriteRenderer>().sprite = characterThree[4];
            cloth.GetComponent<SpriteRenderer>().sprite = characterThree[6];
            eyeBlink.GetComponent<SpriteRenderer>().sprite = characterThree[7];
            hair.GetComponent<SpriteRenderer>().sprite = characterThree[8];
        }
        // These two layers take characterOne's sprites whichever character is selected.
        eyeBehind.GetComponent<SpriteRenderer>().sprite = characterOne[1];
        eyeLash.GetComponent<SpriteRenderer>().sprite = characterOne[5];
        // Starts the blink loop: BlinkOnOne shows eyeBlink for 0.5 s, then BlinkOffOne hides it
        // for 2.5 s, giving one blink every 3 s.
        Invoke("BlinkOnOne", 0.5f);
    }

    void Update()
    {
        // Escape, which Unity also reports for the Android back button, opens the same
        // confirmation as the on-screen back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtnPress();
        }
    }

    public void BlinkOnOne()
    {
        // Cancelling first drops any other pending BlinkOnOne call, so restarting the loop from
        // another path cannot leave two loops running side by side.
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

    /// <summary>
    /// Each category button reverses the other eight grids and plays its own forward, so only one
    /// grid is slid in at a time; the other category methods below follow the same pattern.
    /// </summary>
    public void EyeBlinkClick()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        cheekShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeGrid.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Cell names must parse as integers from 1 up; the name minus one is both stored on
    /// GameManager and used as the sprite index, so a cell named 3 picks eyeSprite[2]. A
    /// non-numeric name makes int.Parse throw right after the sound plays.
    /// </summary>
    public void GridEyeClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.eye = (int.Parse(button.name) - 1);
        // Cancelling the pending off call and switching the particles off before on again restarts
        // the effect on quick repeat clicks, instead of an earlier timer cutting the new one
        // short.
        CancelInvoke("EyeFrontParticleOff");
        eyeFront.transform.Find("particleOne").gameObject.SetActive(false);
        eyeFront.transform.Find("particleTwo").gameObject.SetActive(false);
        eyeFront.GetComponent<SpriteRenderer>().sprite = eyeSprite[(int.Parse(button.name) - 1)];
        eyeFront.transform.Find("particleOne").gameObject.SetActive(true);
        eyeFront.transform.Find("particleTwo").gameObject.SetActive(true);
        tickArray[0].SetActive(true);
        isOne = true;
        // NextScene runs 1 s after the pick and the particles stay for 1.5 s.
        Invoke("NextScene", 1f);
        Invoke("EyeFrontParticleOff", 1.5f);
    }

    /// <summary>
    /// Cancels its own name so any duplicate pending call is dropped once the particles are off.
    /// </summary>
    public void EyeFrontParticleOff()
    {
        CancelInvoke("EyeFrontParticleOff");
        eyeFront.transform.Find("particleOne").gameObject.SetActive(false);
        eyeFront.transform.Find("particleTwo").gameObject.SetActive(false);
    }

    public void CheekShadeClick()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        eyeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayReverse();
        cheekShadeGrid.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Cheek shade runs in two timed stages: the two tools show for 1.5 s, then BrushAnimationOff
    /// swaps them for particles for another 1.5 s, 3 s in all.
    /// </summary>
    public void GridSheekShadeClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.cheekShades = (int.Parse(button.name) - 1);
        // Both stage timers are cancelled so a fresh click restarts the sequence at the tool
        // stage.
        CancelInvoke("CheekShadeParticleOff");
        CancelInvoke("BrushAnimationOff");
        cheekShade.transform.Find("particleOne").gameObject.SetActive(false);
        cheekShade.transform.Find("particleTwo").gameObject.SetActive(false);
        cheekShade.transform.Find("toolOne").gameObject.SetActive(false);
        cheekShade.transform.Find("toolTwo").gameObject.SetActive(false);
        cheekShade.GetComponent<SpriteRenderer>().sprite = cheekShadeSprite[(int.Parse(button.name) - 1)];
        cheekShade.transform.Find("toolOne").gameObject.SetActive(true);
        cheekShade.transform.Find("toolTwo").gameObject.SetActive(true);
        tickArray[1].SetActive(true);
        isTwo = true;
        Invoke("NextScene", 1f);
        Invoke("BrushAnimationOff", 1.5f);
    }

    public void BrushAnimationOff()
    {
        cheekShade.transform.Find("toolOne").gameObject.SetActive(false);
        cheekShade.transform.Find("toolTwo").gameObject.SetActive(false);
        cheekShade.transform.Find("particleOne").gameObject.SetActive(true);
        cheekShade.transform.Find("particleTwo").gameObject.SetActive(true);
        // Second stage: particles stay for 1.5 s before CheekShadeParticleOff hides them.
        Invoke("CheekShadeParticleOff", 1.5f);
    }

    public void CheekShadeParticleOff()
    {
        CancelInvoke("CheekShadeParticleOff");
        cheekShade.transform.Find("particleOne").gameObject.SetActive(false);
        cheekShade.transform.Find("particleTwo").gameObject.SetActive(false);

    }

    public void EyeShadesClick()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        cheekShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Eye shade chain: the tool animator plays for 2.05 s, EyeShadeAnimatorOff fades the shade in
    /// with particles for 1.5 s, and EyeShadeParticleOff restarts blinking 0.5 s after that, about
    /// 4 s in total.
    /// </summary>
    public void GridEyeShadeClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.eyeShades = (int.Parse(button.name) - 1);
        // Blinking is frozen with eyeBlink shown and all blink timers cancelled, so the loop
        // cannot toggle the layer while the tool animates; EyeShadeParticleOff restarts it.
        eyeBlink.SetActive(true);
        CancelInvoke("BlinkOffOne");
        CancelInvoke("BlinkOnOne");
        CancelInvoke("EyeShadeAnimatorOff");
        CancelInvoke("EyeShadeParticleOff");
        // Resetting the alpha tween returns the shade to its start value, so PlayForward in
        // EyeShadeAnimatorOff fades the new sprite in from the beginning.
        eyeShades.GetComponent<TweenAlpha>().ResetToBeginning();
        eyeShades.transform.Find("particleOne").gameObject.SetActive(false);
        eyeShades.transform.Find("particleTwo").gameObject.SetActive(false);
        eyeShades.transform.Find("toolShade").gameObject.SetActive(true);
        eyeShades.GetComponent<SpriteRenderer>().sprite = eyeShareSprite[(int.Parse(button.name) - 1)];
        eyeShades.transform.Find("toolShade").gameObject.GetComponent<Animator>().enabled = true;
        tickArray[2].SetActive(true);
        isThree = true;
        Invoke("NextScene", 1f);
        Invoke("EyeShadeAnimatorOff", 2.05f);
    }

    public void EyeShadeAnimatorOff()
    {
        CancelInvoke("EyeShadeAnimatorOff");
        // Rebind returns the animator to its default state before it is disabled, so the next pick
        // starts the tool animation from the beginning.
        eyeShades.transform.Find("toolShade").gameObject.GetComponent<Animator>().Rebind();
        eyeShades.transform.Find("toolShade").gameObject.GetComponent<Animator>().enabled = false;
        eyeShades.transform.Find("toolShade").gameObject.SetActive(false);
        eyeShades.GetComponent<TweenAlpha>().PlayForward();
        eyeShades.transform.Find("particleOne").gameObject.SetActive(true);
        eyeShades.transform.Find("particleTwo").gameObject.SetActive(true);
        Invoke("EyeShadeParticleOff", 1.5f);
    }

    public void EyeShadeParticleOff()
    {
        CancelInvoke("EyeShadeParticleOff");
        eyeShades.transform.Find("particleOne").gameObject.SetActive(false);
        eyeShades.transform.Find("particleTwo").gameObject.SetActive(false);
        // Resumes blinking through BlinkOffOne, which hides eyeBlink and schedules BlinkOnOne 2.5
        // s later.
        Invoke("BlinkOffOne", 0.5f);
    }


    public void LipstickClick()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        cheekShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// The lips get the new sprite at zero alpha so they stay invisible while the tool moves in;
    /// OnLipstickToolComplete then fades them in. The tool and lip sprites are read with the same
    /// cell index.
    /// </summary>
    public void GridLipstickClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.lipstick = (int.Parse(button.name) - 1);
        CancelInvoke("LipsParticleOff");
        lips.transform.Find("particleOne").gameObject.SetActive(false);
        lips.GetComponent<TweenAlpha>().ResetToBeginning();
        lipstickTool.GetComponent<TweenScale>().PlayForward();
        lipstickTool.GetComponent<SpriteRenderer>().sprite = lipstickToolSprite[(int.Parse(button.name) - 1)];
        lips.GetComponent<SpriteRenderer>().sprite = lipsSprite[(int.Parse(button.name) - 1)];
        lips.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        // Reset before play so the tool travels its full path on every pick, even a repeat of the
        // same colour.
        lipstickTool.GetComponent<TweenPosition>().ResetToBeginning();
        lipstickTool.GetComponent<TweenPosition>().PlayForward();
        tickArray[3].SetActive(true);
        isFour = true;
        Invoke("NextScene", 1f);
    }

    /// <summary>
    /// Second half of a lipstick pick: fades the hidden lips in, shrinks the tool back with the
    /// reverse scale tween and shows particles for 1.5 s.
    /// </summary>
    public void OnLipstickToolComplete()
    {
        lips.GetComponent<TweenAlpha>().PlayForward();
        lipstickTool.GetComponent<TweenScale>().PlayReverse();
        lips.transform.Find("particleOne").gameObject.SetActive(true);
        Invoke("LipsParticleOff", 1.5f);
    }

    public void LipsParticleOff()
    {
        CancelInvoke("LipsParticleOff");
        lips.transform.Find("particleOne").gameObject.SetActive(false);
    }

    public void OnHairBrushPress()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        cheekShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Hair, necklace, gift and earring picks share one shape: swap the sprite, flash particles,
    /// mark the tick and flag, and schedule NextScene after 1 s; the particles last 1.5 s except
    /// the gift's, which last 1 s.
    /// </summary>
    public void GridHairClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.hair = (int.Parse(button.name) - 1);
        CancelInvoke("HairParticleOff");
        hair.GetComponent<SpriteRenderer>().sprite = hairSprite[(int.Parse(button.name) - 1)];
        hair.transform.Find("particleOne").gameObject.SetActive(true);
        tickArray[4].SetActive(true);
        isFive = true;
        Invoke("NextScene", 1f);
        Invoke("HairParticleOff", 1.5f);
    }

    public void HairParticleOff()
    {
        CancelInvoke("HairParticleOff");
        hair.transform.Find("particleOne").gameObject.SetActive(false);
    }

    public void OnNecklacePress()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        cheekShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayForward();
    }

    public void GridNecklaceClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.necklace = (int.Parse(button.name) - 1);
        CancelInvoke("NecklaceParticleOff");
        necklace.transform.Find("particleOne").gameObject.SetActive(false);
        necklace.GetComponent<SpriteRenderer>().sprite = necklaceSprite[(int.Parse(button.name) - 1)];
        necklace.transform.Find("particleOne").gameObject.SetActive(true);
        tickArray[5].SetActive(true);
        isSix = true;
        Invoke("NextScene", 1f);
        Invoke("NecklaceParticleOff", 1.5f);
    }
    /// <summary>
    /// Like the other particle-off methods, cancels its own name first so duplicate pending calls
    /// are dropped.
    /// </summary>
    public void NecklaceParticleOff()
    {
        CancelInvoke("NecklaceParticleOff");
        necklace.transform.Find("particleOne").gameObject.SetActive(false);
    }
    public void OnGiftPress()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        cheekShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayForward();
    }

    public void GridGiftClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.gift = (int.Parse(button.name) - 1);
        CancelInvoke("GiftParticleOff");
        gift.transform.Find("particleOne").gameObject.SetActive(false);
        gift.GetComponent<SpriteRenderer>().sprite = giftSprite[(int.Parse(button.name) - 1)];
        gift.transform.Find("particleOne").gameObject.SetActive(true);
        tickArray[6].SetActive(true);
        isSeven = true;
        Invoke("NextScene", 1f);
        Invoke("GiftParticleOff", 1f);
    }

    public void GiftParticleOff()
    {
        CancelInvoke("GiftParticleOff");
        gift.transform.Find("particleOne").gameObject.SetActive(false);
    }

    public void OnEarningPress()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        cheekShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayForward();
    }

    public void GridEaringClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.earing = (int.Parse(button.name) - 1);
        CancelInvoke("EaringParticleOff");
        earing.transform.Find("particleOne").gameObject.SetActive(false);
        earing.transform.Find("particleTwo").gameObject.SetActive(false);
        earing.GetComponent<SpriteRenderer>().sprite = earingSprite[(int.Parse(button.name) - 1)];
        earing.transform.Find("particleOne").gameObject.SetActive(true);
        earing.transform.Find("particleTwo").gameObject.SetActive(true);
        tickArray[7].SetActive(true);
        isEight = true;
        Invoke("NextScene", 1f);
        Invoke("EaringParticleOff", 1.5f);
    }

    public void EaringParticleOff()
    {
        CancelInvoke("EaringParticleOff");
        earing.transform.Find("particleOne").gameObject.SetActive(false);
        earing.transform.Find("particleTwo").gameObject.SetActive(false);
    }

    public void OnLashesPress()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Buttons[0]);
        cheekShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeShadeGrid.GetComponent<TweenPosition>().PlayReverse();
        eyeGrid.GetComponent<TweenPosition>().PlayReverse();
        lipStickGrid.GetComponent<TweenPosition>().PlayReverse();
        hairGrid.GetComponent<TweenPosition>().PlayReverse();
        necklaceGrid.GetComponent<TweenPosition>().PlayReverse();
        giftGrid.GetComponent<TweenPosition>().PlayReverse();
        earingGrid.GetComponent<TweenPosition>().PlayReverse();
        lasheGrid.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Lashes follow the eye-shade chain but hide eyeBlink instead of showing it: the tool animates
    /// for 1.5 s, LashAnimationOff fades the lashes in with particles for 1.5 s, and
    /// LashesParticleOff restarts blinking 0.1 s later.
    /// </summary>
    public void GridLashesClick(GameObject button)
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Sparkle);
        Singleton<GameManager>.Instance.lashes = (int.Parse(button.name) - 1);
        eyeBlink.SetActive(false);
        CancelInvoke("BlinkOffOne");
        CancelInvoke("BlinkOnOne");
        CancelInvoke("LashAnimationOff");
        CancelInvoke("LashesParticleOff");
        eyeLash.GetComponent<TweenAlpha>().ResetToBeginning();
        eyeLash.transform.Find("particleOne").gameObject.SetActive(false);
        eyeLash.transform.Find("particleTwo").gameObject.SetActive(false);
        eyeLash.GetComponent<SpriteRenderer>().sprite = lasheSprite[(int.Parse(button.name) - 1)];
        eyeLash.transform.Find("toolEyeLash").gameObject.SetActive(true);
        eyeLash.transform.Find("toolEyeLash").gameObject.GetComponent<Animator>().enabled = true;
        tickArray[8].SetActive(true);
        isNine = true;
        Invoke("NextScene", 1f);
        Invoke("LashAnimationOff", 1.5f);
    }

    /// <summary>
    /// Reached from GridLashesClick's timer; a new lash pick cancels this call before it runs, so
    /// the tool animation restarts rather than stopping early.
    /// </summary>
    public void LashAnimationOff()
    {
        eyeLash.transform.Find("toolEyeLash").gameObject.GetComponent<Animator>().Rebind();
        eyeLash.transform.Find("toolEyeLash").gameObject.GetComponent<Animator>().enabled = false;
        eyeLash.transform.Find("toolEyeLash").gameObject.SetActive(false);
        eyeLash.GetComponent<TweenAlpha>().PlayForward();
        eyeLash.transform.Find("particleOne").gameObject.SetActive(true);
        eyeLash.transform.Find("particleTwo").gameObject.SetActive(true);
        Invoke("LashesParticleOff", 1.5f);
    }

    public void LashesParticleOff()
    {
        CancelInvoke("LashesParticleOff");
        eyeLash.transform.Find("particleOne").gameObject.SetActive(false);
        eyeLash.transform.Find("particleTwo").gameObject.SetActive(false);
        Invoke("BlinkOffOne", 0.1f);
    }
    /// <summary>
    /// Every pick schedules this 1 s later. The flags are set at pick time, so the first run after
    /// the ninth distinct category is picked sees all of them; picking a category again sets the
    /// same flag and adds nothing. Cancelling first drops other pending NextScene calls from quick
    /// picks.
    /// </summary>
    public void NextScene()
    {
        CancelInvoke("NextScene");
        if (isOne && isTwo && isThree && isFour && isFive && isSix && isSeven && isEight && isNine)
        {
            nextScene.SetActive(true);
            buttonDressUp.SetActive(true);
        }
    }

    /// <summary>
    /// Records dressUp as 1 and saves before moving to LevelSelectionScene.
    /// </summary>
    public void OnNextButtonPress()
    {
        PlayerPrefs.SetInt("dressUp", 1);
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LevelSelectionScene);
    }

    public void OnDressUpButtonPress()
    {
        // GetInt returns 0 when the key is absent, so the interstitial shows unless RemoveAds has
        // been set to a nonzero value.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        // Unlike OnNextButtonPress, this path also records isMakeUpDone before moving to
        // DressUpScene.
        PlayerPrefs.SetInt("dressUp", 1);
        PlayerPrefs.SetInt("isMakeUpDone", 1);
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.DressUpScene);
    }

    /// <summary>
    /// Reset before PlayForward makes the dialog slide in from its start position every time, even
    /// if an earlier slide finished.
    /// </summary>
    public override void OnBackBtnPress()
    {
        BG.SetActive(true);
        backDialog.SetActive(true);
        backDialog.GetComponent<TweenPosition>().ResetToBeginning();
        backDialog.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Hides the dialog and returns to LevelSelectionScene by popping the menu stack down to that
    /// state rather than pushing a new entry.
    /// </summary>
    public void Yes()
    {
        BG.SetActive(false);
        backDialog.GetComponent<TweenPosition>().ResetToBeginning();
        backDialog.SetActive(false);
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }

    /// <summary>
    /// Resetting the tween leaves the dialog at its start position for the next OnBackBtnPress.
    /// </summary>
    public void No()
    {
        BG.SetActive(false);
        backDialog.GetComponent<TweenPosition>().ResetToBeginning();
        backDialog.SetActive(false);
    }

    /// <summary>
    /// Opens the unlock popup and remembers which lock was pressed; the reward itself arrives later
    /// through OnGiveReward.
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
        // Placement 2 is checked and shown here; when no video is ready, the label and popup stay
        // up for 1.8 s and RewardedVideoPopOff then hides both.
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
    /// Closes the popup and starts a restore followed by a purchase through IAPPlugin; neither
    /// call's result is handled in this method.
    /// </summary>
    public void OnUnLockAllPress()
    {
        Debug.Log("FreeUnlockClick");
        rewardedPopUp.SetActive(false);
        IAPPlugin.RestorePurchases();
        IAPPlugin.BuyProduct("test_purchase");
    }
}
