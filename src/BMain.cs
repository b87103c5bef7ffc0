/*
 * Sets up the boot scene. It caps the frame rate at 60 with vsync off, saves 0 for any missing
 * settings, adds the saved power-up bonuses to the game manager durations, initializes Unibill and
 * loads scene 1.
 */
using UnityEngine;
using Unibill;

public class BMain : MonoBehaviour 
{
	void Start () 
	{
        Application.targetFrameRate = 60;
        // vSync must be off for targetFrameRate to take effect.
        QualitySettings.vSyncCount = 0;

        if (!PlayerPrefs.HasKey("HighSpeed"))
        {
            PlayerPrefs.SetInt("HighSpeed", 0);
        }

        if (!PlayerPrefs.HasKey("BestTime"))
        {
            PlayerPrefs.SetInt("BestTime", 0);
        }
        
        if(!PlayerPrefs.HasKey("ShieldBonus"))
        {
            PlayerPrefs.SetInt("ShieldBonus", 0);
        }

        if (!PlayerPrefs.HasKey("SlowDownBonus"))
        {
            PlayerPrefs.SetInt("SlowDownBonus", 0);
        }

        if(!PlayerPrefs.HasKey("MagnetBonus"))
        {
            PlayerPrefs.SetInt("MagnetBonus", 0);
        }

        if (!PlayerPrefs.HasKey("AdFree"))
        {
            PlayerPrefs.SetInt("AdFree", 0);
        }

        // Adds the saved bonus on top of whatever duration the manager already holds; for example,
        // a stored bonus of 4 raises a duration of 10 to 14.
        CGameManager.Instance.Variables.PowerUpStatistics.MagnetDuration += PlayerPrefs.GetInt("MagnetBonus");
        CGameManager.Instance.Variables.PowerUpStatistics.TimeDuration += PlayerPrefs.GetInt("SlowDownBonus");
        CGameManager.Instance.Variables.PowerUpStatistics.ShieldDuration += PlayerPrefs.GetInt("ShieldBonus");

        Unibiller.Initialise(null);

        Application.LoadLevel(1);
	}
}
