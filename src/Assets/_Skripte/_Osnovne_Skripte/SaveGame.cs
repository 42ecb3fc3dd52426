/*
 * Saves and restores a player's progress by copying a fixed set of PlayerPrefs entries into a
 * serializable snapshot and writing it with BinaryFormatter, either to numbered files under
 * Application.persistentDataPath or to a byte array. On save, a fresh PlayerData reads every key
 * in Setuj_Podatke and is serialized. On load, a file or byte array is deserialized through
 * PlayerDataBinder into loadovani_podaci, and Zapamti_U_Player_Prefs writes its fields back into
 * PlayerPrefs. A second path scans the slot files and stores only level, coins, save time and
 * device name under slot-suffixed keys for the save/load screen. The static instance control and
 * the static slot number brojZaUcitavanjeVremenaFajla are shared by all of these calls.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.UI;
using System;
/// <summary>
/// Awake keeps a single persistent instance of this class. Every public method takes a slot number
/// that picks the file persistentDataPath + "/playerInfo" + n + ".dat"; for example, slot 2 maps to
/// playerInfo2.dat.
/// </summary>
public class SaveGame : MonoBehaviour {
    /// <summary>
    /// BinaryFormatter stores every field of this class, public or private, by name. The field
    /// names, types and array lengths below are therefore the layout that Load, SetPlayerData and
    /// the slot scan read back from files written earlier.
    /// </summary>
    [Serializable]
    class PlayerData
    {
        /// <summary>
        /// Filled from SystemInfo.deviceName when the snapshot is taken. It is read back only into
        /// the slot summary key imeUredjaja.
        /// </summary>
        public string DeviceID;
        /// <summary>
        /// Copied from the static SaveGameEkran.vremeCuvanja at snapshot time, so whatever that
        /// static holds at that moment becomes the time shown for the slot.
        /// </summary>
        public string vremeFajla;
        int sesija;
        /// <summary>
        /// Running total of real time, in seconds, accumulated across saves. The worked example is
        /// in Setuj_Podatke.
        /// </summary>
        public float ukupnoVremeUApplikaciji;
        public int br_xp;
        public int lvl_igraca;
        public int brojKoina;        
        public string jezik;
        string OstavljenDaSpava;
        bool muzika, notif, widget;
        bool PresaoTutorijal;
        int velicinaAvatara;
        int brojInvite;
        bool lajkovao, lajkovao_2, inviteovao, shareovao, zapratio, tvitovao;
        bool zapratio_vk, subscribovaoYouTube;
        int BrojIzabranZidDnevna, BrojIzabranPodDnevna, BrojIzabranTepihDnevna, BrojIzabranKonzolaGames, BrojIzabranKonzolaVezbanje, BrojIzabranZidKuhinja, BrojIzabranSto, BrojIzabranFrizider, BrojIzabranProzor, BrojIzabranZidKupatilo, BrojIzabranPodKupatilo, BrojIzabranTepihKupatilo, BrojIzabranaZavesaKupatilo,
        BrojIzabranOgledaloKupatilo, BrojIzabranZidSpavaca, BrojIzabranaPosteljina, BrojIzabranaLampa, BrojIzabranKrevet, BrojIzabranaKapa, BrojIzabraneOci, BrojIzabraneNaocare, BrojIzabranOutfit, BrojIzabranSkin;
        public int defaultna_vrednost = -987654321;
        /// <summary>
        /// Each kupljeni/pregledao pair below is walked by one loop bounded by the kupljeni array's
        /// length, and index i becomes the key suffix i. After Setuj_Podatke every entry holds 1
        /// (key present) or 2 (key absent). The fixed lengths set how many keys are captured, so
        /// items past a length are never saved.
        /// </summary>
        int[] kupljeniZidoviDnevna = new int[10];
        int[] kupljeniPodoviDnevna = new int[10];
        int[] kupljeniTepisiDnevna = new int[10];
        int[] kupljeneKonzoleGames = new int[7];
        int[] kupljeneKonzoleVezbanje = new int[7];

        int[] pregledaoZidoveDnevna = new int[10];
        int[] pregledaoPodoveDnevna = new int[10];
        int[] pregledaoTepiheDnevna = new int[10];
        int[] pregledaoKonzoleGames = new int[7];
        int[] pregledaoKonzoleVezbanje = new int[7];

        int[] kupljeniZidoviKuhinja = new int[26];
        int[] kupljeniStoloviKuhinja = new int[20];
        int[] kupljeniFrizideri = new int[10];
        int[] kupljeniProzori = new int[7];   
        
        int[] pregledaoZidoveKuhinja = new int[26];
        int[] pregledaoStolove = new int[20];
        int[] pregledaoFrizidere = new int[10];
        int[] pregledaoProzore = new int[7];
        int[] kupljeniZidoviKupatilo = new int[26];
        int[] kupljeniPodoviKupatilo = new int[20];
        int[] kupljeniTepisiKupatilo = new int[20];
        int[] kupljenaZavesaKupatilo = new int[20];
        int[] kupljenaOgledalaKupatilo = new int[12];
        int[] pregledaoZidoveKupatilo = new int[26];
        int[] pregledaoPodoveKupatilo = new int[20];
        int[] pregledaoTepiheKupatilo = new int[20];
        int[] pregledaoZaveseKupatilo = new int[20];
        int[] pregledaoOgledalaKupatilo = new int[12];
        
        int[] pregledaoZidoveSpavaca = new int[26];
        int[] pregledaoPosteljine = new int[20];
        int[] pregledaoLampe = new int[10];
        int[] pregledaoKrevete = new int[11];
        
        int[] kupljeniZidoviSpavaca = new int[26];
        int[] kupljenePosteljine = new int[20];
        int[] kupljeneLampe = new int[10];
        int[] kupljeniKreveti = new int[11];
        int[] pregledaoKape = new int[13];
        int[] pregledaoOci = new int[15];
        int[] pregledaoNaocare = new int[11];
        int[] pregledaoOutfite = new int[15];
        int[] pregledaoSkinove = new int[13];
        int[] kupljeneKape = new int[13];
        int[] kupljeneOci = new int[15];
        int[] kupljeneNaocare = new int[11];
        int[] kupljeniOutfiti = new int[15];
        int[] kupljeniSkinovi = new int[13];
        // MINI IGRE GAMES
        int ScoreZaSmash, SkorZaFlappy, ScoreZaSpikes, SkorZaSnake, ScoreZaWatchOut, ScoreZaJump, ScoreZaCatchtheFood;
        int brojWatchOut, brojJump, brojSpikes, brojSnake, brojCatchFood;
        // VITALNOST TAMAGOTCHI PET
        int energijaDnevnaSoba, energijaKuhinjaSoba, energijaKupatiloSoba, energijaSpavacaSoba, trenutnaVrednostCistoce, trenutnaVrednostZdravlja, trenutnaVrednostCistoceZuba;
        //NAMIRNICE
        int[] kolicinaNamirnicaPotions = new int[4];
        /// <summary>
        /// Captures the current game state. Scalars are read with PlayerPrefs.Get* and their
        /// defaults; per-item flags are read with HasKey and turned into 1/2 codes; toggles are
        /// turned into bools. The method changes PlayerPrefs in one place: it adds the elapsed run
        /// time to the stored total and saves it.
        /// </summary>
        public void Setuj_Podatke()
        {
		// Unity's SendMessage runs the handler immediately, so anything SacuvajEnergije writes to
		// PlayerPrefs is in place before the energy keys are read at the end of this method.
		if (GameObject.Find ("EnergyController") != null) {
			GameObject.Find ("EnergyController").SendMessage ("SacuvajEnergije");
		}
            //PODATAK POCINJE DEVICEID
            DeviceID = SystemInfo.deviceName;
		vremeFajla = SaveGameEkran.vremeCuvanja;
		sesija = PlayerPrefs.GetInt ("Sesija");		
		ukupnoVremeUApplikaciji = PlayerPrefs.GetFloat ("ukupnoVremeUApplikaciji", 0);
		// The stored total is raised by the seconds since startup and written straight back. For
		// example, a stored 100 read 30 s into the run becomes 130; a second save 50 s into the
		// same run then reads 130 and stores 180.
		ukupnoVremeUApplikaciji += Time.realtimeSinceStartup;		
		PlayerPrefs.SetFloat ("ukupnoVremeUApplikaciji", ukupnoVremeUApplikaciji);
		PlayerPrefs.Save ();
		// The defaults (35 points, level 1, 1000 coins, "Engleski") are what a player who has
		// never set these keys gets in the snapshot.
		br_xp = PlayerPrefs.GetInt ("TrenutniPoeni", 35);
		lvl_igraca = PlayerPrefs.GetInt ("TrenutniLevel", 1);
		brojKoina = PlayerPrefs.GetInt ("brojKoina", 1000);
		jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		OstavljenDaSpava = PlayerPrefs.GetString ("OstavljenDaSpava");
		velicinaAvatara = PlayerPrefs.GetInt ("VelicinaPande", 1);
	       //DNEVNI BORAVAK
		BrojIzabranZidDnevna = PlayerPrefs.GetInt ("SelektovanZidDnevna", 0);
		BrojIzabranPodDnevna = PlayerPrefs.GetInt ("SelektovanPodDnevna", 0);
		BrojIzabranTepihDnevna = PlayerPrefs.GetInt ("SelektovanTepihDnevna", 0);
		BrojIzabranKonzolaGames = PlayerPrefs.GetInt ("SelektovanKonzolaGames", 0);
		BrojIzabranKonzolaVezbanje = PlayerPrefs.GetInt ("SelektovanKonzolaVezbanje", 0);
		// For each index i, two independent presence checks are made. For example, at i = 3,
		// "ZidoviDnevnaNew3" sets the seen flag and "ZidoviDnevna3" sets the purchase flag. The
		// values stored under those keys are never read; only whether they exist.
		for (int i = 0; i < kupljeniZidoviDnevna.Length; i++) {
			if (PlayerPrefs.HasKey ("ZidoviDnevnaNew" + i.ToString ())) {
				pregledaoZidoveDnevna [i] = 1;
			} else {
				pregledaoZidoveDnevna [i] = 2;
			}
			if (PlayerPrefs.HasKey ("ZidoviDnevna" + i.ToString ())) {
				kupljeniZidoviDnevna [i] = 1;
			} else {
				kupljeniZidoviDnevna [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniPodoviDnevna.Length; i++) {
			if (PlayerPrefs.HasKey ("PodoviDnevnaNew" + i.ToString ())) {
				pregledaoPodoveDnevna [i] = 1;
			} else {
				pregledaoPodoveDnevna [i] = 2;
			}
			if (PlayerPrefs.HasKey ("PodoviDnevna" + i.ToString ())) {
				kupljeniPodoviDnevna [i] = 1;
			} else {
				kupljeniPodoviDnevna [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniTepisiDnevna.Length; i++) {
			if (PlayerPrefs.HasKey ("TepisiDnevnaNew" + i.ToString ())) {
				pregledaoTepiheDnevna [i] = 1;
			} else {
				pregledaoTepiheDnevna [i] = 2;
			}
			if (PlayerPrefs.HasKey ("TepisiDnevna" + i.ToString ())) {
				kupljeniTepisiDnevna [i] = 1;
			} else {
				kupljeniTepisiDnevna [i] = 2;
			}
		}
		// The seen key is "KonzolaGamesNew" but the purchase key is "KonzoleGames". The restore
		// loop writes the same two spellings, so both sides must be kept in step when either one
		// changes.
		for (int i = 0; i < kupljeneKonzoleGames.Length; i++) {
			if (PlayerPrefs.HasKey ("KonzolaGamesNew" + i.ToString ())) {
				pregledaoKonzoleGames [i] = 1;
			} else {
				pregledaoKonzoleGames [i] = 2;
			}
			if (PlayerPrefs.HasKey ("KonzoleGames" + i.ToString ())) {
				kupljeneKonzoleGames [i] = 1;
			} else {
				kupljeneKonzoleGames [i] = 2;
			}
		}
		for (int i = 0; i < kupljeneKonzoleVezbanje.Length; i++) {
			if (PlayerPrefs.HasKey ("KonzolaVezbanjeNew" + i.ToString ())) {
				pregledaoKonzoleVezbanje [i] = 1;
			} else {
				pregledaoKonzoleVezbanje [i] = 2;
			}
			if (PlayerPrefs.HasKey ("KonzoleVezbanje" + i.ToString ())) {
				kupljeneKonzoleVezbanje [i] = 1;
			} else {
				kupljeneKonzoleVezbanje [i] = 2;
			}
		}
	       // KUHINJA
		BrojIzabranZidKuhinja = PlayerPrefs.GetInt ("SelektovanZidKuhinja", 0);
		BrojIzabranSto = PlayerPrefs.GetInt ("SelektovanStoKuhinja", 0);
		BrojIzabranFrizider = PlayerPrefs.GetInt ("SelektovanFriziderKuhinja", 0);
		BrojIzabranProzor = PlayerPrefs.GetInt ("SelektovanProzorKuhinja", 0);
		for (int i = 0; i < kupljeniZidoviKuhinja.Length; i++) {
			if (PlayerPrefs.HasKey ("ZidoviKuhinjaNew" + i.ToString ())) {
				pregledaoZidoveKuhinja [i] = 1;
			} else {
				pregledaoZidoveKuhinja [i] = 2;
			}
			if (PlayerPrefs.HasKey ("ZidoviKuhinja" + i.ToString ())) {
				kupljeniZidoviKuhinja [i] = 1;
			} else {
				kupljeniZidoviKuhinja [i] = 2;
			}
            }
		for (int i = 0; i < kupljeniStoloviKuhinja.Length; i++) {
			if (PlayerPrefs.HasKey ("StoloviKuhinjaNew" + i.ToString ())) {
				pregledaoStolove [i] = 1;
			} else {
				pregledaoStolove [i] = 2;
			}
			if (PlayerPrefs.HasKey ("StoloviKuhinja" + i.ToString ())) {
				kupljeniStoloviKuhinja [i] = 1;
			} else {
				kupljeniStoloviKuhinja [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniFrizideri.Length; i++) {
			if (PlayerPrefs.HasKey ("FrizideriKuhinjaNew" + i.ToString ())) {
				pregledaoFrizidere [i] = 1;
			} else {
				pregledaoFrizidere [i] = 2;
			}
			if (PlayerPrefs.HasKey ("FrizideriKuhinja" + i.ToString ())) {
				kupljeniFrizideri [i] = 1;
			} else {
				kupljeniFrizideri [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniProzori.Length; i++) {
			if (PlayerPrefs.HasKey ("ProzoriKuhinjaNew" + i.ToString ())) {
				pregledaoProzore [i] = 1;
			} else {
				pregledaoProzore [i] = 2;
			}
			if (PlayerPrefs.HasKey ("ProzoriKuhinja" + i.ToString ())) {
				kupljeniProzori [i] = 1;
			} else {
				kupljeniProzori [i] = 2;				
			}
		}
	       //KUPATILO
		BrojIzabranZidKupatilo = PlayerPrefs.GetInt ("SelektovanZidKupatilo", 0);
		BrojIzabranPodKupatilo = PlayerPrefs.GetInt ("SelektovanPodKupatilo", 0);
		BrojIzabranTepihKupatilo = PlayerPrefs.GetInt ("SelektovanTepihKupatilo", 0);
		BrojIzabranaZavesaKupatilo = PlayerPrefs.GetInt ("SelektovanaZavesaKupatilo", 0);
		BrojIzabranOgledaloKupatilo = PlayerPrefs.GetInt ("SelektovanOgledaloKupatilo", 0);
		for (int i = 0; i < kupljeniZidoviKupatilo.Length; i++) {
			if (PlayerPrefs.HasKey ("ZidoviKupatiloNew" + i.ToString ())) {
				pregledaoZidoveKupatilo [i] = 1;
			} else {
				pregledaoZidoveKupatilo [i] = 2;
			}
			if (PlayerPrefs.HasKey ("ZidoviKupatilo" + i.ToString ())) {
				kupljeniZidoviKupatilo [i] = 1;
			} else {
				kupljeniZidoviKupatilo [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniPodoviKupatilo.Length; i++) {			
			if (PlayerPrefs.HasKey ("PodoviKupatiloNew" + i.ToString ())) {
				pregledaoPodoveKupatilo [i] = 1;
			} else {
				pregledaoPodoveKupatilo [i] = 2;
			}
			if (PlayerPrefs.HasKey ("PodoviKupatilo" + i.ToString ())) {
				kupljeniPodoviKupatilo [i] = 1;
			} else {
				kupljeniPodoviKupatilo [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniTepisiKupatilo.Length; i++) {
			if (PlayerPrefs.HasKey ("TepisiKupatiloNew" + i.ToString ())) {
				pregledaoTepiheKupatilo [i] = 1;
			} else {
				pregledaoTepiheKupatilo [i] = 2;
			}
			if (PlayerPrefs.HasKey ("TepisiKupatilo" + i.ToString ())) {
				kupljeniTepisiKupatilo [i] = 1;
			} else {
				kupljeniTepisiKupatilo [i] = 2;
			}
		}
		for (int i = 0; i < kupljenaZavesaKupatilo.Length; i++) {
			if (PlayerPrefs.HasKey ("ZavesaKupatiloNew" + i.ToString ())) {
				pregledaoZaveseKupatilo [i] = 1;
			} else {
				pregledaoZaveseKupatilo [i] = 2;
			}
			if (PlayerPrefs.HasKey ("ZavesaKupatilo" + i.ToString ())) {
				kupljenaZavesaKupatilo [i] = 1;
			} else {
				kupljenaZavesaKupatilo [i] = 2;
			}
		}
		for (int i = 0; i < kupljenaOgledalaKupatilo.Length; i++) {
			if (PlayerPrefs.HasKey ("OgledalaKupatiloNew" + i.ToString ())) {
				pregledaoOgledalaKupatilo [i] = 1;
			} else {
				pregledaoOgledalaKupatilo [i] = 2;
			}
			// The purchase key is singular "OgledaloKupatilo" while the seen key is
			// "OgledalaKupatiloNew". The restore loop repeats this exact pairing.
			if (PlayerPrefs.HasKey ("OgledaloKupatilo" + i.ToString ())) {
				kupljenaOgledalaKupatilo [i] = 1;
			} else {
				kupljenaOgledalaKupatilo [i] = 2;
			}
		}
	       //Spavaca
		BrojIzabranZidSpavaca = PlayerPrefs.GetInt ("SelektovanZidSpavaca", 0);
		BrojIzabranaPosteljina = PlayerPrefs.GetInt ("SelektovanaPosteljina", 0);
		BrojIzabranaLampa = PlayerPrefs.GetInt ("SelektovanaLampa", 0);
		BrojIzabranKrevet = PlayerPrefs.GetInt ("SelektovanKrevet", 0);
		for (int i = 0; i < kupljeniZidoviSpavaca.Length; i++) {
			if (PlayerPrefs.HasKey ("ZidoviSpavacaNew" + i.ToString ())) {
				pregledaoZidoveSpavaca [i] = 1;
			} else {
				pregledaoZidoveSpavaca [i] = 2;
			}
			if (PlayerPrefs.HasKey ("ZidoviSpavaca" + i.ToString ())) {
				kupljeniZidoviSpavaca [i] = 1;
			} else {
				kupljeniZidoviSpavaca [i] = 2;
			}
		}
		for (int i = 0; i < kupljenePosteljine.Length; i++) {
			if (PlayerPrefs.HasKey ("PosteljinaSpavacaNew" + i.ToString ())) {
				pregledaoPosteljine [i] = 1;
			} else {
				pregledaoPosteljine [i] = 2;
			}
			if (PlayerPrefs.HasKey ("PosteljinaSpavaca" + i.ToString ())) {
				kupljenePosteljine [i] = 1;
			} else {
				kupljenePosteljine [i] = 2;
			}
		}
		for (int i = 0; i < kupljeneLampe.Length; i++) {
			if (PlayerPrefs.HasKey ("LampeSpavacaNew" + i.ToString ())) {
				pregledaoLampe [i] = 1;
			} else {
				pregledaoLampe [i] = 2;
			}
			if (PlayerPrefs.HasKey ("LampeSpavaca" + i.ToString ())) {
				kupljeneLampe [i] = 1;
			} else {
				kupljeneLampe [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniKreveti.Length; i++) {
			if (PlayerPrefs.HasKey ("KrevetSpavacaNew" + i.ToString ())) {
				pregledaoKrevete [i] = 1;
			} else {
				pregledaoKrevete [i] = 2;
			}
			if (PlayerPrefs.HasKey ("KrevetSpavaca" + i.ToString ())) {
				kupljeniKreveti [i] = 1;
			} else {
				kupljeniKreveti [i] = 2;
			}
            }
	       //GARDEROBA
		BrojIzabranaKapa = PlayerPrefs.GetInt ("kojeKape", -1);
		BrojIzabraneOci = PlayerPrefs.GetInt ("kojeOko", 0);
		BrojIzabraneNaocare = PlayerPrefs.GetInt ("KojeNaocare", -1);
		BrojIzabranOutfit = PlayerPrefs.GetInt ("kojeOdelo", -1);
		BrojIzabranSkin = PlayerPrefs.GetInt ("kojiSkin", 0);
		for (int i = 0; i < kupljeneKape.Length; i++) {
			if (PlayerPrefs.HasKey ("KapeNoveNew" + i.ToString ())) {
				pregledaoKape [i] = 1;
			} else {
				pregledaoKape [i] = 2;
			}
			if (PlayerPrefs.HasKey ("KapeNove" + i.ToString ())) {
				kupljeneKape [i] = 1;
			} else {
				kupljeneKape [i] = 2;
			}
		}
		for (int i = 0; i < kupljeneOci.Length; i++) {
			if (PlayerPrefs.HasKey ("OciNoveNew" + i.ToString ())) {
				pregledaoOci [i] = 1;
			} else {
				pregledaoOci [i] = 2;
			}
			if (PlayerPrefs.HasKey ("OciNove" + i.ToString ())) {
				kupljeneOci [i] = 1;
			} else {
				kupljeneOci [i] = 2;
			}
		}
		for (int i = 0; i < kupljeneNaocare.Length; i++) {
			if (PlayerPrefs.HasKey ("NaocareNoveNew" + i.ToString ())) {
				pregledaoNaocare [i] = 1;
			} else {
				pregledaoNaocare [i] = 2;
			}
			if (PlayerPrefs.HasKey ("NaocareNove" + i.ToString ())) {
				kupljeneNaocare [i] = 1;
			} else {
				kupljeneNaocare [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniOutfiti.Length; i++) {
			if (PlayerPrefs.HasKey ("OdelaNoviNew" + i.ToString ())) {
				pregledaoOutfite [i] = 1;
			} else {
				pregledaoOutfite [i] = 2;
			}
			if (PlayerPrefs.HasKey ("OdelaNovi" + i.ToString ())) {
				kupljeniOutfiti [i] = 1;
			} else {
				kupljeniOutfiti [i] = 2;
			}
		}
		for (int i = 0; i < kupljeniSkinovi.Length; i++) {
			if (PlayerPrefs.HasKey ("SkinNoviNew" + i.ToString ())) {
				pregledaoSkinove [i] = 1;
			} else {
				pregledaoSkinove [i] = 2;
			}
			if (PlayerPrefs.HasKey ("SkinNovi" + i.ToString ())) {
				kupljeniSkinovi [i] = 1;
			} else {
				kupljeniSkinovi [i] = 2;
			}
		}
	       //MINI GAME
		ScoreZaSmash = PlayerPrefs.GetInt ("Score", 0);			
		SkorZaFlappy = PlayerPrefs.GetInt ("HighScoreFlappy", 0);				
		ScoreZaSpikes = PlayerPrefs.GetInt ("score", 0);			
		SkorZaSnake = PlayerPrefs.GetInt ("highscoreZmija", 0);		
		ScoreZaWatchOut = PlayerPrefs.GetInt ("HighScoreWatch", 0);
		ScoreZaJump = PlayerPrefs.GetInt ("PoeniBroj", 0);		
		ScoreZaCatchtheFood = PlayerPrefs.GetInt ("ScoreMajmuni", 0);
		//NAMIRNICE DRINK
		for (int i = 0; i < kolicinaNamirnicaPotions.Length; i++) {
			Debug.Log ("kolicinaNamirnicaPotions" + (i).ToString () + " : " + kolicinaNamirnicaPotions [i]);
		}
		// Replaces the whole array, so its length after this line comes from PlayerPrefsX rather
		// than from the field initializer.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
	       //GLAVNI MENI
		      if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		      {		      
			            muzika = true;
		      }
		      else {			            
			            muzika = false;
		      }
		      if (PlayerPrefs.GetInt("WidgetOn", 1) == 1)
		      {				
			            widget = true;
		      }
		      else {				
			            widget = false;
		      }
		      if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
		      {			
			            notif = true;
		      }
		      else {			
			            notif = false;
		      }
		      // Tutorial completion is judged only by whether the key exists.
		      if (PlayerPrefs.HasKey("PrikazaoRewardPosleTutorijala"))
		      {				
			            PresaoTutorijal = true;
		      }
		      else {			
			            PresaoTutorijal = false;
		      }	
		      brojWatchOut = PlayerPrefs.GetInt ("brojWatchOut", 0);					
		      brojJump = PlayerPrefs.GetInt ("brojJump", 0);
		      brojSpikes = PlayerPrefs.GetInt ("brojSpikes", 0);					
		      brojSnake = PlayerPrefs.GetInt ("brojSnake", 0);					
		      brojCatchFood = PlayerPrefs.GetInt ("brojCatchFood", 0);
		//PROVERI SOCIAL MEDIJA IGRE			
		      if (PlayerPrefs.HasKey("vk"))
		      {		      
			            zapratio_vk = true;
		      }
		      else {			            
			            zapratio_vk = false;
		      }
		      if (PlayerPrefs.HasKey("youtube"))
		      {			            
			            subscribovaoYouTube = true;
		      }
		      else {			            
			            subscribovaoYouTube = false;
		      }		
		      if (PlayerPrefs.HasKey("LikeCompany"))
		      {			            
			            lajkovao = true;
		      }
		      else {			            
			            lajkovao = false;
		      }
		      if (PlayerPrefs.HasKey("LikeGame"))
		      {			            
			            lajkovao_2 = true;
		      }
		      else {			            
			            lajkovao_2 = false;
		      }		
		      if (PlayerPrefs.HasKey("Invite"))
		      {			            
			            inviteovao = true;
		      }
		      else {			            
			            inviteovao = false;
		      }
		      if (PlayerPrefs.HasKey("Share"))
		      {			            
			            shareovao = true;
		      }
		      else {			            
			            shareovao = false;
		      }
		      if (PlayerPrefs.HasKey("FollowOnTwitter"))
		      {			            
			            zapratio  = true;
		      }
		      else {			            
			            zapratio= false;
		      }
		      if (PlayerPrefs.HasKey("Tweet"))
		      {			            
			            tvitovao = true;
		      }
		      else {			            
			            tvitovao = false;
		      }
		brojInvite = PlayerPrefs.GetInt ("brojacInvajtova", 0);
	       //TAMAGOTCHI
		energijaDnevnaSoba = PlayerPrefs.GetInt ("EnergijaSobaIgra", 50);			
		energijaKuhinjaSoba = PlayerPrefs.GetInt ("EnergijaKuhinja", 45);			
		energijaKupatiloSoba = PlayerPrefs.GetInt ("EnergijaKupatilo", 35);			
		energijaSpavacaSoba = PlayerPrefs.GetInt ("EnergijaSpavacaSoba", 85);					
		trenutnaVrednostCistoce = PlayerPrefs.GetInt ("trenutnaVrednostCistoce", 90);					
		trenutnaVrednostCistoceZuba = PlayerPrefs.GetInt ("trenutnaVrednostCistoceZuba", 20);			
		trenutnaVrednostZdravlja = PlayerPrefs.GetInt ("trenutnaVrednostZdravlja", 100);
		Debug.Log ("SNIMAJU SE  PODACI ZA SPAVANJE SA VREDNOST " + OstavljenDaSpava);
        }
	/// <summary>
	/// Writes a deserialized snapshot back into PlayerPrefs, roughly mirroring Setuj_Podatke.
	/// Scalars and selections are overwritten, and bool toggles become 1/2 ints. Marker keys are
	/// written only for flags equal to 1, while tutorial and social keys are also deleted when
	/// false.
	/// </summary>
	public void Zapamti_U_Player_Prefs()
        {            
            // Records the current local time, as DateTime.ToBinary text, at the moment of
            // restoring, not the time stored in the file.
            PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
            
            //SETT VREMENA I ODAVDE SE POKRECE BROJANJE KOLIKO DUGO IGRAS			
            PlayerPrefs.SetString("PrviPut", "aaa");
		// Restores the total captured in the file, replacing the total accumulated on this device
		// since then.
		PlayerPrefs.SetFloat ("ukupnoVremeUApplikaciji", ukupnoVremeUApplikaciji);
            PlayerPrefs.SetInt("TrenutniLevel", lvl_igraca);
		PlayerPrefs.SetInt ("TrenutniPoeni", br_xp);
		PlayerPrefs.SetInt ("brojKoina", brojKoina);
		PlayerPrefs.SetInt ("Sesija", sesija);
		PlayerPrefs.SetString ("jezik", jezik);
		PlayerPrefs.SetString ("OstavljenDaSpava", OstavljenDaSpava);
		PlayerPrefs.SetInt ("VelicinaPande", velicinaAvatara);		
		// Reads the key back right after setting it, so the log shows the value just written.
		Debug.Log ("UCITANI PODACI ZA SPAVANJE SA VREDNOST " + PlayerPrefs.GetString ("OstavljenDaSpava"));
	       //DNEVNI BORAVAK
		PlayerPrefs.SetInt ("SelektovanZidDnevna", BrojIzabranZidDnevna);
		PlayerPrefs.SetInt ("SelektovanPodDnevna", BrojIzabranPodDnevna);
		PlayerPrefs.SetInt ("SelektovanTepihDnevna", BrojIzabranTepihDnevna);
		PlayerPrefs.SetInt ("SelektovanKonzolaGames", BrojIzabranKonzolaGames);
		PlayerPrefs.SetInt ("SelektovanKonzolaVezbanje", BrojIzabranKonzolaVezbanje);
            
            // Only entries equal to 1 produce a key. An entry of 2 leaves any existing key in
            // place, so restoring adds seen and purchased markers but never removes ones already
            // on the device.
            for (int i = 0; i < kupljeniZidoviDnevna.Length; i++)
            {
			if (pregledaoZidoveDnevna [i] == 1) {
				PlayerPrefs.SetString ("ZidoviDnevnaNew" + i.ToString (), "aaa");
			}
			if (kupljeniZidoviDnevna [i] == 1) {
				PlayerPrefs.SetString ("ZidoviDnevna" + i.ToString (), "aaa");
			}
            }
            for (int i = 0; i < kupljeniPodoviDnevna.Length; i++)
            {
			if (pregledaoPodoveDnevna [i] == 1) {
				PlayerPrefs.SetString ("PodoviDnevnaNew" + i.ToString (), "aaa");
			}
			if (kupljeniPodoviDnevna [i] == 1) {
				PlayerPrefs.SetString ("PodoviDnevna" + i.ToString (), "aaa");
			}
            }            
		for (int i = 0; i < kupljeniTepisiDnevna.Length; i++)
		{
			if (pregledaoTepiheDnevna [i] == 1) {
				PlayerPrefs.SetString ("TepisiDnevnaNew" + i.ToString (), "aaa");
			}
			if (kupljeniTepisiDnevna [i] == 1) {
				PlayerPrefs.SetString ("TepisiDnevna" + i.ToString (), "aaa");
			}
		}
		// Uses the same "KonzolaGamesNew"/"KonzoleGames" spellings that Setuj_Podatke reads.
		for (int i = 0; i < kupljeneKonzoleGames.Length; i++)
		{
			if (pregledaoKonzoleGames [i] == 1) {
				PlayerPrefs.SetString ("KonzolaGamesNew" + i.ToString (), "aaa");
			}
			if (kupljeneKonzoleGames [i] == 1) {
				PlayerPrefs.SetString ("KonzoleGames" + i.ToString (), "aaa");
			}
			
		}
		for (int i = 0; i < kupljeneKonzoleVezbanje.Length; i++)
		{
			if (pregledaoKonzoleVezbanje [i] == 1) {
				PlayerPrefs.SetString ("KonzolaVezbanjeNew" + i.ToString (), "aaa");
			}
			if (kupljeneKonzoleVezbanje [i] == 1) {
				PlayerPrefs.SetString ("KonzoleVezbanje" + i.ToString (), "aaa");
			}			
		}
	       //KUHINJA
		PlayerPrefs.SetInt ("SelektovanZidKuhinja", BrojIzabranZidKuhinja);
		PlayerPrefs.SetInt ("SelektovanStoKuhinja", BrojIzabranSto);
		PlayerPrefs.SetInt ("SelektovanFriziderKuhinja", BrojIzabranFrizider);
		PlayerPrefs.SetInt ("SelektovanProzorKuhinja", BrojIzabranProzor);
		for (int i = 0; i < kupljeniZidoviKuhinja.Length; i++)
		{
			if (pregledaoZidoveKuhinja [i] == 1) {
				PlayerPrefs.SetString ("ZidoviKuhinjaNew" + i.ToString (), "aaa");
			}
			if (kupljeniZidoviKuhinja [i] == 1) {
				PlayerPrefs.SetString ("ZidoviKuhinja" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeniStoloviKuhinja.Length; i++)
		{
			if (pregledaoStolove [i] == 1) {
				PlayerPrefs.SetString ("StoloviKuhinjaNew" + i.ToString (), "aaa");
			}
			if (kupljeniStoloviKuhinja [i] == 1) {
				PlayerPrefs.SetString ("StoloviKuhinja" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeniFrizideri.Length; i++)
		{
			if (pregledaoFrizidere [i] == 1) {
				PlayerPrefs.SetString ("FrizideriKuhinjaNew" + i.ToString (), "aaa");
			}
			if (kupljeniFrizideri [i] == 1) {
				PlayerPrefs.SetString ("FrizideriKuhinja" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeniProzori.Length; i++)
		{
			if (pregledaoProzore [i] == 1) {
				PlayerPrefs.SetString ("ProzoriKuhinjaNew" + i.ToString (), "aaa");
			}
			if (kupljeniProzori [i] == 1) {
				PlayerPrefs.SetString ("ProzoriKuhinja" + i.ToString (), "aaa");
			}
		}
	       //KUPATILO
		PlayerPrefs.SetInt ("SelektovanZidKupatilo", BrojIzabranZidKupatilo);
		PlayerPrefs.SetInt ("SelektovanPodKupatilo", BrojIzabranPodKupatilo);
		PlayerPrefs.SetInt ("SelektovanTepihKupatilo", BrojIzabranTepihKupatilo);
		PlayerPrefs.SetInt ("SelektovanaZavesaKupatilo", BrojIzabranaZavesaKupatilo);
		PlayerPrefs.SetInt ("SelektovanOgledaloKupatilo", BrojIzabranOgledaloKupatilo);
		for (int i = 0; i < kupljeniZidoviKupatilo.Length; i++)
		{
			if (pregledaoZidoveKupatilo [i] == 1) {
				PlayerPrefs.SetString ("ZidoviKupatiloNew" + i.ToString (), "aaa");
			}
			if (kupljeniZidoviKupatilo [i] == 1) {
				PlayerPrefs.SetString ("ZidoviKupatilo" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeniPodoviKupatilo.Length; i++)
		{
			if (pregledaoPodoveKupatilo [i] == 1) {
				PlayerPrefs.SetString ("PodoviKupatiloNew" + i.ToString (), "aaa");
			}
			if (kupljeniPodoviKupatilo [i] == 1) {
				PlayerPrefs.SetString ("PodoviKupatilo" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeniTepisiKupatilo.Length; i++)
		{
			if (pregledaoTepiheKupatilo [i] == 1) {
				PlayerPrefs.SetString ("TepisiKupatiloNew" + i.ToString (), "aaa");
			}
			if (kupljeniTepisiKupatilo [i] == 1) {
				PlayerPrefs.SetString ("TepisiKupatilo" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljenaZavesaKupatilo.Length; i++)
		{
			if (pregledaoZaveseKupatilo [i] == 1) {
				PlayerPrefs.SetString ("ZavesaKupatiloNew" + i.ToString (), "aaa");
			}
			if (kupljenaZavesaKupatilo [i] == 1) {
				PlayerPrefs.SetString ("ZavesaKupatilo" + i.ToString (), "aaa");
			}
		}
		// Writes the singular "OgledaloKupatilo" purchase key to match the key read in
		// Setuj_Podatke.
		for (int i = 0; i < kupljenaOgledalaKupatilo.Length; i++)
		{
			if (pregledaoOgledalaKupatilo [i] == 1) {
				PlayerPrefs.SetString ("OgledalaKupatiloNew" + i.ToString (), "aaa");
			}
			if (kupljenaOgledalaKupatilo [i] == 1) {
				PlayerPrefs.SetString ("OgledaloKupatilo" + i.ToString (), "aaa");
			}
		}
	       //Spavaca
		PlayerPrefs.SetInt ("SelektovanZidSpavaca", BrojIzabranZidSpavaca);
		PlayerPrefs.SetInt ("SelektovanaPosteljina", BrojIzabranaPosteljina);
		PlayerPrefs.SetInt ("SelektovanaLampa", BrojIzabranaLampa);
		PlayerPrefs.SetInt ("SelektovanKrevet", BrojIzabranKrevet);
		for (int i = 0; i < kupljeniZidoviSpavaca.Length; i++)
		{
			if (pregledaoZidoveSpavaca [i] == 1) {
				PlayerPrefs.SetString ("ZidoviSpavacaNew" + i.ToString (), "aaa");
			}
			if (kupljeniZidoviSpavaca [i] == 1) {
				PlayerPrefs.SetString ("ZidoviSpavaca" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljenePosteljine.Length; i++)
		{
			if (pregledaoPosteljine [i] == 1) {
				PlayerPrefs.SetString ("PosteljinaSpavacaNew" + i.ToString (), "aaa");
			}
			if (kupljenePosteljine [i] == 1) {
				PlayerPrefs.SetString ("PosteljinaSpavaca" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeneLampe.Length; i++)
		{
			if (pregledaoLampe [i] == 1) {
				PlayerPrefs.SetString ("LampeSpavacaNew" + i.ToString (), "aaa");
			}
			if (kupljeneLampe [i] == 1) {
				PlayerPrefs.SetString ("LampeSpavaca" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeniKreveti.Length; i++)
		{
			if (pregledaoKrevete [i] == 1) {
				PlayerPrefs.SetString ("KrevetSpavacaNew" + i.ToString (), "aaa");
			}
			if (kupljeniKreveti [i] == 1) {
				PlayerPrefs.SetString ("KrevetSpavaca" + i.ToString (), "aaa");
			}
		}
	       //GARDEROBA
		PlayerPrefs.SetInt ("kojeKape", BrojIzabranaKapa);
		PlayerPrefs.SetInt ("kojeOko", BrojIzabraneOci);
		PlayerPrefs.SetInt ("KojeNaocare", BrojIzabraneNaocare);
		PlayerPrefs.SetInt ("kojeOdelo", BrojIzabranOutfit);
		PlayerPrefs.SetInt ("kojiSkin", BrojIzabranSkin);
		for (int i = 0; i < kupljeneKape.Length; i++)
		{
			if (pregledaoKape [i] == 1) {
				PlayerPrefs.SetString ("KapeNoveNew" + i.ToString (), "aaa");
			}
			if (kupljeneKape [i] == 1) {
				PlayerPrefs.SetString ("KapeNove" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeneOci.Length; i++)
		{
			if (pregledaoOci [i] == 1) {
				PlayerPrefs.SetString ("OciNoveNew" + i.ToString (), "aaa");
			}
			if (kupljeneOci [i] == 1) {
				PlayerPrefs.SetString ("OciNove" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeneNaocare.Length; i++)
		{
			if (pregledaoNaocare [i] == 1) {
				PlayerPrefs.SetString ("NaocareNoveNew" + i.ToString (), "aaa");
			}
			if (kupljeneNaocare [i] == 1) {
				PlayerPrefs.SetString ("NaocareNove" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeniOutfiti.Length; i++)
		{
			if (pregledaoOutfite [i] == 1) {
				PlayerPrefs.SetString ("OdelaNoviNew" + i.ToString (), "aaa");
			}
			if (kupljeniOutfiti [i] == 1) {
				PlayerPrefs.SetString ("OdelaNovi" + i.ToString (), "aaa");
			}
		}
		for (int i = 0; i < kupljeniSkinovi.Length; i++)
		{
			if (pregledaoSkinove [i] == 1) {
				PlayerPrefs.SetString ("SkinNoviNew" + i.ToString (), "aaa");
			}
			if (kupljeniSkinovi [i] == 1) {
				PlayerPrefs.SetString ("SkinNovi" + i.ToString (), "aaa");
			}
		}
	       //MINI GAME
		PlayerPrefs.SetInt ("Score", ScoreZaSmash);			
		PlayerPrefs.SetInt ("HighScoreFlappy", SkorZaFlappy);			
		PlayerPrefs.SetInt ("score", ScoreZaSpikes);			
		PlayerPrefs.SetInt ("highscoreZmija", SkorZaSnake);			
		PlayerPrefs.SetInt ("HighScoreWatch", ScoreZaWatchOut);
		PlayerPrefs.SetInt ("PoeniBroj", ScoreZaJump);			
		PlayerPrefs.SetInt ("ScoreMajmuni", ScoreZaCatchtheFood);
		//NAMIRNICE
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		for (int i = 0; i < kolicinaNamirnicaPotions.Length; i++) {
			Debug.Log ("kolicinaNamirnicaPotions" + (i).ToString () + " : " + kolicinaNamirnicaPotions [i]);
		}
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		//GLAVNI MENI
		      if (muzika)
		      {
			            PlayerPrefs.SetInt("MuzikaOn", 1);
		      }
		      else {
			            PlayerPrefs.SetInt("MuzikaOn", 2);
		      }
		      if (widget)
		      {
			           PlayerPrefs.SetInt("WidgetOn", 1);
		      }
		      else {
			            PlayerPrefs.SetInt("WidgetOn", 2);
		      }
		      if (notif)
		      {
			            PlayerPrefs.SetInt("NotificationOn", 1);
		      }
		      else {
			            PlayerPrefs.SetInt("NotificationOn", 2);
		      }
		// Copies the restored toggles into the static fields that other code reads, so those
		// fields match PlayerPrefs without a re-read.
		SettingsEkran.muzika = muzika;
		SettingsEkran.widget = widget;
		Komunikacija.notifDozvojene = notif;
		      // Unlike the per-item markers, the tutorial key is deleted when the snapshot says
		      // false, so loading can bring that state back to unset.
		      if (PresaoTutorijal)
		      {				
			            PlayerPrefs.SetString("PrikazaoRewardPosleTutorijala", "aaa");
		      }
		      else {			
			            PlayerPrefs.DeleteKey("PrikazaoRewardPosleTutorijala");
		      }
		PlayerPrefs.SetInt ("brojWatchOut", brojWatchOut);					
		PlayerPrefs.SetInt ("brojJump", brojJump);
		PlayerPrefs.SetInt ("brojSpikes", brojSpikes);					
		PlayerPrefs.SetInt ("brojSnake", brojSnake);					
		PlayerPrefs.SetInt ("brojCatchFood", brojCatchFood);		
                  
            //PROVERI SOCIAL MEDIJA IGRE			
		      if (zapratio_vk)
		      {				    
			            PlayerPrefs.SetString("vk", "aaa");
		      }
		      else {			            
			            PlayerPrefs.DeleteKey("vk");
		      }
		      if (subscribovaoYouTube)
		      {				    
			            PlayerPrefs.SetString("youtube", "aaa");
		      }
		      else {			            
			            PlayerPrefs.DeleteKey("youtube");
		      }		
		      if (lajkovao)
		      {			            
			            PlayerPrefs.SetString("LikeCompany", "aaa");
		      }
		      else {			            
			            PlayerPrefs.DeleteKey("LikeCompany");
		      }
		      if (lajkovao_2)
		      {				    
			            PlayerPrefs.SetString("LikeGame", "aaa");
		      }
		      else {			            
			            PlayerPrefs.DeleteKey("LikeGame");
		      }		
		      if (inviteovao)
		      {				    
			            PlayerPrefs.SetString("Invite", "aaa");
		      }
		      else {			            
			            PlayerPrefs.DeleteKey("Invite");
		      }
		      if (shareovao)
		      {				    
			            PlayerPrefs.SetString("Share", "aaa");
		      }
		      else {			            
			            PlayerPrefs.DeleteKey("Share");
		      }
		      if (zapratio)
		      {				    
			            PlayerPrefs.SetString("FollowOnTwitter", "aaa");
		      }
		      else {			            
			            PlayerPrefs.DeleteKey("FollowOnTwitter");
		      }
		      if (tvitovao)
		      {			            
			            PlayerPrefs.SetString("Tweet", "aaa");
		      }
		      else {			            
			            PlayerPrefs.DeleteKey("Tweet");
		      }
		PlayerPrefs.SetInt ("brojacInvajtova", brojInvite);
            //TAMAGOTCHI
		PlayerPrefs.SetInt ("EnergijaSobaIgra", energijaDnevnaSoba);			
		PlayerPrefs.SetInt ("EnergijaKuhinja", energijaKuhinjaSoba);			
		PlayerPrefs.SetInt ("EnergijaKupatilo", energijaKupatiloSoba);			
		PlayerPrefs.SetInt ("EnergijaSpavacaSoba", energijaSpavacaSoba);					
		PlayerPrefs.SetInt ("trenutnaVrednostCistoce", trenutnaVrednostCistoce);							
		PlayerPrefs.SetInt ("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);						
		PlayerPrefs.SetInt ("trenutnaVrednostZdravlja", trenutnaVrednostZdravlja);
        }
        /// <summary>
        /// Writes only the slot summary (level, coins, save time, device name) under keys suffixed
        /// with the current slot number. For example, slot 3 gives "TrenutniLevelZaLoadSave3". It
        /// then asks the "14SaveGameEkran" object, if one exists, to redraw through OsveziEkran.
        /// </summary>
        public void Zapamti_U_Player_PrefsNaPocetku()
        {            
		// Reads the static slot number from the outer class, so the caller must set
		// brojZaUcitavanjeVremenaFajla before this runs.
		PlayerPrefs.SetString ("TrenutniLevelZaLoadSave" + SaveGame.brojZaUcitavanjeVremenaFajla.ToString (), lvl_igraca.ToString ());
		PlayerPrefs.SetString ("brojKoinaZaLoadSave" + SaveGame.brojZaUcitavanjeVremenaFajla.ToString (), brojKoina.ToString ());
		PlayerPrefs.SetString ("VremeCuvanja" + SaveGame.brojZaUcitavanjeVremenaFajla.ToString (), vremeFajla);
		PlayerPrefs.SetString ("imeUredjaja" + SaveGame.brojZaUcitavanjeVremenaFajla.ToString (), DeviceID);
		if (GameObject.Find ("14SaveGameEkran") != null) {
			GameObject.Find ("14SaveGameEkran").SendMessage ("OsveziEkran");
		}
        }
    }
    /// <summary>
    /// Used when reading a file or byte array. It resolves only the full name of PlayerData and
    /// throws a SerializationException for any other type name it is asked to bind.
    /// </summary>
    sealed class PlayerDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(PlayerData).FullName)
            {
                return typeof(PlayerData);
            }
            throw new SerializationException("Neocekivan tip u fajlu: " + typeName);
        }
    }
    /// <summary>
    /// The single live instance. Awake sets it from the first object and destroys later duplicates.
    /// </summary>
    public static SaveGame control;
    /// <summary>
    /// Path of the slot file last used by Load, Save or the slot scan.
    /// </summary>
    string putanja;
/// <summary>
/// Slot number of the last file loaded, saved or scanned. The slot summary keys and the rescan
/// bound in CallBackSnimljenFajlOsvezi both depend on it.
/// </summary>
public static int brojZaUcitavanjeVremenaFajla;
    /// <summary>
    /// The first instance survives scene loads through DontDestroyOnLoad. Any other instance that
    /// wakes later destroys its own GameObject, so static references keep pointing at the first
    /// one.
    /// </summary>
    void Awake ()
    {
        if(control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        } else if (control != this) 
            {
                Destroy(gameObject);
            }
    }
    public GameObject LoaderGoogleGlavna;
    /// <summary>
    /// When the slot file exists, it is deserialized into loadovani_podaci and written into
    /// PlayerPrefs at once. The slot number is recorded only in that case. Whether or not the file
    /// exists, the method ends by activating LoaderGoogleGlavna.
    /// </summary>
    public void Load(int brojka)
    {
		Komunikacija.mozeDisable = false;
        if (File.Exists(Application.persistentDataPath + "/playerInfo" + brojka.ToString() + ".dat"))
		{
            putanja = Application.persistentDataPath + "/playerInfo" + brojka.ToString() + ".dat";
	    brojZaUcitavanjeVremenaFajla = brojka;
            
            BinaryFormatter bf = new BinaryFormatter ();
            // The binder is attached before Deserialize so that only the PlayerData type is
            // resolved from the stream.
            bf.Binder = new PlayerDataBinder ();
            FileStream file = File.Open (Application.persistentDataPath + "/playerInfo" + brojka.ToString() + ".dat", FileMode.Open);		
            loadovani_podaci= (PlayerData)bf.Deserialize (file);
            file.Close ();
		// Runs only after a successful deserialize, so PlayerPrefs are overwritten only with data
		// that was actually read from the file.
		Zapamti_U_PP();
        
        }
	    // Runs outside the File.Exists branch, so a missing slot still resets
	    // Komunikacija.mozeDisable and activates LoaderGoogleGlavna.
	    RestartujScenuAkoJeUcitajFajl();
	}
	public void RestartujScenuAkoJeUcitajFajl(){
		Debug.Log ("******************** Restartujem Scenu **************************");
		Komunikacija.mozeDisable = false;     
		LoaderGoogleGlavna.SetActive (true);
	}
	/// <summary>
	/// Expects loadovani_podaci to have been filled by Load, SetPlayerData or the slot scan.
	/// Otherwise it writes the field initial values of a fresh PlayerData.
	/// </summary>
	public void Zapamti_U_PP()
    {
        loadovani_podaci.Zapamti_U_Player_Prefs();
	    Debug.Log ("Zapamti_U_PP");

   }
    /// <summary>
    /// Holds the last snapshot read by Load, SetPlayerData or PodesiLoadSaveEkranNaPocetku, so a
    /// slot scan replaces whatever Load had put here.
    /// </summary>
    PlayerData loadovani_podaci = new PlayerData();

    /// <summary>
    /// When false, Save does nothing at all: no file, no slot number change and no rescan.
    /// </summary>
    public bool dozvoljeno_saveovanje = true;
	/// <summary>
	/// Creates or overwrites the slot file with a fresh snapshot. It then hands the path to
	/// Binder.SnimiFajl and rescans the slot summaries from slot 1 up to this slot.
	/// </summary>
	public void Save (int brojka)
    {
        if (dozvoljeno_saveovanje)
        {
        putanja = Application.persistentDataPath + "/playerInfo" + brojka.ToString() + ".dat";
	    brojZaUcitavanjeVremenaFajla = brojka;
        // No binder is set here because type binding is needed only when reading.
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(putanja);
        PlayerData data = new PlayerData();
        data.Setuj_Podatke();
        bf.Serialize(file, data);
        file.Close();
        Debug.Log("sacuvao u fajl");
        // This is a static call on a type named Binder. It is not the bf.Binder property and not
        // PlayerDataBinder.
        Binder.SnimiFajl(putanja);
	    // The string argument is ignored. The rescan bound comes from
	    // brojZaUcitavanjeVremenaFajla, which was set just above.
	    CallBackSnimljenFajlOsvezi("ss");
        }
    }

	/// <summary>
	/// Produces the same serialized snapshot bytes that Save writes to a file, without touching the
	/// file system or the slot number.
	/// </summary>
	public byte[] GetPlayerData()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		MemoryStream file = new MemoryStream();
		PlayerData data = new PlayerData();
        	data.Setuj_Podatke();
		bf.Serialize(file, data);
		return file.ToArray ();
	
	}
	/// <summary>
	/// The reverse of GetPlayerData. It deserializes the bytes through PlayerDataBinder and writes
	/// the result straight into PlayerPrefs, without activating LoaderGoogleGlavna.
	/// </summary>
	public void SetPlayerData(byte[] array)
	{
		BinaryFormatter bf = new BinaryFormatter ();
		bf.Binder = new PlayerDataBinder ();
		MemoryStream file = new MemoryStream();
		file.Write (array, 0, array.Length);
		// Write leaves the stream position at the end, so it is reset to 0 before Deserialize
		// reads from the start.
		file.Seek (0, SeekOrigin.Begin);
		loadovani_podaci = (PlayerData)bf.Deserialize (file);
		Zapamti_U_PP ();
	}

	/// <summary>
	/// Walks slots 1 through arg inclusive and writes summary keys only for files that exist. For
	/// example, arg = 3 with files 1 and 3 present updates the slot 1 and slot 3 keys and leaves
	/// the slot 2 keys unchanged. Afterwards the slot number and loadovani_podaci belong to the
	/// highest existing slot that was scanned; with arg = 0 the loop does nothing.
	/// </summary>
	public void PodesiLoadSaveEkranNaPocetku(int arg)
	{
		for (int i = 1; i <= arg; i++)
		{
		if (File.Exists(Application.persistentDataPath + "/playerInfo" + i.ToString() + ".dat")) 
		{
		    putanja = Application.persistentDataPath + "/playerInfo" + i.ToString() + ".dat";
		    // The slot number is set before Zapamti_U_PPNaPocetku because the summary keys take
		    // their suffix from it.
		    brojZaUcitavanjeVremenaFajla = i;
		    BinaryFormatter bf = new BinaryFormatter ();
		    bf.Binder = new PlayerDataBinder ();
		    FileStream file = File.Open (Application.persistentDataPath + "/playerInfo" + i.ToString() + ".dat", FileMode.Open);
		    loadovani_podaci= (PlayerData)bf.Deserialize (file);
		    file.Close ();
		    Zapamti_U_PPNaPocetku();
		}        
		}
	}
	/// <summary>
	/// Forwards to the snapshot's summary writer, which uses the slot number already set by the
	/// caller.
	/// </summary>
	public void Zapamti_U_PPNaPocetku()
	{
		loadovani_podaci.Zapamti_U_Player_PrefsNaPocetku();
		Debug.Log ("Zapamti_U_PP na pocetku");
	}
	/// <summary>
	/// Rescans slots 1 through the current slot number. Slots above it keep their existing summary
	/// keys.
	/// </summary>
	public void CallBackSnimljenFajlOsvezi(string arg)
	{
		PodesiLoadSaveEkranNaPocetku (brojZaUcitavanjeVremenaFajla);
	}
	
}
