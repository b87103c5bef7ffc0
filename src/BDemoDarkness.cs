/*
 * Keeps this object 3 units above Character while any rigidbody constraint is set; once all
 * constraints are cleared, it drifts backward 0.1 units per frame.
 */
using UnityEngine;

public class BDemoDarkness : MonoBehaviour
{
	public GameObject Character;
	
	private void Update()
	{
		//Set Position to Character
		if(Character.rigidbody.constraints != RigidbodyConstraints.None)
		{
			transform.position = Character.transform.position;
			transform.Translate(Vector3.up * 3);	
		}
		else
			transform.Translate(-Vector3.forward * 0.1f);
	}
}
