/*
 * Tracks four room energies, each held between 0 and 100 by the setters, for a tutorial, and
 * animates their progress bars on DugmeSoba buttons. Public methods change the targets, some in
 * timed coroutine steps. Update eases each shown value toward its target. The tutorial coroutines
 * unlock the next room through otvoriSobu after the living room and the kitchen fill. The bathroom
 * bar shows energijaKupatiloSoba plus trenutnaVrednostCistoceZuba.
 */
using UnityEngine;
using System.Collections;

public class KontrolaEnergijaTut : MonoBehaviour {

 
 public KontrolaProtokaKrozEkraneTut otvoriSobu;
 public DugmeSoba dnevnaDugme;
 public DugmeSoba kuhinjaDugme;
 public DugmeSoba kupatiloDugme;
 public DugmeSoba spavacaDugme;

 private bool poceoMazenje;
 private float brzinaLerpa=0.1f;
 /// <summary>
 /// Shown values start at -1, so on the first frames Update eases each bar up toward its target.
 /// </summary>
 private float trenutnaVrednostDnevna=-1;
 private float trenutnaVrednostKuhinja=-1;
 private float trenutnaVrednostKupatilo=-1;
 private float trenutnaVrednostSpavaca=-1;
 private int trenutnaVrednostCistoceZuba=25;
 
 /// <summary>
 /// True only until Start runs, so OnApplicationPause logs only after Start.
 /// </summary>
 bool palimIgru=true;

 int  energijaDnevnaSoba=100;
 int energijaKuhinjaSoba=100;
 int energijaKupatiloSoba=20;
 int energijaSpavacaSoba=100;
 


   void Awake(){
   

   	// Awake replaces the field initializers with 10 for every room and 0 for teeth, and pushes
   	// these values straight to the buttons.
   	energijaDnevnaSoba=10;
    energijaKuhinjaSoba=10;
    energijaKupatiloSoba=10;
    energijaSpavacaSoba=10;
    trenutnaVrednostCistoceZuba=0;

    dnevnaDugme.PodesiProgress(energijaDnevnaSoba);

    kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);

    kupatiloDugme.PodesiProgress(energijaKupatiloSoba+trenutnaVrednostCistoceZuba);

