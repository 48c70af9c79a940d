using UnityEngine;

/// <summary>
/// What the screens hand on to each other during a game: the chosen girl, her make-up picks, the
/// dressed copy and the shopped items.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public enum GameState
	{
		StartGameScene,
		CharacterSelectionScene,
		LevelSelectionScene,
		MakeUpScene,
		DressUpScene,
		PhotoShoot,
		ShopingArea,
		cashCounter,
		SelectionScene,
		GamePlayScene
	}

	public GameState initialState;

	public int SelectedCharacter;
	public int rateUsCount;
	public int[] itemForCasher = new int[10];
	public int CashCounter;
	public GameObject DressUpCharacter;

	public int eye;
	public int cheekShades;
	public int eyeShades;
	public int lipstick;
	public int hair;
	public int necklace;
	public int gift;
	public int earing;
	public int lashes;
}
