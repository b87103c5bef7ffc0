// The game's variables, one instance for the whole game
public class CGameManager
{
	/// <summary>
	/// Built once, when the class is first used; every caller shares it and its public fields.
	/// </summary>
	public static readonly CGameManager Instance = new CGameManager();
	public CGameVariables Variables = new CGameVariables();

	public class CGameVariables
	{
		public enum ELevelState { Running, Ended }

		public CPowerUpStatistics PowerUpStatistics = new CPowerUpStatistics();
		public CLevelStatistics LevelStatistics = new CLevelStatistics();
		/// <summary>
		/// A new CGameVariables starts Running, with zeroed statistics and 10-second power-ups.
		/// </summary>
		public ELevelState LevelState = ELevelState.Running;

		public class CPowerUpStatistics
		{
			public bool HasShield, HasMagnet, HasTime;
			//Seconds; bought bonuses are added
			public int ShieldDuration = 10, TimeDuration = 10, MagnetDuration = 10;
		}

		public class CLevelStatistics
		{
			public int Score, Distance, Time, LightsCollected;
		}
	}
}
