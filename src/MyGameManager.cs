/*
 * Runs one driving-lesson scene. Awake and Start read the saved language, multiplayer, purchase,
 * car, level and settings keys from PlayerPrefs, spawn or adopt the player car, and switch on the
 * current level's signs, traffic and pedestrians. Public rule methods, called from outside this
 * class, show a banner, add to or take from the run cash, and may spend a mistakes or damage bar;
 * the OFFRules coroutine hides each banner after the shared waitTime. When the bars run out, a
 * revive window opens; its countdown in Update ends in LevelFailedFunc unless a reward method
 * restores the bars. CompleteWindow turns the run cash into a payout and adds it to the saved
 * totals, and the remaining methods back the pause, settings, shop and navigation buttons.
 */
using UnityEngine;  
using System.Collections;  
using UnityEngine.UI;
public class MyGameManager : MonoBehaviour
{
	/// <summary>
	/// Indexed by the saved "WhichCar" value; in single player Start instantiates cars[carValue] as
	/// the player car.
	/// </summary>
	public GameObject[] cars;
	/// <summary>
	/// SpawnPoint and Levels are both indexed by the saved level number, so each needs an entry for
	/// every level index that Next can store, up to 39.
	/// </summary>
	public GameObject[] SpawnPoint;
	public GameObject[] Levels;
	/// <summary>
	/// Used cumulatively: Start switches on entries 0 through the current level, so level 3 shows
	/// signs 0, 1, 2 and 3, and the array needs at least LevelValue + 1 entries.
	/// </summary>
	public GameObject[] TrafficSigns;
	/// <summary>
	/// Delay in seconds that each OFFRules coroutine reads once, when it starts. Instruction
	/// methods raise it to 4 or 6 before they start their coroutine, and the coroutine sets it back
	/// to 2 after hiding its panel, so any other banner started in between also waits the longer
	/// time.
	/// </summary>
	float waitTime=2f;
	/// <summary>
	/// Index of the next damage bar to hide, counting down from 5. Six accidents hide bars 5
	/// through 0, and the sixth leaves the value at -1, which opens the damage revive window.
	/// </summary>
	int damageValue = 5;
	int carValue;
	int LevelValue;
	GameObject PlayerCar;
	public RCC_Camera RccCamObj;
	/// <summary>
	/// Toggled by EngineStartFunction; the gas and seatbelt hint arrows read it to decide which
	/// hint to show.
	/// </summary>
	bool engineOn;
	public GameObject enginebuttonlight;
	bool seatbelton;
	/// <summary>
	/// True until the belt is first fastened, so the 250 bonus is paid at most once per run.
	/// </summary>
	bool seatbeltonFirstTime;
	public GameObject seatbeltlight;
	bool hazardon;
	public GameObject hazardlight;
	public GameObject LeftLight,RightLight;
	/// <summary>
	/// LeftOnFunction and RightonFunction keep these two flags exclusive: switching one side on
	/// clears the other.
	/// </summary>
	bool LeftON,RightON;
	public AudioClip horn;
	/// <summary>
	/// Cycles through 1, 2 and 3 in ArrowHandler; Start sets it to 1, and only value 2 uses the
	/// close, small arrow placement.
	/// </summary>
	int CamViewValue;
	public GameObject DirectionArrow;
	public AudioClip Buzzer;
    public GameObject DoubleLineVar;
    /// <summary>
    /// True while a double-line crossing can still be penalised. DoubleLineFunction clears it and
    /// OFFRules(1) sets it again after waitTime, so repeated calls during one crossing cost only
    /// once.
    /// </summary>
    bool DoubleLineVarBool;
	public GameObject IndicatorUsed;
    /// <summary>
    /// Set by StopFunctionStay and consumed by StopFunctionExit; a stay call must come before the
    /// exit call for the stop to count as correct.
    /// </summary>
    bool StopSignBool;
    public GameObject StopVarFine,StopVarCorrect;
	public GameObject SeatBeltOn;
	public GameObject SeatBeltOFF;
    public GameObject GreenLight, RedLight;
    public GameObject AccidentVar;
    public GameObject YieldCorrect, YieldFine;
    /// <summary>
    /// Same stay-then-exit pairing as StopSignBool, used by the yield sign methods.
    /// </summary>
    bool YieldSignBool;
    public GameObject[] ParkInstruction;
    /// <summary>
    /// Seconds left on the revive window. Update counts it down only while reviveBool is set, and
    /// only the two Give...ReviveReward methods reset it to 5.
    /// </summary>
    float revivetimer=5f;
    public GameObject DNECorrect,DNEFine, UTF, UTNF,RT,NRT;
    public GameObject RoadSignFollowed,RoadSignnotFollowed;
	public GameObject OverSpeeding;
	public GameObject AllTraffic,DonotPasstraffic,Passwithcaretraffic,TestTraffic,tas4;
	public GameObject[] LaneStopper;
	/// <summary>
	/// Traffic groups, indexed by whichTrafficOn[LevelValue] in Start and toggled one by one by P1B
	/// to P9B.
	/// </summary>
	public GameObject[] Traffics;
	/// <summary>
	/// Each pNb flag mirrors whether its Traffics group is shown, so the first toggle call hides a
	/// group that Start switched on. P1B to P5B cover groups 0 to 4 and P6B to P9B cover groups 6
	/// to 9.
	/// </summary>
	bool p1b,p2b,p3b,p4b,p5b,p6b,p7b,p8b,p9b;
	public int[] whichTrafficOn;
	public GameObject[] Pedestrians;
	/// <summary>
	/// Mirror the visibility of Pedestrians[0], [1] and [3], in the same way as the traffic flags.
	/// </summary>
	bool p1,p2,p3;
	public int[] whichpedestrianOn; 
	public GameObject[] PedAtSpot;
	public Image ParkingSign;
	public GameObject ParkingSignBack;
	public GameObject Gas1,Gas2,Brake1,Brake2,Brake3,Brake4,Left1,Right1,Left2,Right2,Steering1,Steering2;
	public GameObject Black;
	/// <summary>
	/// LeftOrRightManual rebinds its gas, brake, steering and left/right references to whichever
	/// on-screen control set it activates.
	/// </summary>
	public RCC_MobileButtons RCCMB;

