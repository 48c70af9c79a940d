using UnityEngine;

/// <summary>
/// Locks the item it sits on until a rewarded video clears isRewarded; the lock then lifts.
/// </summary>
public class LockItem : MonoBehaviour
{
	public bool isRewarded = true;

	void Update()
	{
		if (!isRewarded)
		{
			gameObject.SetActive(false);
		}
	}
}
