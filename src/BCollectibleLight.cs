/*
 * Recycles one light pickup across three lanes at x = -5, 0 and 5. Whenever the player collects it
 * or the camera rig passes it, the pickup jumps 80 units ahead into a random lane. Collecting it
 * pushes the fog back, counts the light in the level statistics and plays the collectible sound.
 * While a magnet runs, the pickup is pulled toward the player.
 */
using UnityEngine;

public class BCollectibleLight : MonoBehaviour
{	
	private void Start()
	{
		// Integer Random.Range excludes its upper bound, so this yields -1, 0 or 1, giving lanes
		// at x = -5, 0 or 5.
		int intRandom = Random.Range(-1, 2);
		transform.position = new Vector3(intRandom * 5, transform.position.y, transform.position.z);
	}
	
	private void Update()
	{
		if(CGameManager.Instance.Variables.PowerUpStatistics.HasMagnet)
		{
			// The pull starts only within 20 units and aims one unit ahead of the player in z.
			if(Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 20) 
			{
				Vector3 vecPlayer = GameObject.Find("Player").transform.position;
				vecPlayer.z += 1;
				// Step size grows with level time: at 100 seconds each frame moves 1 + 100 * 0.01
				// = 2 units. Height is then pinned to 2.
				transform.position = Vector3.MoveTowards(transform.position, vecPlayer, 1 + Time.timeSinceLevelLoad * 0.01f);
				transform.position = new Vector3(transform.position.x, 2, transform.position.z);
			}
		}
		
		//Move Forward Next Time
		if(transform.position.z < Camera.main.transform.parent.transform.position.z)
		{
			// Once the camera's parent has passed the pickup, it is moved ahead for reuse instead
			// of being destroyed.
			transform.Translate(Vector3.forward * 80); //Move Forward
			int intRandom = Random.Range(-1, 2);
			transform.position = new Vector3(intRandom * 5, transform.position.y, transform.position.z);
		}
	}
	
	private void OnTriggerEnter(Collider objCollider)
	{
		if(objCollider.gameObject.name == "Player")
		{
			// A start distance of 10 becomes 60 here and is then cut back to 30 below.
			if(RenderSettings.fogStartDistance <= 30)
				RenderSettings.fogStartDistance += 50;
			
			if(RenderSettings.fogStartDistance >= 30)
				RenderSettings.fogStartDistance = 30;
			
			RenderSettings.fogEndDistance = 40;
			
			transform.Translate(Vector3.forward * 80); //Move Forward
			int intRandom = Random.Range(-1, 2);
			transform.position = new Vector3(intRandom * 5, transform.position.y, transform.position.z);
			
			//Sound
			if(PlayerPrefs.GetInt("Sound") == 1 || !PlayerPrefs.HasKey("Sound"))
				GameObject.Find("Audio").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Audio").GetComponent<BAudio>().Collectible);
			
			CGameManager.Instance.Variables.LevelStatistics.LightsCollected++;
		}
	}
}
