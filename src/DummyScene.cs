using UnityEngine;

public class DummyScene : BaseMenu
{

	// Update is called once per frame
	public override void Update ()
	{
		base.Update ();
	}

	/// <summary>
	/// Replaces the base back action with a log message only, so back never navigates away from
	/// this scene.
	/// </summary>
	public override void OnBackBtnPress ()
	{
		Debug.Log ("Custom Back Button Implementation");
	}
}
