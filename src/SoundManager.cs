/*
 * Sets the pitch from InputControls.soundVariation during play; for example, 0.75 gives 1.5. On
 * message, it stops current audio and plays the collision or win clip once.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public AudioClip collision;
	public AudioClip winningSound;
	
	void Start () {
	}
	
	void Update () {
		if (!Constants.isGameOver && !Constants.isParkingComplete && !Constants.isGamePause) {
			audio.pitch = 1+InputControls.soundVariation/1.5f;
		}
	}
	
	void PlayCollisionAudio(){
		audio.Stop ();
		audio.PlayOneShot(collision);
	}
	
	void PlayWinningAudio(){
		audio.Stop ();
		audio.PlayOneShot(winningSound);
	}
}
