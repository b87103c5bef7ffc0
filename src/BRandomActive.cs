/*
 * Decides, each time the object is enabled, whether it stays active. Its box colliders follow the
 * shield state, and an object named "Passage4" is first moved to a random lane.
 */
using UnityEngine;

public class BRandomActive : MonoBehaviour
{
	[Range(0, 100)]
	public int ChanceToShow = 1;
	
	private void OnEnable()
	{
		int intTime = (int)Time.timeSinceLevelLoad;
		// The inspector value is overwritten, so every object uses 25: a roll from 0 to 100 passes
		// on 26 of 101 values, about 25.7%.
		ChanceToShow = 25;

		// Before second 5, the object is deactivated at once. The code below still runs, but with
		// ChanceToShow at 0 it cannot turn the object back on.
		if(intTime < 5)
		{
			ChanceToShow = 0;
			gameObject.SetActive(false);
		}
		
		int intRandomActive = Random.Range(0, 101);

		if(transform.name == "Passage4")
		{
			int intRoad = Random.Range(0, 3);
			switch(intRoad)
			{
			case 0:
				transform.position = new Vector3(-5, transform.position.y, transform.position.z);
				break;
			case 1:
				transform.position = new Vector3(0, transform.position.y, transform.position.z);
				break;
			case 2:
				transform.position = new Vector3(5, transform.position.y, transform.position.z);
				break;
			}
			
			BoxCollider[] objColliders = GetComponentsInChildren<BoxCollider>();
			foreach(BoxCollider objCollider in objColliders)
			{
				// While a shield runs, colliders of newly enabled obstacles start disabled,
				// matching those that BPowerUp turned off.
				if(CGameManager.Instance.Variables.PowerUpStatistics.HasShield)
					objCollider.enabled = false;
				else
					objCollider.enabled = true;
			}
		}
		
		if(GetComponent<BoxCollider>())
		{
			if(CGameManager.Instance.Variables.PowerUpStatistics.HasShield)
				GetComponent<BoxCollider>().enabled = false;
			else
				GetComponent<BoxCollider>().enabled = true;
		}
		
		if(intRandomActive <= ChanceToShow)
		{
		}
		else
			gameObject.SetActive(false);
	}
}
