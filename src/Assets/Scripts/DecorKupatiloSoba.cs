/*
 * Holds per-element texture tiling for the bathroom as static arrays, one value per element index
 * and all starting at 1. Being static, the values are shared by every instance and kept across
 * scene loads.
 */
using UnityEngine;

/// <summary>
/// Wall, rugs and doors have only X arrays; wall and floor tiles have X and Y.
/// </summary>
public class DecorKupatiloSoba : MonoBehaviour {

	// tiling tekstura za svaki element sobe (koliko elemenata ima, kao u SaveGame)
	public static float[] TilingXZid = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	/// <summary>
	/// TilingXZid has 26 entries, while this and each array below have 20, so each element group is
	/// indexed only within its own array.
	/// </summary>
	public static float[] TilingXPlociceZid = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingYPlociceZid = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingXPlocicePod = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingYPlocicePod = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingXTepisi = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
	public static float[] TilingXVrata = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
}
