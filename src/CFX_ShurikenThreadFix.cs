using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;

	/// <summary>
	/// The systems are gathered on every enable, so children added since the last enable are
	/// included.
	/// </summary>
	private void OnEnable()
	{
		//Get all the particle systems attached (in case you've got arrays)
		systems = GetComponentsInChildren<ParticleSystem>();
	
		//Disable the emission of each system
		foreach (ParticleSystem ps in systems)
			ps.enableEmission = false;
		
		//Start the wait function (using coroutine)
		StartCoroutine("WaitFrame");
	}
	
	//Wait a frame to start the emission again
	private IEnumerator WaitFrame()
	{
		yield return null; //Wait a frame
			
		//Re-enable the effect			
		foreach (ParticleSystem ps in systems)
		{
			ps.enableEmission = true;
			// Passing true also plays the child systems.
			ps.Play(true);
		}
	}
}
