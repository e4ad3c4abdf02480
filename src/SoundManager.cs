/*
 * Plays looping background music on one AudioSource and one-shot effects on another, each kept
 * silent by its pause flag in GameData. Awake publishes the component through the static instance,
 * and Start restores the saved music flag before the menu track begins, so the player's saved
 * choice already applies to the first track. Every track change stops the current clip first.
 * Resuming restarts the track that GameData.isStartToPlay selects instead of continuing from where
 * Pause stopped it.
 */
using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects; music stays silent while GameData.isMusicPaused and
/// effects while GameData.isEffectPaused. The music setting saved by the player is read before the
/// menu music starts.
/// </summary>
public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; if more than one SoundManager wakes, the last one assigned is kept.
	/// </summary>
	public static SoundManager instance;

	public AudioSource musicSource;
	public AudioSource effectSource;

	public AudioClip menuBackGroundMusic;
	public AudioClip gameBackGroundMusic;
	public AudioClip buttonClick;
	public AudioClip buySuccess;
	public AudioClip upGrade;
	public AudioClip countDown;
	public AudioClip countDownGO;
	public AudioClip countDownElimination;
	public AudioClip countDownEliminationOver;
	public AudioClip elimination;
	public AudioClip gameWin;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// Only the music flag is read here; isEffectPaused is left as GameData already holds it.
		GameData.isMusicPaused = CommonUtil.GetDataBool("isMusicPaused", false);
		PlayMusic(menuBackGroundMusic);
	}

	private void PlayMusic(AudioClip music)
	{
		// Stop runs first so the previous track never keeps playing while music is paused; the new
		// clip is still stored and set to loop.
		musicSource.Stop();
		musicSource.clip = music;
		musicSource.loop = true;
		if (!GameData.isMusicPaused)
		{
			musicSource.Play();
		}
	}

	private void PlayEffect(AudioClip effect)
	{
		if (!GameData.isEffectPaused)
		{
			// PlayOneShot lets effects overlap on the same source instead of replacing its clip.
			effectSource.PlayOneShot(effect);
		}
	}

	public void PauseMenuBackGroundMusic()
	{
		musicSource.Pause();
	}

	public void ResumeMenuBackGroundMusic()
	{
		// Starts the track from the beginning: PlayMusic stops the source before Play, so the
		// position left by PauseMenuBackGroundMusic is lost.
		PlayMusic(GameData.isStartToPlay ? gameBackGroundMusic : menuBackGroundMusic);
	}

	public void PlayGameBackGroundMusic()
	{
		PlayMusic(gameBackGroundMusic);
	}

	public void StopGameBackGroundMusic()
	{
		musicSource.Stop();
	}

	public void PlayButtonClickEffect() { PlayEffect(buttonClick); }
	public void PlayBuySuccess() { PlayEffect(buySuccess); }
	public void PlayUpGrade() { PlayEffect(upGrade); }
	public void PlayCountDown() { PlayEffect(countDown); }
	public void PlayCountDownGO() { PlayEffect(countDownGO); }
	public void PlayCountDownElimination() { PlayEffect(countDownElimination); }
	public void PlayCountDownEliminationOver() { PlayEffect(countDownEliminationOver); }
	public void PlayElimination() { PlayEffect(elimination); }
	public void PlayGameWin() { PlayEffect(gameWin); }
}
