/*
 * Spawns power-ups from a marker that moves along the three lanes. At start the marker picks a
 * lane and instantiates a random PowerUps entry there. When the camera rig passes it or the player
 * touches it, it first jumps 400 units ahead and then does the same. A touch also plays the
 * collectible sound.
 */
using UnityEngine;

public class BPowerUps : MonoBehaviour
{
	public GameObject[] PowerUps;
	
	private void Start()
	{
		int intRandomSpawn = Random.Range(-1, 2);
		// The integer range gives any index from 0 to Length - 1, so PowerUps must hold at least
		// one prefab.
		int intRandomPowerUp = Random.Range(0, PowerUps.Length);
		
		transform.position = new Vector3(intRandomSpawn * 5, transform.position.y, transform.position.z);
		// The spawned copy has no parent and stays where it was placed when the marker moves on;
		// BPowerUp destroys it only after it is collected.
		Instantiate(PowerUps[intRandomPowerUp], transform.position, Quaternion.identity);
	}
	
	private void Update()
	{
		//Move Forward Next Time
		if(transform.position.z < Camera.main.transform.parent.transform.position.z)
		{
			transform.Translate(Vector3.forward * 400); //Move Forward
			
			int intRandomSpawn = Random.Range(-1, 2);
			int intRandomPowerUp = Random.Range(0, PowerUps.Length);
			transform.position = new Vector3(intRandomSpawn * 5, transform.position.y, transform.position.z);
			Instantiate(PowerUps[intRandomPowerUp], transform.position, Quaternion.identity);
		}
	}
	
	private void OnTriggerEnter(Collider objCollider)
	{
		if(objCollider.gameObject.name == "Player")
		{
			transform.Translate(Vector3.forward * 400); //Move Forward
			
			int intRandomSpawn = Random.Range(-1, 2);
			int intRandomPowerUp = Random.Range(0, PowerUps.Length);
			transform.position = new Vector3(intRandomSpawn * 5, transform.position.y, transform.position.z);
			Instantiate(PowerUps[intRandomPowerUp], transform.position, Quaternion.identity);
			
			//Sound
			if(PlayerPrefs.GetInt("Sound") == 1 || !PlayerPrefs.HasKey("Sound"))
				GameObject.Find("Audio").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Audio").GetComponent<BAudio>().Collectible);
		}
	}
}
