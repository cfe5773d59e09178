using UnityEngine;
using System.Collections;

public class soundController : MonoBehaviour {

	//all gameobjects that have an audio source
	public GameObject[] visibleSounds;
	//each sound object's name, mapped to its index in sounds
	public static Hashtable soundsD;
	/// <summary>
	/// Indexed by the int stored in soundsD under each object's name; callers cast it.
	/// </summary>
	public static GameObject[] sounds;
	
	public static bool isMute;
	
	// Use this for initialization
	public void Awake () {
		// Built only once, by the first instance to wake; later instances leave the static tables
		// unchanged.
		if(sounds == null && soundsD == null){
			soundsD = new Hashtable();
			
			//set all of the properties of the editor set audioSources into the GameObject array called "sounds"
			sounds = new GameObject[visibleSounds.Length];
			// Keys are GameObject names, so each sound object needs a unique name; Hashtable.Add
			// throws on a duplicate key.
			for(int i = 0; i < sounds.Length;i++){
				//set the sounds GameObject array to the visibleSounds array
				sounds[i] = visibleSounds[i];
				//set the environment gameobjects
				soundsD.Add(sounds[i].name, i);
			}		
		}
	}
	
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		//reset for a level load
		if(Application.isLoadingLevel){
			// Every sound is stopped on each frame while a level is loading.
			for(int i = 0; i < sounds.Length;i++)
				sounds[i].audio.Stop();
		}	
	}
	
	//static func moves the sound object to pos and plays its audio source until it completes
	public static void PlaySound(int index, Vector3 pos){
		//set the position of the object with the sound in case it is not parented with a weasel
		sounds[index].transform.localPosition = pos;
		//play the sound
		sounds[index].audio.Play();
	}
	
	//STOPs the audio of the incoming array index specified in the arg list
	public static void StopSound(int index){
		sounds[index].audio.Stop();
	}
	
	//mutes all sfx because background to be implemented later
	public static void MuteOn(){
		// With an empty array the loop never runs and isMute is left unchanged.
		for(int i = 0; i < sounds.Length;i++){
			sounds[i].audio.mute = true;
			isMute = true;
		}
	}
	
	public static void MuteOff(){
		for(int i = 0; i < sounds.Length;i++){
			sounds[i].audio.mute = false;
			isMute = false;
		}	
	}
}
