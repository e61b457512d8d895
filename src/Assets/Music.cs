/*
 * Every frame, chooses background music from the name of the Player-tagged object. Every
 * AudioSource on this object is muted, and only the one whose clip matches that character's track
 * is unmuted.
 */
using UnityEngine;
using UnityEngine.Audio;

public class Music : MonoBehaviour {
	private AudioSource source;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		// Matching uses the exact object name, so any other name falls through to the default
		// case.
		switch (playerObject.name){
			case "pSphere1":
				AudioSource[] allAudioSourcesP = gameObject.GetComponents<AudioSource>();
 				foreach (AudioSource a in allAudioSourcesP) {
 					a.mute = true;
					// Each source is muted first and then unmuted if it holds the wanted clip, so
					// only matching sources end up playing.
					if(a.clip.name.Equals("ost_squish")){
					source = a;
					Resources.LoadAll("Sounds/Music");
					source.mute = false;
					}
		 		}
				break;
			case "Skier_Prefab":
				AudioSource[] allAudioSourcesS = gameObject.GetComponents<AudioSource>();
 				foreach (AudioSource a in allAudioSourcesS) {
 					a.mute = true;
					if(a.clip.name.Equals("ost_aniki")){
					source = a;
					Resources.LoadAll("Sounds/Music");
					source.mute = false;
					}
		 		}
				break;
				case  "cow":
				AudioSource[] allAudioSourcesC = gameObject.GetComponents<AudioSource>();
 				foreach (AudioSource a in allAudioSourcesC) {
 					a.mute = true;
					if(a.clip.name.Equals("ost_kanjobazzoie")){
					source = a;
					source.mute = false;
					Debug.Log("MusicTest "+source);
					}
		 		}
				break;
				case  "frosty":
				AudioSource[] allAudioSourcesF = gameObject.GetComponents<AudioSource>();
 				foreach (AudioSource a in allAudioSourcesF) {
 					a.mute = true;
					if(a.clip.name.Equals("ost_christmas")){
					source = a;
					source.mute = false;
					Debug.Log("MusicTest "+source);
					}
		 		}
				break;
			default:
				// An unknown player name leaves every source's mute state unchanged.
				Debug.Log("No music");
				break;
    } 
	}
}
