/*
 * Component whose Start and Update are both empty; it has no behaviour.
 */
using UnityEngine;

public class BDemoCamera : MonoBehaviour
{
	private void Start()
	{
		
	}
	
	private void Update()
	{
	}
}
