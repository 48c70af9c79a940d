using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's scene is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the player's scene on a cleared engine, with its own PlayerPrefs file and the
/// game's log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected static readonly string[] MakeUpPicks =
	{
		"tap eyeGrid/3 GridEyeClick", "tap cheekShadeGrid/2 GridSheekShadeClick", "tap eyeShadeGrid/2 GridEyeShadeClick",
		"tap lipStickGrid/2 GridLipstickClick", "tap hairGrid/2 GridHairClick", "tap necklaceGrid/2 GridNecklaceClick",
		"tap giftGrid/2 GridGiftClick", "tap earingGrid/2 GridEaringClick", "tap lasheGrid/4 GridLashesClick",
	};

	protected static readonly string[] DressUpPicks =
	{
		"tap hairGrid/2 OnHairGridPress", "tap dressGrid/3 OnDressGridClick", "tap shoeGrid/2 OnShoeGridClick",
		"tap bagGrid/2 OnBagButtonPress", "tap giftGrid/2 OnGiftGridPress",
	};

	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		ConsoliAds.Instance.rewardedVideoReady = false;
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	// Starts the game on that state with the given PlayerPrefs keys saved as 1.
	protected void Start(GameManager.GameState state, params string[] saved)
	{
		File.WriteAllLines(prefs, saved.Select(key => key + "=1"));
		Player.Start(state);
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Player.Do(line);
	}

	protected string Log => log.ToString();

	protected static T Menu<T>() where T : BaseMenu => Assert.IsType<T>(Player.Menu);

	protected static GameManager Game => Singleton<GameManager>.Instance;

	// Taps the shelf item of each of the ten shopped items.
	protected static void FindAllTen()
	{
		string[] shelves = { "shoe OnShoeClick", "makeUp OnMakeUpClick", "dress OnDressButtonClick", "bag OnBagButtonClick", "gift OnGiftButtonClick" };
		for (int slot = 0; slot < 10; slot++)
		{
			string[] shelf = shelves[slot / 2].Split(' ');
			Do($"tap {shelf[0]}/{Game.itemForCasher[slot]} {shelf[1]}");
		}
	}

	protected static void ScanAllTen()
	{
		for (int scan = 0; scan < 10; scan++)
			Do("press scanner/laser", "release scanner/laser", "wait 1.1");
	}
}
