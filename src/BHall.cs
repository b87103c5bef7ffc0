/*
 * Recycles a hall segment: once the camera rig is more than 40 units past it, the segment jumps
 * 120 units ahead.
 */
using UnityEngine;

public class BHall : MonoBehaviour
{
	private void Update()
	{
		//Move forward next unit when player is in front
		if(Camera.main.transform.parent.transform.position.z > transform.position.z + 40)
		{
			GameObject goObstacle = FindChildWithTag("Obstacle");
			foreach(Transform trsObstacle in goObstacle.transform)
			{
				trsObstacle.gameObject.SetActive(false);
				// Turning each obstacle child off and on fires its OnEnable again, so
				// BRandomActive re-rolls whether it shows.
				trsObstacle.gameObject.SetActive(true);
			}
			
			transform.Translate(Vector3.forward * 120); //Move Forward
		}
	}
	
	////////////////////////////////
	// Private Methods /////////////
	////////////////////////////////
	
	private GameObject FindChildWithTag(string strTag)
	{
		GameObject objTaggedGameObject = null;
		foreach(Transform trsChild in transform)
		{
			if(trsChild.tag == strTag)
				objTaggedGameObject = trsChild.gameObject;
		}
		return objTaggedGameObject;
	}
}
