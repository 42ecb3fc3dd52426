using UnityEngine;

public class PodesiMaterijaleManikir : MonoBehaviour {
	public Material rukaMat;

	private string pathToResourcesFurs = "DressUp/Furs/";
	private string extensionAdultFurs = "Adult/adultFur";

	/// <summary>
	/// Puts the adult fur texture for the saved character index on the hand material; index 2 loads
	/// DressUp/Furs/Adult/adultFur2.
	/// </summary>
	void Start () {
		int kojiSetOblacilaDaUcitam = PlayerPrefs.GetInt("characterActive1", 0);
		rukaMat.mainTexture = Resources.Load(pathToResourcesFurs+extensionAdultFurs+kojiSetOblacilaDaUcitam.ToString()) as Texture2D;

	}

}
