using UnityEngine;

/// <summary>
/// Background music loops on one source; effects play over it on another.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	public AudioSource backGround;
	public AudioSource effects;
	public AudioClip[] backGroundClips;

	public AudioClip PopUp;
	public AudioClip Sparkle;
	public AudioClip CardSwipe;
	public AudioClip[] Buttons;

	public void PlayBackGround(int index)
	{
		backGround.clip = backGroundClips[index];
		backGround.loop = true;
		backGround.Play();
	}

	public void PlayOneShots(AudioClip clip)
	{
		effects.PlayOneShot(clip);
	}
}
