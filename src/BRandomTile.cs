using UnityEngine;

public class BRandomTile : MonoBehaviour
{
	public GameObject[] Tiles;
	public bool Rotate = true;
	
	private void Start()
	{
		int intRandom = Random.Range(0, Tiles.Length); //Get Random Tile
		// Values 0–4 give quarter turns. 4 × 90° equals 0°, so no visible turn has 2 chances in 5.
		int intRandomRotate = Random.Range(0, 5); //Get Random Rotate Value
		
		//Set Mesh
		if(Tiles.Length > 0)
			GetComponent<MeshFilter>().mesh = Tiles[intRandom].GetComponent<MeshFilter>().sharedMesh;
		
		//Rotate
		if(Rotate)
			transform.Rotate(Vector3.up * 90 * intRandomRotate);
	}
}
