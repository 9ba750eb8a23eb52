/*
 * At start, plays one random clip from sounds at the game's effects volume.
 */
using UnityEngine;
using UnityGravityGE;

public class SetRandomAudio : MonoBehaviour {
	public AudioClip[] sounds;
	public AudioSource source;
	void Start()
	{
		source.PlayOneShot(sounds[Random.Range(0,sounds.Length)],AppManager.GameOptions.GetSfxVolAsFloat());
	}
	void Update()
	{
	
	}
}
