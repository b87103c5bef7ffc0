/*
 * Plays scene music and sound effects through this object's one AudioSource. Music is gated by the
 * "Music" PlayerPrefs flag and effects by "Sound"; a flag counts as on when it equals 1 or was
 * never set. Scene loads swap the music clip, and PlaySFX picks a clip by its EAudio value.
 */
using UnityEngine;

public class BAudio : MonoBehaviour
{
	public AudioClip TitleScene;
	public AudioClip LevelScene;
	public AudioClip Play;
	public AudioClip Collision;
	public AudioClip Collectible;
	
	/// <summary>
	/// Only build indexes 1 and 2 change the music; any other index leaves the current clip
	/// untouched.
	/// </summary>
	private void OnLevelWasLoaded(int intLevel)
	{
		if(PlayerPrefs.GetInt("Music") == 1 || !PlayerPrefs.HasKey("Music"))
		{
			switch(intLevel)
			{
			case 1: //TitleScene
				GetComponent<AudioSource>().clip = TitleScene;
				GetComponent<AudioSource>().Play();
				break;
				
			case 2: //LevelScene
				GetComponent<AudioSource>().clip = LevelScene;
				GetComponent<AudioSource>().Play();
				break;
			}
		}
	}
	
	public void PlaySFX(EAudio GameAudioClip)
	{
		if(PlayerPrefs.GetInt("Sound") == 1 || !PlayerPrefs.HasKey("Sound"))
		{
			AudioSource AS = GetComponent<AudioSource>();
			// While the source reports it is playing, the requested effect is dropped rather than
			// queued.
			if(!AS.isPlaying)
			{
				switch(GameAudioClip)
				{
				case EAudio.TitleScene:
					AS.clip = TitleScene;
					break;
				
				case EAudio.LevelScene:
					AS.clip = LevelScene;
					break;
					
				case EAudio.Play:
					AS.clip = Play;
					break;
				
				case EAudio.Collision:
					AS.clip = Collision;
					break;
				
				case EAudio.Collectible:
					AS.clip = Collectible;
					break;
				}
					
				// The chosen clip also stays assigned as AS.clip, so any EAudio value outside the
				// five cases replays whatever clip was there before.
				AS.PlayOneShot(AS.clip);
			}
		}
	}
}
