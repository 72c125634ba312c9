/*
 * Runs the main-menu scene: first-run setup, switching between windows, choosing and unlocking
 * cars in the garage, the daily reward streak, language swaps, settings, and handing real-money
 * purchases and rewarded ads to other objects in the scene. Most lasting state lives in
 * PlayerPrefs under string keys such as "TotalCash", "TotalGold", "Car0" to "Car18", "ClaimValue",
 * "PlayDate", "WhichCar", "FT" and "TUT". The fields hold copies of those values, so every change
 * is written back to both. Start must finish its first-run writes before anything reads those
 * keys; it then restores settings, unlock flags, the streak and the language, and ends by showing
 * the stored car. UI buttons call the public methods, while Update eases the stat bars and blinks
 * the brake-light materials until a scene load stops it.
 */
using UnityEngine;
using System;
using System.Globalization;
using GooglePlayGames;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Purchasing;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

using DG.Tweening ;

public class MainMenu : MonoBehaviour 
{
	/// <summary>
	/// Garage car models, indexed by car number. The parallel arrays below (stats, prices,
	/// CarStatus, BuyButton, purchaseButton) use the same index, and the loops and clamps in this
	/// class use indices 0 to 18.
	/// </summary>
	public GameObject[] Cars;
	/// <summary>
	/// Target fill for the power bar, one entry per car. CarDecisionFunc copies the selected entry
	/// into powerValue, and Update eases PowerBar toward it. Image.fillAmount clamps to 0–1, so
	/// useful values lie in that range.
	/// </summary>
	public float[] carpower;
	public float[] carspeed;
	public float[] carhandling;
	/// <summary>
	/// Index of the car shown in the garage. Being static, it is shared by every instance and
	/// outlives a scene reload, though Start reloads it from "WhichCar" each time.
	/// </summary>
	static int carValue;
	/// <summary>
	/// Scratch vector that CarDecisionFunc reuses when it snaps the heights of hidden cars.
	/// </summary>
	Vector3 CarYposition;
	/// <summary>
	/// Sensitivity slider. Its value is multiplied by gyroVar and UBVar for the driving settings
	/// and saved under "SV".
	/// </summary>
	public Slider SSlider;

	public GameObject highQualityLight;
	public GameObject MediumQualityLight;
	public GameObject LowQualityLight;
	public GameObject SteeringSelected;
	public GameObject ButtonSelected;
	public GameObject TiltSelected;
	public GameObject LHS;
	public GameObject RHS;
	public GameObject sfxonlight;
	public GameObject sfxofflight;

	/// <summary>
	/// Index of the chosen level. It is set from a clicked button's name or from "WhichLevel",
	/// selects the rule panel in whichruledefine, and LoadLevel saves it for the next scene.
	/// </summary>
	int LevelValue;

	public GameObject RuleDefine;
	/// <summary>
	/// One rule panel per level, indexed by LevelValue. Entries are only switched on here, so a
	/// panel opened earlier stays active.
	/// </summary>
	public GameObject[] whichruledefine;
	public GameObject NextButtoninRuleDefine;
	/// <summary>
	/// Cash and gold labels for seven windows. CashAdjustments rewrites all fourteen together
	/// whenever Totalcash or TotalGold changes.
	/// </summary>
	public Text MDollarText;
	public Text MGoldText;
	public Text GDollarText;
	public Text GGoldText;
	public Text LDollarText;
	public Text LGoldText;
	public Text MMDollarText;
	public Text MMGoldText;
	public Text SDollarText;
	public Text SGoldText;
	public Text FCDollarText;
	public Text FCGoldText;
	public Text DRDollarText;
	public Text DRGoldText;

	/// <summary>
	/// In-memory copy of "TotalCash". Every change in this class is followed by a PlayerPrefs write
	/// and a CashAdjustments call, which keeps the stored value, the field and the labels in step.
	/// </summary>
	public int Totalcash;
	public int TotalGold;
	/// <summary>
	/// Start reads indices 0 to 38, so both arrays need at least 39 entries. Button i unlocks when
	/// the key i.ToString() holds 1.
	/// </summary>
	public Button[] LevelButtons;
	public GameObject[] LevelLocks;
	public GameObject LoadingImage;

	/// <summary>
	/// Unlock flag per car, mirroring the "Car&lt;i&gt;" keys: 0 means locked and any other value
	/// means owned.
	/// </summary>
	public int[] CarStatus;

	public GameObject BuyParent;
	public GameObject[] BuyButton;
	public GameObject[] purchaseButton;
	public GameObject purchaseparent;
	/// <summary>
	/// Price per car. The same table is compared with TotalGold in BuyThroughGold and with
	/// Totalcash in BuyThroughCash.
	/// </summary>
	public int[] CarPrice;

	/// <summary>
	/// Top-level windows. The To/From methods switch them in pairs, and ToSetting, ToSocial and
	/// ToStore remember which one to reopen.
	/// </summary>
	public GameObject MainMenuWindow;
	public GameObject GarageWindow;
	public GameObject SocialWindow;
	public GameObject SettingWindow;
	public GameObject ControlsWindow;
	public GameObject GraphicsWindow;
	public GameObject PedaluWindow;
	public GameObject SoundWindow;
	public GameObject languageWindow;
	public GameObject ModeWindow;
	public GameObject LevelWindow;
	public GameObject ShopWindow;
	public GameObject DailyrewardWindow;
	public GameObject FreeCashWindow;
	public GameObject ExitWindow;

	/// <summary>
	/// Number of daily rewards claimed in the current streak, 0 to 7. It is also the index of the
	/// next claimable day: a value of 3 means days 0 to 2 are taken and day 3 is next.
	/// </summary>
	public int ClaimValue;
	/// <summary>
	/// One button per streak day. ClaimHandler and ClaimHandler2 switch their interactable state
	/// from ClaimValue.
	/// </summary>
	public Button ClaimButton0;
	public Button ClaimButton1;
	public Button ClaimButton2;
	public Button ClaimButton3;
	public Button ClaimButton4;
	public Button ClaimButton5;
	public Button ClaimButton6;
	/// <summary>
	/// Labels shown on each day before its reward is taken. The matching Claimed labels replace
	/// them afterwards, and the language methods rewrite both sets.
	/// </summary>
	public Text Claim0;
	public Text Claim1;
	public Text Claim2;
	public Text Claim3;
	public Text Claim4;
	public Text Claim5;
	public Text Claim6;
	public Text Claimed0;
	public Text Claimed1;
	public Text Claimed2;
	public Text Claimed3;
	public Text Claimed4;
	public Text Claimed5;
	public Text Claimed6;
	/// <summary>
	/// Indicators for the transmission setting: AutoLight goes with "SAG" 0 and SemiAutoLight with
	/// "SAG" 1. Start sets them from the saved value.
	/// </summary>
	public GameObject AutoLight;
	public GameObject SemiAutoLight;

	public GameObject englishLight;
	public GameObject chineseLigth;
	public GameObject frenchLight;
	public GameObject spanishLight;
	public GameObject GermanLight;
	public GameObject JapanLight;

	/// <summary>
	/// Language index from "WLanguage": 0 English, 1 Chinese, 2 French, 3 Spanish, 4 German, 5
	/// Japanese, matching the methods that Start dispatches to.
	/// </summary>
	int whichLanguage;

	/// <summary>
	/// Texts that change with the language. English is filled in Awake from the texts as they stand
	/// in the scene; the other arrays must each hold at least Descriptions.Length entries.
	/// </summary>
	public Text[] Descriptions;
	public string[] English;
	public string[] Chinese;
	public string[] French;
	public string[] Spanish;
	public string[] German;
	public string[] Japensese;

    /// <summary>
    /// Found by type in Start. LoadLevel and the free-reward methods call it.
    /// </summary>
    private GoogleMobileAdsDemoScript AdObj;
	/// <summary>
	/// Found by type in Start. Every purchase and restore button forwards to it.
	/// </summary>
	private INAPP iapobj;
	public GameObject Restorebutton;

	/// <summary>
	/// Last car known to be unlocked. Failed purchases, CarValueFunctok and OnApplicationQuit fall
	/// back to it, so a locked car that was only previewed is not kept as the selection.
	/// </summary>
	int tempCarValue;
	public AudioSource Music;
	public AudioSource EffectPlayer;
	public AudioClip Swoosh;
	public AudioClip BaloonPop;
	public AudioClip Next;

	/// <summary>
	/// Return codes for the settings, social and store windows: 1 menu, 2 garage, 3 mode, 4 level,
	/// then 5 and 6 as each From method defines. Each From method resets its code to 0.
	/// </summary>
	int tosettingValue;
	int toSocialValue;
	int toStoreValue;

	public GameObject CarLock;
	public GameObject VIPSign;
	public GameObject RedCarpet;

	/// <summary>
	/// Stat bars. Update eases them toward powerValue, speedValue and HandlingValue rather than
	/// jumping.
	/// </summary>
	public Image PowerBar;
	public Image SpeedBar;
	public Image HandlingBar;

	float powerValue;
	float speedValue;
	float HandlingValue;
	/// <summary>
	/// Sensitivity multipliers. With the slider at 0.5, gyro sensitivity becomes 2 × 0.5 = 1 and
	/// button sensitivity 4 × 0.5 = 2.
	/// </summary>
	float gyroVar=2f;
	float UBVar=4f;

	public GameObject PRivacy;
	public GameObject LangugaePanel;

	/// <summary>
	/// Horizontally scrolled content of the shop. The AAShow methods move it to fixed x offsets and
	/// keep its y.
	/// </summary>
	public RectTransform inappslider;

	/// <summary>
	/// Static, so it survives scene reloads. LoadLevel shows the interstitial only on its first
	/// call in each run of the app.
	/// </summary>
	static bool onetime=true;

	public GameObject OR;
	public GameObject rewarded;
	public GameObject AdnotAvailable;
	public GameObject CheckInternet;
	
	/// <summary>
	/// Price labels for store products. SetLocalPrices fills them by product code.
	/// </summary>
	public Text cash50place;
	public Text cash150place;
	public Text cash200place;
	public Text cash300place;
	public Text cash400place;
	public Text cash1000place;
	public Text gold200place;
	public Text gold500place;
	public Text gold1000place;
	public Text gold1500place;
	public Text gold2300place;
	public Text Allcarsplace1;
	public Text Allcarsplace2;
	public Text Allcarsplace3;
	public Text pack1place;
	public Text pack1place1;
	public Text pack2place;
	public Text pack2place1;
	public Text pack3place;
	public Text pack3place1;
	public Text packvip1place;
	public Text packvip1place1;
	public Text packvip2place;
	public Text packvip2place1;
	public Text RemoveadsPlace;
	public Text x2cashplace;
	public Text x2goldplace;
	public Text nomistakeplace;
	public Text car0place;
	public Text car0place1;
	public Text car1place;
	public Text car1place1;
	public Text car2place;
	public Text car2place1;
	public Text car3place;
	public Text car3place1;
	public Text car4place;
	public Text car4place1;
	public Text car5place;
	public Text car5place1;
	public Text car6place;
	public Text car6place1;
	public Text car7place;
	public Text car7place1;
	public Text car8place;
	public Text car8place1;
	public Text car9place;
	public Text car9place1;
	public Text car10place;
	public Text car10place1;
	public Text car11place;
	public Text car11place1;
	public Text car12place;
	public Text car12place1;
	public Text car13place;
	public Text car13place1;
	public Text car14place;
	public Text car14place1;
	public Text car15place;
	public Text car15place1;
	public Text car16place;
	public Text car16place1;
	public Text car17place;
	public Text car17place1;
	public Text car18place;
	public Text car18place1;

