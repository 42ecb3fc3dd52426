/*
 * Holds an Inspector-filled color array for other components to read; it has no behaviour of its
 * own.
 */
using UnityEngine;

public class HolderZaBoje : MonoBehaviour
{
	public Color[] boje;
}
