/*
 * Drives the toothbrushing character's Animator. Each reaction method hides the listening object,
 * cancels the pending idle-variation coroutine and sets the integer parameter "IntSwitch" to its
 * own value: 0 for idle, 1 for brushing, and 2 to 8 for reactions. Some reactions also schedule a
 * sound through KontrolaZvuka after a short delay. PustiIdle starts a self-restarting coroutine
 * that plays the dirty-teeth reaction or the wink every 5 seconds, depending on
 * KontrolaPranjaZuba.DaLiJeZavrsioPranjeZuba. The two mouth-offset setters are fed every frame
 * while the brush is held, and they also cancel that idle cycle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KontrolaAnimacijaPranjeZuba : MonoBehaviour
{
    public Animator animatorPasPranjeZuba;
    public KontrolaZvuka zvuci;
	public KontrolaPranjaZuba kontrolaPranjaZuba;
	private int brojacZaOdabirRandomExtendedAnimacije = 0;
	
	public GameObject slushanjeObjekat;
	public GameObject ShareEkran;

	/// <summary>
	/// Waits the given seconds, then plays the numbered sound. It is started through the
	/// IEnumerator overload, so the StopCoroutine("PustiExtendedAnim") calls by name never cancel
	/// it.
	/// </summary>
	private IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time)
    {
        yield return new WaitForSeconds(time);
        zvuci.PustiZvuk(zvuk);
    }

    private void Start()
    {
    }
	
    private void Update()
    {
		
    }

	public void PokrenutAnimSlusanje()
	{
		StopCoroutine("PustiExtendedAnim");
	}

    public void PustiIdle()
    {
		UgasiSlusanje("fff");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 0);
        PustiRandomExtendedAnimaciju();
    }

	/// <summary>
	/// Shows the listening object only while ShareEkran is not active in the hierarchy, so it never
	/// appears over the share screen.
	/// </summary>
	public void UkljuciSlusanje(string nesto)
	{
		if (ShareEkran.activeInHierarchy == false)
		{
			slushanjeObjekat.SetActive(true);
		}
	}
	
	public void ZaustaviCekanje()
	{
		StopCoroutine("PustiExtendedAnim");
	}

	public void UgasiSlusanje(string nesto)
	{
		slushanjeObjekat.SetActive(false);
	}

    public void PoceoPranjeZuba()
    {
		Debug.Log("PoceoPranjeZuba");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 1);
        slushanjeObjekat.SetActive(false);
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        slushanjeObjekat.SetActive(false);
    }

    public void OpraoZube()
    {
		UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 2);
        StartCoroutine(PustiZvukSaKasnjenjem(4, 0.2001f));
    }

    public void BrknuoUDesnoOko()
    {
		UgasiSlusanje("fff");
        StartCoroutine(PustiZvukSaKasnjenjem(6, 0.0001f));
        Debug.Log("BrknuoUDesnoOko");
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 3);
    }

    public void BrknuoULevoOko()
    {
		UgasiSlusanje("fff");
        StartCoroutine(PustiZvukSaKasnjenjem(6, 0.0001f));
        Debug.Log("BrknuoULevoOko");
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 4);
    }

    public void UdaracUGlavu()
    {
		UgasiSlusanje("fff");
        StartCoroutine(PustiZvukSaKasnjenjem(10, 0.0001f));
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 5);
    }

    public void PipanjeUsta()
    {
		UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 6);
        StartCoroutine(PustiZvukSaKasnjenjem(7, 0.3f));
    }

    public void PokazeDaSuMuPrljaviZubi()
    {
		UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 7);
        StartCoroutine(PustiZvukSaKasnjenjem(8, 0.0001f));
    }

    public void PodesiPomeranjeUstaVodoravno(float pomeraj)
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetFloat("PomeranjeUstaVodoravno", pomeraj);
    }

    public void PodesiPomeranjeUstaUspravno(float pomeraj)
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetFloat("PomeranjeUstaUspravno", pomeraj);
    }

    public void Namigne()
    {
		UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 8);
        StartCoroutine(PustiZvukSaKasnjenjem(9, 0.2001f));
    }

    /// <summary>
    /// Stopping before starting keeps at most one PustiExtendedAnim running, because StopCoroutine
    /// with a name only reaches coroutines started with that same name.
    /// </summary>
    public void PustiRandomExtendedAnimaciju()
    {
        StopCoroutine("PustiExtendedAnim");
        StartCoroutine("PustiExtendedAnim");
    }

  	/// <summary>
  	/// Waits 5 seconds and picks the reaction from the brushing state: dirty teeth while
  	/// unfinished, a wink once finished. It then calls PustiRandomExtendedAnimaciju to schedule the
  	/// next round, so these variations repeat every 5 seconds until a reaction method stops the
  	/// coroutine by name.
  	/// </summary>
  	public IEnumerator PustiExtendedAnim()
	{
		yield return new WaitForSeconds(5);

		if (!kontrolaPranjaZuba.DaLiJeZavrsioPranjeZuba()) 
		{
			PokazeDaSuMuPrljaviZubi();
		}	

		else
		{
			Namigne();
		}
		
		brojacZaOdabirRandomExtendedAnimacije++;
		
		PustiRandomExtendedAnimaciju();
	}

}
