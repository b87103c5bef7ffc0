/*
 * Handles a collected power-up. On touching the player, the clone's name picks a shield, time or
 * magnet coroutine. That coroutine sets the matching flag in the game manager's power-up
 * statistics, tints the camera's GlowEffect and flashes it during the last two seconds.
 * m_strRunning marks this object as active. When the duration ends, each coroutine clears its own
 * mark and uses IsRunning to check whether another collected copy still runs before turning its
 * flag, the glow and, for the shield, obstacle colliders off. Each coroutine then destroys its
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BPowerUp : MonoBehaviour
{
	private string m_strRunning; //The power-up collected here, until its duration ends
	
	private void OnTriggerEnter(Collider objCollider)
	{
		if(objCollider.gameObject.name == "Player")
		{
			// Instantiated prefabs carry "(Clone)" in their name, so "Shield(Clone)" becomes
			// "Shield"; names other than the three start nothing.
			m_strRunning = gameObject.name.Replace("(Clone)", string.Empty);
			switch(m_strRunning)
			{
			case "Shield": //Shield
				StartCoroutine(ShieldDuration(CGameManager.Instance.Variables.PowerUpStatistics.ShieldDuration));
				break;
				
			case "Time": //Time
				StartCoroutine(TimeDuration(CGameManager.Instance.Variables.PowerUpStatistics.TimeDuration));
				break;
				
			case "Magnet": //Magnet
				StartCoroutine(MagnetDuration(CGameManager.Instance.Variables.PowerUpStatistics.MagnetDuration));
				break;
			}
		}
	}
	
	public IEnumerator ShieldDuration(int intSeconds)
	{	
		//Turn off colliders
		foreach(GameObject objObstacle in GameObject.FindGameObjectsWithTag("Obstacle"))
		{
			if(objObstacle.GetComponent<BoxCollider>())
				objObstacle.GetComponent<BoxCollider>().enabled = false;
			else
				Debug.Log(objObstacle.name + " does not have a BoxCollider");
		}
		
		CGameManager.Instance.Variables.PowerUpStatistics.HasShield = true;	
		Camera.main.GetComponent<GlowEffect>().enabled = true;
		Camera.main.GetComponent<GlowEffect>().glowTint = new Color32(0, 255, 0, 0);
		
		// For a 10-second duration, flashing waits 8 seconds, then toggles 8 times at 0.25-second
		// steps, ending right at 10.
		StartCoroutine(FlashGlowEffect(intSeconds - 2));
		yield return new WaitForSeconds(intSeconds);
		// The own mark is cleared first so IsRunning does not count this object.
		m_strRunning = null;
		bool blnShieldRuns = IsRunning("Shield");
		
		//Turn on colliders, unless another shield still runs
		foreach(GameObject objObstacle in GameObject.FindGameObjectsWithTag("Obstacle"))
		{
			if(objObstacle.GetComponent<BoxCollider>())
				objObstacle.GetComponent<BoxCollider>().enabled = !blnShieldRuns;
			else
				Debug.Log(objObstacle.name + " does not have a BoxCollider");
		}
		
		// The glow stays on while a power-up of any kind still runs.
		Camera.main.GetComponent<GlowEffect>().enabled = IsRunning(null);
		CGameManager.Instance.Variables.PowerUpStatistics.HasShield = blnShieldRuns;
		Destroy(gameObject);
	}
	
	private IEnumerator MagnetDuration(int intSeconds)
	{
		CGameManager.Instance.Variables.PowerUpStatistics.HasMagnet = true;
		Camera.main.GetComponent<GlowEffect>().enabled = true;
		Camera.main.GetComponent<GlowEffect>().glowTint = new Color32(255, 0, 0, 0);
		
		StartCoroutine(FlashGlowEffect(intSeconds - 2));
		yield return new WaitForSeconds(intSeconds);
		m_strRunning = null;
		
		Camera.main.GetComponent<GlowEffect>().enabled = IsRunning(null);
		// The magnet flag stays set while another collected magnet still runs.
		CGameManager.Instance.Variables.PowerUpStatistics.HasMagnet = IsRunning("Magnet");
		Destroy(gameObject);
	}
	
	private IEnumerator TimeDuration(int intSeconds)
	{
		CGameManager.Instance.Variables.PowerUpStatistics.HasTime = true;
		Camera.main.GetComponent<GlowEffect>().enabled = true;
		Camera.main.GetComponent<GlowEffect>().glowTint = new Color32(0, 0, 255, 0);
		
		StartCoroutine(FlashGlowEffect(intSeconds - 2));
		yield return new WaitForSeconds(intSeconds);
		m_strRunning = null;
		
		Camera.main.GetComponent<GlowEffect>().enabled = IsRunning(null);
		CGameManager.Instance.Variables.PowerUpStatistics.HasTime = IsRunning("Time");
		Destroy(gameObject);
	}
	
	private IEnumerator FlashGlowEffect(int intSeconds)
	{
		yield return new WaitForSeconds(intSeconds);
		
		// Eight toggles, an even count, leave the glow as it was before flashing began.
		for(int i=0; i<8; i++)
		{	
			yield return new WaitForSeconds(0.25f);
			Camera.main.GetComponent<GlowEffect>().enabled = !Camera.main.GetComponent<GlowEffect>().enabled;
		}
	}
	
	//Whether another power-up collected of this name (of any name for null) still runs
	private bool IsRunning(string strPowerUp)
	{
		// Scans every active BPowerUp in the scene, this one included.
		foreach(BPowerUp clsPowerUp in FindObjectsOfType<BPowerUp>())
		{
			if(clsPowerUp.m_strRunning != null && (strPowerUp == null || clsPowerUp.m_strRunning == strPowerUp))
				return true;
		}
		return false;
	}
}
