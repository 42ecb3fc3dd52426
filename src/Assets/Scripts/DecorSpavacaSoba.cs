using UnityEngine;

public class DecorSpavacaSoba : MonoBehaviour {

	// tiling tekstura za svaki element sobe (koliko elemenata ima, kao u SaveGame)
	public static float[] TilingXZid = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingXPosteljine = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
}
