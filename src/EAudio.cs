/// <summary>
/// The five sounds, named as the clips CScenes gives the audio object.
/// </summary>
public enum EAudio
{
	TitleScene,
	LevelScene,
	Play,
	Collision,
	Collectible
}
