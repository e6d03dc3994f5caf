/*
 * Plays background music and sound effects and keeps its object alive across scene loads. Awake
 * starts track 0 and calls FadeIn. FadeIn and FadeOut only set a target of 1 or 0 and a rate, and
 * Update moves the fade factor toward that target each frame and scales the music volume by it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AudioController1 : MonoBehaviour
{
	public float mainMusicVolume;
	
	public float mainFXVolume;
	
	private float atenuacionFade;
	
	private float atenuacionFadeDest;
	
	private float velFade;
	
	public AudioSource audioSourceMusic;
	
	public AudioSource audioSourceFX;
	
	public AudioClip[] musicTrack;
	
	public AudioClip[] soundFX;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if(atenuacionFadeDest == 1)
		{
			atenuacionFade = atenuacionFade + (Time.deltaTime*velFade);
			if(atenuacionFade > 1)
				atenuacionFade = 1;
		}
		else
		{
			atenuacionFade = atenuacionFade - (Time.deltaTime*velFade);
			if(atenuacionFade < 0)
				atenuacionFade = 0;
		}
		
		audioSourceMusic.volume = 0.149f*mainMusicVolume*atenuacionFade;
	}
	
	public virtual void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		
		mainMusicVolume = 0.7f;
		
		mainFXVolume = 0.7f;
		
		LoadMusicTrack(0);
		
		FadeIn(5);
	}
	
	public virtual void LoadMusicTrack(int indice)
	{
		// Skips reloading when the requested clip is already assigned, so the current track does
		// not restart.
		if(audioSourceMusic.clip != musicTrack[indice])
		{
			audioSourceMusic.clip = musicTrack[indice];
			audioSourceMusic.Play();
		}
	}
	
	public virtual void PlayFX(int indice)
	{
		audioSourceFX.PlayOneShot(soundFX[indice], mainFXVolume);
	}
	
	public virtual void FadeIn(float tiempo)
	{
		atenuacionFadeDest = 1;
		
		// A tiempo of 5 gives 0.2 per second, so a full 0-to-1 fade takes five seconds.
		velFade = 1 / tiempo;
	}
	
	public virtual void FadeOut(float tiempo)
	{
		atenuacionFadeDest = 0;
		
		velFade = 1 / tiempo;
	}
}
