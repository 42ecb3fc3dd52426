using UnityEngine;

public class PodebljajKolajderLiniju : MonoBehaviour {

	/// <summary>
	/// Draws a green wire box at the collider center offset by world position, with unscaled size
	/// and no rotation.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color = Color.green;
		BoxCollider mc = GetComponent<BoxCollider>();
		Gizmos.DrawWireCube(mc.center + transform.position , mc.size );
	}

	void Update () {
	
	}
}