	//damage Bar stuff
	public GameObject[] damagebars;
	/// <summary>
	/// Shared by both revive paths; ReviveDamage or ReviveMistakes picks which message appears
	/// inside it.
	/// </summary>
	public GameObject FailWindow;
	public GameObject ReviveDamage;
	public GameObject ReviveMistakes;
	/// <summary>
	/// True while the revive countdown runs; cleared when the countdown expires or when a revive
	/// reward is given.
	/// </summary>
	bool reviveBool=false;
	public Text RDtext,RMtext;
	public GameObject Completewindow;
	//Complete Window
	public Text CDOllarText,CGoldText,FDOllarText,FGoldText,PDOllarText,PGoldText,CCDollarText,CCGoldText;
	/// <summary>
	/// Run score. Rewards raise it, and each penalty lowers it and clamps it at 0. CompleteWindow
	/// replaces it with the payout, which is then added to TotalCash.
	/// </summary>
	int CurrentCash=0;
	int CurrentGold=0;
	/// <summary>
	/// Loaded from PlayerPrefs in Start and saved again by CompleteWindow, the double-cash reward
	/// and the free-cash reward.
	/// </summary>
	int TotalCash=0;
	int TotalGold=0;
	//settings
	float gyroVar=2f;
	float UBVar=4f;
	public Slider SSlider;
	public GameObject highQualityLight,MediumQualityLight,LowQualityLight;
	public GameObject SteeringSelected,ButtonSelected,TiltSelected;
	public GameObject LHS,RHS;
	public GameObject sfxonlight,sfxofflight;
	public AudioSource Music;
	public GameObject LoadingImage;
	/// <summary>
	/// Master switch for automatic indicator scoring in Update. It starts true and is flipped by
	/// IndicatorBoolDisablerFunc and IndicatorBoolEnablerFunc.
	/// </summary>
	bool indicatorBool=true;
	/// <summary>
	/// indicatorBool2 is armed by the left indicator and indicatorBool3 by the right; Update scores
	/// a turn only toward the armed side.
	/// </summary>
	bool indicatorBool2,indicatorBool3;
	/// <summary>
	/// The front-right wheel collider of the player car; Update reads its steer angle to detect a
	/// held turn.
	/// </summary>
	RCC_WheelCollider FrontWheel;
	/// <summary>
	/// Seconds that the current qualifying turn has been held; set back to 0 whenever the turn
	/// lapses or an indicator is toggled.
	/// </summary>
	float IndicatorTimer=0;
	/// <summary>
	/// 1 after the left indicator is switched on and 2 after the right one; switching an indicator
	/// off does not clear it.
	/// </summary>
	int IndicatorSide=0;
	public RCC_UIDashboardButton RightIndicator;
	public RCC_UIDashboardButton LeftIndicator;
	float CurrentSpeed;
	RCC_CarControllerV3 PlayerCarScript;
	/// <summary>
	/// Camera far clip distance saved before Pause, failure or completion cut it to 10; Resume and
	/// the revive rewards restore it.
	/// </summary>
	float TempCamFarValue;
	public GameObject Gear,AutoLight,SemiAutoLight;
	public GameObject englishLight,chineseLigth,frenchLight,spanishLight,russianLight,arabicLight;
	public GameObject[] english,chinese,french,spanish,russian,arabic;
	/// <summary>
	/// Saved language code from 0 to 5, in the order English, Chinese, French, Spanish, Russian,
	/// Arabic, as written by the language methods.
	/// </summary>
	int whichLanguage;
	public Text[] ScoreTellerText;
	public string[] EnglishSTT, ChineseSTT, FrenchSTT,SpanishSTT,RussianSTT,ArabicSTT;
	public GameObject[] MistakesBars;
	/// <summary>
	/// Works like damageValue: it counts down from 5 over six bars, and dropping below zero opens
	/// the mistakes revive window.
	/// </summary>
	int MistakesValue = 5;
	bool MistakeCount = false;
	public GameObject MistakesObject;
	public GameObject[] DamageStatsother;
	/// <summary>
	/// True only when Start has decided that mistakes count on this level; every penalty method
	/// checks it before calling Mistakes.
	/// </summary>
	bool MistakesBool;
	GoogleMobileAdsDemoScript Adobj;
	public GameObject Info;
	public GameObject GasArrow;
	/// <summary>
	/// Set by GasArrowShower while the engine is off, so SeatBeltArrowShower can show the belt hint
	/// later, once the engine runs.
	/// </summary>
	bool SeatBeltbool;
	public GameObject SeatBeltArrow;
	INAPP iapobj;
	public Material Default, Building;
	public RCC_Camera camobj;
	public Text Allcarsplace1, Allcarsplace2, pack1place, pack1place1, pack2place, pack2place1, pack3place, pack3place1, packvip1place, packvip1place1, packvip2place, packvip2place1;
	public GameObject CarPackparent;
	/// <summary>
	/// Index of the visible car-pack page, kept within 0 to 5 by PackRight and PackLeft.
	/// </summary>
	int carpacknextval;
	public GameObject[] packVolume;
	public GameObject[] packpurchasebtns;
	/// <summary>
	/// Sets the page index without changing which page is shown; the next PackRight or PackLeft
	/// call moves from this value.
	/// </summary>
	public void DirectValue(int val)
	{
		carpacknextval = val;
	}
	/// <summary>
	/// Steps one page right and clamps at 5. For example, from 5 the value becomes 6, is clamped
	/// back to 5, and page 5 stays shown.
	/// </summary>
	public void PackRight()
	{
		carpacknextval++;
		if(carpacknextval > 5)
		{
			carpacknextval = 5;
		}
		// Shows exactly the page at the new index and hides every other page; packpurchasebtns
		// must be at least as long as packVolume.
		for (int i = 0; i < packVolume.Length; i++)
		{
			if(i == carpacknextval)
			{
				packVolume[i].SetActive(true);
				packpurchasebtns[i].SetActive(true);
			}
			else
			{
				packVolume[i].SetActive(false);
                packpurchasebtns[i].SetActive(false);
            }
		}
	}
	/// <summary>
	/// Mirror of PackRight: it steps left and clamps at 0, so from 0 the value stays 0.
	/// </summary>
	public void PackLeft()
	{
		carpacknextval--;
		if (carpacknextval < 0)
		{
			carpacknextval = 0;
		}
		for (int i = 0; i < packVolume.Length; i++)
		{
			if (i == carpacknextval)
			{
				packVolume[i].SetActive(true);
				packpurchasebtns[i].SetActive(true);
			}
			else
			{
				packVolume[i].SetActive(false);
                packpurchasebtns[i].SetActive(false);
            }
		}
	}
	/// <summary>
	/// Routes a price string to a pair of labels by product code: 12, 13 and 14 go to packs 1 to 3,
	/// 15 to all cars, and 16 and 17 to the two VIP packs. Any other code is ignored.
	/// </summary>
	public void SetLocalPrices(string price,int val)
	{
		if(val == 12)
		{
			pack1place.text = price;
			// Capping the best-fit maximum at the label's current font size means best fit can
			// only shrink a long price string, never enlarge it.
			pack1place.resizeTextForBestFit = true;
			pack1place.resizeTextMaxSize = (int)pack1place.fontSize;
			pack1place1.text = price;
			pack1place1.resizeTextForBestFit = true;
			pack1place1.resizeTextMaxSize = (int)pack1place1.fontSize;
		}
		else if(val == 13)
		{
			pack2place.text = price;
			pack2place.resizeTextForBestFit = true;
			pack2place.resizeTextMaxSize = (int)pack2place.fontSize;
			pack2place1.text = price;
			pack2place1.resizeTextForBestFit = true;
			pack2place1.resizeTextMaxSize = (int)pack2place1.fontSize;
		}
		else if (val == 14)
		{
			pack3place.text = price;
			pack3place.resizeTextForBestFit = true;
			pack3place.resizeTextMaxSize = (int)pack3place.fontSize;
			pack3place1.text = price;
			pack3place1.resizeTextForBestFit = true;
			pack3place1.resizeTextMaxSize = (int)pack3place1.fontSize;
		}
		else if (val == 15)
		{
			Allcarsplace1.text = price;
			Allcarsplace1.resizeTextForBestFit = true;
			Allcarsplace1.resizeTextMaxSize = (int)Allcarsplace1.fontSize;
			Allcarsplace2.text = price;
			Allcarsplace2.resizeTextForBestFit = true;
			Allcarsplace2.resizeTextMaxSize = (int)Allcarsplace2.fontSize;
		}
		else if (val == 16)
		{
			packvip1place.text = price;
			packvip1place.resizeTextForBestFit = true;
			packvip1place.resizeTextMaxSize = (int)packvip1place.fontSize;
			packvip1place1.text = price;
			packvip1place1.resizeTextForBestFit = true;
			packvip1place1.resizeTextMaxSize = (int)packvip1place1.fontSize;
		}
		else if (val == 17)
		{
			packvip2place.text = price;
			packvip2place.resizeTextForBestFit = true;
			packvip2place.resizeTextMaxSize = (int)packvip2place.fontSize;
			packvip2place1.text = price;
			packvip2place1.resizeTextForBestFit = true;
			packvip2place1.resizeTextMaxSize = (int)packvip2place1.fontSize;
		}
	}
	public void CamRonow()
	{
	}
	public void CamRono()
	{
	}
	/// <summary>
	/// Awake runs before Start, so ismultiplayer and MistakeCount are already set when Start reads
	/// them.
	/// </summary>
	void Awake()
	{
		// Time.timeScale is global and persists across scene loads, and pause, failure and
		// completion all leave it at 0.01, so it is restored to normal speed here.
		Time.timeScale=1f;
		Music.Play();
		// GetInt returns 0 for a missing key. Code 0 calls no language method, so the language
		// objects stay as the scene lays them out.
		whichLanguage = PlayerPrefs.GetInt("WLanguage");
		if (whichLanguage == 1)
		{
			chineseFucntion();
		}
		else if (whichLanguage == 2)
		{
			frenchFucntion();
		}
		else if (whichLanguage == 3)
		{
			spanishFucntion();
		}
		else if (whichLanguage == 4)
		{
			russianFucntion();
		}
		else if (whichLanguage == 5)
		{
			arabicFucntion();
		}
		// A saved "Multi" of 1 puts this scene into multiplayer mode and shows the multiplayer
		// canvas and lobby button.
		if(PlayerPrefs.GetInt("Multi")==1){
			ismultiplayer=true;
			MulCanvas.SetActive(true);
			lobbybutton.SetActive(true);
		}
		// The no-mistake purchase turns the mistakes count off.
		if (PlayerPrefs.GetInt("nomistake") == 1)
		{
			MistakeCount = true;
		}

	}
	/// <summary>
	/// Only stores the no-ads flag; nothing else in this class reads it.
	/// </summary>
	public void NoadsPurchased()
	{
		PlayerPrefs.SetInt("RemoveAds",1);
	}
	/// <summary>
	/// Every language method has the same shape: light one selector, copy that language's strings
	/// into ScoreTellerText by index, show that language's objects and hide the other five sets,
	/// then save the code. Each string array must be at least as long as ScoreTellerText.
	/// </summary>
	public void EnglishFucntion()
	{
		englishLight.SetActive(true);
		chineseLigth.SetActive(false);
		frenchLight.SetActive(false);
		spanishLight.SetActive(false);
		russianLight.SetActive(false);
		arabicLight.SetActive(false);

		for (int i = 0; i < ScoreTellerText.Length; i++)
		{
			ScoreTellerText[i].text = EnglishSTT[i];
		}
		for (int i = 0; i < english.Length; i++)
		{
			english[i].SetActive(true);
		}
		for (int i = 0; i < chinese.Length; i++)
		{
			chinese[i].SetActive(false);
		}
		for (int i = 0; i < french.Length; i++)
		{
			french[i].SetActive(false);
		}
		for (int i = 0; i < spanish.Length; i++)
		{
			spanish[i].SetActive(false);
		}
		for (int i = 0; i < russian.Length; i++)
		{
			russian[i].SetActive(false);
		}
		for (int i = 0; i < arabic.Length; i++)
		{
			arabic[i].SetActive(false);
		}
		// The saved code is what Awake maps back to a language method on the next scene load.
		PlayerPrefs.SetInt("WLanguage", 0);
	}
	/// <summary>
	/// Same as EnglishFucntion, but it selects Chinese and saves code 1.
	/// </summary>
	public void chineseFucntion()
	{
		englishLight.SetActive(false);
		chineseLigth.SetActive(true);
		frenchLight.SetActive(false);
		spanishLight.SetActive(false);
		russianLight.SetActive(false);
		arabicLight.SetActive(false);

		for (int i = 0; i < ScoreTellerText.Length; i++)
		{
			ScoreTellerText[i].text = ChineseSTT[i];
		}
		for (int i = 0; i < english.Length; i++)
		{
			english[i].SetActive(false);
		}
		for (int i = 0; i < chinese.Length; i++)
		{
			chinese[i].SetActive(true);
		}
		for (int i = 0; i < french.Length; i++)
		{
			french[i].SetActive(false);
		}
		for (int i = 0; i < spanish.Length; i++)
		{
			spanish[i].SetActive(false);
		}
		for (int i = 0; i < russian.Length; i++)
		{
			russian[i].SetActive(false);
		}
		for (int i = 0; i < arabic.Length; i++)
		{
			arabic[i].SetActive(false);
		}
		PlayerPrefs.SetInt("WLanguage", 1);
	}
	/// <summary>
	/// Same pattern, selecting French and saving code 2.
	/// </summary>
	public void frenchFucntion()
	{
		englishLight.SetActive(false);
		chineseLigth.SetActive(false);
		frenchLight.SetActive(true);
		spanishLight.SetActive(false);
		russianLight.SetActive(false);
		arabicLight.SetActive(false);

		for (int i = 0; i < ScoreTellerText.Length; i++)
		{
			ScoreTellerText[i].text = FrenchSTT[i];
		}
		for (int i = 0; i < english.Length; i++)
		{
			english[i].SetActive(false);
		}
		for (int i = 0; i < chinese.Length; i++)
		{
			chinese[i].SetActive(false);
		}
		for (int i = 0; i < french.Length; i++)
		{
			french[i].SetActive(true);
		}
		for (int i = 0; i < spanish.Length; i++)
		{
			spanish[i].SetActive(false);
		}
		for (int i = 0; i < russian.Length; i++)
		{
			russian[i].SetActive(false);
		}
		for (int i = 0; i < arabic.Length; i++)
		{
			arabic[i].SetActive(false);
		}
		PlayerPrefs.SetInt("WLanguage", 2);
	}
	/// <summary>
	/// Same pattern, selecting Spanish and saving code 3.
	/// </summary>
	public void spanishFucntion()
	{
		englishLight.SetActive(false);
		chineseLigth.SetActive(false);
		frenchLight.SetActive(false);
		spanishLight.SetActive(true);
		russianLight.SetActive(false);
		arabicLight.SetActive(false);

		for (int i = 0; i < ScoreTellerText.Length; i++)
		{
			ScoreTellerText[i].text = SpanishSTT[i];
		}
		for (int i = 0; i < english.Length; i++)
		{
			english[i].SetActive(false);
		}
		for (int i = 0; i < chinese.Length; i++)
		{
			chinese[i].SetActive(false);
		}
		for (int i = 0; i < french.Length; i++)
		{
			french[i].SetActive(false);
		}
		for (int i = 0; i < spanish.Length; i++)
		{
			spanish[i].SetActive(true);
		}
		for (int i = 0; i < russian.Length; i++)
		{
			russian[i].SetActive(false);
		}
		for (int i = 0; i < arabic.Length; i++)
		{
			arabic[i].SetActive(false);
		}
		PlayerPrefs.SetInt("WLanguage", 3);
	}
	/// <summary>
	/// Same pattern, selecting Russian and saving code 4.
	/// </summary>
	public void russianFucntion()
	{
		englishLight.SetActive(false);
		chineseLigth.SetActive(false);
		frenchLight.SetActive(false);
		spanishLight.SetActive(false);
		russianLight.SetActive(true);
		arabicLight.SetActive(false);

		for (int i = 0; i < ScoreTellerText.Length; i++)
		{
			ScoreTellerText[i].text = RussianSTT[i];
		}
		for (int i = 0; i < english.Length; i++)
		{
			english[i].SetActive(false);
		}
		for (int i = 0; i < chinese.Length; i++)
		{
			chinese[i].SetActive(false);
		}
		for (int i = 0; i < french.Length; i++)
		{
			french[i].SetActive(false);
		}
		for (int i = 0; i < spanish.Length; i++)
		{
			spanish[i].SetActive(false);
		}
		for (int i = 0; i < russian.Length; i++)
		{
			russian[i].SetActive(true);
		}
		for (int i = 0; i < arabic.Length; i++)
		{
			arabic[i].SetActive(false);
		}
		PlayerPrefs.SetInt("WLanguage", 4);
	}
	/// <summary>
	/// Same pattern, selecting Arabic and saving code 5.
	/// </summary>
	public void arabicFucntion()
	{
		englishLight.SetActive(false);
		chineseLigth.SetActive(false);
		frenchLight.SetActive(false);
		spanishLight.SetActive(false);
		russianLight.SetActive(false);
		arabicLight.SetActive(true);

		for (int i = 0; i < ScoreTellerText.Length; i++)
		{
			ScoreTellerText[i].text = ArabicSTT[i];
		}
		for (int i = 0; i < english.Length; i++)
		{
			english[i].SetActive(false);
		}
		for (int i = 0; i < chinese.Length; i++)
		{
			chinese[i].SetActive(false);
		}
		for (int i = 0; i < french.Length; i++)
		{
			french[i].SetActive(false);
		}
		for (int i = 0; i < spanish.Length; i++)
		{
			spanish[i].SetActive(false);
		}
		for (int i = 0; i < russian.Length; i++)
		{
			russian[i].SetActive(false);
		}
		for (int i = 0; i < arabic.Length; i++)
		{
			arabic[i].SetActive(true);
		}
		PlayerPrefs.SetInt("WLanguage", 5);
	}
	void Start()
	{
		// systemMemorySize is in megabytes. Up to 2500 gives a far clip of 100 and the Building
		// skybox, 2501 to 4000 gives 120, and anything larger gives 150; the two higher tiers use
		// the Default skybox.
		if (SystemInfo.systemMemorySize <= 2500)
		{
			RccCamObj.GetComponentInChildren<Camera>().farClipPlane = 100;
			RenderSettings.skybox = Building;
		}
		else if (SystemInfo.systemMemorySize > 2500 && SystemInfo.systemMemorySize <= 4000)
		{
			RccCamObj.GetComponentInChildren<Camera>().farClipPlane = 120;
			RenderSettings.skybox = Default;
		}
		else
		{
			RccCamObj.GetComponentInChildren<Camera>().farClipPlane = 150;
			RenderSettings.skybox = Default;
		}
		// Saved so that Resume and the revive rewards can restore the tier's distance after it has
		// been cut to 10.
		TempCamFarValue=RccCamObj.GetComponentInChildren<Camera>().farClipPlane;
		// The black cover is removed after 2 seconds of scaled time.
		Invoke("OFFBLACK",2f);
		// Start requires an active GoogleMobileAdsDemoScript and an active INAPP in the scene,
		// because both results are used right away.
		Adobj=(GoogleMobileAdsDemoScript)FindObjectOfType(typeof(GoogleMobileAdsDemoScript));
		Adobj.MGLink();
		iapobj = (INAPP)FindObjectOfType(typeof(INAPP));
		iapobj.MGLinker();
		CamViewValue=1;
		engineOn=false;
		seatbelton=false;
		seatbeltonFirstTime=true;
		hazardon=false;
		LeftON=false;
		RightON=false;
        DoubleLineVarBool=true;
		// Both keys default to 0 when missing, which selects the first car and the first level.
		carValue=PlayerPrefs.GetInt("WhichCar");
		LevelValue = PlayerPrefs.GetInt("WhichLevel");
		Levels[LevelValue].SetActive(true);
		if(!ismultiplayer)
		{
			// In single player, mistakes count on levels 5, 11, 17, 23 and 29 and on every level
			// from 34 upward, unless the no-mistake purchase set MistakeCount.
			if((LevelValue == 5 || LevelValue == 11 || LevelValue == 17 || LevelValue == 23 || LevelValue == 29 || LevelValue >= 34) && !MistakeCount)
			{
				MistakesBool = true;
				MistakesObject.SetActive(true);
			}
			else
			{
				MistakesObject.SetActive(false);
			}
		}
		if(!ismultiplayer){
		// Spawns at the spawn point's position with identity rotation; the yaw is copied from the
		// spawn point further down.
		PlayerCar=Instantiate(cars[carValue],new Vector3(SpawnPoint[LevelValue].transform.position.x,SpawnPoint[LevelValue].transform.position.y,SpawnPoint[LevelValue].transform.position.z),Quaternion.identity)as GameObject;
		}else{
			// In multiplayer the car is not created here: the vehicle with the same index in the
			// Photon demo's list is used, and the mistakes bar stays hidden.
			PlayerCar =MulCanvas.GetComponent<RCC_PhotonDemo>().selectableVehicles[carValue].gameObject;
			MistakesObject.SetActive(false);
		}
		 // FrontWheel and PlayerCarScript must be set before TransmissionDecision and Update run,
		 // because both use them.
		 FrontWheel=PlayerCar.GetComponent<RCC_CarControllerV3>().FrontRightWheelCollider;
		PlayerCarScript=PlayerCar.GetComponent<RCC_CarControllerV3>();
		if(!ismultiplayer){
		// Only the y angle is copied, so the car faces the spawn direction while staying level.
		Vector3 euler=PlayerCar.transform.eulerAngles;
		euler.y=SpawnPoint[LevelValue].transform.eulerAngles.y;
		PlayerCar.transform.eulerAngles=euler;
		RccCamObj.playerCar=PlayerCar.transform.GetComponent<RCC_CarControllerV3>();

		// Free mode removes the level and the DrivingRules component from the car, so no rules are
		// scored and no mistakes counted.
		if(PlayerPrefs.GetInt("FreeModeValue")==1){
			Levels[LevelValue].SetActive(false);
			DirectionArrow.gameObject.SetActive(false);
				Destroy(PlayerCar.GetComponent<DrivingRules>());
					MistakesObject.SetActive(false);
					MistakesBool = false;
		}
		}
		else{
			// In multiplayer the level and the direction arrow are hidden, so none of the level's
			// rule content is active.
			Levels[LevelValue].SetActive(false);
			DirectionArrow.gameObject.SetActive(false);
		}
		if(!ismultiplayer){
		for(int i=0;i<=LevelValue;i++){
			TrafficSigns[i].SetActive(true);
		}
		// whichTrafficOn maps each level to one traffic group. Setting the matching flag lets the
		// group's toggle method hide it on its first call: for example, group 2 shown sets p3b, so
		// P3B then turns Traffics[2] off.
		Traffics[whichTrafficOn[LevelValue]].SetActive(true);


		if (whichTrafficOn [LevelValue] == 0) {
			p1b = true;
		} else if (whichTrafficOn [LevelValue] == 1) {
			p2b = true;
		} else if (whichTrafficOn [LevelValue] == 2) {
			p3b = true;
		} else if (whichTrafficOn [LevelValue] == 3) {
			p4b = true;
		} else if (whichTrafficOn [LevelValue] == 4) {
			p5b = true;
		} else if (whichTrafficOn [LevelValue] == 6) {
			p6b = true;
		} else if (whichTrafficOn [LevelValue] == 7) {
			p7b = true;
		} else if (whichTrafficOn [LevelValue] == 8) {
			p8b = true;
		}
		// Pedestrian groups follow the same pattern: group 0 sets p1, group 1 sets p2, and group 3
		// sets p3.
		Pedestrians[whichpedestrianOn[LevelValue]].SetActive(true);
		if (whichpedestrianOn [LevelValue] == 0) {
			p1 = true;
		} else if (whichpedestrianOn [LevelValue] == 1) {
			p2 = true;
		} else if (whichpedestrianOn [LevelValue] == 3) {
			p3 = true;
		}
	
		}
		// Both totals default to 0 for a new player and are shown on the complete, fail and pause
		// panels.
		TotalCash=PlayerPrefs.GetInt("TotalCash");
		TotalGold=PlayerPrefs.GetInt("TotalGold");
		CDOllarText.text=TotalCash.ToString();
		CGoldText.text=TotalGold.ToString();
		FDOllarText.text=TotalCash.ToString();
		FGoldText.text=TotalGold.ToString();
		PDOllarText.text=TotalCash.ToString();
		PGoldText.text=TotalGold.ToString();
		
		// A missing "SV" key reads as 0, which sets both sensitivities to 0. For example, a slider
		// value of 0.5 gives a gyro sensitivity of 1 and a button sensitivity of 2.
		SSlider.value=PlayerPrefs.GetFloat("SV");
		RCC_Settings.instance.gyroSensitivity=gyroVar*SSlider.value;
		RCC_Settings.instance.UIButtonSensitivity=UBVar*SSlider.value;
		
		// Only the selector lights are updated here. The quality level itself is set by
		// LowGraphics, MediumGraphics and HighGraphics, which map saved values 1, 2 and 3 to
		// quality levels 1, 3 and 5.
		if(PlayerPrefs.GetInt("Graphics")==1){
			LowQualityLight.SetActive(true);
			MediumQualityLight.SetActive(false);
			highQualityLight.SetActive(false);
			
		}
		else if(PlayerPrefs.GetInt("Graphics")==2){
			LowQualityLight.SetActive(false);
			MediumQualityLight.SetActive(true);
			highQualityLight.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("Graphics")==3){
			LowQualityLight.SetActive(false);
			MediumQualityLight.SetActive(false);
			highQualityLight.SetActive(true);
		}
		// Controls code 1 is the steering wheel, 2 is buttons and 3 is tilt, matching the values
		// written by SteeringControls, ButtonsControls and TiltControls.
		if(PlayerPrefs.GetInt("Controls")==1)
		{
			SteeringSelected.SetActive(true);
			ButtonSelected.SetActive(false);
			TiltSelected.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("Controls")==2)
		{
			SteeringSelected.SetActive(false);
			ButtonSelected.SetActive(true);
			TiltSelected.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("Controls")==3)
		{
			SteeringSelected.SetActive(false);
			ButtonSelected.SetActive(false);
			TiltSelected.SetActive(true);
		}
		if(PlayerPrefs.GetString("DrivingSide")=="L")
		{
			LHS.SetActive(true);
			RHS.SetActive(false);
		}
		else if(PlayerPrefs.GetString("DrivingSide")=="R")
		{
			LHS.SetActive(false);
			RHS.SetActive(true);
		}
        
        // A missing "Sfx" key reads as 0, so audio starts paused until SfxOn saves 1.
        if(PlayerPrefs.GetInt("Sfx")==0)
        {
            AudioListener.pause=true;
            sfxofflight.SetActive(true);
            sfxonlight.SetActive(false);
        }
        else if(PlayerPrefs.GetInt("Sfx")==1)
        {
            AudioListener.pause=false;
            sfxofflight.SetActive(false);
            sfxonlight.SetActive(true);
        }
		
		// Cleared on every scene start and set to 1 only by Next, so it reads 1 only between a
		// Next call and the next Start of this manager.
		PlayerPrefs.SetInt("NextLevelShit",0);
		TransmissionDecision();
		// LeftOrRightManual also calls TransmissionDecision when Controls is 1, 2 or 3, so the
		// gear setting is applied again after the controls are rebound.
		LeftOrRightManual();
		if(PlayerPrefs.GetInt("SAG")==0)
		{
			AutoLight.SetActive(true);
			SemiAutoLight.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("SAG")==1)
		{
			AutoLight.SetActive(false);
			SemiAutoLight.SetActive(true);
		}
		// For car 18, one ArrowHandler call moves CamViewValue from 1 to 2, which places the
		// direction arrow close and small.
		if(carValue==18)
			ArrowHandler();
	}
	/// <summary>
	/// A saved "SAG" of 1 means semi-automatic gears with the gear control shown; any other value,
	/// including a missing key, turns them off.
	/// </summary>
	public void TransmissionDecision()
	{

		if(PlayerPrefs.GetInt("SAG")==1)
			SemiAutomatic();
		else
			SemiAutomaticOFF();
		
	}
	public void Automatictrans()
	{
		
		PlayerPrefs.SetInt("SAG",0);
		SemiAutomaticOFF();
	}
	public void SemiAutomatictrans()
	{
		
		PlayerPrefs.SetInt("SAG",1);
		SemiAutomatic();
	}
		public void SemiAutomatic()
		{
			PlayerCarScript.semiAutomaticGear=true;
		Gear.SetActive(true);
		}
		public void SemiAutomaticOFF()
		{
		PlayerCarScript.semiAutomaticGear=false;
		Gear.SetActive(false);
		}
	/// <summary>
	/// Runs every frame: it updates the speed, advances the revive countdown, and scores a turn
	/// that is held with the matching indicator on.
	/// </summary>
	void Update(){

							CurrentSpeed=PlayerCarScript.speed;
		// The display floors the remaining time, so 4.7 seconds shows "4". When the value reaches
		// 0 or below, the level fails and the countdown stops.
		if(reviveBool){
			revivetimer-=Time.deltaTime;
			RDtext.text=Mathf.FloorToInt(revivetimer).ToString();
			RMtext.text=Mathf.FloorToInt(revivetimer).ToString();
			if(revivetimer<=0){
				LevelFailedFunc();
				reviveBool=false;
			}
		}
		// Qualifies when scoring is enabled, the car is above speed 10, and either the right
		// indicator is armed with a steer angle over 20 or the left indicator is armed with an
		// angle under -20.
		if((indicatorBool &&indicatorBool3 && FrontWheel.wheelCollider.steerAngle>20 &&CurrentSpeed>10 )|| (indicatorBool &&indicatorBool2 &&FrontWheel.wheelCollider.steerAngle<-20 && CurrentSpeed>10)){
			
			// The turn must be held: the timer builds across frames, restarts when the turn lapses
			// and acts only past 0.4 s, so a brief wheel twitch does not count.
			IndicatorTimer+=Time.deltaTime;
			if(IndicatorTimer>0.4f){
				if(IndicatorSide==1){
					// Disarming the side first means this turn pays the 100 once. LeftOnFunction
					// then toggles the left indicator, which is on at this point, so it ends up
					// switched off.
					indicatorBool2=false;
					IndicatorUsed.SetActive(true);
					IndicatorFunction();
					LeftOnFunction();
					LeftIndicator.OnClicked();
					CurrentCash=CurrentCash+100;
					IndicatorTimer=0f;
				}
				else if(IndicatorSide==2){
					// Same as the left case: disarm, show the banner, toggle the right indicator
					// off, press the dashboard button and pay 100.
					indicatorBool3=false;
					IndicatorUsed.SetActive(true);
					IndicatorFunction();
					RightonFunction();
					RightIndicator.OnClicked();
					CurrentCash=CurrentCash+100;
					IndicatorTimer=0f;
				}
			}
		}
		else{
			IndicatorTimer=0f;
		}

		
	}
	/// <summary>
	/// Shows nothing itself; it schedules IndicatorUsed to be hidden through OFFRules code 36 after
	/// waitTime.
	/// </summary>
	public void IndicatorFunction(){
		StartCoroutine(OFFRules(36f));
	}
	public void IndicatorBoolDisablerFunc(){
		indicatorBool=false;
	}
	public void IndicatorBoolEnablerFunc(){
		indicatorBool=true;
	}
	/// <summary>
	/// Loads scene 0 without showing LoadingImage, unlike MainMenu.
	/// </summary>
	public void Backtomenu(){
		Application.LoadLevelAsync(0);
	}
	/// <summary>
	/// Plays through the camera's AudioSource, so the horn follows the camera's audio settings.
	/// </summary>
	public void Horn()
	{
		RccCamObj.GetComponent<AudioSource>().PlayOneShot(horn);
	}
	/// <summary>
	/// Advances the camera view counter, wrapping from 3 back to 1. View 2 sets the arrow to local
	/// position (0, 0.2, 2.7) at scale 0.4; views 1 and 3 set it to (0, 1.56, 4.7) at scale 1.2.
	/// </summary>
	public void ArrowHandler()
	{
		CamViewValue++;
		if(CamViewValue>3)
		{
			CamViewValue=1;
		}
		if(CamViewValue==2)
		{
			Vector3 localpos=DirectionArrow.gameObject.transform.localPosition;
			localpos.x=0;
			localpos.y=0.2f;
			localpos.z=2.7f;
			DirectionArrow.gameObject.transform.localPosition=localpos;

			Vector3 localscale=DirectionArrow.gameObject.transform.localScale;
			localscale.x=.4f;
			localscale.y=.4f;
			localscale.z=.4f;
			DirectionArrow.gameObject.transform.localScale=localscale;
		}
		else
		{
			Vector3 localpos=DirectionArrow.gameObject.transform.localPosition;
			localpos.x=0;
			localpos.y=1.56f;
			localpos.z=4.7f;
			DirectionArrow.gameObject.transform.localPosition=localpos;
			
			Vector3 localscale=DirectionArrow.gameObject.transform.localScale;
			localscale.x=1.2f;
			localscale.y=1.2f;
			localscale.z=1.2f;
			DirectionArrow.gameObject.transform.localScale=localscale;
		}
	}
	
	
	/// <summary>
	/// Only toggles the hazard light object; no scoring depends on it.
	/// </summary>
	public void hazardFunction()
	{
		hazardon=!hazardon;
		if(hazardon)
		{
			hazardlight.SetActive(true);
		}
		else
		{
			hazardlight.SetActive(false);
		}
		
	}
	/// <summary>
	/// Switching the left indicator on turns off the right one, arms left scoring and records side
	/// 1. Switching it off only hides the left light and disarms left. Either way the hold timer
	/// restarts, so a turn already in progress must be held again.
	/// </summary>
	public void LeftOnFunction()
	{
		LeftON=!LeftON;
		IndicatorTimer=0f;
		if(LeftON)
		{
			LeftLight.SetActive(true);
			RightLight.SetActive(false);
			RightON=false;
			indicatorBool3=false;
			indicatorBool2=true;
					IndicatorSide=1;

	
		}
		
		else
		{
			LeftLight.SetActive(false);
			indicatorBool2=false;
		}
		
	}
	/// <summary>
	/// Mirror of LeftOnFunction for the right side, recording side 2.
	/// </summary>
	public void RightonFunction()
	{
		RightON=!RightON;
		IndicatorTimer=0f;
		if(RightON)
		{
			RightLight.SetActive(true);
			LeftLight.SetActive(false);
			LeftON=false;
			indicatorBool2=false;
			indicatorBool3=true;
						IndicatorSide=2;

			
		}
		
		else
		{
			RightLight.SetActive(false);
			indicatorBool3=false;
		}
		
	}
	/// <summary>
	/// Fastening the belt for the first time pays 250 and shows a banner. Each unfastening costs
	/// 50, clamped at 0, and counts as a mistake on mistake-limited levels.
	/// </summary>
	public void seatbeltFucntion()
	{
		
		seatbelton=!seatbelton;
		if(seatbelton)
		{
			seatbeltlight.SetActive(true);
			if(seatbeltonFirstTime)
			{
			// In multiplayer no banner or cash change happens, but the first-time flag is still
			// cleared.
			if(!ismultiplayer){
					SeatBeltOn.SetActive(true);
					StartCoroutine(OFFRules(3));
					CurrentCash=CurrentCash+250;}
				seatbeltonFirstTime=false;
			}
		}
		else
		{
			seatbeltlight.SetActive(false);
			if(!ismultiplayer){
			SeatBeltOFF.SetActive(true);
			StartCoroutine(OFFRules(3.1f));
			// For example, cash of 30 becomes -20 and is clamped to 0.
			CurrentCash=CurrentCash-50;
				
			if(CurrentCash<0)
			{
				CurrentCash =0;
			}
			if(MistakesBool)
				Mistakes();
			}
		}
	}
	/// <summary>
	/// Shows the belt hint only after GasArrowShower has armed SeatBeltbool, the engine is running
	/// and the belt is still off.
	/// </summary>
	public void SeatBeltArrowShower()
	{
		if(!seatbelton && SeatBeltbool && engineOn)
	    SeatBeltArrow.SetActive(true);
	}
	/// <summary>
	/// With the engine off, it shows the gas hint and arms the later belt hint; with the engine on
	/// and the belt off, it shows the belt hint directly.
	/// </summary>
	public void GasArrowShower()
	{
		if (!engineOn)
		{
			GasArrow.SetActive(true);
			SeatBeltbool = true;
		}
		else if (!seatbelton)
		{
			SeatBeltArrow.SetActive(true);
		}
	}
	public void EngineStartFunction()
	{
		engineOn = !engineOn;

		if(engineOn)
		{
			enginebuttonlight.SetActive(true);
			// Starting the engine clears every Rigidbody constraint on the car; switching the
			// engine off does not put them back.
			PlayerCar.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
		}
		else
		{
			enginebuttonlight.SetActive(false);
		}
		
	}

