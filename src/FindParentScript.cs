/*
 * Parents the objects named Robot, Robot2 and Robot3 to this object a quarter second after start,
 * then plays stage music after StageMusicDelay. BossStageMusic, GameOverMusic and VictoryMusic
 * stop the earlier tracks and start their own after their own delay; they must be run as
 * coroutines from elsewhere. FadeSong steps the global listener volume down to zero.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class FindParentScript : MonoBehaviour
{
	Transform parent;
	public AudioSource stagemusic;
	public AudioSource bossmusic;
	public AudioSource gameovermusic;
	public AudioSource victorymusic;

	public float StageMusicDelay;
	public float BossMusicDelay;
	public float GameOverMusicDelay;
	public float VictoryMusicDelay;

	public IEnumerator Start()
	{
		// AudioListener.volume is global, so a FadeSong run earlier would leave it at 0 without
		// this.
		AudioListener.volume= 1f;
		yield return new WaitForSeconds(0.25f);
		GameObject.Find("Robot").transform.parent = transform;
		GameObject.Find("Robot2").transform.parent = transform;
		GameObject.Find("Robot3").transform.parent = transform;
		StartCoroutine(StageMusic());
	}
	public IEnumerator StageMusic()
	{
		yield return new WaitForSeconds(StageMusicDelay);
		stagemusic.Play();
	}

	public IEnumerator BossStageMusic()
	{
		stagemusic.Stop();
		yield return new WaitForSeconds(BossMusicDelay);
		bossmusic.Play();
	}

	public IEnumerator GameOverMusic()
	{
		stagemusic.Stop();
		bossmusic.Stop();
		yield return new WaitForSeconds(GameOverMusicDelay);
		gameovermusic.Play();
	}

	public IEnumerator VictoryMusic()
	{
		stagemusic.Stop();
		bossmusic.Stop();
		yield return new WaitForSeconds(VictoryMusicDelay);
		victorymusic.Play();
	}

	public IEnumerator FadeSong()
	{
		AudioListener.volume= 0.9f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0.8f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0.7f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0.6f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0.5f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0.4f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0.3f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0.2f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0.1f;
		yield return new WaitForSeconds(0.25f);
		AudioListener.volume= 0f;
	}
}
