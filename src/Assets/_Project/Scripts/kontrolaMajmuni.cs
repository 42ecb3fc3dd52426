using UnityEngine;

public class kontrolaMajmuni : MonoBehaviour {

    public static bool gamePlay;
    public static bool KretanjeMajmuna;
    public static bool pauza;
    public static bool zastaniStartStop;
    public static bool krajIgre;
    public static bool animacijaZaKrajIgre;
    public static bool prviUdario;   //prvi majmun koji je udario u desnu granicu

    void Start () {   //pocetak runde: majmuni krecu
        gamePlay = KretanjeMajmuna = true;
        prviUdario = false;
    }
}
