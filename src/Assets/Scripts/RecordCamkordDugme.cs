/*
 * Each time this object is enabled, it calls UpaliloSeDugme on the assigned EveryPlayKontrola.
 */
using UnityEngine;

public class RecordCamkordDugme : MonoBehaviour {

	public EveryPlayKontrola everyPlay;

	void OnEnable () 
	{
		everyPlay.UpaliloSeDugme ();
	}
}
