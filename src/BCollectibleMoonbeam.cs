/*
 * Recycles a moonbeam pickup across the three lanes like the light pickup, but it jumps 800 units
 * ahead each time. Collecting it plays the collectible sound, credits one "Moonbeams" unit through
 * Unibiller and writes the new balance into the linked Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BCollectibleMoonbeam : MonoBehaviour
{
	private const int m_intMOONBEAM_POWERUP_AMOUNT = 1;
	public Text MoonbeamCounter;
	
	private void Start()
	{
		int intRandom = Random.Range(-1, 2);
		transform.position = new Vector3(intRandom * 5, transform.position.y, transform.position.z);
	}
	
	private void Update()
	{
		//Move Forward Next Time
		if(transform.position.z < Camera.main.transform.parent.transform.position.z)
		{
			// An uncollected moonbeam is moved 800 units past the camera rig into a lane chosen
			// from -1, 0 or 1 times 5.
			transform.Translate(Vector3.forward * 800); //Move Forward
			int intRandom = Random.Range(-1, 2);
			transform.position = new Vector3(intRandom * 5, transform.position.y, transform.position.z);
		}
	}
	
	private void OnTriggerEnter(Collider objCollider)
	{
		if(objCollider.gameObject.name == "Player")
		{
			transform.Translate(Vector3.forward * 800); //Move Forward
			int intRandom = Random.Range(-1, 2);
			transform.position = new Vector3(intRandom * 5, transform.position.y, transform.position.z);
			
			//Sound
			if(PlayerPrefs.GetInt("Sound") == 1 || !PlayerPrefs.HasKey("Sound"))
				GameObject.Find("Audio").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Audio").GetComponent<BAudio>().Collectible);
			
			Unibiller.CreditBalance("Moonbeams", m_intMOONBEAM_POWERUP_AMOUNT);
			// The balance is read back after the credit, so the counter shows the stored total
			// rather than a local count.
			MoonbeamCounter.text = Unibiller.GetCurrencyBalance("Moonbeams").ToString();
		}
	}
}