    /// <summary>
    /// Set on first run or by dayCheck when a new reward day has arrived. checkdaily reads it and
    /// clears it, so the reward window opens once.
    /// </summary>
    bool isdailyrewardready;

    /// <summary>
    /// Brake-light materials whose emission keyword Update toggles to blink them. Awake and the
    /// scene-changing methods switch emission off.
    /// </summary>
    public Material[] carbrakelights;
    /// <summary>
    /// Seconds into the current blink cycle.
    /// </summary>
    float lighttimer;
    /// <summary>
    /// Blink phase bounds: emission is on from one to two and off from two to three, after which
    /// the timer resets. MenuStarted changes them to 1 and 2, giving one second on and one second
    /// off.
    /// </summary>
    float two = 0.25f;
    float three = 0.5f;
    float one =0f;

    public GameObject CarPackparent;
    /// <summary>
    /// Index of the car pack on display, kept within 0 to 5 by the pack methods. packVolume and
    /// packpurchasebtns are parallel arrays that use it.
    /// </summary>
    int carpacknextval;
    public GameObject[] packVolume;
    public GameObject[] packpurchasebtns;

    /// <summary>
    /// Sets the pack index without redrawing. The panels change only when the next PackRight or
    /// PackLeft steps from this value.
    /// </summary>
    public void DirectValue(int val)
	{
		carpacknextval = val;
	}

	/// <summary>
	/// Sets both the selected car and the fallback, so a later revert keeps this car. The caller
	/// must still call CarDecisionFunc to show it, as the claim methods do.
	/// </summary>
	public void giveCarValue(int val)
	{
		carValue = val;
		tempCarValue = carValue;
	}

