/*
 * Keeps its game object alive across scene loads, starting from its Start call.
 */
using UnityEngine;

public class BDontDestroyOnLoad : MonoBehaviour
{
	private void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
}
