/*
 * Runs the start screen. It shows the saved car, asks for a player name on first launch, and after
 * the engine button plays a timed intro before the menu opens. EngineStar schedules Step1, and
 * each step schedules the next with Invoke, so Step1 to Step4 run at 2.5, 6.5, 10.5 and 14.5
 * seconds of scaled time. Update applies the fade, music ramp, headline scroll and progress bar
 * while their flags are set. The static isnewsession lets later loads of the scene skip straight
 * to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tempgarage : MonoBehaviour
{
    public GameObject[] Cars;
    private int carvalue;
    public AudioSource clipplayer;
    public AudioClip startsound;
    public GameObject StartWindow;
    public GameObject CompanyWindow;
    public GameObject Splash;
    public GameObject description;
    public AudioSource Music;
    public Animator ActionCamera;
    private bool startfading;
    public Image fadingobj;
    private bool volumeUp;
    private Color temp;
    public GameObject cinematicEffect;
    public GameObject MovieCam;
    public Camera MainCamera;
    public GameObject NewUIPArent;
    public RectTransform Headline;
    private bool IsMenuStarted;
    public GameObject SecondScript;
    public MainMenu mmobj;
    private bool ProgressBool;
    public Image EngineProgessbar;
    public Text Name;
    public GameObject Error;
    public GameObject Nameobj;
    public Image EngineButton;
    /// <summary>
    /// Static, so it survives scene reloads within one run; the first Start clears it and plays the
    /// intro.
    /// </summary>
    static bool isnewsession = true;
    // Use this for initialization
    void Start()
    {
        // The flag key stays 0 until EngineStar accepts a name. While it is 0 the stored name is
        // cleared; otherwise the name input is hidden.
        if (PlayerPrefs.GetInt("FTTTTTTTT") == 0)
        {
            PlayerPrefs.SetString("myname", string.Empty);
        }
        else
        {
            Nameobj.SetActive(false);
        }
        // Only the car whose index equals WhichCar is shown. A value outside the array hides every
        // car, and a missing key gives 0, the first car.
        carvalue = PlayerPrefs.GetInt("WhichCar");
        for (int i = 0; i < Cars.Length; i++)
        {
            if (carvalue == i)
            {
                Cars[i].SetActive(true);
            }
            else
            {
                Cars[i].SetActive(false);
            }
        }

        // On a reload in the same run, the intro is skipped and the menu opens directly, as in
        // TapTocontinue but without calling mmobj.MenuStarted.
        if (isnewsession == false)
        {
            Music.Play();
            volumeUp = true;
            StartWindow.SetActive(false);
            NewUIPArent.SetActive(true);
            MovieCam.SetActive(false);
            cinematicEffect.SetActive(false);
            MainCamera.enabled = true;
            Time.timeScale = 1;
            IsMenuStarted = true;
            SecondScript.SetActive(true);
        }
        else
        {
            // Captures the fade image's starting colour. Update fades this copy's alpha and writes
            // it back.
            temp = fadingobj.color;
            isnewsession = false;
        }
    }
    public void EngineStar()
    {
        if (PlayerPrefs.GetInt("FTTTTTTTT") == 0)
        {
            // An empty name shows Error and leaves both the flag and the button untouched, so the
            // player can try again.
            if (Name.text != string.Empty)
            {
                clipplayer.PlayOneShot(startsound);
                Invoke("Step1", 2.5f);
                ProgressBool = true;
                PlayerPrefs.SetString("myname", Name.text);
                // Turning off raycasts on the button stops repeat presses from scheduling Step1
                // again.
                EngineButton.raycastTarget = false;
                PlayerPrefs.SetInt("FTTTTTTTT", 1);
            }
            else
            {
                Error.SetActive(true);
            }
        }
        else
        {
            clipplayer.PlayOneShot(startsound);
            Invoke("Step1", 2.5f);
            ProgressBool = true;
            EngineButton.raycastTarget = false;
        }

    }

    public void Step1()
    {
        Music.Play();
        StartWindow.SetActive(false);
        CompanyWindow.SetActive(true);
        Invoke("Step2", 4f);


        volumeUp = true;
    }
    public void Step2()
    {
        Splash.SetActive(true);
        CompanyWindow.SetActive(false);
        Invoke("Step3", 4f);
    }
    public void Step3()
    {
        Splash.SetActive(false);
        description.SetActive(true);
        Invoke("Step4", 4f);
    }
    public void Step4()
    {
        description.SetActive(false);
        ActionCamera.enabled = true;
        // Slows the game to 0.45 speed. The fade and music ramps use scaled deltaTime, so they
        // slow down as well.
        Time.timeScale = 0.45f;
        startfading = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (startfading == true)
        {
            // Exponential fade: each frame removes 1.5*deltaTime of the remaining alpha, so alpha
            // approaches 0 without exactly reaching it.
            temp.a = Mathf.Lerp(temp.a, 0f, Time.deltaTime * 1.5f);
            fadingobj.color = temp;
        }
        if (volumeUp == true)
        {
            // At 60 frames per second and normal speed, each frame closes only about 0.17 percent
            // of the gap to full volume.
            Music.volume = Mathf.Lerp(Music.volume, 1, Time.deltaTime * 0.1f);
        }
        if (IsMenuStarted == true)
        {
            Headline.transform.Translate(-Vector3.right * Time.deltaTime * 70f);
            // Wraps the scrolling headline: after it passes x = -3336 it jumps to x = 3341.95 and
            // scrolls in from the right again.
            if (Headline.localPosition.x < -3336)
            {
                Vector3 tempHead = Headline.localPosition;
                tempHead.x = 3341.95f;
                Headline.localPosition = tempHead;
            }
        }


        if (ProgressBool)
        {
            // The bar eases toward full, covering 2.7*deltaTime of the remaining gap each frame.
            EngineProgessbar.fillAmount = Mathf.Lerp(EngineProgessbar.fillAmount, 1f, Time.deltaTime * 2.7f);
        }
    }

    public void TapTocontinue()
    {
        NewUIPArent.SetActive(true);
        MovieCam.SetActive(false);
        cinematicEffect.SetActive(false);
        MainCamera.enabled = true;
        Time.timeScale = 1;
        IsMenuStarted = true;
        SecondScript.SetActive(true);
        mmobj.MenuStarted();
    }

}