    spavacaDugme.PodesiProgress(energijaSpavacaSoba);
   
   }

 	 void Start () {

      palimIgru=false;

	 }
   
   public void Mazenje(){
    // The flag is set here and not cleared in the code shown. Later calls do nothing while it is
    // set.
    if(!poceoMazenje){
      poceoMazenje=true;
      StartCoroutine("DodajEnergijuDnevnaza3sec");
    }
   }

   IEnumerator DodajEnergijuDnevnaza3sec(){
   
    // Integer steps from 10: razlika is 90, so 30 per step gives 40, 70, 100. From 11, steps of 29
    // give 98, and the value is then snapped to 100.
    int razlika=100-energijaDnevnaSoba;
    for(int i=0; i<3;i++){
      energijaDnevnaSoba+=razlika/3;
      ProveriEnergijuDnevna();
      yield return new WaitForSeconds(1.0f);
      
    }

    energijaDnevnaSoba=100;
    ProveriEnergijuDnevna();

    yield return new WaitForSeconds(1.0f);

    // One second after the bar is full, the kitchen button is unlocked.
    otvoriSobu.UpaliDugmeKuhinja();

  }

   public void PojeoHranuTut(){
    StartCoroutine("DodajEnergijuKuhinjaza1sec");
  }

  IEnumerator DodajEnergijuKuhinjaza1sec(){
   
    int razlika=100-energijaKuhinjaSoba;
      // The kitchen jumps straight to 100 after 2 s, and the bathroom button is unlocked 0.1 s
      // later.
      yield return new WaitForSeconds(2.0f);
    energijaKuhinjaSoba=100;
    ProveriEnergijuKuhinja();

    yield return new WaitForSeconds(0.1f);
    otvoriSobu.UpaliDugmeKupatilo();
  }


   public void Pishkio(){
     StartCoroutine("PovecavajPostpeneo");
   }

   IEnumerator PovecavajPostpeneo(){
   
    // Four steps of a fifth each. From 10 that is 18 per step: 28, 46, 64, 82. The value is then
    // set to 100.
    int razlika=100-energijaKupatiloSoba;
    for(int i=0; i<4;i++){
      energijaKupatiloSoba+=razlika/5;
      ProveriEnergijuKupatilo();
      yield return new WaitForSeconds(1.0f);
      
    }
    energijaKupatiloSoba=100;
    ProveriEnergijuKupatilo();
  }

   public void SpavaTut(){
     StartCoroutine("PovecavajPostpeneoSpavanjeTUT");
   }

   IEnumerator PovecavajPostpeneoSpavanjeTUT(){

    // Five steps of a fifth: from 10 this is 18 per step, reaching 100.
    int razlika=100-energijaSpavacaSoba;
    for(int i=0; i<5;i++){
      energijaSpavacaSoba+=razlika/5;
      ProveriEnergijuSpavanje();
      yield return new WaitForSeconds(1.0f);
    }
    energijaSpavacaSoba=100;

  }

 

  void ProveriEnergijuDnevna(){

     if(energijaDnevnaSoba<10){
     }


  }
  
  void ProveriEnergijuKuhinja(){
 	 if(energijaKuhinjaSoba<10){
     }

  }

  void ProveriEnergijuKupatilo(){
  	
   if(energijaKupatiloSoba<5){
     }
     
     
    if(energijaKupatiloSoba<30){
      if(!PlayerPrefs.HasKey("Pisa")){
      }
    }

  }

  void ProveriEnergijuSpavanje(){
    if(energijaSpavacaSoba<10){
    }

    // Once sleep energy reaches 100 while SpavacaSoba.spavaAvatar is set, the object named
    // "3SobaSpavaca2d" is told to wake the avatar, if that object exists.
    if(energijaSpavacaSoba>=100 && SpavacaSoba.spavaAvatar){
      Debug.Log ("Probudi Pandu");
      if(GameObject.Find("3SobaSpavaca2d")!=null){

         GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
      }
    }
    

  }

  void ProveriEnergijuCistoceZuba(){
   if(trenutnaVrednostCistoceZuba<5){
   }
   Debug.Log ("Vrednost Cistoce Zuba "+trenutnaVrednostCistoceZuba);
 }

 void ProveriDnevnuSobu(){
   
 }

 void ProveriKuhinju(){
   
 }

 void ProveriKupatilo(){
   
 }

 void ProveriSpavacu(){
   
 }

 void ProveriCistocu(){
   
 }

 void ProveriCistocuZuba(){
   
 }
 

  void Tajmer(){

  }

  void SmanjiDnevnuZa1(){
    
      if(energijaDnevnaSoba>0){
        energijaDnevnaSoba--;
        
      }
      ProveriEnergijuDnevna();

   }

   void PovecajDnevnuZa1(){
     
     // Adds 3 per call, not 1, then caps the value: 98 becomes 101, then 100.
     if(energijaDnevnaSoba<100){
        energijaDnevnaSoba+=3;
     }

     if(energijaDnevnaSoba>=100){
       energijaDnevnaSoba=100;
     }
     ProveriEnergijuDnevna();

   }

   void SmanjiKuhinjuZa1(){
  
     if(energijaKuhinjaSoba>0){
        
        energijaKuhinjaSoba--;
     }
      ProveriEnergijuKuhinja();
  }

   void SmanjiSpavacuZa1(){
   
     if(energijaSpavacaSoba>0){
       
        energijaSpavacaSoba--;
     }
      ProveriEnergijuSpavanje();
  }

   void PovecajSpavacuZa1(){
      if(energijaSpavacaSoba<100){
        energijaSpavacaSoba++;
      }
      ProveriEnergijuSpavanje();

  }

	void  Update () {

     // Keys a, s and f add 5 to the living room, kitchen and sleeping energies.
     if (Input.GetKeyUp("a")){
      DodajEnergijuDnevna(5);
     }

     if (Input.GetKeyUp("l")){
     }

      if (Input.GetKeyUp("s")){
      DodajEnergijuKuhinja(5);
     }

     if (Input.GetKeyUp("d")){
     }

     if (Input.GetKeyUp("f")){
      DodajEnergijuSpavanje(5);
     }


      // Each frame moves a tenth of the remaining gap, so the step depends on frame rate: from 10
      // toward 100 it goes 19, 27.1 and so on. It stops once within 0.01.
      if(Mathf.Abs(trenutnaVrednostDnevna-energijaDnevnaSoba)>0.01f){
        trenutnaVrednostDnevna=Mathf.Lerp(trenutnaVrednostDnevna,energijaDnevnaSoba,brzinaLerpa);
        dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
      }

      if(Mathf.Abs(trenutnaVrednostKuhinja-energijaKuhinjaSoba)>0.01f){
        trenutnaVrednostKuhinja=Mathf.Lerp(trenutnaVrednostKuhinja,energijaKuhinjaSoba,brzinaLerpa);
        kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
      }

      // The bathroom target is the sum of room energy and teeth cleanliness.
      if(Mathf.Abs(trenutnaVrednostKupatilo-(energijaKupatiloSoba+trenutnaVrednostCistoceZuba))>0.01f){
        trenutnaVrednostKupatilo=Mathf.Lerp(trenutnaVrednostKupatilo,energijaKupatiloSoba+trenutnaVrednostCistoceZuba,brzinaLerpa);
        kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
      }

      if(Mathf.Abs(trenutnaVrednostSpavaca-energijaSpavacaSoba)>0.01f){
        trenutnaVrednostSpavaca=Mathf.Lerp(trenutnaVrednostSpavaca,energijaSpavacaSoba,brzinaLerpa);
        spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
      }

    
	}


  public void DodajEnergijuDnevna(int en){
    energijaDnevnaSoba+=en;
    // Caps at 100, so 98 plus 5 gives 100.
    if(energijaDnevnaSoba>100){
      energijaDnevnaSoba=100;
    }
   
     ProveriEnergijuDnevna();  

  }


  public void DodajEnergijuKuhinja(int en){
    energijaKuhinjaSoba+=en;
    if(energijaKuhinjaSoba>100){
      energijaKuhinjaSoba=100;
    }
   
     ProveriEnergijuKuhinja();  
  }

  

  public void OpraniZubi(){
    // Raises the bathroom bar target by 25 over the room energy.
    trenutnaVrednostCistoceZuba=25;
  }


   public void DodajEnergijuSpavanje(int en){
    Debug.Log("dodaje "+en);
    energijaSpavacaSoba+=en;
    if(energijaSpavacaSoba>100){
      energijaSpavacaSoba=100;
      
    }

     ProveriEnergijuSpavanje();  
  }


  public void SmanjiEnergijuSpavanje(int en){
    
    energijaSpavacaSoba-=en;
    // Floors at 0, so 3 minus 5 gives 0.
    if(energijaSpavacaSoba<0){
      energijaSpavacaSoba=0;
      
    }

     ProveriEnergijuSpavanje();  
  }

  public void PopioPotionEnergijaSpavanje(){

    // Sets the energy straight to 100. Update then eases the bar up.
    energijaSpavacaSoba=100;
    ProveriEnergijuSpavanje();

  }


    public void PopioPotionHungry(){
    energijaKuhinjaSoba=100;
    ProveriEnergijuKuhinja();


  }


   void OnApplicationPause(bool paused) {

     // Pause and resume are only logged.
     if(!palimIgru)
       {
        if(paused == true)
        {
          Debug.Log ("Ide na pauzu");
        }
        else
        {
            Debug.Log ("Vraca se sa pauze");            
        }
       }
   
  }

   
 
}
