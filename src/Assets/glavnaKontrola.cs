/*
 * Two static flags, game over and pause, shared with other scripts; the class has no behaviour of
 * its own.
 */
using UnityEngine;

public class glavnaKontrola : MonoBehaviour {
	public static bool KrajIgre;
	public static bool upaljenaPauza;
}
