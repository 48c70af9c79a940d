/*
 * Checks the rules the screens depend on by calling MenuManager directly or sending Player
 * commands, then reading menu fields, GameManager values, PlayerPrefs and the captured log. Each
 * test starts on a fresh game with its own saved keys, so the tests do not depend on one another.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

/// <summary>
/// The rules that the game rests on: navigation, the map's locks and prompt, the way on from each
/// screen, the saved make-up, the shop's picks and the till.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void MenuManagerShowsAFreshCopyOfTheMenuOnEachVisit()
	{
		Start(State.LevelSelectionScene);
		LevelSelectionScene first = Menu<LevelSelectionScene>();
		MenuManager.Instance.PushMenu(State.MakeUpScene);
		// A push replaces the shown copy, and the old one then compares equal to null, so a menu
		// reference does not live past the next navigation.
		Assert.True(first == null);
		MenuManager.Instance.PushMenu(State.DressUpScene);
		// PopMenu shows make-up again after 0.1 seconds.
		MenuManager.Instance.PopMenu();
		Do("wait 0.1");
		Menu<MakeUpScene>();
		MenuManager.Instance.PushMenu(State.DressUpScene);
		// PopMenuToState drops every state above the map, leaving the stack with the map alone.
		MenuManager.Instance.PopMenuToState(State.LevelSelectionScene);
		Do("wait 0.1");
		LevelSelectionScene second = Menu<LevelSelectionScene>();
		// Both visits to the map count: the start and the return give 2.
		Assert.Equal(2, Game.rateUsCount);
		// The new copy's fields point at its own children, not at those of an earlier copy.
		Assert.Same(second.transform, second.buttonMakeUp.transform.parent);
		Assert.Equal(new[] { State.LevelSelectionScene }, MenuManager.Instance.stack);
	}

	[Theory]
	[InlineData("", 1, 0)]
	[InlineData("makeUp", 2, 1)]
	[InlineData("dressUp", 3, 2)]
	[InlineData("photoShot", 1, 0)]
	[InlineData("photoShot isGirlSet", 3, 3)]
	[InlineData("shopingStore", 4, 4)]
	[InlineData("cashCounter", 5, 5)]
	public void SavedProgressUnlocksItsLevelAndEveryEarlierOne(string saved, int touchable, int open)
	{
		Start(State.LevelSelectionScene, saved.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		// The shutters need 1.1 seconds to reach their size.
		Do("wait 1.1");
		LevelSelectionScene map = Menu<LevelSelectionScene>();
		GameObject[] buttons = { map.buttonMakeUp, map.buttonDressUp, map.buttonPhotoShot, map.buttonShopping, map.buttonCashCounter };
		GameObject[] shutters = { map.makeUpShutter, map.dressUpShutter, map.photoShotShutter, map.shoppingShutter, map.cashCounterShutter };
		Assert.Equal(touchable, buttons.Count(b => b.GetComponent<BoxCollider2D>().enabled));
		Assert.Equal(open, shutters.Count(s => s.transform.localScale.x > 1.1f));
	}

	[Theory]
	[InlineData("buttonMakeUp MakeUpSceneClick", typeof(MakeUpScene))]
	[InlineData("buttonDressUp DressUpSceneClick", typeof(DressUpScene))]
	[InlineData("buttonPhotoShot PhotoShopSceneClick", typeof(PhotoShoot))]
	[InlineData("buttonShopping ShopingStoreSceneClick", typeof(ShopingArea))]
	[InlineData("buttonCashCounter CashCounterSceneClick", typeof(CashCounter))]
	public void EachUnlockedMapButtonOpensItsScreen(string button, Type screen)
	{
		// cashCounter with isGirlSet opens all five buttons.
		Start(State.LevelSelectionScene, "cashCounter", "isGirlSet");
		Do("tap " + button);
		Assert.IsType(screen, Player.Menu);
	}

	[Fact]
	public void RatePromptComesOnEveryThirdVisitUntilYes()
	{
		Start(State.LevelSelectionScene);
		var prompts = new bool[9];
		for (int visit = 0; visit < prompts.Length; visit++)
		{
			if (visit > 0)
			{
				MenuManager.Instance.PushMenu(State.LevelSelectionScene);
				Do("wait 0.1");
			}
			prompts[visit] = Menu<LevelSelectionScene>().rateUsDialog.activeSelf;
			if (visit == 2)
				Do("tap rateUsDialog No");
			if (visit == 5)
				Do("tap rateUsDialog Yes");
		}
		// The prompt comes on visits 2 and 5, counted from 0; No on the first lets it come again,
		// and Yes on the second ends it, saves RateUs and opens the store page.
		Assert.Equal(new[] { false, false, true, false, false, true, false, false, false }, prompts);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		Assert.Contains("Open URL: market://details", Log);
	}

	[Fact]
	public void RemoveAdsStopsTheInterstitials()
	{
		Start(State.LevelSelectionScene, "RemoveAds", "makeUp");
		Do("tap buttonMakeUp MakeUpSceneClick");
		Do(MakeUpPicks);
		Do("wait 1.1", "tap buttonDressUp OnDressUpButtonPress");
		Menu<DressUpScene>();
		// With RemoveAds saved, no interstitial is logged from the map through make-up to
		// dress-up.
		Assert.DoesNotContain("Ad: interstitial", Log);
	}

	[Theory]
	[InlineData(State.MakeUpScene)]
	[InlineData(State.DressUpScene)]
	[InlineData(State.PhotoShoot)]
	[InlineData(State.ShopingArea)]
	[InlineData(State.cashCounter)]
	public void BackAsksFirstThenYesReturnsToTheMap(State screen)
	{
		Start(State.LevelSelectionScene);
		MenuManager.Instance.PushMenu(screen);
		// The first back opens the dialog and No closes it; a second back must ask again, not
		// leave.
		Do("back", "tap backDialog No", "back");
		Assert.Equal(screen, Player.Menu.state);
		Do("tap backDialog Yes");
		Menu<LevelSelectionScene>();
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void MakeUpShowsTheChosenGirlInHerOwnSprites(int girl)
	{
		Start(State.LevelSelectionScene, "makeUp");
		Game.SelectedCharacter = girl;
		Do("tap buttonMakeUp MakeUpSceneClick");
		MakeUpScene makeUp = Menu<MakeUpScene>();
		Sprite[] sprites = new[] { makeUp.characterOne, makeUp.characterTwo, makeUp.characterThree }[girl - 1];
		// For each girl, sprite 2 is her face and sprite 7 her closed eyes; girl 2 reads from
		// characterTwo.
		Assert.Equal(sprites[2], makeUp.character.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(sprites[7], makeUp.eyeBlink.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void MakeUpShowsTheWayOnOnlyOnceAllNineArePickedOnThisVisit()
	{
		Start(State.LevelSelectionScene, "makeUp");
		Do("tap buttonMakeUp MakeUpSceneClick");
		// Eight picks and a repeat of the first make only eight different ones, so the way on
		// stays hidden.
		Do(MakeUpPicks.Take(8).Append(MakeUpPicks[0]).Append("wait 1.1").ToArray());
		Assert.False(Menu<MakeUpScene>().nextScene.activeSelf);
		Do(MakeUpPicks[8], "wait 1.1", "tap nextScene OnNextButtonPress");
		Assert.Equal(1, PlayerPrefs.GetInt("dressUp"));
		// One pick on a later visit shows no way on, though dressUp is saved: the count starts
		// over on each visit.
		Do("tap buttonMakeUp MakeUpSceneClick", MakeUpPicks[8], "wait 1.1");
		Assert.False(Menu<MakeUpScene>().buttonDressUp.activeSelf);
	}

	[Fact]
	public void DressUpShowsTheWayOnOnlyOnceAllFiveArePickedOnThisVisit()
	{
		Start(State.LevelSelectionScene, "dressUp");
		Do("tap buttonDressUp DressUpSceneClick");
		// Four picks and a repeat are not the five needed.
		Do(DressUpPicks.Take(4).Append(DressUpPicks[0]).Append("wait 2.6").ToArray());
		Assert.False(Menu<DressUpScene>().nextScene.activeSelf);
		Do(DressUpPicks[4], "wait 2.1", "tap nextScene OnNextButtonPress");
		Menu<LevelSelectionScene>();
		// After going on, the dressed girl kept by GameManager still has her dress child.
		Assert.Equal("dress", Game.DressUpCharacter.transform.Find("dress").name);
		Do("tap buttonDressUp DressUpSceneClick", DressUpPicks[4], "wait 2.1");
		Assert.False(Menu<DressUpScene>().buttonPhotoShoot.activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DressUpTakesTheSavedMakeUpOnlyOnceMakeUpIsDone(bool done)
	{
		Start(State.LevelSelectionScene, done ? new[] { "dressUp", "isMakeUpDone" } : new[] { "dressUp" });
		Game.SelectedCharacter = 1;
		Game.lipstick = 4;
		Do("tap buttonDressUp DressUpSceneClick");
		DressUpScene dressUp = Menu<DressUpScene>();
		// Lipstick 4 shows lipsSprite[4] only when isMakeUpDone is saved; otherwise the lips keep
		// the girl's own sprite, characterOne[3].
		Assert.Equal(done ? dressUp.lipsSprite[4] : dressUp.characterOne[3], dressUp.lips.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ShoppingPairsDifferAndOnlyARightItemCountsOnce()
	{
		for (int visit = 0; visit < 20; visit++)
		{
			Start(State.ShopingArea);
			// Over twenty starts the two items of each shelf always differ; FindAllTen reads slot
			// / 2 as the shelf, so slots 6 and 7 are the bags.
			for (int pair = 0; pair < 10; pair += 2)
				Assert.NotEqual(Game.itemForCasher[pair], Game.itemForCasher[pair + 1]);
		}
		int[] items = Game.itemForCasher;
		// The first bag index that is neither wanted bag.
		int wrong = Enumerable.Range(0, Scene.Count).First(i => i != items[6] && i != items[7]);
		Do($"tap bag/{wrong} OnBagButtonClick", $"tap bag/{items[6]} OnBagButtonClick", $"tap bag/{items[6]} OnBagButtonClick");
		// The wrong bag logs no hit, and tapping the same right bag twice logs only one.
		Assert.Single(Regex.Matches(Log, "correct hit"));
		// FindAllTen taps items[6] again, and the shop still opens its way on once all ten are
		// found.
		FindAllTen();
		Do("wait 3.6");
		Assert.True(Menu<ShopingArea>().nextScene.activeSelf);
	}

	[Fact]
	public void TheTenthScanBringsTheCardWhichAnswersOnlyOnceHighlighted()
	{
		Start(State.cashCounter);
		CashCounter cashCounter = Menu<CashCounter>();
		// A second release with no press counts no scan, so one scan gives 1.
		Do("press scanner/laser", "release scanner/laser", "release scanner/laser", "wait 1.1");
		Assert.Equal(1, Game.CashCounter);
		for (int scan = 1; scan < 9; scan++)
			Do("press scanner/laser", "release scanner/laser", "wait 1.1");
		// After nine scans the card is still hidden; the tenth brings it.
		Assert.False(cashCounter.creditCard.activeSelf);
		Do("press scanner/laser", "release scanner/laser", "wait 1.1", "tap creditCard OnCreditCardButtonPress");
		Assert.True(cashCounter.creditCard.activeSelf);
		// The card ignores a tap at once and answers only after another second.
		Assert.DoesNotContain("OnCreditCardButtonPress", Log);
		Do("wait 1", "tap creditCard OnCreditCardButtonPress");
		Assert.Contains("OnCreditCardButtonPress", Log);
	}
}
