/*
 * Gives a fighter one AudioSource and a clip for each SoundIndex, loaded from
 * Sound/{soundData}/{index}. LoadAudio swaps the whole set when the power level changes. Pause and
 * resume act only while that clip is the loaded one, so another sound is left alone. InitAudio
 * must run before any other call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AudioHandle : MonoBehaviour
{
	AudioSource source;
	Dictionary<SoundIndex, AudioClip> clips;

	public void InitAudio (string soundData)
	{
		source = gameObject.AddComponent<AudioSource> ();
		LoadAudio (soundData);
	}

	public void LoadAudio (string soundData)
	{
		clips = new Dictionary<SoundIndex, AudioClip> ();
		foreach (SoundIndex index in Enum.GetValues (typeof(SoundIndex))) {
			clips [index] = Resources.Load<AudioClip> (string.Format ("Sound/{0}/{1}", soundData, index));
		}
	}

	public void PlaySound (SoundIndex index)
	{
		source.clip = clips [index];
		source.Play ();
	}

	public void PauseSound (SoundIndex index)
	{
		if (source.clip == clips [index]) {
			source.Pause ();
		}
	}

	public void ResumeSound (SoundIndex index)
	{
		if (source.clip == clips [index]) {
			source.UnPause ();
		}
	}
}
