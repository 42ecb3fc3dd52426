/*
 * Once at start, moves the left and right transforms apart symmetrically by an offset computed
 * from screen height over width.
 */
using UnityEngine;

public class PodesiRam : MonoBehaviour {

    public Transform levaStranaRam;
    public Transform desnaStranaRam;
    public Transform sredinaRam;

    private float odnos;

    void Start () {
		odnos = (float) Screen.height / (float) Screen.width;
		// For 1080 by 1920, odnos is 0.5625 and the offset is about 2.80; taller screens give
		// smaller offsets.
		float pomeraj = -1.2387388f * odnos + 3.5012388f;
		
		levaStranaRam.localPosition = new Vector3 (-pomeraj, 0, 0);
		desnaStranaRam.localPosition = new Vector3 (pomeraj, 0, 0);
	}
}
