/*
 * Plays each screen by sending the Player text commands (tap path and handler, wait seconds, back,
 * press, release, ads ready) in order, after Start has opened a GameManager state with some
 * PlayerPrefs keys saved as 1. The checks then read the menu shown, its fields and sprites, the
 * GameManager values, PlayerPrefs and the captured log. The waits give timed steps and tweens time
 * to end before a check: 1.1 seconds after make-up, 2.6 after dress-up, 3.6 after shopping.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

/// <summary>
/// Plays each part of the game once through the player's scene, as a user would.
/// </summary>
public class PlayTests : GameTest
{
	[Fact]
	public void StartShowsOneOfTheFirstThreeItemsThenCharacterSelection()
	{
		Start(State.StartGameScene);
		Loading loading = Menu<Loading>();
		// The loading screen's random item must be one of the first three sprites of its item
		// array, and after 2.5 seconds it gives way to character selection.
		Assert.Contains(loading.randomItem.GetComponent<Image>().sprite, loading.item.Take(3));
		Do("wait 2.5");
		Menu<CharacterSelectionScene>();
	}

	[Theory]
	[InlineData("characterOne", "OnCharacterOnePress", "OnSophiaClick", 1)]
	[InlineData("characterTwo", "OnCharacterTwoPress", "OnEmmaClick", 2)]
	[InlineData("characterThree", "OnCharacterThreePress", "OnOliviaClick", 3)]
	public void CharacterSelectionChoosesAGirlAndReachesTheMap(string girl, string preview, string choose, int number)
	{
		Start(State.StartGameScene);
		Do("wait 2.5", $"tap {girl} {preview}");
		// The preview tap shows the girl's name object, and that name is then the button that
		// chooses her.
		Assert.True(Player.Menu.transform.Find(girl + "/name").gameObject.activeSelf);
		Do($"tap {girl}/name {choose}", "wait 1.1");
		Assert.Contains("Sound: one shot PopUp", Log);
		Menu<LevelSelectionScene>();
		// SelectedCharacter counts from 1 in the order of the rows: characterTwo gives 2.
		Assert.Equal(number, Game.SelectedCharacter);
		// Choosing a girl saves makeUp, which opens the make-up level on the map.
		Assert.Equal(1, PlayerPrefs.GetInt("makeUp"));
		// Back steps one menu at a time: map, then character selection, then loading.
		Do("back");
		Menu<CharacterSelectionScene>();
		Do("back");
		Menu<Loading>();
	}

	[Fact]
	public void MapOpensUnlockedScreensAndAsksForADressedGirlFirst()
	{
		Start(State.LevelSelectionScene, "makeUp");
		// Reaching the map without RemoveAds saved logs an interstitial.
		Assert.Contains("Ad: interstitial at placement 0", Log);
		// With only makeUp saved, the dress-up button does nothing and the map stays.
		Do("tap buttonDressUp DressUpSceneClick");
		Menu<LevelSelectionScene>();
		// With no dressed girl the photo shoot asks through popUp: the cross closes it, and the
		// other button, named as it stands, leads to dress-up.
		Do("tap buttonPhotoShot PhotoShopSceneClick", "tap popUp OnCrossButtonPress");
		Assert.False(Menu<LevelSelectionScene>().popUp.activeSelf);
		Do("tap buttonPhotoShot PhotoShopSceneClick", "tap popUp OnDressUpButtonPres");
		Menu<DressUpScene>();
		Do("back", "tap backDialog Yes", "tap buttonMakeUp MakeUpSceneClick");
		Menu<MakeUpScene>();
	}

	[Fact]
	public void MakeUpKeepsTheNinePicksAndLeadsOnToDressUp()
	{
		Start(State.MakeUpScene);
		Do(MakeUpPicks);
		Do("wait 1.1");
		MakeUpScene makeUp = Menu<MakeUpScene>();
		Assert.True(makeUp.nextScene.activeSelf);
		Assert.All(makeUp.tickArray.Take(9), tick => Assert.True(tick.activeSelf));
		// A grid child n sets its value to n - 1: eyeGrid/3 gives eye 2, hairGrid/2 gives hair 1,
		// lasheGrid/4 gives lashes 3.
		Assert.Equal((2, 1, 3), (Game.eye, Game.hair, Game.lashes));
		// Eye 2 puts eyeSprite[2] on the front eye.
		Assert.Equal(makeUp.eyeSprite[2], makeUp.eyeFront.GetComponent<SpriteRenderer>().sprite);
		// No closes the back dialog and leaves the player on make-up.
		Do("back", "tap backDialog No");
		Assert.False(makeUp.backDialog.activeSelf);
		Do("tap buttonDressUp OnDressUpButtonPress");
		Menu<DressUpScene>();
		// Going on from make-up saves both dressUp and isMakeUpDone.
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("dressUp"), PlayerPrefs.GetInt("isMakeUpDone")));
	}

	[Fact]
	public void DressUpDressesTheGirlAndHandsACopyToThePhotoShoot()
	{
		Start(State.LevelSelectionScene, "dressUp", "isMakeUpDone");
		// Girl and hair are set before the screen opens, so dress-up builds from them: body
		// characterThree[0] and hairSprite[5], since isMakeUpDone is saved.
		Game.SelectedCharacter = 3;
		Game.hair = 5;
		Do("tap buttonDressUp DressUpSceneClick");
		DressUpScene dressUp = Menu<DressUpScene>();
		Assert.Equal(dressUp.characterThree[0], dressUp.body.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(dressUp.hairSprite[5], dressUp.hair.GetComponent<SpriteRenderer>().sprite);
		Do(DressUpPicks);
		Do("back", "tap backDialog No", "wait 2.6", "tap buttonPhotoShoot OnButtonPhotoShootPress");
		Menu<PhotoShoot>();
		// dressGrid/3 picks dress 2, and Game.DressUpCharacter carries that dressed girl into the
		// photo shoot.
		Assert.Equal(dressUp.dressSprite[2], Game.DressUpCharacter.transform.Find("dress").GetComponent<SpriteRenderer>().sprite);
		// Going on from dress-up saves photoShot and isGirlSet.
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("photoShot"), PlayerPrefs.GetInt("isGirlSet")));
	}

	[Fact]
	public void ARewardedVideoUnlocksTheLockThatAskedAndTheStoreAnswersUnpaid()
	{
		Start(State.DressUpScene);
		DressUpScene dressUp = Menu<DressUpScene>();
		// No video is ready here, as GameTest sets, so the free unlock shows the label; the label
		// and the popup are gone after 1.9 seconds.
		Do("tap shoeGrid/lock OnRewardedVideoPress", "tap rewardedPopUp OnFreeUnlockClick");
		Assert.True(dressUp.label.activeSelf);
		Do("wait 1.9");
		Assert.False(dressUp.rewardedPopUp.activeSelf);
		Do("tap shoeGrid/lock OnRewardedVideoPress", "tap rewardedPopUp OnUnLockAllPress");
		// Unlock all goes to the store, which answers unpaid, so the lock stays.
		Assert.Contains("Store: buy com.fun.unlockall: not bought, unpaid", Log);
		Assert.True(dressUp.shoeGrid.transform.Find("lock").gameObject.activeSelf);
		// With a video ready the free unlock opens only the lock that asked: the shoe lock goes
		// and the bag lock stays.
		Do("ads ready", "tap shoeGrid/lock OnRewardedVideoPress", "tap rewardedPopUp OnFreeUnlockClick");
		Assert.False(dressUp.shoeGrid.transform.Find("lock").gameObject.activeSelf);
		Assert.True(dressUp.bagGrid.transform.Find("lock").gameObject.activeSelf);
	}

	[Fact]
	public void PhotoShootPutsTheDressedGirlOnTheChosenCover()
	{
		Start(State.DressUpScene);
		Do(DressUpPicks);
		Do("wait 2.6", "tap buttonPhotoShoot OnButtonPhotoShootPress", "tap magThree OnMagzineThreePress", "wait 1.1", "tap cameraClick OnCameraClick", "wait 2.1");
		PhotoShoot photoShoot = Menu<PhotoShoot>();
		// The cover holds a copy of the girl whose name starts with body, with the dress drawn at
		// order 450.
		Transform cover = photoShoot.magThreeThree.transform.Cast<Transform>().Single(t => t.name.StartsWith("body"));
		Assert.Equal(450, cover.Find("dress").GetComponent<SpriteRenderer>().sortingOrder);
		Do("wait 1.3", "tap buttonShopingArea OnButtonShopintPress");
		Menu<ShopingArea>();
		// Going on to shopping saves shopingStore and clears isGirlSet.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("shopingStore"), PlayerPrefs.GetInt("isGirlSet")));
	}

	[Fact]
	public void ShoppingFindsTheTenItemsThenOpensTheWayToTheTill()
	{
		Start(State.ShopingArea);
		ShopingArea shopping = Menu<ShopingArea>();
		FindAllTen();
		Do("wait 3.6");
		// Once all ten are found and 3.6 seconds have passed, every tick shows at full scale and
		// the grid is hidden.
		Assert.All(shopping.itemInGrid, item => Assert.Equal((true, Vector3.one), (item.transform.Find("tick").gameObject.activeSelf, item.transform.Find("tick").localScale)));
		Assert.False(shopping.grid.activeSelf);
		Do("tap buttonCashCounter OnButtonCashCounterPress");
		Menu<CashCounter>();
		Assert.Equal(1, PlayerPrefs.GetInt("cashCounter"));
	}

	[Fact]
	public void CashCounterScansTheTenItemsTakesTheCardAndGoesToTheMap()
	{
		Start(State.cashCounter);
		CashCounter cashCounter = Menu<CashCounter>();
		ScanAllTen();
		// After ten scans the card comes; a second after that it can be tapped, and 2.3 seconds
		// later paid shows with the swipe sound.
		Do("wait 1", "tap creditCard OnCreditCardButtonPress", "wait 2.3");
		Assert.True(cashCounter.paid.activeSelf);
		Assert.Contains("Sound: one shot CardSwipe", Log);
		Do("tap nextScene OnNextButtonPress");
		Menu<LevelSelectionScene>();
	}

	[Fact]
	public void SelectionSceneGoesAheadToTheGameAndTheDummySceneOnlyLogsBack()
	{
		Start(State.SelectionScene);
		// The selection scene opens with the level-completed particles on, and GoAhead turns them
		// off.
		Assert.True(Singleton<ParticleManager>.Instance.LevelCompleted.activeSelf);
		Do("tap . GoAhead");
		Assert.False(Singleton<ParticleManager>.Instance.LevelCompleted.activeSelf);
		Do("back");
		Menu<DummyScene>();
		// Back from there reaches the dummy scene, whose own back only logs.
		Assert.Contains("Custom Back Button Implementation", Log);
	}

	[Fact]
	public void SelectionSceneBackLeavesAndSwitchesTheParticlesOff()
	{
		Start(State.SelectionScene);
		Do("back");
		// Back from the selection scene leaves no menu on screen and the particles off.
		Assert.Null(Player.Menu);
		Assert.False(Singleton<ParticleManager>.Instance.LevelCompleted.activeSelf);
	}

	[Fact]
	public void PointerTriggerPassesPressReleaseAndClickToItsEvents()
	{
		Start(State.cashCounter);
		CashCounter cashCounter = Menu<CashCounter>();
		int clicks = 0;
		cashCounter.laser.GetComponent<WeaponXI_EventTrigger>().OnClick.AddListener(() => clicks++);
		Do("press scanner/laser");
		// The press hides the hand pointer and fires no click; the release shows the monitor and
		// fires OnClick once.
		Assert.False(cashCounter.handPointer.activeSelf);
		Assert.Equal(0, clicks);
		Do("release scanner/laser");
		Assert.True(cashCounter.monitor.activeSelf);
		Assert.Equal(1, clicks);
	}

	[Theory]
	[InlineData(State.MakeUpScene, 1)]
	[InlineData(State.DressUpScene, 2)]
	[InlineData(State.PhotoShoot, 0)]
	[InlineData(State.ShopingArea, 1)]
	[InlineData(State.cashCounter, 2)]
	public void EachScreenPlaysItsBackgroundThroughTheSoundManager(State state, int clip)
	{
		Start(state);
		// The number is the clip each screen loops: 1 for make-up and shopping, 2 for dress-up and
		// the till, 0 for the photo shoot.
		Assert.Contains("Sound: loop backGroundClips" + clip, Log);
	}
}
