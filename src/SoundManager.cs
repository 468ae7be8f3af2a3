/*
 * Loops through the music clips, moving to the next whenever the audio source stops, and mutes or
 * restores volume on request.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public AudioClip[] music;
    int currentSong = 0;

    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
	    if (!audio.isPlaying) {
            // Starting from 0, the first clip played is index 1.
            currentSong = (currentSong + 1) % music.Length;
            Debug.Log("Starting Song: " + currentSong);
            audio.clip = music[currentSong];
            audio.Play();
        }
    }

    public void ToggleSound() {
        if (audio.volume > 0) {
            audio.volume = 0;
        } else {
            audio.volume = 0.1f;
        }
    }
}
