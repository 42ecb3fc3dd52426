/*
 * Turns gameplay events into achievement updates sent to gPlay. One-off events call
 * gPlay.OtkljucajAch with a fixed achievement index. Counted events go through PovecajAchZa1 and
 * PovecajProgres, which add to a local tally and pass the step on to gPlay.PodesiProgress. Several
 * events advance a group of indices at once, so one tooth brushing or one bath moves every tier
 * that tracks it. When gPlay is unassigned nothing is sent, but the local tally still grows.
 */
using UnityEngine;

public class AchCounter : MonoBehaviour {
	public GPlaySkripta gPlay;

	/// <summary>
	/// Running totals per progress index, private to this class. With 50 slots, PovecajProgres
	/// accepts indices 0 to 49 only.
	/// </summary>
	int[] progresiAchievementa = new int[50]; 
    int[] brojkeZaAchievemente = new int[] {   50,  50, 50, 50, 50,  1,  1,  1,  1,  1, 10,20,20,20,20,20,    20, 20,  1, 10, 20,30,40,50,  1, 10, 20,  1, 30, 1,  1, 10, 20,   1, 30, 50, 20, 30,  1, 40, 1, 10, 50, 100,200,10,50,100,200};
    
	// Use this for initialization
	void Start () {}
	#region MANIKIR
	public void ManikirFinish(){
		int kojiAch = 49;
		// When gPlay is null the event is dropped, not queued, so an unlock fired before gPlay is
		// assigned is lost.
		if(gPlay != null){
			gPlay.OtkljucajAch(kojiAch);
		}
	}
	public void ManikirShare(){
		int kojiAch = 51;
		if(gPlay != null){
			gPlay.OtkljucajAch(kojiAch);
		}	
	}
	#endregion
	#region COLORING BOOK
	public void SetAsRoomDecor(){
		int kojiAch = 46;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}	
	}
	public void ShareSlikeBojanke(){
		int kojiAch = 48;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}	
	}
	public void ObojenaSlikaColoringBook(){
		int kojiAch = 44;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}		
	}
	
	public void ObojeneSveSlikeBojanke(){		
		int kojiAch = 47;
		if(gPlay != null){
			gPlay.OtkljucajAch(kojiAch);
		}		
	}
	
	public void PovecajViolin(){
		
	}
	
	public void OtkljucajSlikuBojanke(){
		int kojiAch = 45;
		if(gPlay != null){
			gPlay.OtkljucajAch(kojiAch);
		}	
	}
	#endregion
	
	/// <summary>
	/// Adds kolicina to the local total, then forwards only the increment, not the total, to
	/// gPlay.PodesiProgress, with the amount first and the index second. An index outside 0..49
	/// throws IndexOutOfRangeException before gPlay is reached. Example: PovecajProgres(3, 1)
	/// called twice leaves progresiAchievementa[3] at 2 and sends PodesiProgress(1, 3) each time.
	/// </summary>
	public void PovecajProgres(int redBrojAch, int kolicina){
		progresiAchievementa [redBrojAch] += kolicina;		
		if(gPlay != null){
			gPlay.PodesiProgress(kolicina,redBrojAch);
		}		
	}

	/// <summary>
	/// Every counted event in this class passes through here with a step of one.
	/// </summary>
	public void PovecajAchZa1(int redBrojAch){
		PovecajProgres (redBrojAch, 1);
	}

	#region GAMES AND HEALTHY LIFE STYLE
	
	public void PovecajWatchOut(){		
		PovecajAchZa1(0);
	}
	public void PovecajJump(){		
		PovecajAchZa1(1);
	}	
	public void PovecajSpikes(){		
		PovecajAchZa1(2);
	}	
	public void PovecajSnake(){
		PovecajAchZa1(3);
	}
	public void PovecajCatchFood(){		
		PovecajAchZa1(4);
	}
	public void PovecajCatchTheKitty(){		
		PovecajAchZa1(5);
	}
	public void PovecajCrveneRukavice(){		
		PovecajAchZa1(6);
	}
    #region HYGIENE

    /// <summary>
    /// One brushing advances all five tiers, 7 to 11, by one each. OpraoZube does exactly the same.
    /// </summary>
    public void OpraniZubiPuta() {
        PovecajAchZa1(7); PovecajAchZa1(8); PovecajAchZa1(9); PovecajAchZa1(10); PovecajAchZa1(11);
    }
    #endregion
    public void SlikaoSeSaPandom(){		
		int kojiAch = 12;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}			
	}
	
	public void SherovaoSliku(){		
		int kojiAch = 13;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}		
	}

	#region COOKING
	public void HotDog(){
		PovecajAchZa1(14);
	}
	public void FrenchFries(){
		PovecajAchZa1(15);
	}
	public void Bananas(){
		PovecajAchZa1(16);
	}
	public void IceCream(){
		PovecajAchZa1(17);
	}
	public void Chicken(){
		PovecajAchZa1(18);
	}
	public void Fishes(){
		PovecajAchZa1(19);
	}
	public void Tomatos(){
		PovecajAchZa1(20);
	}
	public void Juice(){
		PovecajAchZa1(21);
	}
	public void ChocolateMilk(){
		PovecajAchZa1(22);
	}
	#endregion
	#endregion

	#region GROW UP
	#region DOCTOR
	public void PopioEnergyPotion(){
		// Energy potions advance tiers 24 to 28; index 23 belongs to TODDLER.
		PovecajAchZa1(24);PovecajAchZa1(25);PovecajAchZa1(26);
		PovecajAchZa1(27);PovecajAchZa1(28);
	}
	
	public void PopioHealthPotion(){
		// Indices 29 and 32 are left out because KID and TEEN unlock them directly.
		PovecajAchZa1(30);PovecajAchZa1(31);PovecajAchZa1(33);
	}
	
	public void PopioHungryPotion(){
		// Index 36 is left out because STUDENT unlocks it.
		PovecajAchZa1(34);PovecajAchZa1(35);PovecajAchZa1(37);PovecajAchZa1(38);
	}
	
	/// <summary>
	/// Life stages unlock directly, and their indices 23, 29, 32 and 36 fall in the gaps between
	/// the potion tiers.
	/// </summary>
	public void TODDLER(){		
		int kojiAch = 23;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}		
	}

	public void KID(){		
		int kojiAch = 29;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}		
	}
	
	public void TEEN(){		
		int kojiAch = 32;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}		
	}
	
	public void STUDENT(){		
		int kojiAch = 36;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}		
	}
	
	public void ADULT(){		
		int kojiAch = 42;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}		
	}

	public void BabyPotion(){		
		int kojiAch = 43;
		if(gPlay != null){			
			gPlay.OtkljucajAch(kojiAch);
		}		
	}
	#endregion
	#endregion
	#region EXERCISE
	public void OtkljucajKosDnevna(){
	}

	public void OtkljucajTrampolinu(){
	}
	
	public void PostaviVodopadeUDnevnu(){
	}

	public void PostaviZirafeUDnevnu(){
	}

    #region HYGIENE
    /// <summary>
    /// Uses the same tiers, 39 to 41, as Okupan, so each bath event advances each tier once.
    /// </summary>
    public void OkupanPanda() {
        PovecajAchZa1(39);PovecajAchZa1(40);PovecajAchZa1(41);       
    }
    #endregion
    public void VezbaoSaTegovima(){		
	}

	public void VezbaoSaLopticama(){		
	}
	
	public void PostaviHalloweenKrevet(){		
	}
    #region HYGIENE
    public void Okupan() {
        PovecajAchZa1(39); PovecajAchZa1(40); PovecajAchZa1(41);
    }
    public void OpraoZube(){		
		PovecajAchZa1(7);PovecajAchZa1(8);PovecajAchZa1(9);PovecajAchZa1(10);PovecajAchZa1(11);			
    }
	#endregion
	#endregion

}
