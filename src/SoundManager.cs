using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager myScript;
	public AudioSource Sound_Fire;
	void Awake () {
		myScript = this ;
	}
	/// <summary>
	/// Only the instant form is used: no delay and no fade time, so the sound is set to the
	/// volume at once and played when asked.
	/// </summary>
	public void FadeSound (AudioSource Sound, float ToVolume, float Delay, float FadeTime, bool Is_Play, string FadeType){
		Sound.volume = ToVolume;
		if(Is_Play){
			Sound.Play();
		}
	}
}
