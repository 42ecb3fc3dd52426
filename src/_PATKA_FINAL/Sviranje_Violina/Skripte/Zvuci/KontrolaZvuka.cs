/*
 * Plays, loops, stops and fades sounds in Zvuci by index. Every public method except SamoPustiZvuk
 * does nothing while zvuciImplementirani is false. PustiZvuk usually silences other sounds first,
 * and while KontrolaDijaloga.aktivanDijalog is set it plays only sound 0.
 */
using UnityEngine;
using System.Collections;

public class KontrolaZvuka : MonoBehaviour 
{
	public AudioSource[] Zvuci;
	
	public bool zvuciImplementirani;
	
	public void PustiZvuk(int zvuk)
	{
		if(!zvuciImplementirani){return;}
		Debug.Log("pokusavam Pustam zvuk "+ zvuk);
		
		///ISKLJUCUJEMO PETLJE//
		if(zvuk!=16 && Application.loadedLevel==28)
		{
			ZaustaviSveZvuke();
			
		}
		
		
		// In scene 28, every sound but 16 has already stopped everything above. In other scenes,
		// all sounds except 16, 38, 39 and 40 stop the rest before playing.
		switch (zvuk) {
		case 16:
			break;
		case 38:
			
			break;
		
			
		default:
			if(zvuk!=39 && zvuk!=40){if(Application.loadedLevel!=28){ZaustaviSveZvuke();}}
			break;
		}
		if(zvuk == 32)
		{
			// In scenes 3, 12 and 23, sound 32 plays entry 5 instead and skips the dialog check.
			if(Application.loadedLevel == 3 || Application.loadedLevel == 23 || Application.loadedLevel == 12)
			{
				Zvuci[5].Play();
				return;
			}
		}
		if (!KontrolaDijaloga.aktivanDijalog)
		{
			Zvuci[zvuk].Play();
			
		}else{
			if(zvuk==0)
			{
				Zvuci[zvuk].Play();
			}
		}
		
	}
	
	public void PustiLoop(int zvuk)
	{
		if(!zvuciImplementirani){return;}
		if(!Zvuci[zvuk].isPlaying && !KontrolaDijaloga.aktivanDijalog)
		{
			Zvuci[zvuk].Play();
		}
	}
	
	public void ZaustaviJedanZvuk(int zvuk)
	{
		if(!zvuciImplementirani){return;}
		if(Zvuci[zvuk]!=null)
		{
			Zvuci[zvuk].Stop();
		}
	}
	
	public void ZaustaviSveZvuke()
	{
		if(!zvuciImplementirani){return;}
		for (int i=0;i<Zvuci.Length;i++)
		{
			// Entry 56 is left playing when everything else stops.
			if(i!=56)
			{
				Zvuci[i].Stop();
			}
			
			
		}
	}
	
	public void SamoPustiZvuk(int zvuk)
	{
		
		Zvuci[zvuk].Play();
	}
	
	public void FadeAudio(bool FadeIn, int zvuk)
	{
		if(!zvuciImplementirani){return;}
		float FadeTime = 0.1f;
		float startLevel = 0;
		float targetLevel = 0;
		
		if (FadeIn) 
		{
			startLevel = 0;
			targetLevel = 1;	
		} 
		else 
		{
			startLevel = 1;
			targetLevel = 0;
		}
		
		// A 0.1 s fade gives a step of 10 per second. At 60 fps lerpTime grows about 0.17 per
		// frame, so the fade ends after about six frames, and Lerp clamps the overshoot to the
		// target.
		float myLerpStep = 1/FadeTime;
		StartCoroutine(FadeRutina(startLevel, targetLevel, myLerpStep, zvuk));
	}
	
	private IEnumerator FadeRutina(float startLevel, float targetLevel, float myLerpStep, int zvuk)
	{
		float lerpTime = 0;
		while(lerpTime <= 1)
		{
			lerpTime += myLerpStep * Time.deltaTime;
			Zvuci[zvuk].volume = Mathf.Lerp (startLevel, targetLevel, lerpTime);
			yield return null;
		}
	
		
	}
}