    /// <summary>
    /// Opens the pack viewer on a randomly chosen pack.
    /// </summary>
    public void OpenCarPackWindow2()
    {
        AASwooshFunc();
        CarPackparent.SetActive(true);

        // With int arguments Random.Range leaves out the upper bound, so the result is 0 to 5.
        carpacknextval = UnityEngine.Random.Range(0, 6);

        if (carpacknextval > 5) { OpenCarPackWindow2(); }

        // Exactly one pack and its buy button end up active. packpurchasebtns is indexed up to
        // packVolume.Length, so it needs at least as many entries.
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
    /// Opens the pack viewer on the first pack.
    /// </summary>
    public void OpenCarPackWindow()
	{
		AASwooshFunc();
		CarPackparent.SetActive(true);

		carpacknextval = 0;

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
	/// Steps to the next pack and stops at 5 rather than wrapping; at 5 the same pack is simply
	/// drawn again.
	/// </summary>
	public void PackRight()
	{
		AANextFunc();
		carpacknextval++;
		if(carpacknextval>5)
		{
			carpacknextval=5;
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
	/// Steps to the previous pack and stops at 0.
	/// </summary>
	public void PackLeft()
	{
		AANextFunc();
		carpacknextval--;
		if(carpacknextval<0)
		{
			carpacknextval=0;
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
	/// Menu entry routine: slows the brake-light blink, schedules the daily check, fills the
	/// player-name labels and signs in to the platform's game service.
	/// </summary>
	public void MenuStarted()
	{
		// Replaces the default 0.25/0.5 bounds, so the brake lights blink one second on and one
		// second off.
		two = 1;
		three = 2;

		// checkdaily runs half a second later, after this method and any frame work in between.
		Invoke("checkdaily",0.5f);

        AASwooshFunc();

		for (int i = 0; i < nameplaces.Length; i++)
		{
			// Each name label shows the saved "myname" string.
			nameplaces[i].text = PlayerPrefs.GetString("myname");
		}

		// iPhone signs in through LeaderboardManager, Android through Google Play Games; other
		// platforms skip sign-in.
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
			LeaderboardManager.AuthenticateToGameCenter();
		}

        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
			PlayGamesPlatform.DebugLogEnabled = true;
			// Activate the Google Play Games platform
			PlayGamesPlatform.Activate();

            // LoginBool is static, so once sign-in succeeds it is not tried again for the rest of
            // the run. A failure leaves it false, and the next MenuStarted retries.
            if (!LoginBool)
            {
                Social.localUser.Authenticate((success) =>
                {
                    if (success)
                    {
                        LoginBool = true;
                        Debug.Log("Login Sucess");
                    }
                    else
                    {
                        Debug.Log("Login failed");
                    }
                });
            }
        }
	}

	/// <summary>
	/// The daily reward window takes priority. Only when no reward is pending does a returning
	/// player ("FT" not 0) get the random car-pack window.
	/// </summary>
	void checkdaily()
	{
		if (isdailyrewardready)
		{
			ToDailReward();
			// Cleared so the reward window opens only once per pending reward.
			isdailyrewardready = false;
		}
		else if(PlayerPrefs.GetInt("FT")!=0)
		{
			OpenCarPackWindow2();
		}
	}

	public void checkInternetFunc()
	{
		CheckInternet.SetActive(true);
	}

	/// <summary>
	/// Writes a store price string into the label or labels for product code val. Codes 1 to 40 are
	/// handled and any other code changes nothing.
	/// </summary>
	public void SetLocalPrices(string price,int val)
	{
		if(val == 1)
		{
			cash50place.text = price;
			// Best fit with the maximum set to the current font size lets long local prices shrink
			// but never grow.
			cash50place.resizeTextForBestFit = true;
			cash50place.resizeTextMaxSize = cash50place.fontSize;
		}
		if(val == 2)
		{
			cash150place.text = price;
			cash150place.resizeTextForBestFit = true;
			cash150place.resizeTextMaxSize = cash150place.fontSize;
		}
		if(val == 3)
		{
			cash200place.text = price;
			cash200place.resizeTextForBestFit = true;
			cash200place.resizeTextMaxSize = cash200place.fontSize;
		}
		if(val == 4)
		{
			cash300place.text = price;
			cash300place.resizeTextForBestFit = true;
			cash300place.resizeTextMaxSize = cash300place.fontSize;
		}
		if(val == 5)
		{
			cash400place.text = price;
			cash400place.resizeTextForBestFit = true;
			cash400place.resizeTextMaxSize = cash400place.fontSize;
		}
		if(val == 6)
		{
			cash1000place.text = price;
			cash1000place.resizeTextForBestFit = true;
			cash1000place.resizeTextMaxSize = cash1000place.fontSize;
		}
		if(val == 7)
		{
			gold200place.text = price;
			gold200place.resizeTextForBestFit = true;
			gold200place.resizeTextMaxSize = gold200place.fontSize;
		}
		if(val == 8)
		{
			gold500place.text = price;
			gold500place.resizeTextForBestFit = true;
			gold500place.resizeTextMaxSize = gold500place.fontSize;
		}
		if(val == 9)
		{
			gold1000place.text = price;
			gold1000place.resizeTextForBestFit = true;
			gold1000place.resizeTextMaxSize = gold1000place.fontSize;
		}
		if(val == 10)
		{
			gold1500place.text = price;
			gold1500place.resizeTextForBestFit = true;
			gold1500place.resizeTextMaxSize = gold1500place.fontSize;
		}
		if(val == 11)
		{
			gold2300place.text = price;
			gold2300place.resizeTextForBestFit = true;
			gold2300place.resizeTextMaxSize = gold2300place.fontSize;
		}
		if(val == 12)
		{
			// Packs, VIP packs and single cars show their price in two places, and code 15 in
			// three; each copy gets the same text and fitting.
			pack1place.text = price;
			pack1place.resizeTextForBestFit = true;
			pack1place.resizeTextMaxSize = pack1place.fontSize;
			pack1place1.text = price;
			pack1place1.resizeTextForBestFit = true;
			pack1place1.resizeTextMaxSize = pack1place1.fontSize;
		}
		if(val == 13)
		{
			pack2place.text = price;
			pack2place.resizeTextForBestFit = true;
			pack2place.resizeTextMaxSize = pack2place.fontSize;
			pack2place1.text = price;
			pack2place1.resizeTextForBestFit = true;
			pack2place1.resizeTextMaxSize = pack2place1.fontSize;
		}
		if(val == 14)
		{
			pack3place.text = price;
			pack3place.resizeTextForBestFit = true;
			pack3place.resizeTextMaxSize = pack3place.fontSize;
			pack3place1.text = price;
			pack3place1.resizeTextForBestFit = true;
			pack3place1.resizeTextMaxSize = pack3place1.fontSize;
		}
		if(val == 15)
		{
			Allcarsplace1.text = price;
			Allcarsplace1.resizeTextForBestFit = true;
			Allcarsplace1.resizeTextMaxSize = Allcarsplace1.fontSize;
			Allcarsplace2.text = price;
			Allcarsplace2.resizeTextForBestFit = true;
			Allcarsplace2.resizeTextMaxSize = Allcarsplace2.fontSize;
			Allcarsplace3.text = price;
			Allcarsplace3.resizeTextForBestFit = true;
			Allcarsplace3.resizeTextMaxSize = Allcarsplace3.fontSize;
		}
		if(val == 16)
		{
			packvip1place.text = price;
			packvip1place.resizeTextForBestFit = true;
			packvip1place.resizeTextMaxSize = packvip1place.fontSize;
			packvip1place1.text = price;
			packvip1place1.resizeTextForBestFit = true;
			packvip1place1.resizeTextMaxSize = packvip1place1.fontSize;
		}
		if(val == 17)
		{
			packvip2place.text = price;
			packvip2place.resizeTextForBestFit = true;
			packvip2place.resizeTextMaxSize = packvip2place.fontSize;
			packvip2place1.text = price;
			packvip2place1.resizeTextForBestFit = true;
			packvip2place1.resizeTextMaxSize = packvip2place1.fontSize;
		}
		if(val == 18)
		{
			RemoveadsPlace.text = price;
			RemoveadsPlace.resizeTextForBestFit = true;
			RemoveadsPlace.resizeTextMaxSize = RemoveadsPlace.fontSize;
		}
		if(val == 19)
		{
			x2cashplace.text = price;
			x2cashplace.resizeTextForBestFit = true;
			x2cashplace.resizeTextMaxSize = x2cashplace.fontSize;
		}
		if(val == 20)
		{
			x2goldplace.text = price;
			x2goldplace.resizeTextForBestFit = true;
			x2goldplace.resizeTextMaxSize = x2goldplace.fontSize;
		}
		if(val == 21)
		{
			nomistakeplace.text = price;
			nomistakeplace.resizeTextForBestFit = true;
			nomistakeplace.resizeTextMaxSize = nomistakeplace.fontSize;
		}
		if(val == 22)
		{
			car0place.text = price;
			car0place.resizeTextForBestFit = true;
			car0place.resizeTextMaxSize = car0place.fontSize;
			car0place1.text = price;
			car0place1.resizeTextForBestFit = true;
			car0place1.resizeTextMaxSize = car0place1.fontSize;
		}
		if(val == 23)
		{
			car1place.text = price;
			car1place1.text = price;
			car1place.resizeTextForBestFit = true;
			car1place.resizeTextMaxSize = car1place.fontSize;
			car1place1.resizeTextForBestFit = true;
			car1place1.resizeTextMaxSize = car1place1.fontSize;
		}
		if(val == 24)
		{
			car2place.text = price;
			car2place1.text = price;
			car2place.resizeTextForBestFit = true;
			car2place.resizeTextMaxSize = car2place.fontSize;
			car2place1.resizeTextForBestFit = true;
			car2place1.resizeTextMaxSize = car2place1.fontSize;
		}
		if(val == 25)
		{
			car3place.text = price;
			car3place1.text = price;
			car3place.resizeTextForBestFit = true;
			car3place.resizeTextMaxSize = car3place.fontSize;
			car3place1.resizeTextForBestFit = true;
			car3place1.resizeTextMaxSize = car3place1.fontSize;
		}
		if(val == 26)
		{
			car4place.text = price;
			car4place1.text = price;
			car4place.resizeTextForBestFit = true;
			car4place.resizeTextMaxSize = car4place.fontSize;
			car4place1.resizeTextForBestFit = true;
			car4place1.resizeTextMaxSize = car4place1.fontSize;
		}
		if(val == 27)
		{
			car5place.text = price;
			car5place1.text = price;
			car5place.resizeTextForBestFit = true;
			car5place.resizeTextMaxSize = car5place.fontSize;
			car5place1.resizeTextForBestFit = true;
			car5place1.resizeTextMaxSize = car5place1.fontSize;
		}
		if(val == 28)
		{
			car6place.text = price;
			car6place1.text = price;
			car6place.resizeTextForBestFit = true;
			car6place.resizeTextMaxSize = car6place.fontSize;
			car6place1.resizeTextForBestFit = true;
			car6place1.resizeTextMaxSize = car6place1.fontSize;
		}
		if(val == 29)
		{
			car7place.text = price;
			car7place1.text = price;
			car7place.resizeTextForBestFit = true;
			car7place.resizeTextMaxSize = car7place.fontSize;
			car7place1.resizeTextForBestFit = true;
			car7place1.resizeTextMaxSize = car7place1.fontSize;
		}
		if(val == 30)
		{
			car8place.text = price;
			car8place1.text = price;
			car8place.resizeTextForBestFit = true;
			car8place.resizeTextMaxSize = car8place.fontSize;
			car8place1.resizeTextForBestFit = true;
			car8place1.resizeTextMaxSize = car8place1.fontSize;
		}
		if(val == 31)
		{
			car9place.text = price;
			car9place1.text = price;
			car9place.resizeTextForBestFit = true;
			car9place.resizeTextMaxSize = car9place.fontSize;
			car9place1.resizeTextForBestFit = true;
			car9place1.resizeTextMaxSize = car9place1.fontSize;
		}
		if(val == 32)
		{
			car10place.text = price;
			car10place1.text = price;
			car10place.resizeTextForBestFit = true;
			car10place.resizeTextMaxSize = car10place.fontSize;
			car10place1.resizeTextForBestFit = true;
			car10place1.resizeTextMaxSize = car10place1.fontSize;
		}
		if(val == 33)
		{
			car11place.text = price;
			car11place1.text = price;
			car11place.resizeTextForBestFit = true;
			car11place.resizeTextMaxSize = car11place.fontSize;
			car11place1.resizeTextForBestFit = true;
			car11place1.resizeTextMaxSize = car11place1.fontSize;
		}
		if(val == 34)
		{
			car12place.text = price;
			car12place1.text = price;
			car12place.resizeTextForBestFit = true;
			car12place.resizeTextMaxSize = car12place.fontSize;
			car12place1.resizeTextForBestFit = true;
			car12place1.resizeTextMaxSize = car12place1.fontSize;
		}
		if(val == 35)
		{
			car13place.text = price;
			car13place1.text = price;
			car13place.resizeTextForBestFit = true;
			car13place.resizeTextMaxSize = car13place.fontSize;
			car13place1.resizeTextForBestFit = true;
			car13place1.resizeTextMaxSize = car13place1.fontSize;
		}
		if(val == 36)
		{
			car14place.text = price;
			car14place1.text = price;
			car14place.resizeTextForBestFit = true;
			car14place.resizeTextMaxSize = car14place.fontSize;
			car14place1.resizeTextForBestFit = true;
			car14place1.resizeTextMaxSize = car14place1.fontSize;
		}
		if(val == 37)
		{
			car15place.text = price;
			car15place1.text = price;
			car15place.resizeTextForBestFit = true;
			car15place.resizeTextMaxSize = car15place.fontSize;
			car15place1.resizeTextForBestFit = true;
			car15place1.resizeTextMaxSize = car15place1.fontSize;
		}
		if(val == 38)
		{
			car16place.text = price;
			car16place1.text = price;
			car16place.resizeTextForBestFit = true;
			car16place.resizeTextMaxSize = car16place.fontSize;
			car16place1.resizeTextForBestFit = true;
			car16place1.resizeTextMaxSize = car16place1.fontSize;
		}
		if(val == 39)
		{
			car17place.text = price;
			car17place1.text = price;
			car17place.resizeTextForBestFit = true;
			car17place.resizeTextMaxSize = car17place.fontSize;
			car17place1.resizeTextForBestFit = true;
			car17place1.resizeTextMaxSize = car17place1.fontSize;
		}
		if(val == 40)
		{
			car18place.text = price;
			car18place1.text = price;
			car18place.resizeTextForBestFit = true;
			car18place.resizeTextMaxSize = car18place.fontSize;
			car18place1.resizeTextForBestFit = true;
			car18place1.resizeTextMaxSize = car18place1.fontSize;
		}
	}



	public void MenuToGarage()
	{
		// Shows the garage and hides the menu. The car on show stays as CarDecisionFunc left it.
		GarageWindow.SetActive(true);
		MainMenuWindow.SetActive(false);
	}

	public void GarageToMenu()
	{
		GarageWindow.SetActive(false);
		MainMenuWindow.SetActive(true);
		// While "TUT" is still 0, going back to the menu shows the next tutorial overlay. ToLevel
		// sets "TUT" to 1.
		if(PlayerPrefs.GetInt("TUT")==0)
		{
			Tut3.SetActive(true);
		}
	}

	/// <summary>
	/// val records the window to return to: 1 menu, 2 garage, 3 mode, 4 level, 5 shop, 6 free cash.
	/// All six are hidden, so whichever was open closes.
	/// </summary>
	public void ToSetting(int val)
	{
		tosettingValue = val;
		SettingWindow.SetActive(true);
		MainMenuWindow.SetActive(false);
		GarageWindow.SetActive(false);
		ModeWindow.SetActive(false);
		LevelWindow.SetActive(false);
		ShopWindow.SetActive(false);
		FreeCashWindow.SetActive(false);
	}

	/// <summary>
	/// Reopens the window whose code ToSetting stored. Code 0 or an unknown code reopens nothing.
	/// </summary>
	public void FromSetting()
	{
		SettingWindow.SetActive(false);

		if (tosettingValue == 1)
		{
			MainMenuWindow.SetActive(true);
		}
		if (tosettingValue == 2)
		{
			GarageWindow.SetActive(true);
		}
		if (tosettingValue == 3)
		{
			ModeWindow.SetActive(true);
		}
		if (tosettingValue == 4)
		{
			LevelWindow.SetActive(true);
		}
		if (tosettingValue == 5)
		{
			ShopWindow.SetActive(true);
		}
		if (tosettingValue == 6)
		{
			FreeCashWindow.SetActive(true);
		}
	    // Resetting means a second FromSetting with no ToSetting in between leaves every window
	    // closed.
	    tosettingValue = 0;
	}

	/// <summary>
	/// Uses the same return codes as ToSetting.
	/// </summary>
	public void ToSocial(int val)
	{
		toSocialValue = val;
		SocialWindow.SetActive(true);
		MainMenuWindow.SetActive(false);
		GarageWindow.SetActive(false);
		ModeWindow.SetActive(false);
		LevelWindow.SetActive(false);
		ShopWindow.SetActive(false);
		FreeCashWindow.SetActive(false);
	}

	public void FromSocial()
	{
		SocialWindow.SetActive(false);

		if (toSocialValue == 1)
		{
			MainMenuWindow.SetActive(true);
		}
		if (toSocialValue == 2)
		{
			GarageWindow.SetActive(true);
		}
		if (toSocialValue == 3)
		{
			ModeWindow.SetActive(true);
		}
		if (toSocialValue == 4)
		{
			LevelWindow.SetActive(true);
		}
		if (toSocialValue == 5)
		{
			ShopWindow.SetActive(true);
		}
		if (toSocialValue == 6)
		{
			FreeCashWindow.SetActive(true);
		}
	    toSocialValue = 0;
	}

	/// <summary>
	/// Unlike ToSetting, FromStore reads code 5 as the free-cash window, since the shop itself is
	/// the one being left.
	/// </summary>
	public void ToStore(int val)
	{
		toStoreValue = val;
		ShopWindow.SetActive(true);
		MainMenuWindow.SetActive(false);
		GarageWindow.SetActive(false);
		ModeWindow.SetActive(false);
		LevelWindow.SetActive(false);
		FreeCashWindow.SetActive(false);
	}

	public void FromStore()
	{
		ShopWindow.SetActive(false);

		if (toStoreValue == 1)
		{
			MainMenuWindow.SetActive(true);
		}
		if (toStoreValue == 2)
		{
			GarageWindow.SetActive(true);
		}
		if (toStoreValue == 3)
		{
			ModeWindow.SetActive(true);
		}
		if (toStoreValue == 4)
		{
			LevelWindow.SetActive(true);
		}
		if (toStoreValue == 5)
		{
			FreeCashWindow.SetActive(true);
		}
	    // Reset after use. BuyThroughGold and BuyThroughCash set it to 2 directly, so leaving the
	    // shop returns to the garage.
	    toStoreValue = 0;
	}

	public void ToDailReward()
	{
		AASwooshFunc();
		DailyrewardWindow.SetActive(true);
		MainMenuWindow.SetActive(false);
	}

	/// <summary>
	/// Each claim method ends here. Players still in the tutorial then see the first two overlays
	/// on the menu.
	/// </summary>
	public void FromDailyReward()
	{
		if(PlayerPrefs.GetInt("TUT")==0)
		{
			Tut1.SetActive(true);
			Tut2.SetActive(true);
		}
		AASwooshFunc();
		DailyrewardWindow.SetActive(false);
		MainMenuWindow.SetActive(true);
	}

	public void ToExit()
	{
		AASwooshFunc();
		ExitWindow.SetActive(true);
		MainMenuWindow.SetActive(false);
	}

	public void FromExit()
	{
		AASwooshFunc();
		ExitWindow.SetActive(false);
		MainMenuWindow.SetActive(true);
	}

	public void ToFreeCash()
	{
		AASwooshFunc();
		FreeCashWindow.SetActive(true);
		GarageWindow.SetActive(false);
	}

	public void FromFreeCash()
	{
		AASwooshFunc();
		FreeCashWindow.SetActive(false);
		GarageWindow.SetActive(true);
	}

	/// <summary>
	/// Also shows the fourth tutorial overlay if the tutorial is not done.
	/// </summary>
	public void ToMode()
	{
		AASwooshFunc();
		ModeWindow.SetActive(true);
		MainMenuWindow.SetActive(false);
		if(PlayerPrefs.GetInt("TUT")==0)
		{
			Tut4.SetActive(true);
		}
	}

	public void FromMode()
	{
		AASwooshFunc();
		ModeWindow.SetActive(false);
		MainMenuWindow.SetActive(true);
	}

	/// <summary>
	/// Moves from mode to level selection and shows the last tutorial overlay if the tutorial is
	/// not done.
	/// </summary>
	public void ToLevel()
	{
		AASwooshFunc();
		LevelWindow.SetActive(true);
		ModeWindow.SetActive(false);
		if(PlayerPrefs.GetInt("TUT")==0)
		{
			Tut5.SetActive(true);
		}
	    // Reaching the level list completes the tutorial, so no later call shows the overlays.
	    // Start also sets it for every returning player.
	    PlayerPrefs.SetInt("TUT",1);
	}

	public void FromLevels()
	{
		AASwooshFunc();
		LevelWindow.SetActive(false);
		ModeWindow.SetActive(true);
	}

	/// <summary>
	/// The settings sub-windows swap with SettingWindow in pairs. Each To hides settings and each
	/// From reopens it.
	/// </summary>
	public void ToLanguage()
	{
		AASwooshFunc();
		languageWindow.SetActive(true);
		SettingWindow.SetActive(false);
	}

	public void FromLanguage()
	{
		AASwooshFunc();
		languageWindow.SetActive(false);
		SettingWindow.SetActive(true);
	}

	public void ToSound()
	{
		AASwooshFunc();
		SoundWindow.SetActive(true);
		SettingWindow.SetActive(false);
	}

	public void FromSound()
	{
		AASwooshFunc();
		SoundWindow.SetActive(false);
		SettingWindow.SetActive(true);
	}

	public void ToControls()
	{
		AASwooshFunc();
		ControlsWindow.SetActive(true);
		SettingWindow.SetActive(false);
	}

	public void FromControls()
	{
		AASwooshFunc();
		ControlsWindow.SetActive(false);
		SettingWindow.SetActive(true);
	}

	public void ToPedals()
	{
		AASwooshFunc();
		PedaluWindow.SetActive(true);
		SettingWindow.SetActive(false);
	}

	public void FromPedals()
	{
		AASwooshFunc();
		PedaluWindow.SetActive(false);
		SettingWindow.SetActive(true);
	}

	public void ToGraphics()
	{
		AASwooshFunc();
		GraphicsWindow.SetActive(true);
		SettingWindow.SetActive(false);
	}

	public void FromGraphics()
	{
		AASwooshFunc();
		GraphicsWindow.SetActive(false);
		SettingWindow.SetActive(true);
	}

	/// <summary>
	/// PlayOneShot lets rapid clicks overlap instead of cutting off the previous sound.
	/// </summary>
	public void AASwooshFunc()
	{
		EffectPlayer.PlayOneShot(Swoosh);
	}

	public void AAbaloonpopFunc()
	{
		EffectPlayer.PlayOneShot(BaloonPop);
	}

	public void AANextFunc()
	{
		EffectPlayer.PlayOneShot(Next);
	}

	/// <summary>
	/// Runs before Start. It captures the scene's English text, clears the brake-light emission and
	/// resets the mode flags.
	/// </summary>
	void Awake()
	{
		// The texts are copied before any language method overwrites them, so EnglishFucntion can
		// restore them later. The loop runs a fixed 40 times, so Descriptions and English need at
		// least 40 entries.
		for (int i=0; i<40; i++) {
			English [i] = Descriptions [i].text;

		}

		for (int i = 0; i < carbrakelights.Length; i++)
		{
			// Starts with the lights off, so the blink begins from a known state.
			carbrakelights[i].DisableKeyword("_EMISSION");
		}
		// A return to the menu starts in normal mode. FreeModeBuy and MultiplayerMode set these
		// keys to 1 just before loading scene 1.
		PlayerPrefs.SetInt("FreeModeValue", 0);
		PlayerPrefs.SetInt("Multi", 0);

	}

	/// <summary>
	/// Opens the leaderboard of the current platform. Platforms other than iPhone and Android do
	/// nothing.
	/// </summary>
	public void ShowLeaderBoardBtn_Click()
	{
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
			LeaderboardManager.ShowLeaderboard();
		}
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
		{
            Social.ShowLeaderboardUI();
		}
	}

	/// <summary>
	/// On Android this opens the achievements screen. On iPhone it makes the same
	/// LeaderboardManager call as ShowLeaderBoardBtn_Click.
	/// </summary>
	public void ShowAchievment()
	{
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
			LeaderboardManager.ShowLeaderboard();
		}
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
		{
            Social.ShowAchievementsUI();
		}
	}

	/// <summary>
	/// Adds 10000 cash, saves it, refreshes the labels and stores "DOWNLOADED" as 1.
	/// </summary>
	public void GRN123()
	{
		Totalcash = Totalcash + 10000;
		PlayerPrefs.SetInt ("TotalCash", Totalcash);
		CashAdjustments ();
		PlayerPrefs.SetInt ("DOWNLOADED", 1);
	}
	
	void Start () 
	{
        // Time.timeScale carries across scene loads, so this sets the menu running at normal speed
        // whatever the previous scene left.
        Time.timeScale = 1;

        Restorebutton.SetActive(false);
		
		// First run only: a graphics tier is picked from system memory in MB. For example, 2048
		// gives 1, 3072 gives 2, and 6144 gives 3. A reported size of 0 fails both range tests and
		// gives 3.
		if(PlayerPrefs.GetInt("FT")==0)
		{
            if(SystemInfo.systemMemorySize >0 && SystemInfo.systemMemorySize <= 2500)
            {
                PlayerPrefs.SetInt("Graphics",1);
            }
            else if(SystemInfo.systemMemorySize > 2500 && SystemInfo.systemMemorySize <= 4000)
            {
                PlayerPrefs.SetInt("Graphics",2);
            }
            else
            {
                PlayerPrefs.SetInt("Graphics",3);
            }
		}

		// Both lookups find the first active instance of the type in the scene and then call its
		// linking method. With no such object the cast result is null and the next line throws.
		AdObj = (GoogleMobileAdsDemoScript)GameObject.FindObjectOfType (typeof(GoogleMobileAdsDemoScript));
		AdObj.MMLink();

		iapobj = (INAPP)GameObject.FindObjectOfType (typeof(INAPP));
		iapobj.MMLinker();

		// First-run defaults are written before any key is read below, so a new player starts with
		// 35000 cash, 50 gold, car 0 and an empty streak.
		if (PlayerPrefs.GetInt ("FT") == 0)
		{
			PlayerPrefs.SetInt ("ComAdCounter", -1);
			// This timestamp is what dayCheck measures gaps from.
			PlayerPrefs.SetString ("PlayDate", DateTime.Now.ToString ("MM/dd/yyy HH:mm:ss", CultureInfo.InvariantCulture));
			PlayerPrefs.SetInt ("TotalCash",35000);
			PlayerPrefs.SetInt ("TotalGold",50);
			PlayerPrefs.SetString ("DrivingSide", "L");
			PlayerPrefs.SetInt ("Controls", 1);
			PlayerPrefs.SetInt ("Sfx", 1);
			PlayerPrefs.SetFloat ("SV", 0.5f);
			// Setting "FT" here means this block runs once per install. checkdaily also treats a
			// nonzero "FT" as a returning player.
			PlayerPrefs.SetInt ("FT", 1);
			PlayerPrefs.SetInt ("Car0",0);
			PlayerPrefs.SetInt ("ClaimValue",0);
			PlayerPrefs.SetInt("SAG",1);
			// New players see the privacy and language panels, and the daily reward window opens
			// through checkdaily.
			PRivacy.SetActive (true);
			LangugaePanel.SetActive (true);
            isdailyrewardready = true;
		}
		else
		{
			// Returning players skip the tutorial overlays.
			PlayerPrefs.SetInt("TUT",1);
		}

		// A flag of 1 opens the rule panel of the saved "WhichLevel" straight away and hides the
		// main menu.
		if (PlayerPrefs.GetInt ("NextLevelShit") == 1) 
		{
			LevelvalueFunc2 ();
		}

		// Read only after the first-run block, so the defaults just written are what get loaded.
		Totalcash = PlayerPrefs.GetInt("TotalCash");
		TotalGold = PlayerPrefs.GetInt("TotalGold");

		MDollarText.text = Totalcash.ToString();
        MGoldText.text = TotalGold.ToString();

		GDollarText.text = Totalcash.ToString();
		GGoldText.text = TotalGold.ToString();

		LDollarText.text = Totalcash.ToString();
		LGoldText.text = TotalGold.ToString();

		MMDollarText.text = Totalcash.ToString();
		MMGoldText.text = TotalGold.ToString();

		SDollarText.text = Totalcash.ToString();
		SGoldText.text = TotalGold.ToString();

		FCDollarText.text = Totalcash.ToString();
		FCGoldText.text = TotalGold.ToString();

		DRDollarText.text = Totalcash.ToString();
		DRGoldText.text = TotalGold.ToString();

		// The slider is restored before the sensitivities are computed from it. A saved 0.5 gives
		// gyro 1 and button 2.
		SSlider.value = PlayerPrefs.GetFloat("SV");

		// "WhichCar" returns 0 when unset. The car is shown at once, and CarDecisionFunc at the
		// end sets the full garage state.
		carValue = PlayerPrefs.GetInt("WhichCar");
		Cars[carValue].SetActive(true);

		RCC_Settings.instance.gyroSensitivity = gyroVar*SSlider.value;
		RCC_Settings.instance.UIButtonSensitivity = UBVar*SSlider.value;

		// Graphics tiers 1, 2 and 3 map to quality levels 1, 3 and 5 in the project's quality
		// list, and the matching indicator lights up. Any other value leaves quality and
		// indicators as they are.
		if(PlayerPrefs.GetInt("Graphics")==1)
		{
			QualitySettings.SetQualityLevel(1);
			LowQualityLight.SetActive(true);
			MediumQualityLight.SetActive(false);
			highQualityLight.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Graphics")==2)
		{
			QualitySettings.SetQualityLevel(3);
			LowQualityLight.SetActive(false);
			MediumQualityLight.SetActive(true);
			highQualityLight.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Graphics")==3)
		{
			QualitySettings.SetQualityLevel(5);
			LowQualityLight.SetActive(false);
			MediumQualityLight.SetActive(false);
			highQualityLight.SetActive(true);
		}

		// Controls 1 is wheel steering, 2 is on-screen buttons (both RCC flags off), and 3 is tilt
		// through the accelerometer.
		if(PlayerPrefs.GetInt("Controls")==1)
		{
			RCC_Settings.instance.useSteeringWheelForSteering = true ;
			RCC_Settings.instance.useAccelerometerForSteering=false;
			SteeringSelected.SetActive(true);
			ButtonSelected.SetActive(false);
			TiltSelected.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Controls")==2)
		{
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			RCC_Settings.instance.useAccelerometerForSteering=false;
			SteeringSelected.SetActive(false);
			ButtonSelected.SetActive(true);
			TiltSelected.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Controls")==3)
		{
			RCC_Settings.instance.useSteeringWheelForSteering = false ;
			RCC_Settings.instance.useAccelerometerForSteering=true;
			SteeringSelected.SetActive(false);
			ButtonSelected.SetActive(false);
			TiltSelected.SetActive(true);
		}

		// Only "L" and "R" are handled. Any other string leaves both indicators as set in the
		// scene.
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

		// AudioListener.pause silences every audio source in the scene, music included.
		if(PlayerPrefs.GetInt("Sfx")==0)
		{
			AudioListener.pause = true;
			sfxofflight.SetActive(true);
			sfxonlight.SetActive(false);

		}
		else if(PlayerPrefs.GetInt("Sfx")==1)
		{
			AudioListener.pause = false;
			sfxonlight.SetActive(true);
			sfxofflight.SetActive(false);
		}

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

		// Levels 0 to 38 are keyed by their index as a string, with 1 meaning unlocked. For
		// example, "7" = 1 keeps button 7 usable and hides its lock, and any other value disables
		// the button.
		for (int i=0; i<=38; i++) 
		{
			if (PlayerPrefs.GetInt (i.ToString ()) != 1) 
			{
				LevelButtons [i].interactable = false;
			}
			else
			{
				LevelLocks [i].SetActive (false);
			}
		}

		// An all-cars purchase is stored as "CarsOpen". It is turned back into individual car keys
		// before CarStatus is read, so every car shows as owned.
		if (PlayerPrefs.GetInt ("CarsOpen") == 1) 
		{
			for (int i = 0; i < 19; i++)
			{
				PlayerPrefs.SetInt ("Car" + i.ToString (), 1);
			}
		}
		
		for (int i = 0; i < 19; i++) 
		{
			CarStatus[i] = PlayerPrefs.GetInt("Car"+i.ToString() );
		}

		// ClaimValue must be loaded before dayCheck, which either redraws it or resets it.
		ClaimValue = PlayerPrefs.GetInt ("ClaimValue");

		dayCheck();

		// A stored value outside 0 to 5 applies no language, leaving the scene text as captured.
		whichLanguage = PlayerPrefs.GetInt("WLanguage");
		if (whichLanguage == 0) 
		{
			EnglishFucntion ();
		} 
		else if (whichLanguage == 1) 
		{
			ChineseFunction ();
		} 
		else if (whichLanguage == 2) 
		{
			FrenchFucntion ();
		} 
		else if (whichLanguage == 3)
		{
			SpanishFucntion();
		} 
		else if (whichLanguage == 4)
		{
			GermanFucntion();
		} 
		else if (whichLanguage == 5) 
		{
			JapensesFucntion();
		}
		
		// Shows the restored car. AnotherFunction then records it as the fallback only if it is
		// unlocked.
		CarDecisionFunc ();
		AnotherFunction ();
	}

	/// <summary>
	/// Applies English to every description, the claim labels and the language indicators, and
	/// saves the choice. It reads English[i] for every description, so English must be at least as
	/// long as Descriptions.
	/// </summary>
	public void EnglishFucntion()
	{
		for(int i=0; i<Descriptions.Length; i++) 
		{
			Descriptions[i].text = English[i];
			Descriptions[i].resizeTextForBestFit = true;
			// Latin-script languages may shrink to size 9. The Chinese and Japanese methods stop
			// at 15.
			Descriptions[i].resizeTextMinSize =9;
			Descriptions[i].resizeTextMaxSize = Descriptions[i].fontSize;


		}
		englishLight.SetActive (true);
		chineseLigth.SetActive (false);
		frenchLight.SetActive (false);
		spanishLight.SetActive (false);
		GermanLight.SetActive (false);
		JapanLight.SetActive (false);

		Claim0.text="CLAIM";
		Claim1.text="CLAIM";
		Claim2.text="CLAIM";
		Claim3.text="CLAIM";
		Claim4.text="CLAIM";
		Claim5.text="CLAIM";
		Claim6.text="CLAIM";

		Claimed0.text="CLAIMED";
		Claimed1.text="CLAIMED";
		Claimed2.text="CLAIMED";
		Claimed3.text="CLAIMED";
		Claimed4.text="CLAIMED";
		Claimed5.text="CLAIMED";
		Claimed6.text="CLAIMED";

		PlayerPrefs.SetInt ("WLanguage", 0);

	}



	/// <summary>
	/// Same steps as EnglishFucntion with the Chinese table and a larger minimum text size. It
	/// saves "WLanguage" 1.
	/// </summary>
	public void ChineseFunction()
	{
		for(int i=0; i<Descriptions.Length; i++) 
		{
			Descriptions[i].text = Chinese[i];
			Descriptions[i].resizeTextForBestFit = true;
			Descriptions[i].resizeTextMinSize =15;
			Descriptions[i].resizeTextMaxSize = Descriptions[i].fontSize;
		}

	
		
		englishLight.SetActive (false);
		chineseLigth.SetActive (true);
		frenchLight.SetActive (false);
		spanishLight.SetActive (false);
		GermanLight.SetActive (false);
		JapanLight.SetActive (false);
				
		
		Claim0.text="要求";
		Claim1.text="要求";
		Claim2.text="要求";
		Claim3.text="要求";
		Claim4.text="要求";
		Claim5.text="要求";
		Claim6.text="要求";
		
		Claimed0.text="收稿";
		Claimed1.text="收稿";
		Claimed2.text="收稿";
		Claimed3.text="收稿";
		Claimed4.text="收稿";
		Claimed5.text="收稿";
		Claimed6.text="收稿";
		
		PlayerPrefs.SetInt ("WLanguage", 1);
		
	}

	/// <summary>
	/// Same steps with the French table. It saves "WLanguage" 2.
	/// </summary>
	public void FrenchFucntion()
	{
		for(int i=0; i<Descriptions.Length; i++) 
		{
			Descriptions[i].text = French[i];
			Descriptions[i].resizeTextForBestFit = true;
			Descriptions[i].resizeTextMinSize =9;
			Descriptions[i].resizeTextMaxSize = Descriptions[i].fontSize;
		}

	
		
		englishLight.SetActive (false);
		chineseLigth.SetActive (false);
		frenchLight.SetActive (true);
		spanishLight.SetActive (false);
		GermanLight.SetActive (false);
		JapanLight.SetActive (false);
		
		Claim0.text="Prétendre";
		Claim1.text="Prétendre";
		Claim2.text="Prétendre";
		Claim3.text="Prétendre";
		Claim4.text="Prétendre";
		Claim5.text="Prétendre";
		Claim6.text="Prétendre";
		
		Claimed0.text="Revendiquée";
		Claimed1.text="Revendiquée";
		Claimed2.text="Revendiquée";
		Claimed3.text="Revendiquée";
		Claimed4.text="Revendiquée";
		Claimed5.text="Revendiquée";
		Claimed6.text="Revendiquée";
		
		PlayerPrefs.SetInt ("WLanguage", 2);
		
	}

	/// <summary>
	/// Same steps with the Spanish table. It saves "WLanguage" 3.
	/// </summary>
	public void SpanishFucntion()
	{
		for(int i=0; i<Descriptions.Length; i++) 
		{
			Descriptions[i].text = Spanish[i];
			Descriptions[i].resizeTextForBestFit = true;
			Descriptions[i].resizeTextMinSize =9;
			Descriptions[i].resizeTextMaxSize = Descriptions[i].fontSize;
		}

	
		
		englishLight.SetActive (false);
		chineseLigth.SetActive (false);
		frenchLight.SetActive (false);
		spanishLight.SetActive (true);
		GermanLight.SetActive (false);
		JapanLight.SetActive (false);
		
		Claim0.text="Reclamación";
		Claim1.text="Reclamación";
		Claim2.text="Reclamación";
		Claim3.text="Reclamación";
		Claim4.text="Reclamación";
		Claim5.text="Reclamación";
		Claim6.text="Reclamación";
		
		Claimed0.text="Recibido";
		Claimed1.text="Recibido";
		Claimed2.text="Recibido";
		Claimed3.text="Recibido";
		Claimed4.text="Recibido";
		Claimed5.text="Recibido";
		Claimed6.text="Recibido";
		
		PlayerPrefs.SetInt ("WLanguage", 3);
		
	}

	/// <summary>
	/// Same steps with the German table. It saves "WLanguage" 4.
	/// </summary>
	public void GermanFucntion()
	{
		for(int i=0; i<Descriptions.Length; i++) 
		{
			Descriptions[i].text = German[i];
			Descriptions[i].resizeTextForBestFit = true;
			Descriptions[i].resizeTextMinSize =9;
			Descriptions[i].resizeTextMaxSize = Descriptions[i].fontSize;
		}

	
		
		englishLight.SetActive (false);
		chineseLigth.SetActive (false);
		frenchLight.SetActive (false);
		spanishLight.SetActive (false);
		GermanLight.SetActive (true);
		JapanLight.SetActive (false);
		
		Claim0.text="Anspruch";
		Claim1.text="Anspruch";
		Claim2.text="Anspruch";
		Claim3.text="Anspruch";
		Claim4.text="Anspruch";
		Claim5.text="Anspruch";
		Claim6.text="Anspruch";
		
		Claimed0.text="Behauptet";
		Claimed1.text="Behauptet";
		Claimed2.text="Behauptet";
		Claimed3.text="Behauptet";
		Claimed4.text="Behauptet";
		Claimed5.text="Behauptet";
		Claimed6.text="Behauptet";
		
		PlayerPrefs.SetInt ("WLanguage", 4);
	}

	/// <summary>
	/// Same steps with the Japanese table and a minimum size of 15. It saves "WLanguage" 5.
	/// </summary>
	public void JapensesFucntion()
	{
		for(int i=0; i<Descriptions.Length; i++) 
		{
			Descriptions[i].text = Japensese[i];
			Descriptions[i].resizeTextForBestFit = true;
			Descriptions[i].resizeTextMinSize =15;
			Descriptions[i].resizeTextMaxSize = Descriptions[i].fontSize;
		}

	
		
		englishLight.SetActive (false);
		chineseLigth.SetActive (false);
		frenchLight.SetActive (false);
		spanishLight.SetActive (false);
		GermanLight.SetActive (false);
		JapanLight.SetActive (true);
		
		Claim0.text="請求";
		Claim1.text="請求";
		Claim2.text="請求";
		Claim3.text="請求";
		Claim4.text="請求";
		Claim5.text="請求";
		Claim6.text="請求";
		
		Claimed0.text="受け取った";
		Claimed1.text="受け取った";
		Claimed2.text="受け取った";
		Claimed3.text="受け取った";
		Claimed4.text="受け取った";
		Claimed5.text="受け取った";
		Claimed6.text="受け取った";
		
		PlayerPrefs.SetInt ("WLanguage", 5);
	}

	/// <summary>
	/// Marks all 19 cars owned in PlayerPrefs, reloads CarStatus from those keys and redraws the
	/// garage, so the car on show loses its lock and buy panels.
	/// </summary>
	void OpenAllCars()
	{
		for (int i = 0; i < 19; i++) {
			PlayerPrefs.SetInt ("Car" + i.ToString (), 1);
		}
		
		for (int i = 0; i < 19; i++) {
			CarStatus [i] = PlayerPrefs.GetInt ("Car" + i.ToString ());
		}

		CarDecisionFunc ();
	}

	/// <summary>
	/// Only saves "SAG" as 0. The indicator lights are set from this key in Start.
	/// </summary>
	public void Automatictrans()
	{
		AANextFunc();
		PlayerPrefs.SetInt("SAG",0);
	}
	
	public void SemiAutomatictrans()
	{
		AANextFunc();
		PlayerPrefs.SetInt("SAG",1);
	}

	/// <summary>
	/// Every frame eases the three stat bars and drives the brake-light blink.
	/// </summary>
	void Update () 
	{
		// Lerp with t = deltaTime × 10 closes about a tenth of the gap per 1/100 s. At 60 fps a
		// bar at 0 heading for 0.8 moves to about 0.133 in one frame, so it settles within a
		// fraction of a second.
		SpeedBar.fillAmount = Mathf.Lerp(SpeedBar.fillAmount,speedValue,Time.deltaTime*10);
		PowerBar.fillAmount = Mathf.Lerp(PowerBar.fillAmount,powerValue,Time.deltaTime*10);
		HandlingBar.fillAmount = Mathf.Lerp(HandlingBar.fillAmount,HandlingValue,Time.deltaTime*10);

		// The timer keeps counting even after blinking stops. That has no effect, since every
		// branch below is then skipped.
		lighttimer += Time.deltaTime;
		if (!StopFlashing) 
		{
			// Phases: emission on in [one, two), off in [two, three), and a reset at three or
			// later. The frame that resets the timer changes nothing, and the next frame starts
			// the on phase again.
			if (lighttimer >= one && lighttimer < two)
			{
				for (int i = 0; i < carbrakelights.Length; i++)
				{
					carbrakelights[i].EnableKeyword("_EMISSION");
				}
			}
			else if (lighttimer >= two && lighttimer < three)
			{
				for (int i = 0; i < carbrakelights.Length; i++)
				{
					carbrakelights[i].DisableKeyword("_EMISSION");
				}
			}
			else if (lighttimer >= three)
			{
				lighttimer = 0;
			}
		}
	}

	/// <summary>
	/// Each AAShow method moves the shop content to a fixed x and keeps its y. Only the x value
	/// differs between them.
	/// </summary>
	public void AAShowCash()
	{
		Vector2 val = inappslider.anchoredPosition;
		val.x = 0;
		inappslider.anchoredPosition = val;
	}

	public void AAShowGold()
	{
		Vector2 val = inappslider.anchoredPosition;
		val.x = -1652;
		inappslider.anchoredPosition = val;
	}

	public void AAShowCarspack()
	{
		Vector2 val = inappslider.anchoredPosition;
		val.x = -3013;
		inappslider.anchoredPosition = val;
	}

	public void AAShowCars()
	{
		Vector2 val = inappslider.anchoredPosition;
		val.x = -5732;
		inappslider.anchoredPosition = val;
	}

	public void AAShowitems()
	{
		Vector2 val = inappslider.anchoredPosition;
		val.x = -4516;
		inappslider.anchoredPosition = val;
	}

	/// <summary>
	/// Shows only the selected car and its buy buttons, sets the lock panels from its CarStatus,
	/// and loads its stats as bar targets. The loop runs over Cars.Length, so BuyButton and
	/// purchaseButton need at least as many entries.
	/// </summary>
	public void CarDecisionFunc()
	{
		for (int i = 0; i < Cars.Length; i++) 
		{ 
			if (carValue == i) {
				Cars[i].SetActive (true);
				BuyButton [i].SetActive (true);
				purchaseButton [i].SetActive (true);
				// A locked car shows the buy panels, lock icon and separator. An owned car hides
				// all four.
				if (CarStatus [carValue] == 0) {
					BuyParent.SetActive (true);
					purchaseparent.SetActive (true);
					CarLock.SetActive (true);
					OR.SetActive (true);
				} else {
					BuyParent.SetActive (false);
					purchaseparent.SetActive (false);
					CarLock.SetActive (false);
					OR.SetActive (false);
				}

				powerValue = carpower [carValue];
				speedValue = carspeed [carValue];
				HandlingValue = carhandling [carValue];

			} else {
				Cars [i].SetActive (false);
				BuyButton [i].SetActive (false);
				purchaseButton [i].SetActive (false);

				// Hidden cars are snapped to one of three heights by band: below 0.8 becomes 0.8,
				// between 0.8 and 1.2 becomes 1.0, and above 1.2 becomes 1.2. A car at exactly 0.8
				// or 1.2 is left where it is, and 0.5 becomes 0.8.
				if (Cars [i].transform.position.y < 0.8f) { 
					CarYposition = Cars [i].transform.position;
					CarYposition.y = 0.8f;
					Cars [i].transform.position = CarYposition;
				} else if ((Cars [i].transform.position.y > 0.8f) && (Cars [i].transform.position.y < 1.2f)) {
					CarYposition = Cars [i].transform.position; 
					CarYposition.y = 1f;
					Cars [i].transform.position = CarYposition; 
				} else if (Cars [i].transform.position.y > 1.2f) {
					CarYposition = Cars [i].transform.position;
					CarYposition.y = 1.2f;
					Cars [i].transform.position = CarYposition;
				}
			}
			// Cars 5 and 11 to 17 get the VIP sign and red carpet. The test uses carValue, so
			// every pass of the loop sets the same result.
			if (carValue == 5 || (carValue >= 11 && carValue <= 17))
			{
				VIPSign.SetActive(true);
				RedCarpet.SetActive(true);
			}
			else
			{
				VIPSign.SetActive(false);
				RedCarpet.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Records the car on show as the fallback only when it is owned, so browsing locked cars keeps
	/// the last owned one.
	/// </summary>
	public void AnotherFunction()
	{
		if (CarStatus [carValue] != 0) 
		{
			tempCarValue = carValue;
		}
	}

	/// <summary>
	/// Steps to the next car, stopping at 18. "WhichCar" is saved even for a locked car, and
	/// OnApplicationQuit replaces it with the fallback.
	/// </summary>
	public void RightGarage()
	{
		carValue++;
		if (carValue > 18) 
		{
			carValue = 18;
		}
		CarDecisionFunc ();
		AnotherFunction ();
		PlayerPrefs.SetInt("WhichCar",carValue);
	}
	
	/// <summary>
	/// Steps to the previous car, stopping at 0, with the same saving as RightGarage.
	/// </summary>
	public void LeftGarage()
	{
		carValue--;
		if (carValue < 0) 
		{
			carValue = 0;
		}
		CarDecisionFunc ();
		AnotherFunction ();
		PlayerPrefs.SetInt("WhichCar",carValue);
	}

	public void LevelValueFunc()
	{
		LevelWindow.SetActive (false);
		// The level index comes from the name of the clicked button, so each level button must be
		// named with digits: "12" gives level 12. Any other name makes int.Parse throw a
		// FormatException.
		LevelValue = int.Parse (EventSystem.current.currentSelectedGameObject.name);
		RuleDefine.SetActive (true);
		whichruledefine [LevelValue].SetActive (true);
		// The rule panel appears at once and its next button one second later.
		Invoke ("ONNEXT", 1);
	}

	/// <summary>
	/// Opens the rule panel for the level saved in "WhichLevel" and hides the main menu. Start uses
	/// it when "NextLevelShit" is 1.
	/// </summary>
	public void LevelvalueFunc2()
	{
		LevelValue = PlayerPrefs.GetInt ("WhichLevel");
		RuleDefine.SetActive (true);
		MainMenuWindow.SetActive (false);
		whichruledefine [LevelValue].SetActive (true);
		Invoke ("ONNEXT", 1);
	}

	public void ONNEXT()
	{
		NextButtoninRuleDefine.SetActive (true);
	}

	/// <summary>
	/// Starts the chosen level: at most one interstitial per run, blinking stopped, level index
	/// saved, then scene 1 loaded in the background.
	/// </summary>
	public void LoadLevel()
	{
		if(onetime)
		{
			AdObj.ShowInterstitial();
			onetime = false;
		}
		// Blinking is stopped and emission cleared so the brake lights are off while the next
		// scene loads.
		StopFlashing = true;
		for (int i = 0; i < carbrakelights.Length; i++)
		{
			carbrakelights[i].DisableKeyword("_EMISSION");
		}
		LoadingImage.SetActive(true);
		// The next scene reads the level from "WhichLevel", so it must be saved before the load
		// starts.
		PlayerPrefs.SetInt ("WhichLevel", LevelValue);
		UnityEngine.Application.LoadLevelAsync (1);


	}

	/// <summary>
	/// Applies quality level 5 and saves tier 3, which Start maps back to 5. The indicator lights
	/// are only updated from the saved tier in Start.
	/// </summary>
	public void HighGraphics()
	{
		AANextFunc ();
		QualitySettings.SetQualityLevel(5);
		PlayerPrefs.SetInt("Graphics",3);
	}

	/// <summary>
	/// Tier 2, applied as quality level 3.
	/// </summary>
	public void MediumGraphics()
	{
		AANextFunc ();
		QualitySettings.SetQualityLevel(3);
		PlayerPrefs.SetInt("Graphics",2);
	}

	/// <summary>
	/// Tier 1, applied as quality level 1.
	/// </summary>
	public void LowGraphics()
	{
		AANextFunc ();
		QualitySettings.SetQualityLevel(1);
		PlayerPrefs.SetInt("Graphics",1);
	}

	/// <summary>
	/// The steering methods set both RCC flags together, so exactly one input mode, or buttons when
	/// both are off, is active. They save the code that Start reads back.
	/// </summary>
	public void SteeringControls()
	{
		AANextFunc ();
		RCC_Settings.instance.useSteeringWheelForSteering = true ;
		RCC_Settings.instance.useAccelerometerForSteering=false;
		PlayerPrefs.SetInt("Controls",1);
	}
	
	public void ButtonsControls()
	{
		AANextFunc ();
		RCC_Settings.instance.useSteeringWheelForSteering = false ;
		RCC_Settings.instance.useAccelerometerForSteering=false;
		PlayerPrefs.SetInt("Controls",2);
	}

	public void TiltControls()
	{
		AANextFunc ();
		RCC_Settings.instance.useSteeringWheelForSteering = false ;
		RCC_Settings.instance.useAccelerometerForSteering=true;
		PlayerPrefs.SetInt("Controls",3);
	}

	/// <summary>
	/// Applies the slider to both sensitivities at once and saves it. A value of 0.25 gives gyro
	/// 0.5 and button 1.
	/// </summary>
	public void SensitivityValue()
	{
		RCC_Settings.instance.gyroSensitivity = gyroVar*SSlider.value;
		RCC_Settings.instance.UIButtonSensitivity = UBVar*SSlider.value;
		PlayerPrefs.SetFloat("SV",SSlider.value);
	}

	/// <summary>
	/// Only saves the side. The indicators are set from it in Start.
	/// </summary>
	public void lefthanddrive()
	{
		AANextFunc ();
		PlayerPrefs.SetString("DrivingSide","L");
	}

	public void righthanddrive()
	{
		AANextFunc ();
		PlayerPrefs.SetString("DrivingSide","R");
	}

	/// <summary>
	/// Saves the setting and changes AudioListener.pause at once, silencing or restoring all audio.
	/// </summary>
	public void SfxOn()
	{
		AANextFunc ();
		PlayerPrefs.SetInt("Sfx",1);
		AudioListener.pause = false;
	}

	public void SfxOff()
	{
		AANextFunc ();
		PlayerPrefs.SetInt("Sfx",0);
		AudioListener.pause = true;
	}

	/// <summary>
	/// RewardStatus 1 is set before the video is shown; GetFreeGold uses 2.
	/// </summary>
	public void GetFreeCash()
	{
		AANextFunc ();
		AdObj.RewardStatus = 1;
		AdObj.ShowRewardBasedVideo ();
	}

	/// <summary>
	/// Adds 500 cash, saves it and refreshes every currency label.
	/// </summary>
	public void GiveFreeCashReward()
	{
		Totalcash = Totalcash +500;
		PlayerPrefs.SetInt ("TotalCash", Totalcash);
		CashAdjustments ();
	}

	/// <summary>
	/// Adds 3 gold, saves it and refreshes the labels.
	/// </summary>
	public void GiveFreeGoldReward()
	{
		TotalGold = TotalGold + 3;
		PlayerPrefs.SetInt ("TotalGold", TotalGold);
		CashAdjustments ();
	}

	public void GetFreeGold()
	{
		AANextFunc ();
		AdObj.RewardStatus = 2;
		AdObj.ShowRewardBasedVideo ();
	}

	/// <summary>
	/// The reward flag is saved at once, so only the first call schedules the 5000 cash, which
	/// arrives through Invoke 4 seconds later while the external page opens. The page opens on
	/// every call.
	/// </summary>
	public void GetFacebookLikeMoney()
	{
		AANextFunc ();
		if (PlayerPrefs.GetInt ("GiveFMoney") == 0) 
		{
			Invoke ("GiveFMoney",4f);
			PlayerPrefs.SetInt ("GiveFMoney", 1);
		}
        UnityEngine.Application.OpenURL("https://www.facebook.com/example-studio/");
	}

	/// <summary>
	/// Same pattern as GetFacebookLikeMoney: one 10000 cash reward, delayed 4 seconds, then the
	/// store page opens.
	/// </summary>
	public void GetRateMoney()
	{
		AANextFunc ();
		if (PlayerPrefs.GetInt ("GiveRMoney") == 0)
		{
			Invoke ("GiveRMoney",4f);
			PlayerPrefs.SetInt ("GiveRMoney", 1);
		}
		UnityEngine.Application.OpenURL("market://details?id=com.example.drivingschool.simulator");
	}

	void GiveFMoney()
	{
		Totalcash = Totalcash + 5000;
		PlayerPrefs.SetInt ("TotalCash", Totalcash);
		CashAdjustments ();
	}

	void GiveRMoney()
	{
		Totalcash = Totalcash + 10000;
		PlayerPrefs.SetInt ("TotalCash", Totalcash);
		CashAdjustments ();
	}

	/// <summary>
	/// Buys the car on show with gold when the balance covers CarPrice. Otherwise it opens the shop
	/// and reverts the garage to the last owned car.
	/// </summary>
	public void BuyThroughGold()
	{
		if (TotalGold >= CarPrice [carValue]) 
		{
			BuyButton [carValue].SetActive (false);
			purchaseButton [carValue].SetActive (false);
			BuyParent.SetActive (false);
			purchaseparent.SetActive (false);
			CarLock.SetActive (false);
			OR.SetActive (false);
			// The unlock is stored in both CarStatus and "Car<i>", so the garage and the next
			// Start agree.
			CarStatus [carValue] = 1;
			PlayerPrefs.SetInt ("Car" + carValue.ToString (), 1);
			// With 200 gold and a price of 150, 50 is left and saved.
			TotalGold = TotalGold - CarPrice [carValue];
			PlayerPrefs.SetInt ("TotalGold", TotalGold);
			CashAdjustments ();
			tempCarValue = carValue;
		} 
		else
		{
			// Code 2 makes FromStore return to the garage. The selection reverts first, so the
			// shop opens over an owned car rather than the locked one.
			toStoreValue=2;
			ShopWindow.SetActive(true);
			GarageWindow.SetActive (false);
			carValue = tempCarValue;
			CarDecisionFunc ();
			AnotherFunction ();
			PlayerPrefs.SetInt("WhichCar",carValue);
		}
	}

	/// <summary>
	/// Puts the garage back on the last owned car and saves it as "WhichCar".
	/// </summary>
	public void CarValueFunctok()
	{
		carValue = tempCarValue;
		CarDecisionFunc ();
		AnotherFunction ();
		PlayerPrefs.SetInt("WhichCar",carValue);
	}

	/// <summary>
	/// Saves the fallback rather than carValue, so a locked car left on show is not restored on the
	/// next launch.
	/// </summary>
	void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("WhichCar",tempCarValue);
	}

	/// <summary>
	/// Same flow paid in cash.
	/// </summary>
	public void BuyThroughCash()
	{
		// Same checks and updates as the gold path, but against Totalcash and "TotalCash".
		if (Totalcash >= CarPrice [carValue]) 
		{
			BuyButton [carValue].SetActive (false);
			purchaseButton [carValue].SetActive (false);
			BuyParent.SetActive (false);
			purchaseparent.SetActive (false);
			CarLock.SetActive (false);
			OR.SetActive (false);
			CarStatus [carValue] = 1;
			PlayerPrefs.SetInt ("Car" + carValue.ToString (), 1);
			// For example, 40000 cash and a price of 35000 leave 5000, which is saved.
			Totalcash = Totalcash - CarPrice [carValue];
			PlayerPrefs.SetInt ("TotalCash", Totalcash);
			CashAdjustments ();
			tempCarValue = carValue;
		}
		else
		{
			toStoreValue=2;
			ShopWindow.SetActive(true);
			GarageWindow.SetActive (false);
			carValue = tempCarValue;
			CarDecisionFunc ();
			AnotherFunction ();
			PlayerPrefs.SetInt("WhichCar",carValue);
		}
	}

	/// <summary>
	/// Copies Totalcash and TotalGold into every window's labels. Call it after any change to
	/// either value.
	/// </summary>
	public void CashAdjustments()
	{
		MDollarText.text = Totalcash.ToString();
        MGoldText.text = TotalGold.ToString();

		GDollarText.text = Totalcash.ToString();
		GGoldText.text = TotalGold.ToString();

		LDollarText.text = Totalcash.ToString();
		LGoldText.text = TotalGold.ToString();

		MMDollarText.text = Totalcash.ToString();
		MMGoldText.text = TotalGold.ToString();

		SDollarText.text = Totalcash.ToString();
		SGoldText.text = TotalGold.ToString();

		FCDollarText.text = Totalcash.ToString();
		FCGoldText.text = TotalGold.ToString();

		DRDollarText.text = Totalcash.ToString();
		DRGoldText.text = TotalGold.ToString();
	}

	/// <summary>
	/// Stops blinking, clears emission, sets free mode, saves level 5 as "WhichLevel" and loads
	/// scene 1. It makes no currency check.
	/// </summary>
	public void FreeModeBuy()
	{
		AANextFunc ();
		StopFlashing = true;
        for(int i=0;i<carbrakelights.Length;i++)
        {
            carbrakelights[i].DisableKeyword("_EMISSION");
        }
		PlayerPrefs.SetInt("FreeModeValue",1);
		LoadingImage.SetActive(true);
		PlayerPrefs.SetInt ("WhichLevel", 5);
		UnityEngine.Application.LoadLevelAsync (1);
	}

	public void MultiplayerMode()
	{
		AANextFunc ();
		StopFlashing = true;
		for (int i = 0; i < carbrakelights.Length; i++)
		{
			carbrakelights[i].DisableKeyword("_EMISSION");
		}
		// "Multi" set to 1 tells the next scene to run multiplayer. Awake resets it to 0 when the
		// menu loads again.
		PlayerPrefs.SetInt("Multi",1);
		LoadingImage.SetActive(true);
		UnityEngine.Application.LoadLevelAsync (1);
	}
	
	/// <summary>
	/// Moves the daily-reward streak on from the gap since the stored "PlayDate". A gap of one
	/// whole day (1 ≤ Days &lt; 2) saves the current time and unlocks the next claim. A gap of two
	/// days or more resets the streak to day 0. A gap of less than a day only redraws the claimed
	/// state and unlocks nothing.
	/// </summary>
	public void dayCheck()
	{
		string datestring = PlayerPrefs.GetString ("PlayDate");
		CultureInfo provider = CultureInfo.InvariantCulture;
		// The saved date is parsed with the invariant culture, the same culture it was written
		// with.
		DateTime prev = Convert.ToDateTime	(datestring, provider);							
		DateTime current = DateTime.Now;
		// TimeSpan.Days counts only whole days. A gap of 47 hours gives 1, which unlocks the next
		// claim, while 49 hours gives 2, which resets the streak.
		TimeSpan diff = current.Subtract (prev);
        if (diff.Days >= 1 && diff.Days < 2)
        {
            // The stored date moves forward, so the next unlock counts from this visit, not from
            // the first play.
            string dateTime = Convert.ToString(current, provider);
            PlayerPrefs.SetString("PlayDate", dateTime);
            ClaimHandler();
            isdailyrewardready = true;
        }
        else if (diff.Days >= 2)
        {
            // The reset clears both the saved value and the field, so ClaimHandler below draws day
            // 0 with nothing marked claimed, and moves the stored date to this visit.
            PlayerPrefs.SetString("PlayDate", Convert.ToString(current, provider));
            PlayerPrefs.SetInt("ClaimValue", 0);
            ClaimValue = 0;
            ClaimHandler();
            isdailyrewardready = true;
        }
        else
        {
            ClaimHandler2();
        }
	}

	/// <summary>
	/// Redraws the streak with no new unlock: the first ClaimValue days show as claimed and their
	/// buttons are disabled. A value of 0, or any other value not from 1 to 7, leaves the scene's
	/// own button states.
	/// </summary>
	public void ClaimHandler2()
	{
		if (ClaimValue == 1) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
		} 
		else if (ClaimValue == 2) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
		} 
		else if (ClaimValue == 3)
		{
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
		} 
		else if (ClaimValue == 4) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			Claim3.gameObject.SetActive (false);
			Claimed3.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = false;
		} 
		else if (ClaimValue == 5) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			Claim3.gameObject.SetActive (false);
			Claimed3.gameObject.SetActive (true);
			Claim4.gameObject.SetActive (false);
			Claimed4.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = false;
			ClaimButton4.interactable = false;
		} 
		else if (ClaimValue == 6) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			Claim3.gameObject.SetActive (false);
			Claimed3.gameObject.SetActive (true);
			Claim4.gameObject.SetActive (false);
			Claimed4.gameObject.SetActive (true);
			Claim5.gameObject.SetActive (false);
			Claimed5.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = false;
			ClaimButton4.interactable = false;
			ClaimButton5.interactable = false;
		} 
		else if (ClaimValue == 7) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			Claim3.gameObject.SetActive (false);
			Claimed3.gameObject.SetActive (true);
			Claim4.gameObject.SetActive (false);
			Claimed4.gameObject.SetActive (true);
			Claim5.gameObject.SetActive (false);
			Claimed5.gameObject.SetActive (true);
			Claim6.gameObject.SetActive (false);
			Claimed6.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = false;
			ClaimButton4.interactable = false;
			ClaimButton5.interactable = false;
			ClaimButton6.interactable = false;
		}
	}

	/// <summary>
	/// Same redraw as ClaimHandler2, but it also enables the button for day ClaimValue, the next
	/// reward. At 3, days 0 to 2 show claimed and day 3 becomes clickable. At 7 nothing is enabled,
	/// and at 0 the scene's own state stays.
	/// </summary>
	public void ClaimHandler()
	{
		if (ClaimValue == 1) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = true;
		} 
		else if (ClaimValue == 2) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = true;
		}
		else if (ClaimValue == 3) 
		{
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = true;
		} 
		else if (ClaimValue == 4) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			Claim3.gameObject.SetActive (false);
			Claimed3.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = false;
			ClaimButton4.interactable = true;
		} 
		else if (ClaimValue == 5) 
		{
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			Claim3.gameObject.SetActive (false);
			Claimed3.gameObject.SetActive (true);
			Claim4.gameObject.SetActive (false);
			Claimed4.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = false;
			ClaimButton4.interactable = false;
			ClaimButton5.interactable = true;
		} 
		else if (ClaimValue == 6) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			Claim3.gameObject.SetActive (false);
			Claimed3.gameObject.SetActive (true);
			Claim4.gameObject.SetActive (false);
			Claimed4.gameObject.SetActive (true);
			Claim5.gameObject.SetActive (false);
			Claimed5.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = false;
			ClaimButton4.interactable = false;
			ClaimButton5.interactable = false;
			ClaimButton6.interactable = true;
		} 
		else if (ClaimValue == 7) {
			Claim0.gameObject.SetActive (false);
			Claimed0.gameObject.SetActive (true);
			Claim1.gameObject.SetActive (false);
			Claimed1.gameObject.SetActive (true);
			Claim2.gameObject.SetActive (false);
			Claimed2.gameObject.SetActive (true);
			Claim3.gameObject.SetActive (false);
			Claimed3.gameObject.SetActive (true);
			Claim4.gameObject.SetActive (false);
			Claimed4.gameObject.SetActive (true);
			Claim5.gameObject.SetActive (false);
			Claimed5.gameObject.SetActive (true);
			Claim6.gameObject.SetActive (false);
			Claimed6.gameObject.SetActive (true);
			ClaimButton0.interactable = false;
			ClaimButton1.interactable = false;
			ClaimButton2.interactable = false;
			ClaimButton3.interactable = false;
			ClaimButton4.interactable = false;
			ClaimButton5.interactable = false;
			ClaimButton6.interactable = false;
		}
	}

	/// <summary>
	/// Day 0 reward of 10000 cash. Each claim method sets ClaimValue to its day plus one and saves
	/// it, so the next qualifying dayCheck enables the following day.
	/// </summary>
	public void Claim0Func()
	{
		AANextFunc ();
		Claim0.gameObject.SetActive (false);
		Claimed0.gameObject.SetActive (true);
		Totalcash = Totalcash + 10000;
		PlayerPrefs.SetInt ("TotalCash", Totalcash);
		CashAdjustments ();
		ClaimValue = 1;
		PlayerPrefs.SetInt ("ClaimValue", ClaimValue);
		ClaimButton0.interactable = false;
		FromDailyReward ();
	}

	/// <summary>
	/// Day 1 reward: unlocks car 3 and selects it. giveCarValue also makes it the fallback, so it
	/// survives a revert and OnApplicationQuit.
	/// </summary>
	public void Claim1Func()
	{
		AANextFunc ();
		Claim1.gameObject.SetActive (false);
		Claimed1.gameObject.SetActive (true);
		ClaimValue = 2;
		PlayerPrefs.SetInt ("ClaimValue", ClaimValue);
		ClaimButton1.interactable = false;
		PlayerPrefs.SetInt("Car3",1);
		CarStatus[3] = 1;
		giveCarValue (3);
		CarDecisionFunc ();
		FromDailyReward ();
	}

	/// <summary>
	/// Day 2 reward: unlocks and selects car 6 the same way.
	/// </summary>
	public void Claim2Func()
	{
		AANextFunc ();
		Claim2.gameObject.SetActive (false);
		Claimed2.gameObject.SetActive (true);
		ClaimValue = 3;
		PlayerPrefs.SetInt ("ClaimValue", ClaimValue);
		ClaimButton2.interactable = false;
		PlayerPrefs.SetInt("Car6",1);
		CarStatus[6] = 1;
		giveCarValue (6);
		CarDecisionFunc ();
		FromDailyReward ();
	}

	/// <summary>
	/// Day 3 reward of 50000 cash.
	/// </summary>
	public void Claim3Func()
	{
		AANextFunc ();
		Claim3.gameObject.SetActive (false);
		Claimed3.gameObject.SetActive (true);
		Totalcash = Totalcash + 50000;
		PlayerPrefs.SetInt ("TotalCash", Totalcash);
		CashAdjustments ();
		ClaimValue = 4;
		PlayerPrefs.SetInt ("ClaimValue", ClaimValue);
		ClaimButton3.interactable = false;
		FromDailyReward ();
	}

	/// <summary>
	/// Day 4 reward of 100 gold.
	/// </summary>
	public void Claim4Func()
	{
		AANextFunc ();
		Claim4.gameObject.SetActive (false);
		Claimed4.gameObject.SetActive (true);
		TotalGold = TotalGold + 100;
		PlayerPrefs.SetInt ("TotalGold", TotalGold);
		CashAdjustments ();
		ClaimValue = 5;
		PlayerPrefs.SetInt ("ClaimValue", ClaimValue);
		ClaimButton4.interactable = false;
		FromDailyReward ();
	}

	/// <summary>
	/// Day 5 reward of 150 gold.
	/// </summary>
	public void Claim5Func()
	{
		AANextFunc ();
		Claim5.gameObject.SetActive (false);
		Claimed5.gameObject.SetActive (true);
		TotalGold = TotalGold + 150;
		PlayerPrefs.SetInt ("TotalGold", TotalGold);
		CashAdjustments ();
		ClaimValue = 6;
		PlayerPrefs.SetInt ("ClaimValue", ClaimValue);
		ClaimButton5.interactable = false;
		FromDailyReward ();
	}

	/// <summary>
	/// Day 6 reward: unlocks and selects car 12 and sets ClaimValue to 7, after which ClaimHandler
	/// enables no further day until a reset.
	/// </summary>
	public void Claim6Func()
	{
		AANextFunc ();
		Claim6.gameObject.SetActive (false);
		Claimed6.gameObject.SetActive (true);
		ClaimValue = 7;
		PlayerPrefs.SetInt ("ClaimValue", ClaimValue);
		ClaimButton6.interactable = false;
		PlayerPrefs.SetInt("Car12",1);
		CarStatus[12] = 1;
		giveCarValue (12);
		CarDecisionFunc ();
		FromDailyReward ();
	}

	/// <summary>
	/// This method and the purchase methods below each forward one button to a single INAPP call.
	/// Whatever the purchase grants is handled by that object.
	/// </summary>
	public void Restore()
	{
		iapobj.RestorePurchases ();
	}
	public void call50k()
	{
		iapobj.BUYk_50 ();
	}

	public void call150k()
	{
		iapobj.BUYk_150 ();
	}

	public void call200k()
	{
		iapobj.BUYk_200 ();
	}

	public void call300k()
	{
		iapobj.BUYk_300 ();
	}

	public void call400k()
	{
		iapobj.BUYk_400 ();
	}

	public void call1000k()
	{
		iapobj.BUYk_1000 ();
	}

	public void call200g()
	{
		iapobj.BUYGk_200 ();
	}
    
	public void call500g()
	{
		iapobj.BUYGk_500 ();
	}

	public void call1000g()
	{
		iapobj.BUYGk_1000 ();
	}

	public void call1500g()
	{
		iapobj.BUYGk_1500 ();
	}

	public void call2300g()
	{
		iapobj.BUYGk_2300 ();
	}
			
	public void Allcars()
	{
		iapobj.BuyNONConsumableallvehicles ();
	}

	public void pack1()
	{
		iapobj.BuyNOnConsumablePAck1 ();
	}

	public void pack2()
	{
		iapobj.BuyNOnConsumablePAck2 ();
	}

	public void pack3()
	{
		iapobj.BuyNOnConsumablePAck3 ();
	}

	public void vip1()
	{
		iapobj.BuyNOnConsumablePAckVIP ();
	}

	public void vip2()
	{
		iapobj.BuyNOnConsumablePAckVIP2 ();
	}

	public void removeads()
	{
		iapobj.BuyNONConsumablenoads ();	
	}

	public void x2cash()
	{
		iapobj.BuyNONConsumablex2cash ();
	}

	public void x2gold()
	{
		iapobj.BuyNONConsumablex2gold ();
	}

	public void nomistkae()
	{
		iapobj.BuyNONConsumablenomistake ();
	}

	public void buycar0()
	{
		iapobj.BuyCAR0 ();
	}

	public void buycar1()
	{
		iapobj.BuyCAR1 ();
	}

	public void buycar2()
	{
		iapobj.BuyCAR2 ();
	}

	public void buycar3()
	{
		iapobj.BuyCAR3 ();
	}

	public void buycar4()
	{
		iapobj.BuyCAR4 ();
	}

	public void buycar5()
	{
		iapobj.BuyCAR5 ();
	}

	public void buycar6()
	{
		iapobj.BuyCAR6 ();
	}

	public void buycar7()
	{
		iapobj.BuyCAR7 ();
	}

	public void buycar8()
	{
		iapobj.BuyCAR8 ();
	}

	public void buycar9()
	{
		iapobj.BuyCAR9 ();
	}

	public void buycar10()
	{
		iapobj.BuyCAR10 ();
	}

	public void buycar11()
	{
		iapobj.BuyCAR11 ();
	}

	public void buycar12()
	{
		iapobj.BuyCAR12 ();
	}

	public void buycar13()
	{
		iapobj.BuyCAR13 ();
	}

	public void buycar14()
	{
		iapobj.BuyCAR14 ();
	}

	public void buycar15()
	{
		iapobj.BuyCAR15 ();
	}

	public void buycar16()
	{
		iapobj.BuyCAR16 ();
	}

	public void buycar17()
	{
		iapobj.BuyCAR17 ();
	}

	public void buycar18()
	{
		iapobj.BuyCAR18 ();
	}

	/// <summary>
	/// Saving "CarsOpen" lets Start unlock every car again on later launches. OpenAllCars unlocks
	/// them now.
	/// </summary>
	public void vehiclesPurchased()
	{
		PlayerPrefs.SetInt("CarsOpen",1);
		OpenAllCars ();
	}

	/// <summary>
	/// The link methods play the click sound and open a fixed external page in the platform's
	/// browser or store.
	/// </summary>
	public void FaceBook()
	{
		AANextFunc ();
        UnityEngine.Application.OpenURL("https://www.facebook.com/example-studio/");
	}

	public void Insta()
	{
		AANextFunc ();
        UnityEngine.Application.OpenURL("https://www.instagram.com/examplestudio/");
	}

	public void PrivacyPolicy()
	{
		AANextFunc ();
        UnityEngine.Application.OpenURL("http://www.example-studio.example/privacy.html");
	}

	public void Website()
	{
		AANextFunc ();
        UnityEngine.Application.OpenURL("http://www.example-studio.example/");
	}

	public void Rate()
	{
		AANextFunc ();
		UnityEngine.Application.OpenURL("market://details?id=com.example.drivingschool.simulator");
	}

	public void More()
	{
		AANextFunc ();
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	/// <summary>
	/// Application.Quit closes the built app. OnApplicationQuit then saves the fallback car.
	/// </summary>
	public void Exit()
	{
		UnityEngine.Application.Quit ();
	}

	/// <summary>
	/// Static, so a successful sign-in lasts for the whole run across scene loads.
	/// </summary>
	public static bool LoginBool;


    /// <summary>
    /// Labels that MenuStarted fills with the saved player name.
    /// </summary>
    public Text[] nameplaces;
	private static Action<bool>rq=null;

    /// <summary>
    /// Tutorial overlays, shown in turn by the navigation methods only while "TUT" is 0.
    /// </summary>
    public GameObject Tut1;
    public GameObject Tut2;
    public GameObject Tut3;
    public GameObject Tut4;
    public GameObject Tut5;

    /// <summary>
    /// Starts false on each new instance. The scene-changing methods set it to true, and Update
    /// then stops touching the brake-light materials.
    /// </summary>
    bool StopFlashing;
}
