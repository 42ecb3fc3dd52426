/*
 * Runs a grid-based snake game. Each cell of matricaPolja holds an integer code, Move advances the
 * head one cell per tick, and OsveziSliku redraws every tile from those codes. Arrow keys, HUD
 * buttons, swipes or taps set smerKretanja, and most of them force an immediate Move; otherwise
 * PozoviMove reschedules Move after a delay that shrinks as ordinary food is placed. Eating adds
 * score and coins and spawns more food, including timed special food with speed, growth or shrink
 * effects. Every step stores a grid and tail snapshot, up to 20. These allow one grace tick after
 * a collision and, after death, a rewind through VratiZmiju followed by Ozivi and a countdown.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class KontrolaMatriceExpert : MonoBehaviour {

	public Transform drzacTable;
	/// <summary>
	/// Which of svajpObjekat and randomObjekat is active decides whether a touch on the empty board
	/// starts a swipe or turns the snake toward the tap.
	/// </summary>
	public GameObject svajpObjekat;
	public GameObject randomObjekat;
	Vector3 pocetnaPozicijaMis;
	float vremePocetkaSvajpa;
	bool poceoSvajp;
	int trenutanScore;
	/// <summary>
	/// Used both to raycast touches against HUD buttons and to convert tap points to world space in
	/// OdigrajRandom.
	/// </summary>
	public Camera HudCamera;
	string rez2dKamera;
	int brojPojedenih;
	int brojSvihPojedenih;
	public GameObject parceTablePrefab;
	bool pojeoUPrethodnomKoraku;
	/// <summary>
	/// Current delay in seconds between automatic steps; special foods change it for 4 s and
	/// VratiBrzinu then restores it from pravaBrzina.
	/// </summary>
	float brzinaZmije = 0.18f;
	/// <summary>
	/// Starts at 6, matching the head, four body cells and tail end laid out by
	/// InicijalizujMatricu.
	/// </summary>
	int trenutnaDuzina = 6;
	/// <summary>
	/// Grid snapshots with the newest at index 0, capped at 20 by Move; VracanjeZmije replays them
	/// in index order.
	/// </summary>
	List<int[][]> matriceStanja = new List<int[][]> ();
	/// <summary>
	/// Cells behind the head: index 0 is the cell right behind the head and the last element is the
	/// tail end.
	/// </summary>
	List<poljeMatrice> tail = new List<poljeMatrice> ();
	/// <summary>
	/// Tail snapshots kept the same length as matriceStanja, so entry i in both lists describes the
	/// same step.
	/// </summary>
	List<List<poljeMatrice>> sviRepovi = new List<List<poljeMatrice>> ();
	/// <summary>
	/// Colour values 0 to 9, matched to tail by index from the head end when OsveziSliku paints the
	/// body.
	/// </summary>
	List<int> bojeRepova = new List<int> ();
	float vremeCekanja = 0.15f;
	/// <summary>
	/// Steps left before the active special food disappears; -1 when none is shown.
	/// </summary>
	int brojKorakaSpecijalka = 25;
	int trenutnaSpecijalkaX = -1;
	int trenutnaSpecijalkaY = -1;
	/// <summary>
	/// False while a countdown runs, so pause-resume and revive don't start a second countdown.
	/// </summary>
	bool mozeOdbrojavanje = true;
	SmerKretanja smerKretanja;
	/// <summary>
	/// Direction of the last completed step. Turn checks compare against it rather than
	/// smerKretanja, because a swipe can change smerKretanja without moving.
	/// </summary>
	SmerKretanja prethodniSmerKretanja;
	SmerKretanja prethodnoStanjeSmera;
	int velicinaHrane = 5;
	/// <summary>
	/// Base delay without timed effects; PostaviObicnuHranu lowers it together with brzinaZmije.
	/// </summary>
	float pravaBrzina = 0.18f;

	public int sirinaMatrice;
	public int visinaMatrice;
	/// <summary>
	/// Cell codes: 0 empty; 1-4 head facing right, left, up, down; 61-64 the same head with food
	/// just ahead; 11-14 tail end; 21-24 straight body; 31-34 corners; 41-44 and 51-54 body laid
	/// down right after eating; 71 ordinary food; 72 and up special food. Indexed [x][y], with x
	/// growing to the right and y growing upward.
	/// </summary>
	int[][] matricaPolja;
	/// <summary>
	/// Kept equal to matricaPolja by OsveziSliku; Ozivi fills it with -1 so that every cell differs
	/// from the grid.
	/// </summary>
	int[][] prethodnamatricaPolja;
	/// <summary>
	/// Visited flags for the search in PronadjiJedanDeo.
	/// </summary>
	bool[][] obidjeniMatrica;
	/// <summary>
	/// Tile transforms created by NapraviPolja, one per grid cell.
	/// </summary>
	Transform[][] matricaObjekata;
	bool poceoIgru;
	int pozicijaGlaveX;
	int pozicijaGlaveY;
	/// <summary>
	/// Colour of the current ordinary food, 0 to 9; segments added while growing also take it.
	/// </summary>
	int trenutnaBoja;
	int pozicijaHraneX;
	int pozicijaHraneY;
	public TextMesh trenutanbrojCoina;
	/// <summary>
	/// Set by the first tap, which dismisses the intro; poceoIgru is set later, when the first
	/// countdown ends.
	/// </summary>
	bool PoceoJeIgru;
	public GameObject objasnjenjePocetak;
	public GameObject gameplayPocetak;

	/// <summary>
	/// Probe counter for NadjiPraznoPolje; every caller resets it to 0 before a search.
	/// </summary>
	int dubinaRekurzije;
	bool pojeoTrenutnuSpecijalku;
	bool specijalkaAktivna;
	public SpecijalkeTreca kontrolaSpec;
	public TextMesh vremeSpec;


	public TextMesh scoreText;
	int brojKoina;
	/// <summary>
	/// Per-cell colour rebuilt by OsveziSliku: tail cells get their bojeRepova value and all other
	/// cells get 10.
	/// </summary>
	int[][] matricaBojenja;
	/// <summary>
	/// While true, Move does nothing. Input handlers leave it true after game over, and
	/// Odbrojavanje clears it.
	/// </summary>
	bool zabraniMove;
	/// <summary>
	/// Set when a step was triggered by input, so the next automatic step waits an extra 0.06 s.
	/// </summary>
	bool prethodnoKliknuo;
	public GameObject odbrojavanjeGame;
	bool odbrojavanjeUToku;

	/// <summary>
	/// True during the one grace tick after the head first meets an obstacle; a second blocked step
	/// in a row ends the game.
	/// </summary>
	bool naSamrti;
	bool krajIgre;
	/// <summary>
	/// Growth counter. Each free step decrements it, and the tail only advances once it is below
	/// zero. Food 74 sets it to 3, so the next three steps (2, 1, 0) add a segment and the step
	/// that brings it to -1 moves the tail again.
	/// </summary>
	int brojkaHrane;
	/// <summary>
	/// Set once a revive screen has been offered, so the next death goes straight to the end
	/// screen.
	/// </summary>
	bool poginuoJednom;
	bool nasaoRep;

	/// <summary>
	/// When the app goes to the background during play with no dialog open, stops the countdown and
	/// the pending step and opens the pause dialog. Resetting mozeOdbrojavanje lets NastaviIzPauze
	/// start a fresh countdown.
	/// </summary>
	void OnApplicationPause(bool paused){
		Debug.Log ("OnApplicationPause " + paused);

		if(paused){
			if(!krajIgre){
				//prikazi dijalog za pauzu ukoliko se igra
				if(!KontrolaDijalogaZmija.DijalogPrikazan){
					if(PoceoJeIgru){
						StopCoroutine ("Odbrojavanje");
						odbrojavanjeUToku = false;
						odbrojavanjeGame.SetActive (false);
						StopCoroutine ("PozoviMove");
						mozeOdbrojavanje = true;
						GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliPauzaDijalog");
					}
				}
			}
		}
	}

	/// <summary>
	/// Order matters: the grid must exist before food is placed, and OsveziSliku needs both tiles
	/// and grid. The snake stays still until the first tap starts the countdown in Update.
	/// </summary>
	void Start () {
		InicijalizujMatricu ();
		NapraviPolja (sirinaMatrice, visinaMatrice);
		PostaviObicnuHranu ();
		OsveziSliku ();
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ProveriVideoReklame", "minigames");
		}
	}
	/// <summary>
	/// Builds an empty grid and lays the starting snake horizontally, facing right. It seeds both
	/// histories with 20 entries so a rewind has states even before 20 steps are played. With
	/// sirinaMatrice 19 and visinaMatrice 25, the head sits at (9, 14), the body at x 5 to 8 and
	/// the tail end at x 4. sirinaMatrice must be at least 10, or centarX - 5 drops below zero.
	/// </summary>
	void InicijalizujMatricu(){
		matricaPolja = new int[sirinaMatrice][];
		obidjeniMatrica = new bool[sirinaMatrice][];
		for (int i = 0; i < sirinaMatrice; i++) {
			matricaPolja [i] = new int[visinaMatrice];
			obidjeniMatrica [i] = new bool[visinaMatrice];
		}
		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				matricaPolja [i][j] = 0;
			}
		}

		prethodnamatricaPolja = new int[sirinaMatrice][];
		for (int i = 0; i < sirinaMatrice; i++) {
			prethodnamatricaPolja [i] = new int[visinaMatrice];
		}
		int centarX = sirinaMatrice / 2;
		int centarY = visinaMatrice / 2 + 2;
		matricaPolja[centarX][centarY] = 1;
		pozicijaGlaveX = centarX;
		pozicijaGlaveY = centarY;
		matricaPolja [centarX - 1][centarY] = 21;
		matricaPolja [centarX - 2][centarY] = 21;
		matricaPolja [centarX - 3][centarY] = 21;
		matricaPolja [centarX - 4][centarY] = 21;

		// tail receives x-5 first and each later insert goes to the front, so index 0 ends up at
		// x-1 next to the head and the tail end is last.
		poljeMatrice po;
		po.y = centarY;
		po.x = centarX - 5;
		tail.Insert (0, po);
		po.x = centarX - 4;
		tail.Insert (0, po);
		po.x = centarX - 3;
		tail.Insert (0, po);
		po.x = centarX - 2;
		tail.Insert (0, po);
		po.x = centarX - 1;
		tail.Insert (0, po);
		// One random colour per tail cell, in the same order as tail.
		bojeRepova.Insert (0, UnityEngine.Random.Range (0, 10));
		bojeRepova.Insert (0, UnityEngine.Random.Range (0, 10));
		bojeRepova.Insert (0, UnityEngine.Random.Range (0, 10));
		bojeRepova.Insert (0, UnityEngine.Random.Range (0, 10));
		bojeRepova.Insert (0, UnityEngine.Random.Range (0, 10));

		// The tail end gets code 11, the right-facing tail end, matching the snake's starting
		// direction.
		matricaPolja [centarX - 5][centarY] = 11;

		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				prethodnamatricaPolja [i][j] = 0;
			}
		}

		// All 20 seeded history entries share this one array, and likewise one tail copy below,
		// rather than separate copies.
		int[][] tempMat = new int[sirinaMatrice][];
		for (int i = 0; i < sirinaMatrice; i++) {
			tempMat[i] = new int[visinaMatrice];
		}
		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				tempMat [i][j] = matricaPolja [i][j];
			}
		}
		for (int i = 0; i < 20; i++) {
			matriceStanja.Insert (0, tempMat);
		}


		List<poljeMatrice> tempRep = new List<poljeMatrice> ();
		// Inserting element Count-1-i at the front for rising i rebuilds the list front to back,
		// so tempRep is a copy of tail in the same order.
		for (int i = 0; i < tail.Count; i++) {
			tempRep.Insert (0, tail.ElementAt (tail.Count - 1 - i));
		}
		for (int i = 0; i < 20; i++) {
			sviRepovi.Insert (0, tempRep);
		}
	}

	/// <summary>
	/// Creates one tile per cell at a fixed origin with 0.2445 spacing, x to the right and y
	/// upward, parented under drzacTable. For example, cell (2, 3) lands at startX + 0.489, startY
	/// + 0.7335.
	/// </summary>
	void NapraviPolja(int sirina, int visina){

		float startX = -2.3182502f;
		float startY = -0.78925f;

		matricaObjekata = new Transform[sirina][];
		for (int i = 0; i < sirina; i++) {
			matricaObjekata [i] = new Transform[visina];
		}

		for (int i = 0; i < sirina; i++) {
			for (int j = 0; j < visina; j++) {
				GameObject tempParce=Instantiate(parceTablePrefab, new Vector3(startX+i*0.2445f,startY+j*0.2445f,0.0f), Quaternion.identity) as GameObject;
				matricaObjekata [i] [j] = tempParce.transform;
				tempParce.transform.parent = drzacTable;
			}
		}
	}

	/// <summary>
	/// Translates a cell code into the tile's piece type. Body, corner and some special-food pieces
	/// take the cell's colour from matricaBojenja, so OsveziSliku must build it first. Ordinary
	/// food uses trenutnaBoja, while heads, tail ends and the other special foods use 10. A code
	/// with no branch leaves the tile as it was.
	/// </summary>
	void PromeniPolje(int x, int y, int vrednost){
		ParceTableExpert parce = matricaObjekata [x] [y].GetComponent<ParceTableExpert> ();
		int bojica = matricaBojenja [x] [y];
		if (vrednost == 0) {
			parce.UkljuciDeo (TipParceta.PraznoPolje, 10);
		} else if (vrednost == 1) {
			parce.UkljuciDeo (TipParceta.GlavaDesno, 10);
		} else if (vrednost == 2) {
			parce.UkljuciDeo (TipParceta.GlavaLevo, 10);
		} else if (vrednost == 3) {
			parce.UkljuciDeo (TipParceta.GlavaGore, 10);
		} else if (vrednost == 4) {
			parce.UkljuciDeo (TipParceta.GlavaDole, 10);
		} else if (vrednost == 11) {
			parce.UkljuciDeo (TipParceta.RepDesno, 10);
		} else if (vrednost == 12) {
			parce.UkljuciDeo (TipParceta.RepLevo, 10);
		} else if (vrednost == 13) {
			parce.UkljuciDeo (TipParceta.RepGore, 10);
		} else if (vrednost == 14) {
			parce.UkljuciDeo (TipParceta.RepDole, 10);
		} else if (vrednost == 21) {
			parce.UkljuciDeo (TipParceta.NormalnoDesno, bojica);
		} else if (vrednost == 22) {
			parce.UkljuciDeo (TipParceta.NormalnoLevo, bojica);
		} else if (vrednost == 23) {
			parce.UkljuciDeo (TipParceta.NormalnoGore, bojica);
		} else if (vrednost == 24) {
			parce.UkljuciDeo (TipParceta.NormalnoDole, bojica);
		} else if (vrednost == 31) {
			parce.UkljuciDeo (TipParceta.Krivina1, bojica);
		} else if (vrednost == 32) {
			parce.UkljuciDeo (TipParceta.Krivina2, bojica);
		} else if (vrednost == 33) {
			parce.UkljuciDeo (TipParceta.Krivina3, bojica);
		} else if (vrednost == 34) {
			parce.UkljuciDeo (TipParceta.Krivina4, bojica);
		} else if (vrednost == 41) {
			parce.UkljuciDeo (TipParceta.PojedenoDesno, bojica);
		} else if (vrednost == 42) {
			parce.UkljuciDeo (TipParceta.PojedenoLevo, bojica);
		} else if (vrednost == 43) {
			parce.UkljuciDeo (TipParceta.PojedenoGore, bojica);
		} else if (vrednost == 44) {
			parce.UkljuciDeo (TipParceta.PojedenoDole, bojica);
		} else if (vrednost == 51) {
			parce.UkljuciDeo (TipParceta.PojedenoKrivina1, bojica);
		} else if (vrednost == 52) {
			parce.UkljuciDeo (TipParceta.PojedenoKrivina2, bojica);
		} else if (vrednost == 53) {
			parce.UkljuciDeo (TipParceta.PojedenoKrivina3, bojica);
		} else if (vrednost == 54) {
			parce.UkljuciDeo (TipParceta.PojedenoKrivina4, bojica);
		} else if (vrednost == 61) {
			parce.UkljuciDeo (TipParceta.GlavaPojedenoDesno, 10);
		} else if (vrednost == 62) {
			parce.UkljuciDeo (TipParceta.GlavaPojedenoLevo, 10);
		} else if (vrednost == 63) {
			parce.UkljuciDeo (TipParceta.GlavaPojedenoGore, 10);
		} else if (vrednost == 64) {
			parce.UkljuciDeo (TipParceta.GlavaPojedenoDole, 10);
		} else if (vrednost == 71) {
			parce.UkljuciDeo (TipParceta.Hrana, trenutnaBoja);
		} else if (vrednost == 72) {
			parce.UkljuciDeo (TipParceta.HranaSpec1Levo, 10);
		} else if (vrednost == 73) {
			parce.UkljuciDeo (TipParceta.HranaSpec1Desno, 10);
		} else if (vrednost == 74) {
			parce.UkljuciDeo (TipParceta.HranaSpec2Levo, 10);
		} else if (vrednost == 75) {
			parce.UkljuciDeo (TipParceta.HranaSpec2Desno, 10);
		} else if (vrednost == 76) {
			parce.UkljuciDeo (TipParceta.HranaSpec3Levo, 10);
		} else if (vrednost == 77) {
			parce.UkljuciDeo (TipParceta.HranaSpec3Desno, 10);
		} else if (vrednost == 78) {
			parce.UkljuciDeo (TipParceta.HranaSpec4Levo, bojica);
		} else if (vrednost == 79) {
			parce.UkljuciDeo (TipParceta.HranaSpec4Desno, bojica);
		} else if (vrednost == 80) {
			parce.UkljuciDeo (TipParceta.HranaSpec5Levo, bojica);
		} else if (vrednost == 81) {
			parce.UkljuciDeo (TipParceta.HranaSpec5Desno, bojica);
		} 
	}
	/// <summary>
	/// Picks random cells until one holds 0, recursing once per probe. dubinaRekurzije counts
	/// calls, so after 40 probes the 41st call returns {-1, -1}. A crowded grid can therefore
	/// report no cell even when some empty cells remain.
	/// </summary>
	int[] NadjiPraznoPolje(){
		int x = UnityEngine.Random.Range (0, sirinaMatrice);
		int y = UnityEngine.Random.Range (0, visinaMatrice);
		dubinaRekurzije++;
		if (dubinaRekurzije > 40) {
			int[] niz = new int[2];
			niz [0] = -1;
			niz [1] = -1;
			return niz;
		}
		if (matricaPolja [x] [y] == 0) {
			int[] niz = new int[2];
			niz [0] = x;
			niz [1] = y;
			return niz;
		} else {
			return NadjiPraznoPolje ();
		}
	}

	/// <summary>
	/// Each placement also shortens the step delay by 0.005 s while it is above 0.12; from 0.18 the
	/// floor is reached after about a dozen foods. pravaBrzina follows the same decrease, so timed
	/// effects restore the faster value. If no empty cell is found, no food is placed.
	/// </summary>
	void PostaviObicnuHranu(){
		if (brzinaZmije > 0.12f) {
			brzinaZmije = brzinaZmije - 0.005f;
			pravaBrzina = pravaBrzina - 0.005f;
		}
		int[] polje = new int[2];
		dubinaRekurzije = 0;
		polje = NadjiPraznoPolje ();
		if (polje [0] != -1) {
			trenutnaBoja = UnityEngine.Random.Range (0, 10);
			matricaPolja [polje [0]] [polje [1]] = 71;
		}
	}
	/// <summary>
	/// Clears the special food's cell only while specijalkaAktivna is true, then resets the
	/// countdown text, position and indicator. Move clears specijalkaAktivna before calling this
	/// when the special is eaten, because that cell then holds the head.
	/// </summary>
	void UgasiSpecijalku(){
		if (trenutnaSpecijalkaX > -1 && specijalkaAktivna) {
			matricaPolja [trenutnaSpecijalkaX] [trenutnaSpecijalkaY] = 0;
		}
		brojKorakaSpecijalka = -1;
		PostaviBrojZaSpecijalku (-1);
		trenutnaSpecijalkaX = -1;
		trenutnaSpecijalkaY = -1;
		specijalkaAktivna = false;
		kontrolaSpec.IskljuciSve ();
	}
	/// <summary>
	/// Places one of five special foods, codes 72 to 76, since Random.Range with int bounds
	/// excludes 5. It gets a 25-step lifetime shown in vremeSpec and a matching indicator in
	/// kontrolaSpec. If no cell is found, the position stays -1 and nothing is placed.
	/// </summary>
	void PostaviSpecijalnuHranu(){
		trenutnaSpecijalkaX = -1;
		trenutnaSpecijalkaY = -1;
		dubinaRekurzije = 0;
		int[] polje = new int[2];
		polje = NadjiPraznoPolje ();
		if (polje [0] != -1) {
			pojeoTrenutnuSpecijalku = false;
			specijalkaAktivna = true;
			int tip = UnityEngine.Random.Range (0, 5);
			matricaPolja [polje [0]] [polje [1]] = 72 + tip;
			trenutnaSpecijalkaX = polje [0];
			trenutnaSpecijalkaY = polje [1];
			brojKorakaSpecijalka = 25;
			PostaviBrojZaSpecijalku (brojKorakaSpecijalka);
			kontrolaSpec.UkljuciDete (tip);
		}
	}
	/// <summary>
	/// Shows the countdown with two digits: 7 becomes "07", 25 stays "25", and -1 clears the text.
	/// </summary>
	void PostaviBrojZaSpecijalku(int spec){
		if (spec == -1) {
			vremeSpec.text = string.Empty;
		} else if (spec < 10) {
			vremeSpec.text = "0" + spec.ToString ();
		} else {
			vremeSpec.text = spec.ToString ();
		}
	}
	void OsveziScore(){
		scoreText.text = trenutanScore.ToString ();
	}
	/// <summary>
	/// Rebuilds matricaBojenja from tail and bojeRepova, then redraws every tile, not only the
	/// changed ones. tail must not be longer than bojeRepova, or the colour lookup throws.
	/// </summary>
	void OsveziSliku(){
		matricaBojenja = new int[sirinaMatrice][];
		for (int i = 0; i < sirinaMatrice; i++) {
			matricaBojenja [i] = new int[visinaMatrice];
		}
		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				matricaBojenja [i] [j] = 10;
			}
		}
		for (int i = 0; i < tail.Count; i++) {
			matricaBojenja [tail.ElementAt (i).x] [tail.ElementAt (i).y] = bojeRepova.ElementAt (i);
		}
		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				PromeniPolje (i, j, matricaPolja [i] [j]);
				if (prethodnamatricaPolja [i] [j] != matricaPolja [i] [j]) {
					prethodnamatricaPolja [i] [j] = matricaPolja [i] [j];
				}
			}
		}
	}
	/// <summary>
	/// Scheduled step. It is started and stopped by name, so StopCoroutine("PozoviMove") in Move
	/// and the input handlers cancels a pending step before a new one is scheduled.
	/// </summary>
	IEnumerator PozoviMove(float vreme){
		yield return new WaitForSeconds (vreme);
		Move ("korutina");
	}
	void Update () {
		// Escape closes a Chartboost view if one is shown. Otherwise, during play with no dialog
		// open and no countdown running, it pauses like the pause button.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (KomunikacijaZmija.Chartboost) {
				GameObject.Find ("KomunikacijaZmija").SendMessage ("SkloniChartboost");
			} else {
				if (!krajIgre) {
					if (KontrolaDijalogaZmija.DijalogPrikazan) {
						Debug.Log ("prikazan je dijalog...preskoci");
					} else {
						if (!odbrojavanjeUToku) {
							StopCoroutine ("Odbrojavanje");
							odbrojavanjeGame.SetActive (false);
							StopCoroutine ("PozoviMove");
							mozeOdbrojavanje = true;
							GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliPauzaDijalog");
						}
					}
				}
			}
		}

		// Arrow keys accept only a turn perpendicular to the last completed step, then move at
		// once instead of waiting for the timer. After a normal step prethodniSmerKretanja equals
		// the new direction, so holding the same key on later frames does nothing. Only one arrow
		// is handled per frame, checked in the order right, down, left, up.
		if (Input.GetKey (KeyCode.RightArrow)==true) {
			prethodnoStanjeSmera = smerKretanja;
			if (prethodniSmerKretanja != SmerKretanja.Levo && prethodniSmerKretanja != SmerKretanja.Desno) {
				// zabraniMove is cleared again only if the game isn't over, so a key pressed after
				// death leaves Move blocked.
				zabraniMove = true;
				StopCoroutine ("PozoviMove");
				smerKretanja = SmerKretanja.Desno;
				prethodnoKliknuo = true;
				if (!krajIgre) {
					zabraniMove = false;
					Move ("desno");
				}
			}
		} else if (Input.GetKey (KeyCode.DownArrow)==true) {
			prethodnoStanjeSmera = smerKretanja;
			if (prethodniSmerKretanja != SmerKretanja.Gore && prethodniSmerKretanja != SmerKretanja.Dole) {
				zabraniMove = true;
				StopCoroutine ("PozoviMove");
				smerKretanja = SmerKretanja.Dole;
				prethodnoKliknuo = true;
				if (!krajIgre) {
					zabraniMove = false;
					Move ("dole");
				}
			}
		} else if (Input.GetKey (KeyCode.LeftArrow)==true) {
			prethodnoStanjeSmera = smerKretanja;
			if (prethodniSmerKretanja != SmerKretanja.Levo && prethodniSmerKretanja != SmerKretanja.Desno) {
				zabraniMove = true;
				StopCoroutine ("PozoviMove");
				smerKretanja = SmerKretanja.Levo;
				prethodnoKliknuo = true;
				if (!krajIgre) {
					zabraniMove = false;
					Move ("levo");
				}
			}
		} else if (Input.GetKey (KeyCode.UpArrow)==true) {
			prethodnoStanjeSmera = smerKretanja;
			if (prethodniSmerKretanja != SmerKretanja.Dole && prethodniSmerKretanja != SmerKretanja.Gore) {
				zabraniMove = true;
				StopCoroutine ("PozoviMove");
				smerKretanja = SmerKretanja.Gore;
				prethodnoKliknuo = true;
				if (!krajIgre) {
					zabraniMove = false;
					Move ("gore");
				}
			}
		}

		// The first click or tap hides the intro and starts the countdown, which makes the first
		// move.
		if (Input.GetMouseButtonUp (0) && !PoceoJeIgru) {
			PoceoJeIgru = true;
			objasnjenjePocetak.SetActive (false);
			gameplayPocetak.SetActive (true);
			StartCoroutine (Odbrojavanje ());
		}
		// Each new touch is raycast against the HUD. Hitting nothing starts a swipe or, in tap
		// mode, turns toward the tap; hitting an object counts as a button press once the
		// countdown has finished. The start point is read from Input.mousePosition rather than
		// from the touch.
		for (int i = 0; i < Input.touchCount; i++) {

			Touch dodir = Input.GetTouch (i);
			if (dodir.phase == TouchPhase.Began) {
				if (!krajIgre && PoceoJeIgru) {
					rez2dKamera = RaycastFunct2DCamera (Input.GetTouch (i).position);
					if (rez2dKamera == string.Empty && svajpObjekat.activeInHierarchy) {
						vremePocetkaSvajpa = Time.time;
						pocetnaPozicijaMis = Input.mousePosition;
						poceoSvajp = true;
					} else if (rez2dKamera == string.Empty && randomObjekat.activeInHierarchy) {
						pocetnaPozicijaMis = Input.mousePosition;
						OdigrajRandom ();
					} else {
						if (poceoIgru) {
							KlikNa2DObjekat (rez2dKamera);
						} else {
							Debug.Log ("nije poceo igru");
						}
					}
				}
			} 
		}
		// Releasing ends a swipe. Before the first countdown ends, a pending swipe is discarded.
		if (Input.GetMouseButtonUp (0) && !krajIgre) {
			if (!poceoIgru) {
				poceoSvajp = false;
			} else if (poceoSvajp) {
				poceoSvajp = false;
				ProveriSvajp (Input.mousePosition);
			}

		}
	}
	/// <summary>
	/// Tap control. It computes the head's position from its grid indices using fixed origin and
	/// spacing values, then turns perpendicular toward the tap. Moving right or left, a tap above
	/// the head turns up and any other tap turns down; moving up or down, a tap to the right turns
	/// right and any other tap turns left. The turn moves at once, like a button press.
	/// </summary>
	void OdigrajRandom(){
		float startX = -0.2345f * sirinaMatrice / 2f + 0.0577f + 0.0577f;
		float startY = -0.2345f * visinaMatrice / 2f;
		startY = startY + 1.8748f;
		Vector3 glavaPozicija = new Vector3(startX+pozicijaGlaveX*0.2345f,startY+pozicijaGlaveY*0.2344f,0.0f);
		Vector3 randomPozicija = HudCamera.ScreenToWorldPoint (pocetnaPozicijaMis);
		if (smerKretanja == SmerKretanja.Desno || smerKretanja == SmerKretanja.Levo) {
			if (randomPozicija.y > glavaPozicija.y) {
				smerKretanja = SmerKretanja.Gore;
			} else {
				smerKretanja = SmerKretanja.Dole;
			}
		} else if (smerKretanja == SmerKretanja.Gore || smerKretanja == SmerKretanja.Dole) {
			if (randomPozicija.x > glavaPozicija.x) {
				smerKretanja = SmerKretanja.Desno;
			} else {
				smerKretanja = SmerKretanja.Levo;
			}
		}
		zabraniMove = true;
		StopCoroutine ("PozoviMove");
		prethodnoKliknuo = true;
		if (!krajIgre) {
			zabraniMove = false;
			Move ("desnoklik");
		}
	}
	/// <summary>
	/// Takes the drag's dominant axis in screen pixels and turns that way, unless that would
	/// reverse the last completed step; then it uses the other axis's direction in the same
	/// quadrant. Ties count as vertical. Example: a drag of (+50, +20) after moving left can't go
	/// right, so it turns up. A zero-length drag turns up, or right if the snake last moved down.
	/// No Move is called; the new direction applies at the next timed step.
	/// </summary>
	void ProveriSvajp(Vector3 finalnaPozicijaMisa){
		float horSmer = finalnaPozicijaMisa.x - pocetnaPozicijaMis.x;
		float verSmer = finalnaPozicijaMisa.y - pocetnaPozicijaMis.y;
		if (horSmer >= 0 && verSmer >= 0) {
			if (horSmer > verSmer) {
				if (prethodniSmerKretanja != SmerKretanja.Levo) {
					smerKretanja = SmerKretanja.Desno;
				} else {
					if (prethodniSmerKretanja != SmerKretanja.Dole) {
						smerKretanja = SmerKretanja.Gore;
					}
				}
			} else {
				if (prethodniSmerKretanja != SmerKretanja.Dole) {
					smerKretanja = SmerKretanja.Gore;
				} else {
					if (prethodniSmerKretanja != SmerKretanja.Levo) {
						smerKretanja = SmerKretanja.Desno;
					}
				}
			}
		} else if (horSmer >= 0 && verSmer < 0) {
			if (horSmer > Mathf.Abs (verSmer)) {
				if (prethodniSmerKretanja != SmerKretanja.Levo) {
					smerKretanja = SmerKretanja.Desno;
				} else {
					if (prethodniSmerKretanja != SmerKretanja.Gore) {
						smerKretanja = SmerKretanja.Dole;
					}
				}
			} else {
				if (prethodniSmerKretanja != SmerKretanja.Gore) {
					smerKretanja = SmerKretanja.Dole;
				} else {
					if (prethodniSmerKretanja != SmerKretanja.Levo) {
						smerKretanja = SmerKretanja.Desno;
					}
				}
			}
		} else if (horSmer < 0 && verSmer >= 0) {
			if (Mathf.Abs (horSmer) > verSmer) {
				if (prethodniSmerKretanja != SmerKretanja.Desno) {
					smerKretanja = SmerKretanja.Levo;
				} else {
					if (prethodniSmerKretanja != SmerKretanja.Dole) {
						smerKretanja = SmerKretanja.Gore;
					}
				}
			} else {
				if (prethodniSmerKretanja != SmerKretanja.Dole) {
					smerKretanja = SmerKretanja.Gore;
				} else {
					if (prethodniSmerKretanja != SmerKretanja.Desno) {
						smerKretanja = SmerKretanja.Levo;
					}
				}
			}
		} else{
			if (Mathf.Abs (horSmer) > Mathf.Abs (verSmer)) {
				if (prethodniSmerKretanja != SmerKretanja.Desno) {
					smerKretanja = SmerKretanja.Levo;
				} else {
					if (prethodniSmerKretanja != SmerKretanja.Gore) {
						smerKretanja = SmerKretanja.Dole;
					}
				}
			} else {
				if (prethodniSmerKretanja != SmerKretanja.Gore) {
					smerKretanja = SmerKretanja.Dole;
				} else {
					if (prethodniSmerKretanja != SmerKretanja.Desno) {
						smerKretanja = SmerKretanja.Levo;
					}
				}
			}
		}
	}
	/// <summary>
	/// Handles HUD buttons by object name. The four arrows act like the arrow keys and vibrate only
	/// when the turn is accepted. PauzaDugme plays a sound and opens the pause dialog unless a
	/// countdown is running. Other names are ignored.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "Desno") {
			if (prethodniSmerKretanja != SmerKretanja.Levo && prethodniSmerKretanja != SmerKretanja.Desno) {
				zabraniMove = true;
				StopCoroutine ("PozoviMove");
				smerKretanja = SmerKretanja.Desno;
				prethodnoKliknuo = true;
				if (!krajIgre) {
					zabraniMove = false;
					Move ("desnoklik");
				}
				GameObject.Find ("KomunikacijaZmija").SendMessage ("Vibriraj");
			}
		} else if (imeObjekta == "Dole") {
			if (prethodniSmerKretanja != SmerKretanja.Gore && prethodniSmerKretanja != SmerKretanja.Dole) {
				zabraniMove = true;
				StopCoroutine ("PozoviMove");
				smerKretanja = SmerKretanja.Dole;
				prethodnoKliknuo = true;
				if (!krajIgre) {
					zabraniMove = false;
					Move ("dole klik");
				}
				GameObject.Find ("KomunikacijaZmija").SendMessage ("Vibriraj");
			}
		} else if (imeObjekta == "Levo") {
			if (prethodniSmerKretanja != SmerKretanja.Levo && prethodniSmerKretanja != SmerKretanja.Desno) {
				zabraniMove = true;
				StopCoroutine ("PozoviMove");
				smerKretanja = SmerKretanja.Levo;
				prethodnoKliknuo = true;
				if (!krajIgre) {
					zabraniMove = false;
					Move ("levoklik");
				}
				GameObject.Find ("KomunikacijaZmija").SendMessage ("Vibriraj");
			}
		} else if (imeObjekta == "Gore") {
			if (prethodniSmerKretanja != SmerKretanja.Dole && prethodniSmerKretanja != SmerKretanja.Gore) {
				zabraniMove = true;
				StopCoroutine ("PozoviMove");
				smerKretanja = SmerKretanja.Gore;
				prethodnoKliknuo = true;
				if (!krajIgre) {
					zabraniMove = false;
					Move ("goreklik");
				}
				GameObject.Find ("KomunikacijaZmija").SendMessage ("Vibriraj");
			}
		}else if (imeObjekta == "PauzaDugme") {
			if (!odbrojavanjeUToku) {
				StopCoroutine ("Odbrojavanje");
				odbrojavanjeGame.SetActive (false);
				GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 1);
				StopCoroutine ("PozoviMove");
				mozeOdbrojavanje = true;
				GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliPauzaDijalog");
			}
		}
	}
	/// <summary>
	/// Shows the countdown for 1.3 s, then makes one step, which starts the PozoviMove chain. It
	/// marks the game as begun so HUD buttons and swipes take effect. Clearing zabraniMove first
	/// undoes the block that input may have left after a death.
	/// </summary>
	IEnumerator Odbrojavanje(){
		odbrojavanjeUToku = true;
		zabraniMove = false;
		mozeOdbrojavanje = false;
		odbrojavanjeGame.SetActive (true);
		yield return new WaitForSeconds (1.3f);
		Move ("odbrojavanje");
		mozeOdbrojavanje = true;
		poceoIgru = true;
		odbrojavanjeUToku = false;
	}
	/// <summary>
	/// Resumes after pause by starting a countdown, unless one is already running. It is started by
	/// name so the pause paths can stop it.
	/// </summary>
	public void NastaviIzPauze(){
		if (mozeOdbrojavanje) {
			StartCoroutine ("Odbrojavanje");
		}
	}
	/// <summary>
	/// Casts a ray from the HUD camera through the screen point, up to 30 units, and returns the
	/// hit object's name. It returns an empty string when nothing is hit or Komunikacija.Chartboost
	/// is set; callers read an empty result as a touch on the board.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit fancyHit;
		Ray fancyRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (fancyRay, out fancyHit, 30.0f)) {
			if (!Komunikacija.Chartboost) {
				return fancyHit.transform.name;
			} else {
				return string.Empty;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Moves the head one cell with wrap-around and writes head code 1-4 for right, left, up, down.
	/// It adds 60 when the cell beyond the new head holds food, so the head is drawn about to eat.
	/// Example: at x = sirinaMatrice - 1 moving right, the head lands on x = 0.
	/// </summary>
	void PodesiSledecePolje(int x, int y, SmerKretanja smer){
		int brojDesne = 0;
		if (smer == SmerKretanja.Desno) {
			brojDesne = 1;
			x++;
			if (x >= sirinaMatrice) {
				x = 0;
			}
		} else if (smer == SmerKretanja.Levo) {
			brojDesne = 2;
			x--;
			if (x == -1) {
				x = sirinaMatrice - 1;
			}
		} else if (smer == SmerKretanja.Gore) {
			brojDesne = 3;
			y++;
			if (y >= visinaMatrice) {
				y = 0;
			}
		} else if (smer == SmerKretanja.Dole) {
			brojDesne = 4;
			y--;
			if (y == -1) {
				y = visinaMatrice - 1;
			}
		}
		if (ProveriSledecePolje (x, y, smer) > 70) {
			brojDesne = brojDesne + 60;
		}
		matricaPolja [x] [y] = brojDesne;
		pozicijaGlaveX = x;
		pozicijaGlaveY = y;
	}
	/// <summary>
	/// Returns the code of the neighbouring cell in direction smer, wrapping at all four edges like
	/// PodesiSledecePolje, and changes nothing.
	/// </summary>
	int ProveriSledecePolje(int x, int y, SmerKretanja smer){
		if (smer == SmerKretanja.Desno) {
			x++;
			if (x >= sirinaMatrice) {
				x = 0;
			}
		} else if (smer == SmerKretanja.Levo) {
			x--;
			if (x == -1) {
				x = sirinaMatrice - 1;
			}
		} else if (smer == SmerKretanja.Gore) {
			y++;
			if (y >= visinaMatrice) {
				y = 0;
			}
		} else if (smer == SmerKretanja.Dole) {
			y--;
			if (y == -1) {
				y = visinaMatrice - 1;
			}
		}
		return matricaPolja [x] [y];
	}
	/// <summary>
	/// Turns the cell the head just left into a body piece: straight 21-24 when the direction
	/// didn't change, otherwise a corner. Each corner code is one bend shape entered from either
	/// end. Right after up and down after left both give 31; up after right and left after down
	/// both give 34. Adds 20 when food was eaten on the previous step (41-44, 51-54).
	/// </summary>
	void PodesiPoljeIzaGlave(int x, int y){
		int dodatak = 0;
		if (pojeoUPrethodnomKoraku) {
			dodatak = 20;
		}
		if (smerKretanja == prethodniSmerKretanja) {
			if (smerKretanja == SmerKretanja.Desno) {
				matricaPolja [x] [y] = 21;
			} else if (smerKretanja == SmerKretanja.Levo) {
				matricaPolja [x] [y] = 22;
			} else if (smerKretanja == SmerKretanja.Gore) {
				matricaPolja [x] [y] = 23;
			} else if (smerKretanja == SmerKretanja.Dole) {
				matricaPolja [x] [y] = 24;
			}
		} else if (smerKretanja == SmerKretanja.Desno) {
			if (prethodniSmerKretanja == SmerKretanja.Gore) {
				matricaPolja [x] [y] = 31;
			} else if (prethodniSmerKretanja == SmerKretanja.Dole) {
				matricaPolja [x] [y] = 32;
			}
		} else if (smerKretanja == SmerKretanja.Levo) {
			if (prethodniSmerKretanja == SmerKretanja.Gore) {
				matricaPolja [x] [y] = 33;
			} else if (prethodniSmerKretanja == SmerKretanja.Dole) {
				matricaPolja [x] [y] = 34;
			}
		} else if (smerKretanja == SmerKretanja.Gore) {
			if (prethodniSmerKretanja == SmerKretanja.Desno) {
				matricaPolja [x] [y] = 34;
			} else if (prethodniSmerKretanja == SmerKretanja.Levo) {
				matricaPolja [x] [y] = 32;
			}
		} else if (smerKretanja == SmerKretanja.Dole) {
			if (prethodniSmerKretanja == SmerKretanja.Desno) {
				matricaPolja [x] [y] = 33;
			} else if (prethodniSmerKretanja == SmerKretanja.Levo) {
				matricaPolja [x] [y] = 31;
			}
		}
		matricaPolja [x] [y] = matricaPolja [x] [y] + dodatak;
	}
	/// <summary>
	/// Shortens the snake at the tail end: clears the last cell and turns the next one into a tail
	/// end. A straight piece keeps its direction digit, so 23 or 43 becomes 13. A corner chooses
	/// one of its two exits from the old end's code: corner 31 behind an old end of 12 becomes 14,
	/// otherwise 11. Needs at least two cells in tail.
	/// </summary>
	void PomeriRep(){
		poljeMatrice poljePoslednje = tail.Last ();
		poljeMatrice poljeDrugog = tail.ElementAt (tail.Count-2);
		int poljeRepPoslednji = matricaPolja [poljePoslednje.x] [poljePoslednje.y];
		matricaPolja [poljePoslednje.x] [poljePoslednje.y] = 0;
		int poljeRepDrugi = matricaPolja [poljeDrugog.x] [poljeDrugog.y];
		if (poljeRepDrugi == 31 || poljeRepDrugi==51) {
			if (poljeRepPoslednji == 12) {
				matricaPolja [poljeDrugog.x] [poljeDrugog.y] = 14;
			} else {
				matricaPolja [poljeDrugog.x] [poljeDrugog.y] = 11;
			}
		} else if (poljeRepDrugi == 32 || poljeRepDrugi==52) {
			if (poljeRepPoslednji == 12) {
				matricaPolja [poljeDrugog.x] [poljeDrugog.y] = 13;
			} else {
				matricaPolja [poljeDrugog.x] [poljeDrugog.y] = 11;
			}
		} else if (poljeRepDrugi == 33 || poljeRepDrugi==53) {
			if (poljeRepPoslednji == 11) {
				matricaPolja [poljeDrugog.x] [poljeDrugog.y] = 14;
			} else {
				matricaPolja [poljeDrugog.x] [poljeDrugog.y] = 12;
			}
		} else if (poljeRepDrugi == 34 || poljeRepDrugi==54) {
			if (poljeRepPoslednji == 11) {
				matricaPolja [poljeDrugog.x] [poljeDrugog.y] = 13;
			} else {
				matricaPolja [poljeDrugog.x] [poljeDrugog.y] = 12;
			}
		} else {
			int zaPojedeno = poljeRepDrugi % 10;
			matricaPolja [poljeDrugog.x] [poljeDrugog.y] = zaPojedeno + 10;
		}

		tail.RemoveAt (tail.Count - 1);

		// Pushes a tail snapshot; Move later discards the snapshots pushed during a step and keeps
		// one per step.
		List<poljeMatrice> tempRep = new List<poljeMatrice> ();
		for (int i = 0; i < tail.Count; i++) {
			tempRep.Insert (0, tail.ElementAt (tail.Count - 1 - i));
		}
		sviRepovi.Insert (0, tempRep);
		if (sviRepovi.Count > 1) {
			if (sviRepovi.ElementAt (0) == sviRepovi.ElementAt (1)) {
				if (sviRepovi.Count > 20) {
					sviRepovi.RemoveAt (sviRepovi.Count - 1);
				} 
			}
		}
	}
	/// <summary>
	/// Hands coins, score and length to the static fields of KomunikacijaZmija for the next screen.
	/// A revive is offered once per run, only when a video ad is available and the PlayerPrefs key
	/// KupioIgru is absent; otherwise the end screen opens.
	/// </summary>
	void Poginuo(){
		KomunikacijaZmija.brojKoina = brojKoina;
		KomunikacijaZmija.trenutanSkor = trenutanScore;
		KomunikacijaZmija.trenutnaDuzina = trenutnaDuzina;
		GameObject.Find ("KomunikacijaZmija").SendMessage ("VibrirajGameOver");
		GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 2);
		if (Komunikacija.imaVideoReklame && !poginuoJednom && !PlayerPrefs.HasKey ("KupioIgru")) {
			poginuoJednom = true;
			GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliReviveEkran");
		} else {
			GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliKrajEkran");
		}
	}
	/// <summary>
	/// Invoked 4 s after a speed effect. Since pravaBrzina tracks PostaviObicnuHranu's decreases,
	/// this also keeps any speed-up earned meanwhile.
	/// </summary>
	void VratiBrzinu(){
		brzinaZmije = pravaBrzina;
	}
	/// <summary>
	/// One game step. Order matters: the next cell is read before anything changes, the tail moves
	/// before the new head and body piece are written, and the snapshot and rescheduling come last,
	/// only while the game isn't over.
	/// </summary>
	void Move(string lok){
		if (!zabraniMove) {
			StopCoroutine ("PozoviMove");
			// Snapshot count before this step, so the extra tail snapshots pushed by PomeriRep,
			// eating or the grace tick can be removed at the end.
			int brojRepovaPre = sviRepovi.Count;
			bool pojeoJednu = false;
			int trX = pozicijaGlaveX;
			int trY = pozicijaGlaveY;
			int sledeceP = ProveriSledecePolje (pozicijaGlaveX, pozicijaGlaveY, smerKretanja);
			// Free move: an empty cell, or a tail-end cell (11-19) when nothing was eaten on the
			// previous step.
			if (sledeceP == 0 || (sledeceP > 10 && sledeceP < 20 && !pojeoUPrethodnomKoraku)) {
				naSamrti = false;
				poljeMatrice tempP;
				tempP.x = trX;
				tempP.y = trY;
				tail.Insert (0, tempP);


				// Below zero the tail end advances. At zero or above the tail stays and the snake
				// grows by one, and the new segment takes the current food colour.
				brojkaHrane--;
				if (brojkaHrane < 0) {
					PomeriRep ();
				} else {
					bojeRepova.Insert (0, trenutnaBoja);
				}
				PodesiSledecePolje (pozicijaGlaveX, pozicijaGlaveY, smerKretanja);
				PodesiPoljeIzaGlave (trX, trY);
				// The special food's lifetime counts only free steps; when it reaches 0 the
				// special disappears.
				if (specijalkaAktivna) {
					brojKorakaSpecijalka--;
					PostaviBrojZaSpecijalku (brojKorakaSpecijalka);
					Debug.Log ("ostalo: " + brojKorakaSpecijalka);
					if (brojKorakaSpecijalka == 0) {
						UgasiSpecijalku ();
					}
				}
			} else { 
				//na polju postoji neko od hrana ili repa
				if (sledeceP >= 71 && sledeceP < 90) {
					//Doslo je do pojedene hrane
					naSamrti = false;
					trenutnaDuzina++;
					PodesiSledecePolje (pozicijaGlaveX, pozicijaGlaveY, smerKretanja);
					brojSvihPojedenih++;
					// Ordinary food gives 1 coin and 5 points; special food gives 2 coins, 30
					// points and an effect. In both cases the tail stays, so the snake grows by
					// one.
					if (sledeceP == 71) {
						brojKoina = brojKoina + 1;
						trenutanbrojCoina.text = brojKoina.ToString ();
						Debug.Log ("ovde dodaj 1 coin");
						trenutanScore = trenutanScore + 5;
						GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 5);
					} else {
						brojKoina = brojKoina + 2;
						trenutanbrojCoina.text = brojKoina.ToString ();
						Debug.Log ("ovde dodaj 2 coin");
						trenutanScore = trenutanScore + 30;
						//efekti...
						if (sledeceP == 72) {
							brzinaZmije = brzinaZmije - 0.04f;
							Invoke ("VratiBrzinu", 4.0f);
						} else if (sledeceP == 73) {
							brzinaZmije = brzinaZmije + 0.04f;
							Invoke ("VratiBrzinu", 4.0f);
						} else if (sledeceP == 74) {
							brojkaHrane = 3;
						} else if (sledeceP == 75) {
							int ponudjenaOpcija = UnityEngine.Random.Range (72, 76);
							if (ponudjenaOpcija == 72) {
								brzinaZmije = brzinaZmije - 0.04f;
								Invoke ("VratiBrzinu", 4.0f);
							} else if (ponudjenaOpcija == 73) {
								brzinaZmije = brzinaZmije + 0.04f;
								Invoke ("VratiBrzinu", 4.0f);
							} else if (ponudjenaOpcija == 74) {
								brojkaHrane = 3;
							} else if (ponudjenaOpcija == 75) {
								PomeriRep ();
								PomeriRep ();
								PomeriRep ();
								trenutnaDuzina = trenutnaDuzina - 3;
							}
						} else if (sledeceP == 76) {
							PomeriRep ();
							PomeriRep ();
							PomeriRep ();
							trenutnaDuzina = trenutnaDuzina - 3;
						}
						// Cleared before UgasiSpecijalku so the cell, which now holds the head,
						// isn't reset to empty.
						specijalkaAktivna = false;
						brojKorakaSpecijalka= 0;
						UgasiSpecijalku ();
						GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 4);
					}
					OsveziScore ();
					PodesiPoljeIzaGlave (trX, trY);
					poljeMatrice temp;
					temp.x = trX;
					temp.y = trY;
					tail.Insert (0, temp);
					bojeRepova.Insert (0, trenutnaBoja);
					List<poljeMatrice> tempRep = new List<poljeMatrice> ();
					for (int i = 0; i < tail.Count; i++) {
						tempRep.Insert (0, tail.ElementAt (tail.Count - 1 - i));
					}
					sviRepovi.Insert (0, tempRep);
					pojeoJednu = true;
				}
				// Blocked by the body or any other non-food code. The first time, the snake waits
				// one grace tick without moving; a second blocked step in a row ends the game.
				if (sledeceP < 71) {
					if (!naSamrti) {
						naSamrti = true;
						List<poljeMatrice> tempRep = new List<poljeMatrice> ();
						for (int i = 0; i < tail.Count; i++) {
							tempRep.Insert (0, tail.ElementAt (tail.Count - 1 - i));
						}
						sviRepovi.Insert (0, tempRep);
					} else {
						krajIgre = true;
						Poginuo ();
					}

				}
				if (sledeceP == 71) {
					brojPojedenih++;
					// Every fifth ordinary food, while fewer than 300 have been eaten, also places
					// a special food.
					if (brojPojedenih % 5 == 0 && brojPojedenih < 300) {
						PostaviSpecijalnuHranu ();
						PostaviObicnuHranu ();
					} else {
						PostaviObicnuHranu ();
					}
				}
			}
			// During the grace tick the last completed direction is kept, so the player can still
			// turn perpendicular to it and escape.
			if (!naSamrti) {
				prethodniSmerKretanja = smerKretanja;
			}
			pojeoUPrethodnomKoraku = pojeoJednu;
			OsveziSliku ();
			// Stores this step's grid copy and exactly one tail copy at index 0, then trims both
			// lists to the same length, at most 20, so VracanjeZmije can pair entry i from each.
			if (!krajIgre) {
				int[][] tempMat = new int[sirinaMatrice][];
				for (int i = 0; i < sirinaMatrice; i++) {
					tempMat [i] = new int[visinaMatrice];
				}
				for (int i = 0; i < sirinaMatrice; i++) {
					for (int j = 0; j < visinaMatrice; j++) {
						tempMat [i] [j] = matricaPolja[i][j];
					}
				}
				matriceStanja.Insert (0, tempMat);
				if (matriceStanja.Count > 20) {
					matriceStanja.RemoveAt (matriceStanja.Count - 1);
				}
				// The entries before index Count - brojRepovaPre are the ones pushed during this
				// step; removing them leaves only older history.
				sviRepovi.RemoveRange (0, sviRepovi.Count - brojRepovaPre);
				sviRepovi.Insert (0, new List<poljeMatrice> (tail));
				while (sviRepovi.Count > matriceStanja.Count) {
					sviRepovi.RemoveAt (sviRepovi.Count - 1);
				}

				// Delay: 0.3 s for the grace tick, brzinaZmije plus 0.06 s after an input-driven
				// step, otherwise brzinaZmije.
				if (naSamrti) {
					StartCoroutine ("PozoviMove", 0.3f);
				} else {
					if (prethodnoKliknuo) {
						StartCoroutine ("PozoviMove", brzinaZmije+0.06f);
					} else {
						StartCoroutine ("PozoviMove", brzinaZmije);
					}
				}
				prethodnoKliknuo = false;
			}
		}
	}
	/// <summary>
	/// Entry point of the revive flow; starts the rewind.
	/// </summary>
	public void VratiZmiju(){
		StartCoroutine ("VracanjeZmije");
	}
	/// <summary>
	/// Plays the history from newest to oldest, one entry every 0.05 s, so 20 entries rewind in
	/// about a second. The grid becomes the stored array itself, and the tail is rebuilt from the
	/// matching tail snapshot. After the oldest state is shown, ordinary food is added if missing,
	/// and after 0.3 s Ozivi resumes play.
	/// </summary>
	IEnumerator VracanjeZmije(){
		Debug.Log ("vraca zmiju matrice " + matriceStanja.Count + " a repovi " + sviRepovi.Count);
		for (int i = 0; i < matriceStanja.Count; i++) {
			yield return new WaitForSeconds (0.05f);
			matricaPolja = matriceStanja.ElementAt (i);
			tail.RemoveRange (0, tail.Count);
			List<poljeMatrice> tempRep = new List<poljeMatrice> ();
			tempRep = sviRepovi.ElementAt (i);
			for (int j = 0; j < tempRep.Count; j++) {
				tail.Insert (0, tempRep.ElementAt (tempRep.Count - 1 - j));
			}
			OsveziSliku ();
		}
		bool nasaoHranu = false;
		// Looks for ordinary food only (71); a special food in the restored grid doesn't count.
		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				if (matricaPolja[i][j] == 71) {
					nasaoHranu = true;
				}
			}
		}
		if (!nasaoHranu) {
			PostaviObicnuHranu ();
		}
		yield return new WaitForSeconds (0.3f);
		Ozivi ();
	}
	/// <summary>
	/// Scans the grid for a head code and sets the head position and direction from it. Then it
	/// restores tail from the oldest tail snapshot, which matches the grid now shown. Both
	/// histories are emptied, and the first step after revival starts them again with one entry
	/// each. Game-over, grace and eating flags are reset, any special food is removed, and a
	/// countdown starts if none is running.
	/// </summary>
	void Ozivi(){
		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				if (matricaPolja [i][j]>0 && matricaPolja [i][j] < 6) {
					pozicijaGlaveX = i;
					pozicijaGlaveY = j;
					if (matricaPolja [i][j] == 1) {
						smerKretanja = SmerKretanja.Desno;
					} else if (matricaPolja [i][j] == 2) {
						smerKretanja = SmerKretanja.Levo;
					} else if (matricaPolja [i][j] == 3) {
						smerKretanja = SmerKretanja.Gore;
					} else if (matricaPolja [i][j] == 4) {
						smerKretanja = SmerKretanja.Dole;
					}
				} else if (matricaPolja [i][j] > 60 && matricaPolja [i][j] < 66) {
					pozicijaGlaveX = i;
					pozicijaGlaveY = j;
					if (matricaPolja [i][j] == 61) {
						smerKretanja = SmerKretanja.Desno;
					} else if (matricaPolja [i][j] == 62) {
						smerKretanja = SmerKretanja.Levo;
					} else if (matricaPolja [i][j] == 63) {
						smerKretanja = SmerKretanja.Gore;
					} else if (matricaPolja [i][j] == 64) {
						smerKretanja = SmerKretanja.Dole;
					}
				}
			}
		}
		prethodniSmerKretanja = smerKretanja;
		tail.RemoveRange (0, tail.Count);
		List<poljeMatrice> tempRep = new List<poljeMatrice> ();
		// Index Count-1 is the oldest entry, the same one VracanjeZmije showed last.
		tempRep = sviRepovi.ElementAt (matriceStanja.Count-1);
		for (int i = 0; i < tempRep.Count; i++) {
			tail.Insert (0, tempRep.ElementAt (tempRep.Count - 1 - i));
		}
		sviRepovi.RemoveRange (0, sviRepovi.Count);
		matriceStanja.RemoveRange (0, matriceStanja.Count);
		krajIgre = false;
		naSamrti = false;
		pojeoUPrethodnomKoraku = false;
		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				prethodnamatricaPolja[i][j] = -1;
			}
		}
		UgasiSpecijalku ();
		if (mozeOdbrojavanje) {
			StartCoroutine (Odbrojavanje ());
		}
	}
	/// <summary>
	/// Resets the visited flags and searches from the head for connected body cells, adding each
	/// found cell to the front of the existing tail list.
	/// </summary>
	void NadjiRep(){
		nasaoRep = false;
		for (int i = 0; i < sirinaMatrice; i++) {
			for (int j = 0; j < visinaMatrice; j++) {
				obidjeniMatrica [i][j] = false;
			}
		}
		PronadjiJedanDeo (pozicijaGlaveX, pozicijaGlaveY);
	}
	/// <summary>
	/// Returns false when x or y lies on the grid edge on the side named by smer (1 right, 2 left,
	/// 3 up, 4 down), otherwise true. Unlike the movement code, it doesn't wrap.
	/// </summary>
	bool ProveriDaLiPostojiPolje(int x, int y, int smer){
		if (x == 0 && smer == 2) {
			return false;
		}
		if (x == sirinaMatrice - 1 && smer == 1) {
			return false;
		}
		if (y == 0 && smer == 4) {
			return false;
		}
		if (y == visinaMatrice - 1 && smer == 3) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Depth-first walk from (x, y) over the four neighbours. A tail-end neighbour (11-19) is added
	/// to the front of tail and not explored further. A body or corner neighbour (21-59) is added
	/// and explored. Anything else is marked visited. Already visited cells are not expanded again.
	/// The method always returns false.
	/// </summary>
	bool PronadjiJedanDeo(int x, int y){
		if (!obidjeniMatrica [x] [y]) {
			obidjeniMatrica [x] [y] = true;
			if (ProveriDaLiPostojiPolje (x + 1, y, 1)) {
				if (matricaPolja [x + 1] [y] > 10 && matricaPolja [x + 1] [y] < 20) {
					nasaoRep = true;
					poljeMatrice temp;
					temp.x = x + 1;
					temp.y = y;
					tail.Insert (0, temp);
				} else if (matricaPolja [x + 1] [y] > 20 && matricaPolja [x + 1] [y] < 60) {
					poljeMatrice temp;
					temp.x = x + 1;
					temp.y = y;
					tail.Insert (0, temp);
					PronadjiJedanDeo (x + 1, y);
				} else {
					obidjeniMatrica [x + 1] [y] = true;
				}
			}
			if (ProveriDaLiPostojiPolje (x - 1, y, 2)) {
				if (matricaPolja [x - 1] [y] > 10 && matricaPolja [x - 1] [y] < 20) {
					poljeMatrice temp;
					temp.x = x - 1;
					temp.y = y;
					tail.Insert (0, temp);
				} else if (matricaPolja [x - 1] [y] > 20 && matricaPolja [x - 1] [y] < 60) {
					poljeMatrice temp;
					temp.x = x - 1;
					temp.y = y;
					tail.Insert (0, temp);
					PronadjiJedanDeo (x - 1, y);
				} else {
					obidjeniMatrica [x - 1] [y] = true;
				}
			}
			if (ProveriDaLiPostojiPolje (x, y + 1, 3)) {
				if (matricaPolja [x] [y + 1] > 10 && matricaPolja [x] [y + 1] < 20) {
					poljeMatrice temp;
					temp.x = x;
					temp.y = y + 1;
					tail.Insert (0, temp);
				} else if (matricaPolja [x] [y + 1] > 20 && matricaPolja [x] [y + 1] < 60) {
					poljeMatrice temp;
					temp.x = x;
					temp.y = y + 1;
					tail.Insert (0, temp);
					PronadjiJedanDeo (x, y + 1);
				} else {
					obidjeniMatrica [x] [y + 1] = true;
				}
			}
			if (ProveriDaLiPostojiPolje (x, y - 1, 4)) {
				if (matricaPolja [x] [y - 1] > 10 && matricaPolja [x] [y - 1] < 20) {
					poljeMatrice temp;
					temp.x = x;
					temp.y = y - 1;
					tail.Insert (0, temp);
				} else if (matricaPolja [x] [y - 1] > 20 && matricaPolja [x] [y - 1] < 60) {
					poljeMatrice temp;
					temp.x = x;
					temp.y = y - 1;
					tail.Insert (0, temp);
					PronadjiJedanDeo (x, y - 1);
				} else {
					obidjeniMatrica [x] [y - 1] = true;
				}
			}
		}
		return false;
	}
}
