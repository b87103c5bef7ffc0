/// <summary>
/// Pairs a score with the player it belongs to, in two public fields.
/// </summary>
public class CScore
{
	public int Score;
	public string Player;
}
