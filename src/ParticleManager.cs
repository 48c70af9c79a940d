using UnityEngine;

/// <summary>
/// Particles shared by the screens; the selection scene switches LevelCompleted.
/// </summary>
public class ParticleManager : Singleton<ParticleManager>
{
	public GameObject LevelCompleted;
}
