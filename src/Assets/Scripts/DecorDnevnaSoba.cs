using UnityEngine;

public class DecorDnevnaSoba : MonoBehaviour {

	// kupovina cele igre otvorena iz dekora dnevne sobe
	public static bool buyFullGameIzDecorDnevne = false;

	// tiling tekstura za svaki element sobe (koliko elemenata ima, kao u SaveGame)
	public static float[] TilingXPodovi = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingYPodovi = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingXTepisi = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingYTepisi = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
}
