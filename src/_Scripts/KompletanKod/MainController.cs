/*
 * Runs one session of a falling-object catching game. StartGame is triggered from the first
 * allowed Update: it resets the static counters and starts SetLevelInTime, which colours the six
 * drop-object pools, lays out the two-colour row of bottom tiles and copies the level layout into
 * fallControll before switching to the Active state. While Active, Update advances the timer, and
 * each press that is not on a button swaps the two colours across the tile groups.
 * CaughtOneElement raises speed and difficulty and, in endless mode, jumps to a random level every
 * 20 catches. ElementWasWrong ends a run by offering a revive or by scheduling the game-over or
 * level-cleared dialog, and both dialogs write scores and progress to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainController : MonoBehaviour {
	
	#region declarations
    public Camera HudCamera;
    [HeaderAttribute("GeneralStuff")]
    private string rez2dKamera = string.Empty;
    public SoundControl soundCtrl;
    //direct control to modes
    public StateOfTheGame currentStateofGame;
    public List<LevelConfiguration> levels;//levels setup list
    public FallingControll fallControll;
    //za proveru video reklame;
    private Komunikacija communication;
    /// <summary>
    /// While true, ElementWasWrong leaves isFirstDeath set, so the revive offer can appear on every
    /// death instead of only the first.
    /// </summary>
    public bool testRevive=true;//test bez reklama;
    private List<int> unlockedWorlds;
    //game statistic
    public static float s_mainSpeedOfFalling = 0.05f;
    public static bool s_isEndlessLevel = true;//endless or normal level
    public static int s_activeLevel = 0;
    public static int s_numberOfCaughtElements = 0;
    /// <summary>
    /// Accumulated by Update only while the state is Active, so pauses, countdowns and layout
    /// animations do not count.
    /// </summary>
    public static float s_secondsPassed = 0;
    public static int s_difficultyOfCurrentLevel = 1;
    /// <summary>
    /// Always startSeconds minus s_secondsPassed; it goes negative once the time runs out, which
    /// the timer checks treat as cleared.
    /// </summary>
    public static float s_secondsLeft = 0;
    /// <summary>
    /// Copied from the level's timeToLast when the game starts.
    /// </summary>
    float startSeconds;
    public TextMesh numberOfCaughtText;//level progress text
    public TextMesh timeElapsedText;
    //dev for testing
    public bool enablePreview;
    [RangeAttribute(1, 40)]
    public int lvlForPreview = 1;
    public GameObject[] previewElements;
    #endregion

	public ActiveObjectsHolder activeHolder;
	public GameObject timedHUD;
	public GameObject chickenHUD;
	
	#region down stuff
    public TypeOfRevival revivalType;
    private float leftSideX, rightSideX;
    [HeaderAttribute("DownStuffSetup")]
    public float widthOfPlayField = 4.83f;
    private float ofsetWidth;
    /// <summary>
    /// Chooses which colour takes the first tile group; each press or Space flips it and re-lays
    /// the row, so the groups swap colours.
    /// </summary>
    private bool isFirstColor = true;
    private bool isFirstDeath = true;
    /// <summary>
    /// Both arrays are indexed 0 to 11 throughout, so each needs at least 12 tiles carrying
    /// Animator and ColorFieldPainting components.
    /// </summary>
    public Transform[] color1DownObjects;
    public Transform[] color2DownObjects;
    #endregion
    
    #region up stuff
    [HeaderAttribute("UpperStuffSetup")]
    public DropObjectsPool size1Color1Pool;
    public DropObjectsPool size2Color1Pool;
    public DropObjectsPool size3Color1Pool;
    public DropObjectsPool size1Color2Pool;
    public DropObjectsPool size2Color2Pool;
    public DropObjectsPool size3Color2Pool;
    #endregion
    
    #region windows
    public DialogsControl gameDialogs;
    public TextMesh lastScoreTXT;
    public TextMesh highScoreTXT;
    public TextMesh CoinsScoreTXT;
    #endregion
    
    #region hud
    public GameObject hud;
    #endregion
    
    /// <summary>
    /// Returns false at once when the KupioIgru key exists; otherwise a revive is offered only when
    /// Komunikacija reports a video ad, and revivalType is then set to WatchingVideo.
    /// </summary>
    private bool CheckRevivalMethods() {
		
		if(PlayerPrefs.HasKey("KupioIgru"))
		return false;
		
        if(Komunikacija.imaVideoReklame)
        {
            revivalType=TypeOfRevival.WatchingVideo;
            return true;
        }
        else 
        {
        	Debug.Log("ovde ispitaj da li ima video ili ako nema da li moze nesto drugo da odradi(tweet, like, subsc., invite etc");
        } 
        return false;
    }

    /// <summary>
    /// Plays two sounds half a second apart.
    /// </summary>
    IEnumerator DeathSounds()
    {
    	soundCtrl.PustiZvuk(6);
        yield return new WaitForSeconds(0.5f);
        soundCtrl.PustiZvuk(7);
    }
    
    /// <summary>
    /// Stops falling and returns active objects to their parents before deciding the outcome. A run
    /// counts as won only in a non-endless level that has already met its goal, so a counting level
    /// with numberToReach 10 and 10 catches is cleared rather than lost.
    /// </summary>
    public void ElementWasWrong(bool steptOnFirstColor) {    
    	
    	StartCoroutine("DeathSounds");
    	fallControll.gameObject.SetActive(false);
		activeHolder.DisableFalling();
		activeHolder.ReturnAllToParent();
		
		bool won=false;
        if(s_isEndlessLevel)
        won=false;
        else 
        if(levels[s_activeLevel].type==TypeOfLevel.NormalCounting)
        {
        	if(levels[s_activeLevel].numberToReach <= s_numberOfCaughtElements)
        	won=true;
        }
        else 
        if(levels[s_activeLevel].type==TypeOfLevel.TimedLevel)
        {
        	if(levels[s_activeLevel].timeToLast <= s_secondsPassed)
        	won=true;
        }
        
        // The revive path needs a first death, an available revive method and an unwon run; the
        // tiles are pulled down and the revive dialog opens one second later, and the state stays
        // Revival until ReviveTheGame lays the level out again.
        if(isFirstDeath && CheckRevivalMethods() && !won && !PlayerPrefs.HasKey("KupioIgru")) 
        {
            currentStateofGame=StateOfTheGame.Revival;
            if(!testRevive)
            isFirstDeath=false;
            
            StartCoroutine("RemoveDownStuff",steptOnFirstColor);
            // Invoke and the string-named coroutines look methods up by name, so renaming
            // ShowReviveDialog, ShowGameOver, ShowLevelCleared or any coroutine silently breaks
            // these calls.
            Invoke("ShowReviveDialog", 1);
        }
        else 
        {
            Debug.Log("ovde ispitaj da li je presao granicu i ukljuci game over ili cleared");
           
            // The same goal checks as above choose the dialog, and an endless run always ends in
            // game over.
            if(s_isEndlessLevel)
            {
                Invoke("ShowGameOver", 1);
            }
            else 
            {
                if(levels[s_activeLevel].type==TypeOfLevel.NormalCounting)
                {
                    if(levels[s_activeLevel].numberToReach <= s_numberOfCaughtElements)
                    {
                        Debug.Log("presao je granicu pilica bravo");
                        Invoke("ShowLevelCleared", 1);
                    }
                    else  
                    {
                        Invoke("ShowGameOver", 1);
                    }
                }
                else 
                if(levels[s_activeLevel].type==TypeOfLevel.TimedLevel)
                {
                	if(levels[s_activeLevel].timeToLast <= s_secondsPassed)
                	{
                		 Debug.Log("presao je granicu vremena bravo");
                        Invoke("ShowLevelCleared", 1);
                	}
                	else 
                	{
                		Invoke("ShowGameOver", 1);
                	}
                }
            }
            
            // ClickDisabled blocks presses until ShowDeath finishes removing the tiles and
            // switches the state to GameOver.
            currentStateofGame=StateOfTheGame.ClickDisabled;
            StartCoroutine("ShowDeath",steptOnFirstColor);
        }    
    }
    
    /// <summary>
    /// Lowers the colour that was stepped on first, one tile every 0.02 s, then after 0.1 s the
    /// other colour; the whole sweep takes about 12*0.02*2 + 0.1 = 0.58 s.
    /// </summary>
    IEnumerator RemoveDownStuff(bool steptOnFirstColor) {
        if(steptOnFirstColor) {
            for(int a=0;a<12;a++) {
                 color1DownObjects[a].GetComponent<Animator>().SetBool("bar_goUp",false);
                yield return new WaitForSeconds(0.02f);
            }
            yield return new WaitForSeconds(0.1f);
            for(int a=0;a<12;a++) {
                color2DownObjects[a].GetComponent<Animator>().SetBool("bar_goUp",false);
                yield return new WaitForSeconds(0.02f);
            }
            
        }
        else {
            for(int a=0;a<12;a++) {
                 color2DownObjects[a].GetComponent<Animator>().SetBool("bar_goUp",false);
               
                yield return new WaitForSeconds(0.02f);
            }
            yield return new WaitForSeconds(0.1f);
             for(int a=0;a<12;a++) {
                 color1DownObjects[a].GetComponent<Animator>().SetBool("bar_goUp",false);
                yield return new WaitForSeconds(0.02f);
            }
        }
            
    }

    #region windows popup
    /// <summary>
    /// The score is the catch count. It replaces the ScoreChicken high score only when strictly
    /// greater, and it is also added to the brojKoina coin total, so 30 catches with 100 coins
    /// stored leaves 130.
    /// </summary>
    public void ShowGameOver() {
    	
    	hud.SetActive(false);
    
        int HighScore=PlayerPrefs.GetInt("ScoreChicken",0);
        int LastScore=s_numberOfCaughtElements;
        if(LastScore>HighScore)
        {
            HighScore=LastScore;
            PlayerPrefs.SetInt("ScoreChicken",HighScore);
        }
        lastScoreTXT.text=LastScore.ToString()+"PT";
        highScoreTXT.text=HighScore.ToString()+"PT";
        CoinsScoreTXT.text=LastScore.ToString();
        
        int noWCoins = PlayerPrefs.GetInt("brojKoina");
        int newCoin = noWCoins + LastScore;
        PlayerPrefs.SetInt("brojKoina", newCoin);
        
        var score = HighScore;
        // The high score is sent by SendMessage only when an object named Komunikacija exists in
        // the scene.
        if (GameObject.Find("Komunikacija") != null)
        {
			GameObject.Find("Komunikacija").SendMessage("ScoreZaCatch",score);	       
        }
		
        // The dialog index depends on the mode: one for endless, one for counting levels, and
        // another for every other level type.
        if(s_isEndlessLevel)
        gameDialogs.EnableDialog(9);
        else 
        if(levels[s_activeLevel].type==TypeOfLevel.NormalCounting)
        gameDialogs.EnableDialog(6);
        else 
        gameDialogs.EnableDialog(5);
    }
    
    /// <summary>
    /// Levels are grouped five per world: s_activeLevel 7 gives world 7/5+1 = 2 and level 7%5+1 = 3
    /// within it, and ProgressWorld2 is raised to 3 unless it already holds more. TopLevel is
    /// overwritten with the current index whatever it held before.
    /// </summary>
    public void ShowLevelCleared() {
        PlayerPrefs.SetInt("TopLevel",s_activeLevel);
        
        int activeWorld=s_activeLevel/5+1;
        int activeLevelInWorld=(s_activeLevel%5)+1;
        
        int currentProgressInWorld=PlayerPrefs.GetInt("ProgressWorld"+activeWorld.ToString(),0);
        
        if(currentProgressInWorld<=activeLevelInWorld) 
        {
            PlayerPrefs.SetInt("ProgressWorld"+activeWorld.ToString(),activeLevelInWorld);
            Debug.Log("-------podesava: ProgressWorld"+activeWorld.ToString()+" na: "+activeLevelInWorld);
        }
        
        // Only the fifth level of a world with an index below 15 unlocks anything: indices 4, 9
        // and 14 give worldNumber 1, 2 and 3. That number is added to
        // GeneralPreferences.unlockedWorlds when the list exists and is also stored as a
        // worldUnlocked key.
        if((s_activeLevel+1)%5==0 && s_activeLevel<15) 
        {
            int worldNumber=(s_activeLevel+1)/5;
                if(GeneralPreferences.unlockedWorlds!=null)
                GeneralPreferences.unlockedWorlds.Add(worldNumber);   
                PlayerPrefs.SetString("worldUnlocked"+worldNumber.ToString(),"aaa");
        }
        
        if(levels[s_activeLevel].type==TypeOfLevel.NormalCounting)
        gameDialogs.EnableDialog(8);
        else 
        gameDialogs.EnableDialog(7);
    }
    
    public void ShowReviveDialog() {
        gameDialogs.EnableDialog(3);
    }
    
    /// <summary>
    /// Lays out the current level again; SetLevelInTime ends by setting Active and re-enabling
    /// fallControll, which resumes play.
    /// </summary>
    public void ReviveTheGame() {
        Debug.Log("Oziveo je");
        StartCoroutine("SetLevelInTime",s_activeLevel);
    }
    
    IEnumerator Revive() {
        yield return new WaitForSeconds(2);
        StartCoroutine("SetLevelInTime",s_activeLevel);
    }
    
    #endregion
    /// <summary>
    /// Waits for the tile removal to finish before entering GameOver, so presses stay disabled
    /// during the animation.
    /// </summary>
    IEnumerator ShowDeath(bool steptOnFirstColor) {
        
        yield return StartCoroutine("RemoveDownStuff",steptOnFirstColor);
        currentStateofGame=StateOfTheGame.GameOver;
    }
    
    /// <summary>
    /// Shows text entry 48 from xmlParser followed by the wave number for two seconds.
    /// </summary>
    IEnumerator ShowWave(int wave) {
        string waveTXT=xmlParser.VratiTextCatchTheChicken(48);
        waveObject.transform.GetChild(0).GetComponent<TextMesh>().text=waveTXT+" "+wave.ToString();
        waveObject.SetActive(true);
        yield return new WaitForSeconds(2);
        waveObject.SetActive(false);
    }
    
    #region level by level and number of caught elements management
    /// <summary>
    /// Counts a catch, steps up difficulty and speed, and refreshes the HUD text for the current
    /// mode, firing the cleared effect once a goal is reached.
    /// </summary>
    public void CaughtOneElement() {
        s_numberOfCaughtElements++;
        
        if(s_numberOfCaughtElements%5 ==0) {
            s_difficultyOfCurrentLevel++;
            // In endless mode difficulty starts at 50, so the fifth catch makes it 51 and adds
            // speedStep * 51 * 3e-6; a speedStep of 100 adds 0.0153.
            s_mainSpeedOfFalling+=(levels[s_activeLevel].speedStep*(s_difficultyOfCurrentLevel*3e-6f));
        }
        // Every 20th endless catch starts a new wave numbered count/20+1 (20 catches show wave 2)
        // and switches to a random level index from 0 to 39, so levels needs at least 40 entries.
        if(s_numberOfCaughtElements%20 ==0 && s_isEndlessLevel) {
            soundCtrl.PustiZvuk(12);
            StartCoroutine(ShowWave(s_numberOfCaughtElements/20+1));
            s_activeLevel=UnityEngine.Random.Range(0,40);
            StartCoroutine("SwitchLevel",s_activeLevel);
        }
        
        //number of catce chicken text management 
        if(s_isEndlessLevel) {
            numberOfCaughtText.text=s_numberOfCaughtElements.ToString();
        }
        else
        if(levels[s_activeLevel].type==TypeOfLevel.TimedLevel) {
            // A negative s_secondsLeft means the timer has run out: the text is pinned at 0.0 and
            // the cleared effect plays.
            if(s_secondsLeft>=0) {
                timeElapsedText.text=s_secondsLeft.ToString("F1");
            }
            else {
                timeElapsedText.text="0.0";
                timeElapsedText.color=Color.green;
                ShowLevelClearedRightNow();
            }
        }
        else {//other levels
            numberOfCaughtText.text=s_numberOfCaughtElements.ToString()+"/"+ levels[s_activeLevel].numberToReach.ToString();
            // Meeting or passing numberToReach turns the counter green and fires the cleared
            // effect without ending play.
            if(s_numberOfCaughtElements>=levels[s_activeLevel].numberToReach) {
                numberOfCaughtText.color=Color.green;
                ShowLevelClearedRightNow();
            }
        }
    }
    #endregion
    
    private bool levelClearedShown;
    public GameObject levelClearedEffect;
    
    /// <summary>
    /// levelClearedShown makes the effect and sound fire only once, even though CheckTime and
    /// CaughtOneElement keep calling this method after the goal is met.
    /// </summary>
    void ShowLevelClearedRightNow() {
        if(!levelClearedShown) {
            levelClearedShown=true;
            levelClearedEffect.SetActive(true);
            soundCtrl.PustiZvuk(11);
        }
    }
    
    /// <summary>
    /// Runs every 0.1 s through InvokeRepeating from StartGame, so the timed display updates even
    /// when nothing is caught; it does nothing for non-timed levels.
    /// </summary>
    void CheckTime() {
        if(levels[s_activeLevel].type==TypeOfLevel.TimedLevel) {
            if(s_secondsLeft>=0) {
                timeElapsedText.text=s_secondsLeft.ToString("F1");
            }
            else {
                timeElapsedText.text="0.0";
                timeElapsedText.color=Color.green;
                ShowLevelClearedRightNow();
            }
        }
    }
    
    void TurnOffPreview() {
        for(int a=0;a<previewElements.Length;a++) {
            previewElements[a].SetActive(false);
        }
    }
    
    public GameObject tutorialMessage;
    public GameObject nameOfLevelMessage;
    public TextMesh textLevelName;
    bool gameStarted=false;
    
    /// <summary>
    /// The tutorial message appears only when the tutorialShown key is absent, which is then set,
    /// and it is hidden three seconds later.
    /// </summary>
    IEnumerator ShowOnBegining() {
        if(!PlayerPrefs.HasKey("tutorialShown")) {
            PlayerPrefs.SetString("tutorialShown","aaa");
            tutorialMessage.SetActive(true);
        }
        yield return new WaitForSeconds(1);
        
        yield return new WaitForSeconds(2);
        tutorialMessage.SetActive(false);
    }
    
    void Start() {
    }
    
    public GameObject waveObject;
    public xmlParserCatchTheChicken xmlParser;

	float currentSpeed;
    
    /// <summary>
    /// Called once, from the first Update that passes the flag check. It asks Komunikacija about
    /// video ads, seeds the timer from the level index held in s_activeLevel at that moment, then
    /// resets counters and starts the layout for the current mode.
    /// </summary>
    void StartGame()
    {
    	if (GameObject.Find("Komunikacija") != null)
        {
            this.communication = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        
		if (this.communication != null)
        {
			this.communication.ProveriVideoReklame("minigames");
		}
		
		s_secondsPassed=0;
		startSeconds=levels[s_activeLevel].timeToLast;
		s_secondsLeft=startSeconds-s_secondsPassed;
		InvokeRepeating("CheckTime",0.1f,0.1f);
		
    	currentStateofGame=StateOfTheGame.ClickDisabled;
        enablePreview=false;
        TurnOffPreview();
        soundCtrl.PustiZvuk(9);
        if(s_isEndlessLevel) {
            StartCoroutine("ShowOnBegining");
            StartCoroutine("ShowWave",1);
            SetBackground(TypeOfBackground.EndlessTheme);
            s_activeLevel=0;
            s_numberOfCaughtElements=0;
            // Endless runs start from level 0 with difficulty 50, while normal levels start from
            // their own configured difficulty, so the speed steps differ between modes.
            s_difficultyOfCurrentLevel=50;
            s_mainSpeedOfFalling=(levels[s_activeLevel].startingSpeed*1e-3f);

            chickenHUD.SetActive(true);
            StartCoroutine("SwitchLevel",s_activeLevel);
        }
        else {
            StartCoroutine("ShowOnBegining");
            s_numberOfCaughtElements=0;
            s_difficultyOfCurrentLevel=levels[s_activeLevel].difficulty;
            s_mainSpeedOfFalling=(levels[s_activeLevel].startingSpeed*1e-3f);
            StartCoroutine("SetLevelInTime",s_activeLevel);

            if(levels[s_activeLevel].type==TypeOfLevel.TimedLevel) {//if its timed type then time window is rised
                timedHUD.SetActive(true);
            }
            else {
             chickenHUD.SetActive(true);
            }
        }
        
        if(s_isEndlessLevel) {
            numberOfCaughtText.text=s_numberOfCaughtElements.ToString();
        }
        else if(levels[s_activeLevel].type==TypeOfLevel.TimedLevel) {
            if(s_secondsLeft>=0) {
                timeElapsedText.text=s_secondsLeft.ToString("F1");
            }
            else {
                timeElapsedText.text="0.0";
                timeElapsedText.color=Color.green;
            }
        }
        else {
            numberOfCaughtText.text=s_numberOfCaughtElements.ToString()+"/"+ 
            levels[s_activeLevel].numberToReach.ToString();
        }
    }

	/// <summary>
	/// Lowers every tile at once, waits one second for the animation, then lays out the new level.
	/// </summary>
	IEnumerator SwitchLevel(int lvlNumber) {
		for(int a=0;a<12;a++) {
            color1DownObjects[a].GetComponent<Animator>().SetBool("bar_goUp",false);
            color2DownObjects[a].GetComponent<Animator>().SetBool("bar_goUp",false);
        }
        yield return new WaitForSeconds(1);
        StartCoroutine("SetLevelInTime",lvlNumber);
	}
	
	void SetLevel(int lvlNumber) {
        StartCoroutine("SetLevelInTime",lvlNumber);
    }
    
    /// <summary>
    /// Repaints all 12 tiles of each colour with the level's colours and hides them, recolours the
    /// six pools, and waits for the animated layout before copying levelConfig and
    /// levelConfigYpositions into fallControll.
    /// </summary>
    IEnumerator SetLevelInTime(int lvlNumber) {
    
        for(int a=0;a<12;a++) {
            color1DownObjects[a].GetComponent<ColorFieldPainting>().PaintFields(levels[lvlNumber].firstColor);
            color2DownObjects[a].GetComponent<ColorFieldPainting>().PaintFields(levels[lvlNumber].secondColor);
            
            color1DownObjects[a].gameObject.SetActive(false);
            color2DownObjects[a].gameObject.SetActive(false);
        }
        
        SetUpperTheme1(levels[lvlNumber].firstColor, levels[lvlNumber].firstChicken);
        SetUpperTheme2(levels[lvlNumber].secondColor, levels[lvlNumber].secondChicken);
        
		if(!s_isEndlessLevel)
        SetBackground(levels[lvlNumber].background);
        
        yield return StartCoroutine(SetDownThemeInTime(levels[lvlNumber].levelConfig,isFirstColor, lvlNumber));
        // Fresh arrays are filled element by element, so fallControll holds its own copies;
        // levelConfigYpositions must be at least as long as levelConfig.
        fallControll.levelSetup=new int [levels[lvlNumber].levelConfig.Length];
        fallControll.configYPositions=new float [levels[lvlNumber].levelConfig.Length];
        
        for(int a=0;a<fallControll.levelSetup.Length;a++) {
            fallControll.levelSetup[a]=levels[lvlNumber].levelConfig[a];
            fallControll.configYPositions[a]=levels[lvlNumber].levelConfigYpositions[a];
        }
        
        // Play resumes only after the layout and the copy are complete.
        currentStateofGame=StateOfTheGame.Active;
        fallControll.gameObject.SetActive(true);
    }
    
    void SetBackground(TypeOfBackground back) {
    }
    
    void SetUpperTheme1(Color color, TypeOfChicken type) {
        size1Color1Pool.SetColorOfChildren(color, type);
        size2Color1Pool.SetColorOfChildren(color, type);
        size3Color1Pool.SetColorOfChildren(color, type);
    }
    
    void SetUpperTheme2(Color color, TypeOfChicken type) {
        size1Color2Pool.SetColorOfChildren(color, type);
        size2Color2Pool.SetColorOfChildren(color, type);
        size3Color2Pool.SetColorOfChildren(color, type);
    }
    
    /// <summary>
    /// Each levelConfig entry is a group of tiles in one colour, and colours alternate between
    /// groups starting with firstColor. A group's first tile gets the leftEdge shape, its last gets
    /// rightEdge and the rest get middle; a one-tile group takes only leftEdge. Slots run left to
    /// right across both colours, so all groups together must not exceed 12 tiles.
    /// </summary>
    IEnumerator SetDownThemeInTime(int[] levelConfig, bool firstColor, int level) {
        // Waits one frame before laying out the tiles.
        yield return null;
        
        leftSideX=-widthOfPlayField/2;
        rightSideX=-leftSideX;
        ofsetWidth=widthOfPlayField/12f;
        int usedColor1=0, usedColor2=0;
        int numberOfOfsets=0;
        // With config {3,2} and firstColor true, color1 tiles 0 to 2 fill slots 0 to 2 as left,
        // middle and right, then color2 tiles 0 and 1 fill slots 3 and 4 as left and right.
        for(int a=0;a<levelConfig.Length;a++) {
  
            for(int b=0;b<levelConfig[a];b++) {
                if(firstColor) 
                {
                    
                    if(b==0) {
                        color1DownObjects[usedColor1].GetComponent<ColorFieldPainting>().SetTheCube("leftEdge");
                    }
                    else if(b==levelConfig[a]-1) {
                        color1DownObjects[usedColor1].GetComponent<ColorFieldPainting>().SetTheCube("rightEdge");
                    }
                    else{
                        color1DownObjects[usedColor1].GetComponent<ColorFieldPainting>().SetTheCube("middle");
                    }
                    
                    // Slot n sits at its centre, leftSideX + ofsetWidth/2 + n*ofsetWidth; with
                    // width 4.83, slot 0 is at -2.21375 and slot 11 at 2.21375, and Y comes from
                    // the group's entry.
                    color1DownObjects[usedColor1].position=new Vector3(leftSideX+ofsetWidth/2+ofsetWidth*numberOfOfsets,
                    levels[level].levelConfigYpositions[a],0);
                    
                    color1DownObjects[usedColor1].gameObject.SetActive(true);
                    color1DownObjects[usedColor1].GetComponent<Animator>().SetBool("bar_goUp",true);
                    numberOfOfsets++;
                    usedColor1++;
                   

                }
               else 
               {
               
                    if(b==0) {
                        color2DownObjects[usedColor2].GetComponent<ColorFieldPainting>().SetTheCube("leftEdge");
                    }
                    else if(b==levelConfig[a]-1) {
                        color2DownObjects[usedColor2].GetComponent<ColorFieldPainting>().SetTheCube("rightEdge");
                    }
                    else{
                        color2DownObjects[usedColor2].GetComponent<ColorFieldPainting>().SetTheCube("middle");
                    }
                    
                    color2DownObjects[usedColor2].position=new Vector3(leftSideX+ofsetWidth/2+ofsetWidth*numberOfOfsets,
                    levels[level].levelConfigYpositions[a],0);
                    
                    color2DownObjects[usedColor2].gameObject.SetActive(true);
                    color2DownObjects[usedColor2].GetComponent<Animator>().SetBool("bar_goUp",true);
                    numberOfOfsets++;
                    usedColor2++;
               }
                // Each placed tile adds 0.05 s, so a full row of 12 takes about 0.6 s.
                yield return new WaitForSeconds(0.05f);
           }
            firstColor=!firstColor;
         }
        
        soundCtrl.PustiZvuk(8);
        // Tiles beyond those used are moved to x = 100, far outside the row, and raised anyway, so
        // all 24 tiles end up active.
        for(int i=0; i<12; i++) {
            if(i>=usedColor1) {
                color1DownObjects[i].position=new Vector3(100,0,0);
                color1DownObjects[i].gameObject.SetActive(true);
                color1DownObjects[i].GetComponent<Animator>().SetBool("bar_goUp",true);
            }
            else {
                color1DownObjects[i].gameObject.SetActive(true);
            }
            if(i>=usedColor2) {
                color2DownObjects[i].position=new Vector3(100,0,0);
                color2DownObjects[i].gameObject.SetActive(true);
                color2DownObjects[i].GetComponent<Animator>().SetBool("bar_goUp",true);
            }
            else {
                color2DownObjects[i].gameObject.SetActive(true);
            }
        }
  
    }
    
     /// <summary>
     /// The instant version used when the player swaps colours: same slot arithmetic and edge
     /// shapes, with no animation triggers or waits. Spare tiles are only moved to x = 100, and
     /// their active state and animator are left unchanged.
     /// </summary>
     void SetDownTheme(int[] levelConfig, bool firstColor, int level) {
    
        leftSideX=-widthOfPlayField/2;
        rightSideX=-leftSideX;
        ofsetWidth=widthOfPlayField/12f;
  
        int usedColor1=0, usedColor2=0;
        int numberOfOfsets=0;
        for(int a=0;a<levelConfig.Length;a++) {
  
            for(int b=0;b<levelConfig[a];b++) {
                
                if(firstColor) 
                {
                    
                    if(b==0) {
                        color1DownObjects[usedColor1].GetComponent<ColorFieldPainting>().SetTheCube("leftEdge");
                    }
                    else if(b==levelConfig[a]-1) {
                        color1DownObjects[usedColor1].GetComponent<ColorFieldPainting>().SetTheCube("rightEdge");
                    }
                    else{
                        color1DownObjects[usedColor1].GetComponent<ColorFieldPainting>().SetTheCube("middle");
                    }
                    
                    color1DownObjects[usedColor1].position=new Vector3(leftSideX+ofsetWidth/2+ofsetWidth*numberOfOfsets,
                    levels[level].levelConfigYpositions[a],0);
                    
                    numberOfOfsets++;
                    usedColor1++;
                   

                }
               else 
               {
               
                    if(b==0) {
                        color2DownObjects[usedColor2].GetComponent<ColorFieldPainting>().SetTheCube("leftEdge");
                    }
                    else if(b==levelConfig[a]-1) {
                        color2DownObjects[usedColor2].GetComponent<ColorFieldPainting>().SetTheCube("rightEdge");
                    }
                    else{
                        color2DownObjects[usedColor2].GetComponent<ColorFieldPainting>().SetTheCube("middle");
                    }
                    
                    color2DownObjects[usedColor2].position=new Vector3(leftSideX+ofsetWidth/2+ofsetWidth*numberOfOfsets,
                    levels[level].levelConfigYpositions[a],0);
                    
                    numberOfOfsets++;
                    usedColor2++;
               }
              
           }
            firstColor=!firstColor;
         }
        
     
        for(int i=0; i<12; i++) {
            if(i>=usedColor1) {
                color1DownObjects[i].position=new Vector3(100,0,0);
            }
            else {
                color1DownObjects[i].gameObject.SetActive(true);
            }
            if(i>=usedColor2) {
                color2DownObjects[i].position=new Vector3(100,0,0);
            }
            else {
                color2DownObjects[i].gameObject.SetActive(true);
            }
        }
  
    }
    
    /// <summary>
    /// Does nothing at all while Komunikacija's static flag checked here is set, including the
    /// first-frame StartGame call.
    /// </summary>
    void Update() {
        
        if(Komunikacija.Chartboost)
        return;
        
		if(!gameStarted)
        {
        	gameStarted=true;
        	StartGame();
        }

    	if(currentStateofGame==StateOfTheGame.Active) {
            s_secondsPassed+=Time.deltaTime;
            s_secondsLeft=startSeconds-s_secondsPassed;
        }
    	if(Input.GetKeyUp(KeyCode.Escape) && currentStateofGame==StateOfTheGame.Active) {
            PauseTheGame();
        }
        if(Input.GetKeyUp(KeyCode.Space) && currentStateofGame==StateOfTheGame.Active) {
            isFirstColor=!isFirstColor;
            SetDownTheme(levels[s_activeLevel].levelConfig, isFirstColor, s_activeLevel);
        }
        // A press on an object whose name contains Button only plays its press animation; any
        // other press while Active plays a sound and swaps the colours at once. On release,
        // ClickOn fires only if the same object is still under the pointer.
        if(Input.GetMouseButtonDown(0))
        {
            if(currentStateofGame==StateOfTheGame.Active) {
                rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
                
                if(rez2dKamera.Contains("Button")) {
                    ButtonAnim(rez2dKamera,0);
                }
                else {
                    soundCtrl.PustiZvuk(0);
                    isFirstColor=!isFirstColor;
                    SetDownTheme(levels[s_activeLevel].levelConfig, isFirstColor, s_activeLevel);
                }
            }
             else if(currentStateofGame==StateOfTheGame.GameOver) {
                
            }
        }
        else
        if(Input.GetMouseButtonUp(0))
        {
            if(currentStateofGame==StateOfTheGame.Active && rez2dKamera.Contains("Button")) {
                string rez2dKamera2=RaycastFunct2DCamera(Input.mousePosition);
                if(rez2dKamera==rez2dKamera2) {
                    ClickOn(rez2dKamera2);
                }
            }
        }
    }

	/// <summary>
	/// Pauses only when the application goes into the background during active play.
	/// </summary>
	private void OnApplicationPause(bool paused) {

		if(paused && currentStateofGame==StateOfTheGame.Active)
		{
			PauseTheGame();
        }
	}

    void ClickOn(string boxName) {
        Debug.Log(boxName);
        if(boxName.Contains("Button"))
        soundCtrl.PustiZvuk(0);
        
       
        
        if(boxName=="PauseButton") {
            PauseTheGame();
        }
    }
    string pom=string.Empty;
    /// <summary>
    /// With on equal to 0, it stores the name in pom and sets dugmePritisnuto on that object's
    /// Animator; any other value clears it on the object last stored.
    /// </summary>
    void ButtonAnim(string arg,int on) {
        if(on==0)
        {
            pom=arg;
            if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
            }
        }
        else if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
            }  
    }
     /// <summary>
     /// Returns the name of the first collider hit within 30 units along the HUD camera ray. It
     /// returns an empty string when nothing is hit or Komunikacija's flag is set, and an empty
     /// string never contains Button, so callers treat it as a plain press.
     /// </summary>
     string RaycastFunct2DCamera(Vector3 tach)
    {
        string rez2dKamera=string.Empty;
        RaycastHit hit;
      
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f) && Komunikacija.Chartboost==false)
        {
            return hit.transform.name;
          }
        return rez2dKamera;
    }
    
    /// <summary>
    /// Stops falling and opens the pause dialog; Update ignores presses while the state is Paused.
    /// </summary>
    public void PauseTheGame() {
        currentStateofGame=StateOfTheGame.Paused;
        fallControll.gameObject.SetActive(false);
		activeHolder.DisableFalling();
        gameDialogs.EnableDialog(10);
    }
    
    /// <summary>
    /// The Unpausing state keeps input and the timer off during the countdown.
    /// </summary>
    public void UnPauseTheGame() {
    	gameDialogs.TurnOffAllDialogs();
        currentStateofGame=StateOfTheGame.Unpausing;
        StartCoroutine("UnpauseInTime");
    }
    public GameObject countingGame;
    
    /// <summary>
    /// After the 3.2 s countdown, the state returns to Active and falling resumes.
    /// </summary>
    IEnumerator UnpauseInTime() {
    	
        countingGame.SetActive(true);
        yield return new WaitForSeconds(3.20f);
        countingGame.SetActive(false);
        currentStateofGame=StateOfTheGame.Active;
        activeHolder.EnableFalling();
        fallControll.gameObject.SetActive(true);
    }
}
