/*
 * One shared audio source plays both sound effects and background music. The first instance
 * survives scene loads and becomes soundManager, and any later copy destroys itself. playSound
 * gates all playback, and the last requested track is remembered so that turning sound back on
 * resumes it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	private static bool created = false;
	[SerializeField]
	private AudioSource audioSourse;
	[SerializeField]
	private AudioClip[] seClip;
	[SerializeField]
	private AudioClip[] bgmClip;

	public bool playSound = false;


	private int backBGM = -1;
	public static SoundManager soundManager;//外部参照用

	void Awake()
	{
		if (!created)
		{
			DontDestroyOnLoad(this.gameObject);
			created = true;
			soundManager = this;
		}
		else
		{
			Destroy(this.gameObject);
		}
	}

	public void SEPlay(int id)
	{
		SEPlay(id, 1);
	}

	public void SEPlay(int id, float valumeScale)
	{
		if (!playSound) return;

		if (audioSourse.enabled)
		{
			audioSourse.PlayOneShot(seClip[id], valumeScale);
		}
	}

	public void BGMPlay(int id)
	{
		// A repeat request for the track already playing returns early and leaves it
		// uninterrupted.
		if (audioSourse.isPlaying && backBGM == id)
		{//すでに鳴っているものはならさない
			return;
		}

		// Recorded even while muted; this is the track SoundActiveChenge replays.
		backBGM = id;
		if (playSound && audioSourse.enabled)
		{
			if (audioSourse.isPlaying)
			{
				audioSourse.Stop();
			}
			audioSourse.clip = bgmClip[id];
			audioSourse.Play();
		}
	}

	public void SoundActiveChenge(bool set)
	{//サウンドの設定

		if (set)
		{
			if (audioSourse.enabled)
			{
				if (audioSourse.isPlaying)
				{
					audioSourse.Stop();
				}
				audioSourse.clip = bgmClip[backBGM];
				audioSourse.Play();
			}
		}
		else
		{
			audioSourse.Stop();
		}

		playSound = set;
	}
}
