/*
 * Persistent music player that picks the normal or flying track from the saved level and mirrors
 * the mainMenuMm.SiAudio flag into the global volume.
 */
using System;
using UnityEngine;

[Serializable]
public class Music : MonoBehaviour
{
	public AudioClip NormalLevel;

	public AudioClip FlyingLevel;

	private bool once;

	public bool Flying;

	public Music()
	{
	}

	public virtual void Awake()
	{
		// Survives scene loads, and switches audio back on at each Awake.
		UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
		mainMenuMm.SiAudio = true;
	}

	public virtual void Start()
	{
		// Pre-sets once so the first FixedUpdate starts the flying track; otherwise once is false
		// and the normal track starts.
		if (PlayerPrefs.GetInt("level") >= 4 && PlayerPrefs.GetInt("level") <= 6)
		{
			once = true;
		}
	}

	public virtual void FixedUpdate()
	{
		if (PlayerPrefs.GetInt("level") >= 4 && PlayerPrefs.GetInt("level") <= 6)
		{
			Flying = true;
		}
		else
		{
			Flying = false;
		}
		// once records which switch is pending. Level 5: Flying and once are true, FlyingMusic
		// plays and clears once, and neither branch fires again until the level leaves 4 to 6.
		if (Flying && once)
		{
			audio.Stop();
			FlyingMusic();
		}
		if (!Flying && !once)
		{
			audio.Stop();
			NormalMusic();
		}
		if (mainMenuMm.SiAudio)
		{
			AudioListener.volume = 1;
		}
		if (!mainMenuMm.SiAudio)
		{
			AudioListener.volume = 0;
		}
	}

	public virtual void NormalMusic()
	{
		audio.clip = NormalLevel;
		audio.Play();
		once = true;
	}

	public virtual void FlyingMusic()
	{
		audio.clip = FlyingLevel;
		audio.Play();
		once = false;
	}

	public virtual void Main()
	{
	}
}
