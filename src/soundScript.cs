using UnityEngine;

public class soundScript : MonoBehaviour {

	// 0 the music, 1 the coin sound, 2 the violation sound.
	public AudioSource[] gameAudio;

	static soundScript soundInstance;
	public static soundScript SoundInstance
	{
		get
		{
			return soundInstance;
		}
	}

	void Awake()
	{
		soundInstance = this;
	}
}
