/*
 * Runs the avatar's listen-and-repeat routine. On enable it asks the microphone script to check
 * for sound, and it starts recording once told sound was heard. Pushtam then plays the recording
 * back while Update moves the mouth from the audio spectrum. Four optional animation controllers
 * are checked in a fixed order, and the first one assigned receives the idle and wait calls and
 * decides which animator parameter is set.
 */
using UnityEngine;
using System.Collections;

public class slusanjeIsmaranje : MonoBehaviour {

	public Animator AvatarAnimator;
	public KontrolaZvuka pustiZvuk;
	public KontrolaAnimacija animacije;
	public KontrolaAnimacijaPranjeZuba animacijePranje;
	public KontrolaAnimacijaTusiranje animacijeTusiranje;
	public TexturePainter animacijeMakeUp;

	public MicControlC MikrofonSkripta;

	/// <summary>
	/// This flag is static, so any script can read whether recording is in progress. It is reset on
	/// every enable and set once recording starts.
	/// </summary>
	public static bool snima = false;

	private bool PocniSnimanje = false;

	//Slushanje 
	private float[] samples = new float[1024];
	private float reff = 0.1f;
	private float[] curValues = new float[8];
	private bool Slushaj;
	private bool Prica;
	[Range(0, 200)]
	private float OtvaranjeUsta = 8.5f;

	private float VremePoceo;
	private float VremeSnimanja;

	//Mix up za otvaranje i zatvaranje usta
	private float pom;
	private float drugipom;

	private float rms;
	private float db;

	private int count;
	private float diff;

	private int pomSmaranje = 0;
	private int brojac;

	private bool pricaoNesto = false;

	/// <summary>
	/// While Prica is set, each frame splits the spectrum into 8 bands of 2, 4, 8 ... 256 samples,
	/// using 510 of the 1024. Each sample is weighted by its index plus 1, and each band sum is
	/// divided by the running total count; for example, the third band's sum is divided by 14.
	/// </summary>
	void Update () 
	{
		if (Prica) 
		{
			count = 0;
			diff = 0;

			AudioListener.GetSpectrumData (samples, 0, FFTWindow.BlackmanHarris);

			for (int i = 0; i < 8; i++) 
			{
				float average = 0;
				int sampleCount = (int)Mathf.Pow (2, i) * 2;

				for (int j = 0; j < sampleCount; j++) 
				{
					average += samples [count] * (count + 1);
					count++;
				}

				average /= count;

				diff = Mathf.Clamp (average * 10 - curValues [i], 0, 4);
				curValues [i] = average * 10;
			}

			// Only the three lowest bands open the mouth. Their sum is scaled, eased 70% toward
			// the new value, and clamped to 0..1.
			pom = 0;

			for (int i = 0; i < 3; i++) 
			{
				pom += curValues [i];
			}
			pom *= OtvaranjeUsta;

			drugipom = Mathf.Lerp (drugipom, pom , 0.7f );
			drugipom = Mathf.Clamp (drugipom, 0, 1f);

			// brojac cycles through 1..31. Frames 11 to 24 force the mouth closed, and the other
			// 17 frames pass on the computed value.
			brojac++;

			if(brojac > 10 && brojac < 25)
			{
				AvatarAnimator.SetFloat ("OtvorenaUsta", 0f );
			}
			else
			{
				AvatarAnimator.SetFloat ("OtvorenaUsta", drugipom );
			}

			if(brojac > 30)
			{
				brojac = 0;
			}
		}
	}

	public void PrekiniSlushanje ()
	{
		gameObject.SetActive( false );
	}

	void Start () 
	{
		
	}
	
	public void Pushtam(float time){

		Debug.Log ("Snimio je " + time + " sekundi");
		StartCoroutine( CekajGovor ( time ));
	}

	/// <summary>
	/// Stops other sounds, then keeps Prica true for the recording's length so Update animates the
	/// mouth. Afterwards it closes the mouth, returns the controller to idle and deactivates the
	/// object.
	/// </summary>
	IEnumerator CekajGovor (float time)
	{
		pustiZvuk.ZaustaviSveZvuke ();
		Prica = true;



		if (animacije != null) 
		{
			AvatarAnimator.SetInteger("BrojAnimacije", 66);
		}
		else if(animacijePranje != null)
		{
			AvatarAnimator.SetInteger("IntSwitch", 10);
		}
		else if(animacijeTusiranje != null)
		{
			AvatarAnimator.SetInteger("BrojAnimacije", 66);
		}
		else if(animacijeMakeUp != null)
		{
			AvatarAnimator.SetInteger("brojkaDeoGlave", 66);
		}

		yield return new WaitForSeconds (time);
		
		Prica = false;

		Debug.Log ("zavrshava");

		AvatarAnimator.SetFloat ("OtvorenaUsta", 0);

		if (animacije!= null) 
		{
			animacije.PustiIdle ("izslushanje");
		}
		else if(animacijePranje != null)
		{
			animacijePranje.PustiIdle ();
		}
		else if(animacijeTusiranje != null)
		{
			animacijeTusiranje.PustiIdle ( "izslushanje" );
		}
		else if(animacijeMakeUp != null)
		{
			animacijeMakeUp.PustiIdle ("izslushanje");
		}

		pricaoNesto = true;

		gameObject.SetActive( false );
	}

	public void ProverioSlushanje(bool cuo)
	{
		if(cuo)
		{
            // In level 19, while the brush is held, nothing is recorded and the object simply
            // turns off.
            if(Application.loadedLevel == 19 && KontrolaPranjaZuba.drziCetkicu)
            {
                gameObject.SetActive(false);
                return;
            }

			if (animacije != null) 
			{
				animacije.ZaustaviCekanje (1);
			}
			else if(animacijePranje != null)
			{
				animacijePranje.ZaustaviCekanje ();
			}
			else if(animacijeTusiranje != null)
			{
				animacijeTusiranje.ZaustaviCekanje (1);
			}
			else if(animacijeMakeUp != null)
			{
				animacijeMakeUp.ZaustaviCekanje (1);
			}
			
			MikrofonSkripta.Snimaj ();
			snima = true;

			if (animacije != null) 
			{
				AvatarAnimator.SetInteger("BrojAnimacije", 67);
			}
			else if(animacijePranje != null)
			{
				AvatarAnimator.SetInteger("IntSwitch", 9);
			}
			else if(animacijeTusiranje != null)
			{
				AvatarAnimator.SetInteger("BrojAnimacije", 67);
			}
			else if(animacijeMakeUp != null)
			{
				AvatarAnimator.SetInteger("brojkaDeoGlave", 67);
			}
		}
		else
		{
			gameObject.SetActive( false );
		}
	}

	void OnEnable ()
	{
		// Levels 17 and 27 never run this routine; the object turns itself off at once.
		if(Application.loadedLevel == 17 || Application.loadedLevel == 27)
		{
			gameObject.SetActive (false);
			return;
		}

		pricaoNesto = false;
		snima = false;

		MikrofonSkripta.ProveriSlushanje ();
	}

	void OnDisable ()
	{
		StopCoroutine ("CekajGovor");
		if(pricaoNesto)
		{
			gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// Unity calls this on both pause and resume, so either event turns the object off.
	/// </summary>
	void OnApplicationPause (bool pauseStatus) 
	{
		gameObject.SetActive (false);
	}

}