	/// <summary>
	/// Hides the banner or panel selected by a numeric code after waitTime. Codes with decimals use
	/// float equality, so callers must pass the same literal, such as 2.1f; whole numbers such as 3
	/// compare exactly. For example, code 8.2 hides ParkInstruction[1] and sets waitTime back to 2.
	/// </summary>
	IEnumerator OFFRules(float WhichRule){
	
		// waitTime is read here once, so a later change to waitTime does not shorten or lengthen a
		// coroutine that is already waiting.
		yield return new WaitForSeconds(waitTime);
		if(WhichRule==1)
		{
			DoubleLineVar.SetActive(false);
			DoubleLineVarBool=true;
		}
		if(WhichRule==2)
		{
			StopVarFine.SetActive(false);
		}
		if(WhichRule==2.1f)
		{
			StopVarCorrect.SetActive(false);
		}
		if(WhichRule==3)
		{
			SeatBeltOn.SetActive(false);
		}
		if(WhichRule==3.1f)
		{
			SeatBeltOFF.SetActive(false);
		}
        if (WhichRule == 4)
        {
            GreenLight.SetActive(false);
        }
        if (WhichRule == 4.1f)
        {
            RedLight.SetActive(false);
        }
        if (WhichRule == 5)
        {
            AccidentVar.SetActive(false);
        }
        if (WhichRule == 6)
        {
            YieldCorrect.SetActive(false);
        }
        if (WhichRule == 6.1f)
        {
            YieldFine.SetActive(false);
        }
        if (WhichRule == 7)
        {
            DNECorrect.SetActive(false);
        }
        if (WhichRule == 7.1f)
        {
            DNEFine.SetActive(false);
        }
		if(WhichRule==8)
		{
			UTF.SetActive(false);
		}
		if(WhichRule==8.1f)
		{
			UTNF.SetActive(false);
		}
        // Panel codes 8.2, 9.2 and 10.1, and 12 to 36 except 23, also set waitTime back to 2,
        // undoing the longer delay chosen by the method that showed the panel.
        if (WhichRule == 8.2f)
        {
            ParkInstruction[1].SetActive(false);
            waitTime = 2f;
        }
        if (WhichRule == 9)
        {
            RT.SetActive(false);
        }
        if (WhichRule == 9.1f)
        {
            NRT.SetActive(false);
        }
        if (WhichRule == 9.2f)
        {
            ParkInstruction[2].SetActive(false);
			waitTime = 2f;
        }
        if (WhichRule == 10.1f)
        {
            ParkInstruction[3].SetActive(false);
            waitTime = 2f;
        }
		if(WhichRule==11){
			RoadSignFollowed.SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==11.1f){
			RoadSignnotFollowed.SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==12){
			ParkInstruction[4].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==13){
			ParkInstruction[5].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==14){
			ParkInstruction[6].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==15){
			ParkInstruction[7].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==16){
			ParkInstruction[8].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==17){
			ParkInstruction[9].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==18){
			ParkInstruction[10].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==19){
			ParkInstruction[11].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==20){
			ParkInstruction[12].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==21){
			ParkInstruction[13].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==22){
			ParkInstruction[14].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==23){
			OverSpeeding.SetActive(false);
		}
		if(WhichRule==24)
		{
			ParkInstruction[15].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==25)
		{
			ParkInstruction[16].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==26)
		{
			ParkInstruction[17].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==27)
		{
			ParkInstruction[18].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==28)
		{
			ParkInstruction[19].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==29)
		{
			ParkInstruction[20].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==30)
		{
			ParkInstruction[21].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==31)
		{
			ParkInstruction[22].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==32)
		{
			ParkInstruction[23].SetActive(false);
			waitTime = 2f;
		}		
		if(WhichRule==33)
		{
			ParkInstruction[24].SetActive(false);
			waitTime = 2f;
		}
		if(WhichRule==34)
		{
			ParkInstruction[25].SetActive(false);
			waitTime = 2f;
		}
		if (WhichRule == 35)
		{
			ParkInstruction[26].SetActive(false);
			waitTime = 2f;
		}
		if (WhichRule == 36)
		{
			IndicatorUsed.SetActive(false);
			waitTime = 2f;
		}
		}
	/// <summary>
	/// Penalises a double-line crossing once per banner cycle: buzzer, banner, minus 20 clamped at
	/// 0, and a mistake when mistakes count. For example, cash of 15 becomes 0.
	/// </summary>
	public void DoubleLineFunction()
	{
        if(DoubleLineVarBool){
		RccCamObj.GetComponent<AudioSource>().PlayOneShot(Buzzer);
		DoubleLineVar.SetActive(true);
        StartCoroutine(OFFRules(1));
            DoubleLineVarBool=false;
			CurrentCash=CurrentCash-20;
				
			if(CurrentCash<0)
			{
				CurrentCash =0;
			}
			if(MistakesBool)
				Mistakes();
        }
	}
    /// <summary>
    /// Marks a correct stop at a yield sign and pays 100; the flag it sets lets the following
    /// YieldFunctionExit pass without a penalty.
    /// </summary>
    public void YieldFunctionStay()
    {
        YieldSignBool = true;
        YieldCorrect.SetActive(true);
        StartCoroutine(OFFRules(6));
		CurrentCash=CurrentCash+100;
    }
    /// <summary>
    /// An exit with no stay before it costs 20 and a mistake. An exit after a stay only clears the
    /// flag, so the next yield sign needs its own stay.
    /// </summary>
    public void YieldFunctionExit()
    {
        if (!YieldSignBool)
        {
            RccCamObj.GetComponent<AudioSource>().PlayOneShot(Buzzer);
            YieldFine.SetActive(true);
            StartCoroutine(OFFRules(6.1f));
			CurrentCash=CurrentCash-20;
				
			if(CurrentCash<0)
			{
				CurrentCash =0;
			}
			if(MistakesBool)
				Mistakes();
        }
        else
        {
            YieldSignBool = false;
        }
    }
	/// <summary>
	/// Stop sign counterpart of YieldFunctionStay: banner, plus 100, and the flag that
	/// StopFunctionExit consumes.
	/// </summary>
	public void StopFunctionStay()
	{
		StopSignBool=true;
		StopVarCorrect.SetActive(true);
		StartCoroutine(OFFRules(2.1f));
		CurrentCash=CurrentCash+100;
	}
	public void StopFunctionExit()
	{
		if(!StopSignBool)
		{
			RccCamObj.GetComponent<AudioSource>().PlayOneShot(Buzzer);
		StopVarFine.SetActive(true);
		StartCoroutine(OFFRules(2));
			CurrentCash=CurrentCash-20;
				
			if(CurrentCash<0)
			{
				CurrentCash =0;
			}
			if(MistakesBool)
				Mistakes();

		}
		else{
			StopSignBool=false;
		}
	}
    /// <summary>
    /// Pays 100 and shows the green banner; unlike the red light, it never touches the mistakes
    /// bar.
    /// </summary>
    public void GreenLightFunc()
    {
        GreenLight.SetActive(true);
        StartCoroutine(OFFRules(4));
		CurrentCash=CurrentCash+100;
    }
    public void RedLightFunc()
    {
        RccCamObj.GetComponent<AudioSource>().PlayOneShot(Buzzer);
        RedLight.SetActive(true);
        StartCoroutine(OFFRules(4.1f));
		CurrentCash=CurrentCash-20;
				
			if(CurrentCash<0)
			{
				CurrentCash =0;
			}
			if(MistakesBool)
				Mistakes();

    }
    /// <summary>
    /// An accident costs 250, clamped at 0, and one damage bar. It does not depend on MistakesBool,
    /// so damage counts on every level, free mode included.
    /// </summary>
    public void Accident()
    {
        RccCamObj.GetComponent<AudioSource>().PlayOneShot(Buzzer);
        AccidentVar.SetActive(true);
		// The guard keeps the bar index from going negative; the revive window opens on any call
		// that leaves the count below zero.
		if(damageValue>=0)
        damagebars[damageValue].SetActive(false);
		damageValue--;
		if(damageValue<0)
		{
			ReviveCallerDamage();
		}
        StartCoroutine(OFFRules(5));
		CurrentCash=CurrentCash-250;
		if(CurrentCash<0)
		{
			CurrentCash=0;
		}
    }
	/// <summary>
	/// Hides the bar at the current index and then decrements, so mistakes hide bars 5, 4, 3, 2, 1
	/// and 0 in turn; MistakesBars needs at least six entries.
	/// </summary>
	public void Mistakes()
	{
		if(MistakesValue>=0)
			MistakesBars[MistakesValue].SetActive(false);
		MistakesValue--;
		if(MistakesValue<0)
		{
			ReviveCallerMistakes();
		}
	}
	/// <summary>
	/// Only "DNEI0" and "DNEI1" show a panel, at index 0 or 1; other names do nothing. Nothing here
	/// schedules the panel to be hidden.
	/// </summary>
	public void InstructionParkingFunctionDonotEnter(string name)
	{
		if(name=="DNEI0")
		{
			ParkInstruction[0].SetActive(true);
		}
		else if(name=="DNEI1")
		{
			ParkInstruction[1].SetActive(true);
		}

	}
	/// <summary>
	/// Correct entry: banner and plus 100. DonotEnter is the wrong-entry counterpart, costing 20
	/// and a mistake.
	/// </summary>
	public void EnterFromHere()
	{
		DNECorrect.SetActive(true);
		StartCoroutine(OFFRules(7));
		CurrentCash=CurrentCash+100;
	}
	public void DonotEnter()
	{
		DNEFine.SetActive(true);
		StartCoroutine(OFFRules(7.1f));
		CurrentCash=CurrentCash-20;		
		if(CurrentCash<0)
		{
			CurrentCash =0;
		}
		if(MistakesBool)
			Mistakes();
	}
	/// <summary>
	/// The U-turn pair follows the same reward and penalty pattern, using OFFRules codes 8 and 8.1.
	/// </summary>
	public void UTFFunc()
	{
		UTF.SetActive(true);
		StartCoroutine(OFFRules(8));
		CurrentCash=CurrentCash+100;
	}
	public void UTNFFunc()
	{
		UTNF.SetActive(true);
		StartCoroutine(OFFRules(8.1f));
		CurrentCash=CurrentCash-20;		
		if(CurrentCash<0)
		{
			CurrentCash =0;
		}
		if(MistakesBool)
			Mistakes();
	}
	/// <summary>
	/// Shows instruction panel 1 for 4 seconds; OFFRules code 8.2 hides it and sets waitTime back
	/// to 2.
	/// </summary>
	public void UTIFunction()
	{
		ParkInstruction[1].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(8.2f));
	}
	/// <summary>
	/// The RT and NRT pair follows the same plus 100 and minus 20 pattern, using codes 9 and 9.1.
	/// </summary>
	public void RTFUnnc()
	{
		RT.SetActive(true);
		StartCoroutine(OFFRules(9));
		CurrentCash=CurrentCash+100;
	}
	public void NRTFUnnc()
	{
		NRT.SetActive(true);
		StartCoroutine(OFFRules(9.1f));
		CurrentCash=CurrentCash-20;		
		if(CurrentCash<0)
		{
			CurrentCash =0;
		}
		if(MistakesBool)
			Mistakes();
	}
	public void NRTIFunction()
	{
		ParkInstruction[2].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(9.2f));
	}
	/// <summary>
	/// Shows panel 26 for 4 seconds, hidden through code 35.
	/// </summary>
	public void IndicatorIFunc()
	{
		ParkInstruction[26].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(35f));
	}
	public void NPIFuntion()
	{
		ParkInstruction[3].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(10.1f));
	}
	/// <summary>
	/// Road sign followed or not followed, using codes 11 and 11.1, with the same cash changes as
	/// the other rule pairs.
	/// </summary>
	public void RSFFunct()
	{
		RoadSignFollowed.SetActive(true);
		StartCoroutine(OFFRules(11));
		CurrentCash=CurrentCash+100;
	}
	public void RSNFFunct()
	{
		RoadSignnotFollowed.SetActive(true);
		StartCoroutine(OFFRules(11.1f));
		CurrentCash=CurrentCash-20;		
		if(CurrentCash<0)
		{
			CurrentCash =0;
		}
		if(MistakesBool)
			Mistakes();
	}
	/// <summary>
	/// Instruction methods map panels to codes in order: panel 4 uses code 12, 5 uses 13 and so on
	/// up to 14 using 22. From panel 15 the code is panel plus 9, skipping 23, which is the
	/// overspeed banner.
	/// </summary>
	public void ROInstruction()
	{
		ParkInstruction[4].SetActive(true);
		waitTime=4f;
		StartCoroutine(OFFRules(12f));
	}
	public void SRIFucntion()
	{
        ParkInstruction[5].SetActive(true);
        waitTime = 4f;
        StartCoroutine(OFFRules(13f));
	}
	public void LOInstruction()
	{
        ParkInstruction[6].SetActive(true);
        waitTime = 4f;
        StartCoroutine(OFFRules(14f));
	}
	public void SORInstruction()
	{
        ParkInstruction[7].SetActive(true);
        waitTime = 4f;
        StartCoroutine(OFFRules(15f));
	}
	public void BTRInstruction()
	{
        ParkInstruction[8].SetActive(true);
        waitTime = 4f;
        StartCoroutine(OFFRules(16f));
	}
	public void BLTRIFunct()
	{
        ParkInstruction[9].SetActive(true);
        waitTime = 4f;
        StartCoroutine(OFFRules(17f));
	}
	/// <summary>
	/// The roundabout panel stays for 6 seconds instead of 4.
	/// </summary>
	public void RoundIFunction()
	{
        ParkInstruction[10].SetActive(true);
        waitTime = 6f;
        StartCoroutine(OFFRules(18f));
	}
	/// <summary>
	/// Each traffic toggle flips its flag and applies it to its group, so the flag must already
	/// match the group's visibility, as Start arranges for the level's group.
	/// </summary>
	public void P1B()
	{
		p1b = !p1b;
		if (p1b) {
			Traffics [0].SetActive (true);

		} else {
			Traffics [0].SetActive (false);
		}
	}
	public void P2B()
	{
		p2b = !p2b;
		if (p2b) {
			Traffics [1].SetActive (true);

		} else {
			Traffics [1].SetActive (false);
		}
	}
	public void P3B()
	{
		p3b = !p3b;
		if (p3b) {
			Traffics [2].SetActive (true);

		} else {
			Traffics [2].SetActive (false);
		}
	}
	public void P4B()
	{
		p4b = !p4b;
		if (p4b) {
			Traffics [3].SetActive (true);

		} else {
			Traffics [3].SetActive (false);
		}
	}
	public void P5B()
	{
		p5b = !p5b;
		if (p5b) {
			Traffics [4].SetActive (true);

		} else {
			Traffics [4].SetActive (false);
		}
	}
	/// <summary>
	/// From P6B onward the Traffics index equals the toggle's number, so P6B drives group 6.
	/// </summary>
	public void P6B()
	{
		p6b = !p6b;
		if (p6b) {
			Traffics [6].SetActive (true);

		} else {
			Traffics [6].SetActive (false);
		}
	}
	public void P7B()
	{
		p7b = !p7b;
		if (p7b) {
			Traffics [7].SetActive (true);

		} else {
			Traffics [7].SetActive (false);
		}
	}
	public void P8B()
	{
		p8b = !p8b;
		if (p8b) {
			Traffics [8].SetActive (true);

		} else {
			Traffics [8].SetActive (false);
		}
	}
	public void P9B()
	{
		p9b = !p9b;
		if (p9b) {
			Traffics [9].SetActive (true);

		} else {
			Traffics [9].SetActive (false);
		}
	}
	/// <summary>
	/// Road-closed and under-construction panels stay for 6 seconds.
	/// </summary>
	public void RoadClosedFunction()
	{
        ParkInstruction[11].SetActive(true);
        waitTime = 6f;
        StartCoroutine(OFFRules(19f));
	}
	public void RoadUCFunction()
	{
        ParkInstruction[12].SetActive(true);
        waitTime = 6f;
        StartCoroutine(OFFRules(20f));
	}
	public void OneWayFunction()
	{
        ParkInstruction[13].SetActive(true);
        waitTime = 4f;
        StartCoroutine(OFFRules(21f));
	}
	public void PedIFunc()
	{
        ParkInstruction[14].SetActive(true);
        waitTime = 4f;
        StartCoroutine(OFFRules(22f));
	}
	public void SLIFunc()
	{
		ParkInstruction[15].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(24f));
	}
	public void SSIFunc()
	{
		ParkInstruction[16].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(25f));
	}
	public void DPIFUNC()
	{
		ParkInstruction[17].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(26f));
	}
	public void SBIFUNC()
	{
		ParkInstruction[18].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(27f));
	}
	public void PWCIFUNC()
	{
		ParkInstruction[19].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(28f));
	}
	/// <summary>
	/// Unlike the other instruction panels, this one uses the normal 2-second delay.
	/// </summary>
	public void ParkinReverse()
	{
		ParkInstruction[20].SetActive(true);
		waitTime = 2f;
		StartCoroutine(OFFRules(29f));
	}
	public void SZIFUNC()
	{
		ParkInstruction[21].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(30f));
	}
	public void KRIFUNC()
	{
		ParkInstruction[22].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(31f));
	}
	/// <summary>
	/// This panel and code pair, 24 with 33, and the next pair, 23 with 32, must stay matched with
	/// OFFRules, which hides panel 24 for code 33 and panel 23 for code 32.
	/// </summary>
	public void KLIFUNC()
	{
		ParkInstruction[24].SetActive(true);
		waitTime = 4f;
		StartCoroutine(OFFRules(33f));
	}
	public void DHIFUBNC()
	{
		ParkInstruction[23].SetActive(true);
		waitTime = 6f;
		StartCoroutine(OFFRules(32f));
	}
	public void QLIFUNC()
	{
		ParkInstruction[25].SetActive(true);
		waitTime = 6f;
		StartCoroutine(OFFRules(34f));
	}
	public void P1()
	{
		p1 = !p1;
		if (p1)
		{
			Pedestrians[0].SetActive(true);
		}
		else
		{
			Pedestrians[0].SetActive(false);
		}
	}
	public void P2()
	{
		p2 = !p2;
		if (p2)
		{
			Pedestrians[1].SetActive(true);
		}
		else
		{
			Pedestrians[1].SetActive(false);
		}
	}
	/// <summary>
	/// Toggles Pedestrians[3], matching the group index for which Start sets p3.
	/// </summary>
	public void P3()
	{
		p3 = !p3;
		if (p3)
		{
			Pedestrians[3].SetActive(true);
		}
		else
		{
			Pedestrians[3].SetActive(false);
		}
	}

	//Ped At tablet Spot
	public void PAS1()
	{
		PedAtSpot[0].SetActive(true);
	}
	public void PAS2()
	{
		PedAtSpot[1].SetActive(true);
	}
	public void PAS3()
	{
		PedAtSpot[2].SetActive(true);
	}
	public void PAS4()
	{
		PedAtSpot[3].SetActive(true);
	}
	public void PAS5()
	{
		PedAtSpot[4].SetActive(true);
	}
	public void PAS6()
	{
		PedAtSpot[5].SetActive(true);
	}
	public void PAS7()
	{
		PedAtSpot[6].SetActive(true);
	}

	/// <summary>
	/// Overspeeding costs 40, clamped at 0, plus a mistake on mistake-limited levels; its banner is
	/// hidden through code 23.
	/// </summary>
	public void OverSpeedFunction()
	{
		RccCamObj.GetComponent<AudioSource>().PlayOneShot(Buzzer);
		OverSpeeding.SetActive(true);
		StartCoroutine(OFFRules(23));
		CurrentCash = CurrentCash - 40;

		if (CurrentCash < 0)
		{
			CurrentCash = 0;
		}
		if (MistakesBool)
			Mistakes();
	}
	/// <summary>
	/// Swaps all traffic for the do-not-pass traffic group; OFFALLTRAFFIC2 and OFFALLTRAFFIC3 each
	/// change only one group.
	/// </summary>
	public void OFFALLTRAFFIC()
	{
		AllTraffic.SetActive(false);
		DonotPasstraffic.SetActive(true);
	}
	public void OFFALLTRAFFIC2()
	{
		Passwithcaretraffic.SetActive(true);
	}
	public void OFFALLTRAFFIC3()
	{
		AllTraffic.SetActive(false);
	}
	public void OnTestTraffic()
	{
		TestTraffic.SetActive(true);
	}
	public void OnAllTraffic()
	{
		AllTraffic.SetActive(true);
	}
	public void TAS4()
	{
		tas4.SetActive(true);
	}
	/// <summary>
	/// Starts a chain in which each coroutine waits and then starts the next, so the delays add up
	/// in scaled time: stopper 0 opens at 2 s, 2 at 14 s, 1 at 18 s, 3 at 22 s, 4 at 32 s and 5 at
	/// 42 s.
	/// </summary>
	public void Caller()
	{
		StartCoroutine(LS1());
	}
	IEnumerator LS1()
	{
		yield return new WaitForSeconds(2f);
		LaneStopper[0].SetActive(false);
		StartCoroutine(LS2());
	}
	IEnumerator LS2()
	{
		yield return new WaitForSeconds(12f);
		LaneStopper[2].SetActive(false);
		StartCoroutine(LS3());
	}
	IEnumerator LS3()
	{

		yield return new WaitForSeconds(4f);
		LaneStopper[1].SetActive(false);
		StartCoroutine(LS4());
	}
	IEnumerator LS4()
	{
		yield return new WaitForSeconds(4f);
		LaneStopper[3].SetActive(false);
		StartCoroutine(LS5());
	}
	IEnumerator LS5()
	{
		
		yield return new WaitForSeconds(10f);
		LaneStopper[4].SetActive(false);
		StartCoroutine(LS6());
	}
	IEnumerator LS6()
	{
		yield return new WaitForSeconds(10f);
		LaneStopper[5].SetActive(false);
	}

	/// <summary>
	/// Picks one on-screen control set from the control type and driving side: set 2 for "R" and
	/// set 1 for "L". Steering mode shows gas, brake and wheel; button mode shows gas, brake and
	/// arrows; tilt mode shows gas and brake 3 or 4. With no saved side, nothing is rebound.
	/// </summary>
	public void LeftOrRightManual(){
		if(PlayerPrefs.GetInt("Controls")==1){
			if(PlayerPrefs.GetString("DrivingSide")=="R")
			{
				Gas1.SetActive(false);
				Gas2.SetActive(true);
				
				Brake1.SetActive(false);
				Brake2.SetActive(true);
				Brake3.SetActive(false);
				Brake4.SetActive(false);
				
				Left1.SetActive(false);
				Left2.SetActive(false);
				Right1.SetActive(false);
				Right2.SetActive(false);
				
				Steering1.SetActive(false);
				Steering2.SetActive(true);
				
				//To Set Dynamicaly
				RCCMB.gasButton=Gas2.GetComponent<RCC_UIController>();
				RCCMB.brakeButton=Brake2.GetComponent<RCC_UIController>();
				RCCMB.steeringWheel=Steering2.GetComponent<RCC_UISteeringWheelController>();
			}
			else if(PlayerPrefs.GetString("DrivingSide")=="L")
			{
				Gas1.SetActive(true);
				Gas2.SetActive(false);
				
				Brake1.SetActive(true);
				Brake2.SetActive(false);
				Brake3.SetActive(false);
				Brake4.SetActive(false);
				
				Left1.SetActive(false);
				Left2.SetActive(false);
				Right1.SetActive(false);
				Right2.SetActive(false);
				
				Steering1.SetActive(true);
				Steering2.SetActive(false);

				//To Set Dynamicaly
				RCCMB.gasButton=Gas1.GetComponent<RCC_UIController>();
				RCCMB.brakeButton=Brake1.GetComponent<RCC_UIController>();
				RCCMB.steeringWheel=Steering1.GetComponent<RCC_UISteeringWheelController>();

			}

			// Called after every rebinding so the transmission matches the saved gear setting.
			TransmissionDecision();
		}
		else if(PlayerPrefs.GetInt("Controls")==2){
			if(PlayerPrefs.GetString("DrivingSide")=="R")
			{
				Gas1.SetActive(false);
				Gas2.SetActive(true);
				
				Brake1.SetActive(false);
				Brake2.SetActive(true);
				Brake3.SetActive(false);
				Brake4.SetActive(false);
				
				Left1.SetActive(false);
				Left2.SetActive(true);
				Right1.SetActive(false);
				Right2.SetActive(true);
				
				Steering1.SetActive(false);
				Steering2.SetActive(false);

				//To Set Dynamicaly
				RCCMB.gasButton=Gas2.GetComponent<RCC_UIController>();
				RCCMB.brakeButton=Brake2.GetComponent<RCC_UIController>();
				RCCMB.leftButton=Left2.GetComponent<RCC_UIController>();
				RCCMB.rightButton=Right2.GetComponent<RCC_UIController>();
				
			}
			else if(PlayerPrefs.GetString("DrivingSide")=="L")
			{
				Gas1.SetActive(true);
				Gas2.SetActive(false);
				
				Brake1.SetActive(true);
				Brake2.SetActive(false);
				Brake3.SetActive(false);
				Brake4.SetActive(false);
				
				Left1.SetActive(true);
				Left2.SetActive(false);
				Right1.SetActive(true);
				Right2.SetActive(false);
				
				Steering1.SetActive(false);
				Steering2.SetActive(false);

				//To Set Dynamicaly
				RCCMB.gasButton=Gas1.GetComponent<RCC_UIController>();
				RCCMB.brakeButton=Brake1.GetComponent<RCC_UIController>();
				RCCMB.leftButton=Left1.GetComponent<RCC_UIController>();
				RCCMB.rightButton=Right1.GetComponent<RCC_UIController>();
				
			}

			TransmissionDecision();
		}
		else if(PlayerPrefs.GetInt("Controls")==3){
			if(PlayerPrefs.GetString("DrivingSide")=="R")
			{
				Gas1.SetActive(false);
				Gas2.SetActive(true);
				
				Brake1.SetActive(false);
				Brake2.SetActive(false);
				Brake3.SetActive(false);
				Brake4.SetActive(true);
				
				Left1.SetActive(false);
				Left2.SetActive(false);
				Right1.SetActive(false);
				Right2.SetActive(false);
				
				Steering1.SetActive(false);
				Steering2.SetActive(false);

				//To Set Dynamicaly
				RCCMB.gasButton=Gas2.GetComponent<RCC_UIController>();
				RCCMB.brakeButton=Brake4.GetComponent<RCC_UIController>();
			}
			else if(PlayerPrefs.GetString("DrivingSide")=="L")
			{
				Gas1.SetActive(true);
				Gas2.SetActive(false);
				
				Brake1.SetActive(false);
				Brake2.SetActive(false);
				Brake3.SetActive(true);
				Brake4.SetActive(false);
				
				Left1.SetActive(false);
				Left2.SetActive(false);
				Right1.SetActive(false);
				Right2.SetActive(false);
				
				Steering1.SetActive(false);
				Steering2.SetActive(false);

				//To Set Dynamicaly
				RCCMB.gasButton=Gas1.GetComponent<RCC_UIController>();
				RCCMB.brakeButton=Brake3.GetComponent<RCC_UIController>();
			}

			TransmissionDecision();
		}
	}

	void OFFBLACK(){
		Black.SetActive(false);
	}
	/// <summary>
	/// Slows time to 1 percent instead of stopping it, so scaled timers and coroutines keep
	/// advancing very slowly while paused. It also mutes audio, cuts the far clip to 10 after
	/// saving the current value, and shows an interstitial on every pause.
	/// </summary>
	public void Pause()
	{
		Time.timeScale=0.01f;
		AudioListener.pause = true;
		TempCamFarValue = RccCamObj.GetComponentInChildren<Camera>().farClipPlane;
		RccCamObj.GetComponentInChildren<Camera>().farClipPlane = 10;
		Adobj.ShowInterstitial ();

		// These level indices are the mistake-limited levels, and the same list appears in Start,
		// LevelFailedFunc and CompleteWindow. Keep them identical, or the mistakes bar
		// will show on the wrong levels.
		if (LevelValue == 5 || LevelValue == 11 || LevelValue == 17 || LevelValue == 23 || LevelValue == 29 || LevelValue >= 34)
		{
			MistakesObject.SetActive(false);
		}
		
		// DamageStatsother must have at least four entries; Pause, LevelFailedFunc and
		// CompleteWindow hide them, and Resume shows them again.
		DamageStatsother[0].SetActive(false);
		DamageStatsother[1].SetActive(false);
		DamageStatsother[2].SetActive(false);
		DamageStatsother[3].SetActive(false);
		if(ismultiplayer){
			MulCanvas.SetActive(false);
		}
	}
	/// <summary>
	/// Advances the saved level and reloads scene 0. On level 39 it does nothing, so 39 is the last
	/// level index.
	/// </summary>
	public void Next()
	{
		if(LevelValue<39){
			// The counter is incremented and then checked for 1. Starting from 0 it reaches 1, the
			// interstitial shows and the counter goes back to 0, so an ad shows on each call.
			PlayerPrefs.SetInt("ComAdCounter",PlayerPrefs.GetInt("ComAdCounter")+1);
			if(PlayerPrefs.GetInt("ComAdCounter")==1)
			{
			Adobj.ShowInterstitial();
				PlayerPrefs.SetInt("ComAdCounter",0);
			}
		LoadingImage.SetActive(true);

		PlayerPrefs.SetInt("WhichLevel",PlayerPrefs.GetInt("WhichLevel")+1);
		PlayerPrefs.SetInt("NextLevelShit",1);
		Application.LoadLevelAsync(0);
		}
	}
	/// <summary>
	/// Undoes Pause and also reapplies the transmission setting. The audio unpause here does not
	/// check the saved Sfx setting.
	/// </summary>
	public void Resume()
	{
		Time.timeScale=1f;
		AudioListener.pause = false;
		Info.SetActive(false);
		TransmissionDecision();
		RccCamObj.GetComponentInChildren<Camera>().farClipPlane = TempCamFarValue;
		// The bar comes back only while mistakes are counted, as Start decided.
		if (MistakesBool)
		{
			MistakesObject.SetActive(true);
		}
		DamageStatsother[0].SetActive(true);
		DamageStatsother[1].SetActive(true);
		DamageStatsother[2].SetActive(true);
		DamageStatsother[3].SetActive(true);
		if(ismultiplayer){
			MulCanvas.SetActive(true);
		}
	}
	/// <summary>
	/// In multiplayer the Photon session is disconnected before the current scene reloads.
	/// </summary>
	public void Restart()
	{
		if(ismultiplayer){
			photonobj.PhotonDiscom();
		}
		LoadingImage.SetActive(true);
		Application.LoadLevelAsync(Application.loadedLevel);
	}
	public void MainMenu()
	{
		if(ismultiplayer){
			photonobj.PhotonDiscom();
			MulCanvas.SetActive(false);
		}
		LoadingImage.SetActive(true);
		Application.LoadLevelAsync(0);
	}
	/// <summary>
	/// Pauses audio and starts the 5-second countdown in Update; time keeps its current scale until
	/// the countdown fails the level.
	/// </summary>
	public void ReviveCallerDamage(){
		AudioListener.pause=true;
		reviveBool=true;
		UIPArent.SetActive(true);
		FailWindow.SetActive(true);
		ReviveDamage.SetActive(true);
	}
	public void ReviveCallerMistakes()
	{
		AudioListener.pause=true;
		reviveBool=true;
		UIPArent.SetActive(true);
		FailWindow.SetActive(true);
		ReviveMistakes.SetActive(true);
	}
	/// <summary>
	/// Final failure: time slows to 1 percent, both revive messages are hidden, an interstitial is
	/// shown and the in-game stats are hidden. FailWindow stays open from the revive call.
	/// </summary>
	public void LevelFailedFunc(){
		Time.timeScale = 0.01f;
		RccCamObj.GetComponentInChildren<Camera>().farClipPlane = 10;
		ReviveMistakes.SetActive(false);
		ReviveDamage.SetActive(false);
		Adobj.ShowInterstitial();
		if (LevelValue == 5 || LevelValue == 11 || LevelValue == 17 || LevelValue == 23 || LevelValue == 29 || LevelValue >= 34)
		{
			MistakesObject.SetActive(false);
		}
		DamageStatsother[0].SetActive(false);
		DamageStatsother[1].SetActive(false);
		DamageStatsother[2].SetActive(false);
		DamageStatsother[3].SetActive(false);
	}
	/// <summary>
	/// RewardStatus 4 labels this rewarded video as the damage revive; the mistakes revive, double
	/// cash and free cash use 5, 3 and 6.
	/// </summary>
	public void DamageRevive()
	{
		Adobj.RewardStatus=4;
		Info.SetActive(false);
		Adobj.ShowRewardBasedVideo();
	}
	/// <summary>
	/// Undoes the damage failure: normal time, restored camera distance and audio, a fresh 5-second
	/// timer, all six damage bars back, and a repair request to the car.
	/// </summary>
	public void GiveDamageReviveReward()
	{
		Time.timeScale = 1f;
		RccCamObj.GetComponentInChildren<Camera>().farClipPlane = TempCamFarValue;
		AudioListener.pause = false;
		revivetimer = 5f;
		damageValue = 5;
		PlayerCarScript.repairNow = true;
		reviveBool = false;
		for (int i = 0; i < damagebars.Length; i++)
		{
			damagebars[i].SetActive(true);
		}
		UIPArent.SetActive(false);
		FailWindow.SetActive(false);
		ReviveDamage.SetActive(false);
		Info.SetActive(true);
	}
	/// <summary>
	/// Same restore for the mistakes path, refilling MistakesBars instead; the car is not repaired.
	/// </summary>
	public void GiveMistakesReviveReward()
	{
		Time.timeScale = 1f;
		RccCamObj.GetComponentInChildren<Camera>().farClipPlane = TempCamFarValue;
		AudioListener.pause = false;
		revivetimer = 5f;
		MistakesValue = 5;
		reviveBool = false;
		for (int i = 0; i < MistakesBars.Length; i++)
		{
			MistakesBars[i].SetActive(true);
		}
		UIPArent.SetActive(false);
		FailWindow.SetActive(false);
		ReviveMistakes.SetActive(false);
		Info.SetActive(true);
	}
	public void MistakesRevive()
	{
		Adobj.RewardStatus = 5;
		Info.SetActive(false);
		Adobj.ShowRewardBasedVideo();
	}
	/// <summary>
	/// Refreshes every cash and gold label from the current values without saving anything.
	/// </summary>
	public void CashAdjustment()
	{
		CDOllarText.text=TotalCash.ToString();
		CGoldText.text=TotalGold.ToString();
		CCDollarText.text=CurrentCash.ToString();
		CCGoldText.text=CurrentGold.ToString();
		FDOllarText.text=TotalCash.ToString();
		FGoldText.text=TotalGold.ToString();
		PDOllarText.text=TotalCash.ToString();
		PGoldText.text=TotalGold.ToString();
	}
	/// <summary>
	/// After CompleteWindow has already added CurrentCash to the total, this adds it a second time
	/// and doubles the shown run value. For example, a 5000 payout makes the total rise by another
	/// 5000 and shows 10000. Gold is unchanged.
	/// </summary>
	public void GiveDoubleCashReward()
	{
		TotalCash=TotalCash+CurrentCash;
		CurrentCash=CurrentCash+CurrentCash;
		PlayerPrefs.SetInt("TotalCash",TotalCash);
		CashAdjustment();
		Info.SetActive(true);
	}
	/// <summary>
	/// Ends the level: it opens the complete window, converts the run cash into a payout, reports
	/// scores and achievements, adds the payout to the saved totals, marks the level as done and
	/// slows time after 3 seconds.
	/// </summary>
	public void CompleteWindow()
	{

		AudioListener.pause = true;
		RccCamObj.GetComponentInChildren<Camera>().farClipPlane = 10;
		UIPArent.SetActive(true);
		Completewindow.SetActive(true);
			// The run cash picks a tier. 1 to 500 pays 5 gold and sets cash to 5000, 501 to 1000
			// pays 10 gold and sets 10000, and above 1000 pays 15 gold and adds 10000, so 1200
			// becomes 11200. A run cash of 0 pays nothing.
			if(CurrentCash>0 && CurrentCash<=500)
		{
			CurrentGold = CurrentGold + 5;
			              CurrentCash =5000;
		}
		else if(CurrentCash>500 && CurrentCash<=1000)
		{
			CurrentGold = CurrentGold + 10;
			             CurrentCash =   10000;
		}
		else if(CurrentCash>1000)
		{
			CurrentGold = CurrentGold + 15;
			CurrentCash += 10000;
		}
		// The purchased multipliers double the payout after the tier, so 5000 becomes 10000.
		if (PlayerPrefs.GetInt("x2cash") == 1)
		{
			CurrentCash += CurrentCash;
		}
		if(PlayerPrefs.GetInt("x2gold") == 1)
		{
			CurrentGold += CurrentGold;
		}
		// The doubled payout is reported: through LeaderboardManager on iPhone, and through Social
		// on Android only when the local user is authenticated.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		LeaderboardManager.ReportScore(CurrentCash, leaderboardID1);}
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Social.localUser.authenticated)
			{
				Social.ReportScore(CurrentCash, LeaderDrivingSchool.leaderboard_driving_points, success =>{});
			}
		}
		// Achievements are reported at 100 percent on levels 3, 7, 11 and so on, every four levels
		// up to 39, each with its own identifier.
		if(LevelValue == 3)
			{

			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
			LeaderboardManager.ReportProgress(AchieveID1,100.00f);
			}
			else if(Application.platform == RuntimePlatform.Android)
				{
					if(Social.localUser.authenticated)
				{
					Social.ReportProgress(LeaderDrivingSchool.achievement_road_learner,100.00f,success=>{});
				}
			}
		}
		else if(LevelValue==7)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				LeaderboardManager.ReportProgress(AchieveID2,100.00f);
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				if(Social.localUser.authenticated)
				{
					Social.ReportProgress(LeaderDrivingSchool.achievement_safe_driver,100.00f,success=>{});
				}
			}
		}
		else if(LevelValue==11)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				LeaderboardManager.ReportProgress(AchieveID3,100.00f);
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				if(Social.localUser.authenticated)
				{
					Social.ReportProgress(LeaderDrivingSchool.achievement_risk_taker,100.00f,success=>{});
				}
			}
		}
			else if(LevelValue==15)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					LeaderboardManager.ReportProgress(AchieveID4,100.00f);
				}
				else if(Application.platform == RuntimePlatform.Android)
				{
					if(Social.localUser.authenticated)
					{
						Social.ReportProgress(LeaderDrivingSchool.achievement_extreme_driver,100.00f,success=>{});
					}
				}
			}
		else if(LevelValue==19)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				LeaderboardManager.ReportProgress(AchieveID5,100.00f);
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				if(Social.localUser.authenticated)
				{
					Social.ReportProgress(LeaderDrivingSchool.achievement_road_master,100.00f,success=>{});
				}
			}
		}
			else if(LevelValue==23)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					LeaderboardManager.ReportProgress(AchieveID6,100.00f);
				}
				else if(Application.platform == RuntimePlatform.Android)
				{
					if(Social.localUser.authenticated)
					{
						Social.ReportProgress(LeaderDrivingSchool.achievement_law_obeyer,100.00f,success=>{});
					}
				}
			}
		else if(LevelValue==27)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				LeaderboardManager.ReportProgress(AchieveID7,100.00f);
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				if(Social.localUser.authenticated)
				{
					Social.ReportProgress(LeaderDrivingSchool.achievement_challenge_taker,100.00f,success=>{});
				}
			}
		}
			else if(LevelValue==31)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					LeaderboardManager.ReportProgress(AchieveID8,100.00f);
				}
				else if(Application.platform == RuntimePlatform.Android)
				{
					if(Social.localUser.authenticated)
					{
						Social.ReportProgress(LeaderDrivingSchool.achievement_eligible_instructor,100.00f,success=>{});
					}
				}
			}
		else if(LevelValue==35)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				LeaderboardManager.ReportProgress(AchieveID9,100.00f);
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				if(Social.localUser.authenticated)
				{
					Social.ReportProgress(LeaderDrivingSchool.achievement_mistake_avoider,100.00f,success=>{});
				}
			}
		}
			else if(LevelValue==39)
			{
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					LeaderboardManager.ReportProgress(AchieveID10,100.00f);
				}
				else if(Application.platform == RuntimePlatform.Android)
				{
					if(Social.localUser.authenticated)
					{
						Social.ReportProgress(LeaderDrivingSchool.achievement_professional_driver,100.00f,success=>{});
					}
				}
			}
		TotalCash=TotalCash+CurrentCash;
		TotalGold=TotalGold+CurrentGold;
		CDOllarText.text=TotalCash.ToString();
		CGoldText.text=TotalGold.ToString();
		CCDollarText.text=CurrentCash.ToString();
		CCGoldText.text=CurrentGold.ToString();
		FDOllarText.text=TotalCash.ToString();
		FGoldText.text=TotalGold.ToString();
		PDOllarText.text=TotalCash.ToString();
		PGoldText.text=TotalGold.ToString();
		PlayerPrefs.SetInt("TotalCash",TotalCash);
		PlayerPrefs.SetInt("TotalGold",TotalGold);
		// Saves the level index as a key set to 1, which marks this level as completed.
		PlayerPrefs.SetInt(LevelValue.ToString(),1);
		// Invoke uses scaled time, so at normal speed time slows to 1 percent 3 seconds after
		// completion.
		Invoke("Time0",3);
		if (LevelValue == 5 || LevelValue == 11 || LevelValue == 17 || LevelValue == 23 || LevelValue == 29 || LevelValue >= 34)
		{
			MistakesObject.SetActive(false);
		}
    
		DamageStatsother[0].SetActive(false);
		DamageStatsother[1].SetActive(false);
		DamageStatsother[2].SetActive(false);
		DamageStatsother[3].SetActive(false);
	}
	public void Time0()
	{
		Time.timeScale=0.01f;
	}
	
	/// <summary>
	/// Adds a flat 500 to the saved total; the run cash is unchanged.
	/// </summary>
	public void GiveFreeCashReward()
	{
		TotalCash=TotalCash+500;
		PlayerPrefs.SetInt("TotalCash",TotalCash);
		CashAdjustment();
		Info.SetActive(true);
	}
	public void GamePlayFreeCash()
	{
		Adobj.RewardStatus=6;
		Info.SetActive(false);
		Adobj.ShowRewardBasedVideo();
	}
	public void GamePlayDoubleCash()
	{
		Adobj.RewardStatus=3;
		Info.SetActive(false);
		Adobj.ShowRewardBasedVideo();
	}
	
	/// <summary>
	/// Quality levels 5, 3 and 1 are saved as Graphics values 3, 2 and 1, which Start uses to light
	/// the matching selector.
	/// </summary>
	public void HighGraphics()
	{
		QualitySettings.SetQualityLevel(5);
		PlayerPrefs.SetInt("Graphics",3);
	}
	public void MediumGraphics()
	{
		QualitySettings.SetQualityLevel(3);
		PlayerPrefs.SetInt("Graphics",2);
	}
	public void LowGraphics()
	{
		QualitySettings.SetQualityLevel(1);
		PlayerPrefs.SetInt("Graphics",1);
	}
	/// <summary>
	/// Each control method switches RCC steering input, saves the control code and rebinds the
	/// on-screen controls at once.
	/// </summary>
	public void SteeringControls()
	{
		RCC_Settings.instance.useSteeringWheelForSteering=true;
		RCC_Settings.instance.useAccelerometerForSteering=false;
		PlayerPrefs.SetInt("Controls",1);
		LeftOrRightManual();
	}
	public void ButtonsControls()
	{
		RCC_Settings.instance.useSteeringWheelForSteering=false;
		RCC_Settings.instance.useAccelerometerForSteering=false;
		PlayerPrefs.SetInt("Controls",2);
		LeftOrRightManual();
	}
	public void TiltControls()
	{
		RCC_Settings.instance.useSteeringWheelForSteering=false;
		RCC_Settings.instance.useAccelerometerForSteering=true;
		PlayerPrefs.SetInt("Controls",3);
		LeftOrRightManual();
	}
	
	/// <summary>
	/// Applies the 2 and 4 multipliers to the slider value and saves it as "SV" for Start to
	/// reload.
	/// </summary>
	public void SensitivityValue()
	{
		RCC_Settings.instance.gyroSensitivity=gyroVar*SSlider.value;
		RCC_Settings.instance.UIButtonSensitivity=UBVar*SSlider.value;
		PlayerPrefs.SetFloat("SV",SSlider.value);
	}
	/// <summary>
	/// Only saves the side; the layout changes at the next LeftOrRightManual call, such as choosing
	/// a control type or starting the scene again.
	/// </summary>
	public void lefthanddrive()
	{
		PlayerPrefs.SetString("DrivingSide","L");
    
	}
	public void righthanddrive()
	{
		PlayerPrefs.SetString("DrivingSide","R");
    
	}
	
	/// <summary>
	/// The saved value is what Start uses to decide whether audio starts paused.
	/// </summary>
	public void SfxOn()
	{
		PlayerPrefs.SetInt("Sfx",1);
		AudioListener.pause=false;
	}
	public void SfxOff()
	{
		PlayerPrefs.SetInt("Sfx",0);
		AudioListener.pause=true;
	}
	
	public void FaceBook()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio/");
	}
	public void Insta()
	{
		Application.OpenURL("https://www.instagram.com/examplestudio/");
	}
	public void PrivacyPolicy()
	{
		Application.OpenURL("http://www.examplestudio.example/privacy.html");
	}
	public void Website()
	{
		Application.OpenURL("http://www.examplestudio.example/");
	}
	/// <summary>
	/// Rate and More open the same store page.
	/// </summary>
	public void Rate()
	{
		Application.OpenURL("market://details?id=com.dranelio.real.drivingschool.simulator");
	}
	public void More()
	{
		Application.OpenURL("market://details?id=com.dranelio.real.drivingschool.simulator");
	}
	//Multiplayer

	public GameObject UIPArent;
	/// <summary>
	/// Declared here but set in Awake from the "Multi" key; Start, the seatbelt rules and the
	/// navigation methods branch on it.
	/// </summary>
	bool ismultiplayer=false;
	public GameObject MulCanvas;
	/// <summary>
	/// Used by Restart and MainMenu to disconnect from Photon before a scene load in multiplayer.
	/// </summary>
	public RCC_PhotonManager	photonobj;
	public GameObject lobbybutton;

	public GameObject CheckInternet;
	public GameObject AdnotAvailable;
	public void checkInternetFunc()
	{
		CheckInternet.SetActive(true);
	}

	/// <summary>
	/// Identifiers used only by the iPhone LeaderboardManager calls in CompleteWindow; Android uses
	/// the LeaderDrivingSchool constants instead.
	/// </summary>
	string leaderboardID1 = "com.dranelio.drivingschool.drivingpoints";
	string AchieveID1 = "com.dranelio.ds.rl";
	string AchieveID2 = "com.dranelio.ds.sd";
	string AchieveID3 = "com.dranelio.ds.rt";
	string AchieveID4 = "com.dranelio.ds.ed";
	string AchieveID5 = "com.dranelio.ds.rm";
	string AchieveID6 = "com.dranelio.ds.lo";
	string AchieveID7 = "com.dranelio.ds.ct";
	string AchieveID8 = "com.dranelio.ds.el";
	string AchieveID9 = "com.dranelio.ds.ma";
	string AchieveID10 = "com.dranelio.ds.pd";

    // In-App-Purchases Part

    public void Allcars()
    {
        // Each purchase method forwards to the INAPP instance found in Start, so Start must have
        // run before any shop button is pressed.
        iapobj.BuyNONConsumableallvehicles();
    }
    public void pack1()
    {
        iapobj.BuyNOnConsumablePAck1();
    }
    public void pack2()
    {
        iapobj.BuyNOnConsumablePAck2();
    }
    public void pack3()
    {
        iapobj.BuyNOnConsumablePAck3();
    }
    public void vip1()
    {
        iapobj.BuyNOnConsumablePAckVIP();
    }
    public void vip2()
    {
        iapobj.BuyNOnConsumablePAckVIP2();
    }
    public void removeads()
    {
        iapobj.BuyNONConsumablenoads();
    }
}
