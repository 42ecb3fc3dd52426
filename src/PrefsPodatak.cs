public class PrefsPodatak {

	// kljuc iz PlayerPrefs-a i tip vrednosti: 1 float, 2 int, 3 string
	public string key;
	public int tip;
}
