/*
 * Runs the toothbrushing minigame. A press that the HudCamera raycast finds on the object named
 * "Cetkica" picks up the brush, which then follows the pointer and casts a ray forward from its
 * tip. While that ray hits a collider named with "UstaKol", every fifth frame spawns foam and
 * raises one of blend shapes 2 to 7 on the teeth renderer, where 0 is dirty and 100 is clean. On
 * release the brush returns to its start. If all six weights are at least 70, the result is saved
 * and rewarded; otherwise the dirty-teeth reaction plays again.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZuba : MonoBehaviour
{
	/// <summary>
	/// These are the blend shape indices for each mouth region on
	/// prljavstinaZubiSkinnedMeshRenderer. They cover the same range 2 to 7 that every loop in this
	/// class walks.
	/// </summary>
	private const int pogodjeniDoleLevo = 7;
	private const int pogodjeniDoleSredina = 6;
	private const int pogodjeniDoleDesno = 5;
	private const int pogodjeniGoreLevo = 4;
	private const int pogodjeniGoreSredina = 3;
	private const int pogodjeniGoreDesno = 2;
    public Transform oko1;
    public Transform oko2;
    public Transform pravoOko1;
    public Transform pravoOko2;
	//kod ove skineMeshRender-e promena prljavosti svakog zubica se vrsi menjanjem faktora svakog posebnog blendShape-a
	public SkinnedMeshRenderer prljavstinaZubiSkinnedMeshRenderer;
    public KontrolaEnergija energije;
    public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;
	public GameObject penaPasta;
    public KontrolaAnimacijaPranjeZuba animacijePranjeZuba;
    private string rez2dKamera = "";
    private bool UzeoCetkicu = false;
    public Transform CetkicaCelaTransform;
	public Transform drzacPene;
    public Transform pozicijaUsta;
	public Transform vrhCetkice;
	/// <summary>
	/// Holds the brush's local rotation, captured in OnEnable and restored on release and on
	/// disable.
	/// </summary>
	private Quaternion pocetRot;

    private float scaleSredine = 0;
    private float pomVrednost = 0;
    /// <summary>
    /// brojac counts frames with the tip over the mouth, and foam spawns on every 5th. brojac1
    /// counts spawned foam, and every 2nd piece gets its collider.
    /// </summary>
    private int brojac = 0, brojac1 = 0;
	RaycastHit hit;
	/// <summary>
	/// This is the speed threshold for the brushing loop sound. brzinaKretanja is compared with it
	/// each frame, and prekoGranice remembers which side of it the last frame was on.
	/// </summary>
	private float granica = 0.5f;
	public static bool drziCetkicu;
	private float brzinaKretanja = 0;
	private bool prekoGranice = false;

	private Komunikacija kom;

	public GameObject efekatKadOpereZube;

	/// <summary>
	/// True when the session started with dirty teeth. Only then do the coins, points and
	/// achievement apply.
	/// </summary>
	private bool prljaviSuMuZubi = false;

	/// <summary>
	/// While brushing, shows the eyes that track the brush (oko1, oko2) in place of the resting
	/// eyes. ZavrsioPranjeNovi swaps them back.
	/// </summary>
	void PoceoPranjeNovi()
	{
		oko1.gameObject.SetActive(true);
		oko2.gameObject.SetActive(true);

		pravoOko1.gameObject.SetActive(false);
		pravoOko2.gameObject.SetActive(false);
	}

	void ZavrsioPranjeNovi()
	{
		oko1.gameObject.SetActive(false);
		oko2.gameObject.SetActive(false);
		
		pravoOko1.gameObject.SetActive(true);
		pravoOko2.gameObject.SetActive(true);
	}

	void PodesiPrljavostZubaNaPocetku()
	{
		Debug.Log("trenutna vrednost cistoce zuba je " + PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25));

		prljaviSuMuZubi = false;
		//ukoliko je trenutnaVrednostCistoceZuba manja od 10 onda se smatra da su zubi bili prljavi i prebacuju se u blendShape = 0.
		//ukoliko je trenutnaVrednostCistoceZuba veca or jednaka od 10 smatra se da su zubi bili cisti i prebacuju se u blendShape = 100.
		int vrednost = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25);
		// A missing key reads as 25, so a first session counts as clean teeth.
		if (vrednost < 10)
		{
			prljaviSuMuZubi = true;
		}
		
		//ukoliko je vrednost manja od 10 onda se postavljaju svi zubi na prljave
		if (prljaviSuMuZubi)
		{
			for (int i = 2; i < 8; i++)
			{
				prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(i, 0);
			}
		}
		//a ukoliko nije onda se postavljaju svi zubi na ciste
		else
		{
			for (int i = 2; i < 8; i++)
			{
				prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(i, 100);
			}
		}
	}

    void Start()
    {
      	
    }

	public GameObject Hand;
	private bool activateHand = false;

	/// <summary>
	/// The hand is shown only while brushing is unfinished. Once all teeth are clean the schedule
	/// keeps running, but the hand stays hidden.
	/// </summary>
	void ActivateHand()
	{
		if (!DaLiJeZavrsioPranjeZuba())
		{
			Hand.SetActive(true);
		}
	}

	void DeactivateHand()
	{
		Hand.SetActive(false);
	}

	float timeStep = 5;
	/// <summary>
	/// Shows the hand for the first time after 5 seconds, then loops: visible for 7 seconds, hidden
	/// for 11, then visible again. It is started by name, so the StopCoroutine by name in
	/// DeactivateHandAndStopSchedule can end it.
	/// </summary>
	private IEnumerator ScheduleHandActivation()
	{
		timeStep = 5;
		yield return new WaitForSeconds(timeStep);
		timeStep = 11;
		ActivateHand();
		while (true)
		{
			yield return new WaitForSeconds(7);
			DeactivateHand();
			yield return new WaitForSeconds(timeStep);
			ActivateHand();
		}
	}

	private void DeactivateHandAndStopSchedule()
	{
		DeactivateHand();
		StopCoroutine("ScheduleHandActivation");
	}

	/// <summary>
	/// Runs each time the scene opens. It hides the hand and restarts its schedule, hides the
	/// success effect, allows a new coin reward, and applies the saved cleanliness.
	/// </summary>
	void OnEnable() 
	{
		DeactivateHand();
		StartCoroutine("ScheduleHandActivation");
		efekatKadOpereZube.SetActive(false);
		
		dodajNovcicPoslePranja = false;

		InvokeRepeating("ZvukKadNijeOpraoZube", 4.2f, 6.3f);
		pocetRot = CetkicaCelaTransform.localRotation;
		if (GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		if (kom != null)
		{
			kom.LogujFlurryDogadjaj("usla_u_pranje_zuba");
		}
		
		// Must run before the DaLiJeZavrsioPranjeZuba check below, because that check reads the
		// weights this call sets.
		PodesiPrljavostZubaNaPocetku();


		if (DaLiJeZavrsioPranjeZuba())
		{
			animacijePranjeZuba.PustiIdle();
		}
		else
		{
			animacijePranjeZuba.PokazeDaSuMuPrljaviZubi();
		}
	}

	/// <summary>
	/// Clears the foam and the held state and puts the brush back, so reopening starts with the
	/// brush at rest.
	/// </summary>
	void OnDisable()
    {
		CancelInvoke("ZvukKadNijeOpraoZube");
        UnistiPenu();
        UzeoCetkicu = false;
		KontrolaPranjaZuba.drziCetkicu = false;
        CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
		CetkicaCelaTransform.rotation = pocetRot;
	}

	public GameObject novcic;
	public GameObject zvezdiceEfekat;

	private bool dodajNovcicPoslePranja = false;

	void Update()
    {
        if (UzeoCetkicu)
        {
			Debug.DrawLine(oko1.transform.position, vrhCetkice.position + new Vector3(0, -8, 0));
			Debug.DrawLine(oko2.transform.position, vrhCetkice.position + new Vector3(0, -8, 0));
			// The eyes aim 8 units below the brush tip.
			oko1.LookAt(vrhCetkice.position + new Vector3(0, -8, 0));
			oko2.LookAt(vrhCetkice.position + new Vector3(0, -8, 0));

			//brzinaKretanja
			Vector3 pocetnaPozicija = CetkicaCelaTransform.position;

            // Converts the pointer to world space at depth 17 from HudCamera, then pins z at -8 so
            // the brush stays in one plane in front of the mouth.
            Vector3 pozicijaCetkicaPovracanjeWo = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 17));
            float pozicijaCetkicaX = pozicijaCetkicaPovracanjeWo.x;
            float pozicijaCetkicaY = pozicijaCetkicaPovracanjeWo.y;
			CetkicaCelaTransform.position = new Vector3(pozicijaCetkicaX, pozicijaCetkicaY, -8f);

			// Per-second speed scaled by 0.05. Moving 0.4 units in a 0.02 s frame gives
			// 0.05*0.4/0.02 = 1.0, above granica (0.5); moving 0.1 units gives 0.25.
			brzinaKretanja = 0.05f * Vector3.Distance(CetkicaCelaTransform.position, pocetnaPozicija) / Time.deltaTime;

			// The loop sound starts once when the speed rises above granica. It can start again
			// only after the speed has dropped below granica.
			if (prekoGranice == false)
			{
				if (brzinaKretanja > granica)
				{
					prekoGranice = true;
					kojiZvuk.PustiLoop(2);
				}
			}
			else
			{
				if(brzinaKretanja < granica)
				{
					prekoGranice = false;
				}
			}
            
            //Rotacija Njuske
			Quaternion rotacijaBlago;
            // Outside world x 99 to 102.4, the brush eases to a default tilt. Inside that range,
            // the local height band and whether x is below 101 choose one of four tilts. Lerp with
            // deltaTime*10 turns the brush part of the way each frame, and rotacijaBlago is also
            // used as the rotation of foam spawned below.
            if (CetkicaCelaTransform.position.x <= 99 || CetkicaCelaTransform.position.x > 102.4f)
            {
				rotacijaBlago = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
                CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, rotacijaBlago, Time.deltaTime * 10);
            }

            else if(CetkicaCelaTransform.localPosition.y > 0.083f && CetkicaCelaTransform.localPosition.y < 0.115f)
            {
                if(CetkicaCelaTransform.position.x < 101)
                {
					rotacijaBlago = new Quaternion(-0.6f, -0.7f, 0.4f, 0.1f);
                    CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, rotacijaBlago, Time.deltaTime * 10);
                }

                else
                {
					rotacijaBlago = new Quaternion(-0.7f, -0.7f, 0f, -0.2f);
                    CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, rotacijaBlago, Time.deltaTime * 10);
                }
            }

            else if(CetkicaCelaTransform.localPosition.y > 0.055f && CetkicaCelaTransform.localPosition.y <= 0.083f)
            {
                if (CetkicaCelaTransform.position.x < 101)
                {
					rotacijaBlago = new Quaternion(-0.4f, -0.8f, 0.4f, 0f);
                    CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, rotacijaBlago, Time.deltaTime * 10);
                }

                else
                {
					rotacijaBlago = new Quaternion(-0.7f, -0.5f, 0.3f, -0.4f);
                    CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, rotacijaBlago, Time.deltaTime * 10);
                }
            }

            else
            {
				rotacijaBlago = new Quaternion(-0.6f, -0.7f, 0.2f, -0.2f);
				CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation, rotacijaBlago, Time.deltaTime * 10);
            }
           
			//Rotacija Njuske

            if (Physics.Raycast(vrhCetkice.position, Vector3.forward, out hit) && hit.collider.name.Contains("UstaKol"))
            {
                brojac++;
                // At 60 fps, foam appears about 12 times per second of contact, and each spawn
                // cleans the hit region once.
                if (brojac % 5 == 0)
                {                  
                    brojac1++;
					GameObject p = Instantiate(penaPasta, new Vector3(vrhCetkice.position.x, vrhCetkice.position.y, vrhCetkice.position.z), rotacijaBlago) as GameObject;
					p.transform.parent = drzacPene;
                    if (brojac1 % 2 == 0)
                    {
                        p.GetComponent<CapsuleCollider>().enabled = true;
                    }

					if (hit.collider.gameObject.name == "UstaKolDoleDesno")
					{
						// Each region shifts the foam by its own offset and sets its depth
						// relative to drzacPene so it sits on those teeth. Because the foam is
						// parented to drzacPene, UnistiPenu can remove all of it at once.
						p.transform.position = new Vector3(p.transform.position.x - 0.3f, p.transform.position.y + 0.15f, drzacPene.transform.position.z + 1.7f);
						PogodjeniZubi(pogodjeniDoleDesno);
					}
					else if (hit.collider.gameObject.name == "UstaKolDoleLevo")
					{
						p.transform.position = new Vector3(p.transform.position.x, p.transform.position.y + 0.1f, drzacPene.transform.position.z + 1.7f);
						PogodjeniZubi(pogodjeniDoleLevo);
					}
					else if (hit.collider.gameObject.name == "UstaKolDoleSredina")
					{
						p.transform.position = new Vector3(p.transform.position.x, p.transform.position.y + 0.07f, drzacPene.transform.position.z + 1.1f);
						PogodjeniZubi(pogodjeniDoleSredina);	
					}
					else if (hit.collider.gameObject.name == "UstaKolGoreLevo")
					{
						p.transform.position = new Vector3(p.transform.position.x, p.transform.position.y, drzacPene.transform.position.z + 1.4f);
						PogodjeniZubi(pogodjeniGoreLevo);
					}
					else if (hit.collider.gameObject.name == "UstaKolGoreDesno")
					{
						p.transform.position = new Vector3(p.transform.position.x, p.transform.position.y, drzacPene.transform.position.z + 1.2f);
						PogodjeniZubi(pogodjeniGoreDesno);
					}
					else if (hit.collider.gameObject.name == "UstaKolGoreSredina")
					{
						p.transform.position = new Vector3(p.transform.position.x, p.transform.position.y, drzacPene.transform.position.z + 0.7f);
						PogodjeniZubi(pogodjeniGoreSredina);
					}

                    // Gives each foam piece a uniform random scale between 0.1 and 0.2.
                    float s = Random.Range(0.1f, 0.2f);
                    p.transform.localScale = new Vector3(s, s, s);
                }
            }

            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector2 pozCetk = new Vector2(vrhCetkice.position.x, vrhCetkice.position.y);

			// The tip's offset from the mouth drives the mouth parameters. For example, a tip 0.3
			// right of and 0.6 above the mouth gives 0.2 horizontal and 0.2 vertical.
			float razlikaUVel = pozCetk.x - pozUsta.x;
			float razlikaUVis = pozCetk.y - pozUsta.y;

			animacijePranjeZuba.PodesiPomeranjeUstaVodoravno(razlikaUVel / 1.5f);
			animacijePranjeZuba.PodesiPomeranjeUstaUspravno(razlikaUVis / 3);
        }

        // Any press stops the hint hand and hides the success effect, even when it misses the
        // brush.
        if (Input.GetMouseButtonDown(0))
        {
			DeactivateHandAndStopSchedule();
			efekatKadOpereZube.SetActive(false);
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == "Cetkica")
            {
				animacijePranjeZuba.PoceoPranjeZuba();
                // Stops a pending return to idle from an earlier success, so it cannot replace the
                // brushing animation.
                StopCoroutine("PustiIdlePranjeZuba");
                CancelInvoke("ZvukKadNijeOpraoZube");
				UzeoCetkicu = true;
				KontrolaPranjaZuba.drziCetkicu = true;
				PoceoPranjeNovi();
                kojiZvuk.PustiZvuk(3);
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
			// Every release restarts the hint-hand schedule, whether or not the brush was held.
			StartCoroutine("ScheduleHandActivation");
			string rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (UzeoCetkicu)
            {
                UnistiPenu();
				ZavrsioPranjeNovi();
				UzeoCetkicu = false;
				KontrolaPranjaZuba.drziCetkicu = false;
                CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
				CetkicaCelaTransform.localRotation = pocetRot;

            	// On success, saves 25 as the cleanliness value so the next session starts clean.
            	// The 25 points and the achievement are added only when the teeth started dirty.
            	if (DaLiJeZavrsioPranjeZuba())
				{
					animacijePranjeZuba.OpraoZube();
					efekatKadOpereZube.SetActive(true);
					PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 25);
					if (prljaviSuMuZubi)
					{
						prljaviSuMuZubi = false;
						int vrednost = PlayerPrefs.GetInt("TrenutniPoeni");
						PlayerPrefs.SetInt("TrenutniPoeni", vrednost + 25);
						if (GameObject.Find("brojacAchivement") != null)
						{
							GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OpraoZube();
						}
					}
					StartCoroutine("PustiIdlePranjeZuba");
					kojiZvuk.PustiZvuk(3);
					if (kom!=null)
					{
						kom.LogujFlurryDogadjaj("uspesno_oprala_zube");
					}

					if (GameObject.Find("Komunikacija") != null)
					{
						// DontRequireReceiver lets the Komunikacija object ignore the message when
						// it has no SkiniKarmin method.
						GameObject.Find("Komunikacija").SendMessage("SkiniKarmin", SendMessageOptions.DontRequireReceiver);
					}
				}
				else
				{
				    // On failure, repeats the dirty-teeth reaction and restarts the repeating
				    // invoke from a fresh 4.2 second delay.
				    animacijePranjeZuba.PokazeDaSuMuPrljaviZubi();
					efekatKadOpereZube.SetActive(false);
					Debug.Log("NIJe");
					CancelInvoke("ZvukKadNijeOpraoZube");
					InvokeRepeating("ZvukKadNijeOpraoZube", 4.2f, 6.3f);
				}
            }

		}
    }

	void ZvukKadNijeOpraoZube()
	{
	}

	/// <summary>
	/// Lets the success animation play for 2.04 seconds before returning to idle.
	/// </summary>
	private IEnumerator PustiIdlePranjeZuba()
	{
		yield return new WaitForSeconds(2.04f);
        animacijePranjeZuba.PustiIdle();

		CancelInvoke("ZvukKadNijeOpraoZube");
		InvokeRepeating("ZvukKadNijeOpraoZube", 4.2f, 6.3f);
	}

	/// <summary>
	/// True only when every weight from index 2 to 7 is at least 70; one region at 69 keeps the
	/// result false. Starting fully dirty, a side region needs five direct hits (5 × 15 = 75)
	/// unless middle hits have helped it.
	/// </summary>
	public bool DaLiJeZavrsioPranjeZuba()
	{
		bool uspelaJeZavrsiti = true;
		for (int i = 2; i < 8; i++)
		{
			if (prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(i) < 70)
			{
				uspelaJeZavrsiti = false;
			}
		}
		return uspelaJeZavrsiti;
	}

    /// <summary>
    /// Destroy takes effect at the end of the frame, so childCount stays the same during this loop
    /// and every foam child is visited.
    /// </summary>
    private void UnistiPenu()
    {
		if (drzacPene.childCount>0)
		{

			for (int i = 0; i < drzacPene.childCount; i++)
			{
				Destroy(drzacPene.GetChild(i).gameObject);
			}
		}
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
		// Ignores hits farther than 30 units. An empty result means nothing was hit or
		// Komunikacija.Chartboost is set.
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
        {
            return hit.transform.name;
        }
        return "";
    }

	/// <summary>
	/// Adds 15 to the hit region's weight and jumps to 100 once the sum passes 80: 60 becomes 75,
	/// while 70 becomes 85 and then 100. A hit on a middle region also adds 8 to the two regions
	/// beside it on the same jaw (2 and 4, or 5 and 7), capped the same way.
	/// </summary>
	private void PogodjeniZubi(int pozicijaKojaJePogodjena)
	{
		//donjaVilica = 6, donjaVilcaDesna2 = 5, donjaVilcaLeva2 = 7, gornjaVilica = 3, gornjaVilcaDesna2 = 2, gornjaVilcaLeva2 = 4
		//gornjaVilicaDesna2 = 2, gornjaVilica = 3, gornjaVilcaLeva2 = 4, donjaVilcaDesna2 = 5, donjaVilica = 6, donjaVilcaLeva2 = 7

		int pozicijaZuba = 2;
		pozicijaZuba = pozicijaKojaJePogodjena;
		
		float vrednostZuba = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(pozicijaZuba);
		vrednostZuba += 15;

		if (vrednostZuba > 80)
		{
			vrednostZuba = 100;
		}

		prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(pozicijaZuba, vrednostZuba);

		if (pozicijaZuba == pogodjeniGoreSredina)
		{
			vrednostZuba = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(2);
			vrednostZuba += 8;
			
			if (vrednostZuba > 80)
			{
				vrednostZuba = 100;
			}
			
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(2, vrednostZuba);

			vrednostZuba = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(4);
			vrednostZuba += 8;
			
			if (vrednostZuba > 80)
			{
				vrednostZuba = 100;
			}
			
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(4, vrednostZuba);
		}

		if (pozicijaZuba == pogodjeniDoleSredina)
		{
			vrednostZuba = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(5);
			vrednostZuba += 8;
			
			if (vrednostZuba > 80)
			{
				vrednostZuba = 100;
			}
			
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(5, vrednostZuba);

			vrednostZuba = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(7);
			vrednostZuba += 8;
			
			if (vrednostZuba > 80)
			{
				vrednostZuba = 100;
			}
			
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(7, vrednostZuba);
		}

		// The coin reward fires at most once per enable, since dodajNovcicPoslePranja is reset
		// only in OnEnable. prljaviSuMuZubi stays true here, so the release path still adds the
		// points.
		if (DaLiJeZavrsioPranjeZuba() && prljaviSuMuZubi && !dodajNovcicPoslePranja)
		{
			dodajNovcicPoslePranja = true;
			DodajNovcice();
			OcistiSveZube();
		}
	}

	/// <summary>
	/// Marks all six regions fully clean after the reward.
	/// </summary>
	private void OcistiSveZube()
	{
		for (int i = 2; i < 8; i++)
		{
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(i, 100);
		}
	}

	/// <summary>
	/// Converts degrees to radians; for example, 180 gives π.
	/// </summary>
	private float DegreesToRadians(float degrees)
	{
		float radians = (Mathf.PI / 180) * degrees;
		return (radians);
	}
	
	private void DodajNovcice()
	{
		StartCoroutine("DajNovcic", 0.2f);
	}
	
	/// <summary>
	/// Shows five coin pops, time seconds apart; with 0.2 from DodajNovcice that is about 1 second
	/// in total. Each pop plays sound 1, spawns a star effect at the coin's first child, and moves
	/// that child to (100, 0, 0) while the coin object is switched off and on. Only after the fifth
	/// pop are 5 coins added to both the saved brojKoina and CoinsKontroler.brojKoina.
	/// </summary>
	private IEnumerator DajNovcic(float time)
	{
		novcic.SetActive(true);
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		
		GameObject zvez = Instantiate(zvezdiceEfekat);
		zvez.transform.position = novcic.transform.GetChild(0).position;
		
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
		novcic.SetActive(true);
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		
		
		GameObject zvez2 = Instantiate(zvezdiceEfekat);
		zvez2.transform.position = novcic.transform.GetChild(0).position;
		
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
		
		novcic.SetActive(true);
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		
		
		GameObject zvez3 = Instantiate(zvezdiceEfekat);
		zvez3.transform.position = novcic.transform.GetChild(0).position;
		
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
		novcic.SetActive(true);
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		
		
		GameObject zvez4 = Instantiate(zvezdiceEfekat);
		zvez4.transform.position = novcic.transform.GetChild(0).position;
		
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
		novcic.SetActive(true);
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		
		
		GameObject zvez5 = Instantiate(zvezdiceEfekat);
		zvez5.transform.position = novcic.transform.GetChild(0).position;
		
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
		
		int pom = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina", pom + 5);
		CoinsKontroler.brojKoina += 5;
	}
}
