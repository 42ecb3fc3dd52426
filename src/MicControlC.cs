using UnityEngine;
using System.Collections;

public class MicControlC : MonoBehaviour {

	// mikrofon za pandu koja ponavlja: slusa da li igrac prica, snima ga i pusta snimak tanjim glasom
	public slusanjeIsmaranje slusanje;
	public AudioSource izvorZvuka;

	public float pragGlasnoce = 0.01f;
	public float vremeCekanja = 5f;
	public float vremeSnimanja = 3f;
	public float visinaGlasa = 1.5f;
	public int frekvencija = 44100;

	private float[] uzorci = new float[256];

	public void ProveriSlushanje(){
		// Only one listening run may be active at a time; a leftover run would end the microphone
		// and report a second answer.
		StopCoroutine("CekajGlas");
		if(Microphone.devices.Length == 0){
			StartCoroutine("NistaNeCuje");
			return;
		}
		// A looping one-second buffer from the default device, played back looped so the
		// AudioListener (and so Glasnoca) hears the microphone. Pitch goes back to 1 because
		// Snimaj left it raised.
		izvorZvuka.clip = Microphone.Start(null, true, 1, frekvencija);
		izvorZvuka.loop = true;
		izvorZvuka.pitch = 1f;
		izvorZvuka.Play();
		StartCoroutine("CekajGlas");
	}

	IEnumerator CekajGlas(){
		float pocetak = Time.time;
		while(Time.time - pocetak < vremeCekanja){
			// The level is taken from everything the AudioListener outputs, not from the clip
			// alone.
			if(Glasnoca() > pragGlasnoce){
				izvorZvuka.Stop();
				Microphone.End(null);
				slusanje.ProverioSlushanje(true);
				yield break;
			}
			yield return null;
		}
		izvorZvuka.Stop();
		Microphone.End(null);
		slusanje.ProverioSlushanje(false);
	}

	// bez mikrofona nista se ne cuje; odgovor stize posle jednog frejma, kao i kad mikrofon slusa
	// (slusanjeIsmaranje ne moze da se ugasi iz svog OnEnable)
	IEnumerator NistaNeCuje(){
		yield return null;
		slusanje.ProverioSlushanje(false);
	}

	public void Snimaj(){
		// A non-looping clip of whole seconds: vremeSnimanja 3 gives 3 s, 2.5 also gives 3 s.
		izvorZvuka.clip = Microphone.Start(null, false, Mathf.CeilToInt(vremeSnimanja), frekvencija);
		StartCoroutine("SnimajGlas");
	}

	IEnumerator SnimajGlas(){
		yield return new WaitForSeconds(vremeSnimanja);
		Microphone.End(null);
		izvorZvuka.loop = false;
		izvorZvuka.pitch = visinaGlasa;
		izvorZvuka.Play();
		// At the raised pitch playback is shorter: 3 s at 1.5 lasts 3 / 1.5 = 2 s.
		slusanje.Pushtam(vremeSnimanja / visinaGlasa);
	}

	float Glasnoca(){
		// Unity wants a power-of-two length from 64 to 8192 here; 256 bins are summed.
		AudioListener.GetSpectrumData(uzorci, 0, FFTWindow.BlackmanHarris);
		float zbir = 0f;
		for(int i = 0; i < uzorci.Length; i++){
			zbir += uzorci[i];
		}
		return zbir;
	}
}
