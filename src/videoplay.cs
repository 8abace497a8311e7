/*
 * Plays the opening movie full screen on black with minimal controls.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class videoplay : MonoBehaviour {
    public void Start() {
    Handheld.PlayFullScreenMovie("OpeningVideo.mp4", Color.black, FullScreenMovieControlMode.Minimal);
    }
}
