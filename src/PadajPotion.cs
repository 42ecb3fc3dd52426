/*
 * Moves the object along a random quadratic Bézier arc from where it starts to a landing point
 * near x 100, y just above -4, then snaps it there.
 */
using UnityEngine;

public class PadajPotion : MonoBehaviour {
	float BezierTime = 0;
	float ControllX;
	float ControllY;
	float CurveX;
	float CurveY;
	float StartX;  
	float StartY;  
	float EndX;
	float EndY;
	Vector3 Pocetna ;
	
	
	float zPozicija;
	float zoffset;
	bool skace = false ;
	
	Transform tTrans;
	Vector3 krajnja_pozicija ;

	float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1;
	// Use this for initialization
	void Start () {

		tTrans = transform;
		Pocetna = transform.position;
		// Landing x varies by ±1 and y lies 0.06 to 0.15 above -4, so repeated drops don't land on
		// exactly the same spot.
		krajnja_pozicija = new Vector3(100 + Random.Range(-1.0f,1.0f),-4.0f + Random.Range(0.06f,0.15f),0);
		Debug.Log("pocinje da skace na " + krajnja_pozicija);
		Setuj_Bezijera ();
	}

	void Setuj_Bezijera()
	{
		BezierTime = 0;
		StartX = tTrans.position.x;			
		StartY = tTrans.position.y;			
		EndX = krajnja_pozicija.x;
		EndY = krajnja_pozicija.y;
		
		// Dividing by a negative number pulls the control point toward the end: start 98, end 100
		// and divisor -1.5 give 99.33. For y, a start above the end puts the control point higher
		// still, so the arc rises before it falls.
		ControllX = StartX + (StartX - EndX) / Random.Range(-1.3f,-1.7f);
		ControllY = StartY + (StartY - EndY) / 1.5f;

		//izvedi posebno za svakog
		if(tTrans.name == "Hrana0(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
		else if(tTrans.name == "Hrana1(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
		else if(tTrans.name == "Hrana2(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;	
		else if(tTrans.name == "Hrana3(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2.0f;	

		skace = true ;
	}

	// Update is called once per frame
	void Update () {
		if(skace)
		{
			// The coefficient sets the speed: the curve reaches its end at BezierTime 1, so 1.4
			// takes about 0.71 seconds and the default 1 takes one second.
			BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;				
			CurveX = (1 - BezierTime) * (1 - BezierTime) * StartX +  2 * BezierTime * (1 - BezierTime) * ControllX + BezierTime * BezierTime * EndX;			
			CurveY = (1 - BezierTime) * (1 - BezierTime) * StartY +  2 * BezierTime * (1 - BezierTime) * ControllY + BezierTime * BezierTime * EndY;			
			
			// z comes from zPozicija, which keeps its default 0 here.
			tTrans.position = new Vector3(CurveX, CurveY, zPozicija);
			
			// Stops within 0.15 of the target on both axes or once below -4.02, then snaps exactly
			// to the target.
			if((Mathf.Abs(transform.position.x - krajnja_pozicija.x) < 0.15f  &&  Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f) || transform.position.y < -4.02f)
			{
				Debug.Log("zavrsio skok");
				skace = false;
				transform.position = krajnja_pozicija;
			}
		}
	}
}
