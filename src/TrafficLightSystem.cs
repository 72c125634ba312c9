/*
 * Cycles four signal heads, indices 0 to 3 of RLights, YLights and GLights, through a fixed
 * 24-second schedule driven by a timer advanced in Update. Each head in turn gets 4 seconds of
 * green, with one second of yellow just before and just after it. A head's red is off for those 6
 * seconds and on for every other head, so in each phase exactly one head has no red. The lights
 * are set with SetActive on every frame that falls inside a phase.
 */
using UnityEngine;

public class TrafficLightSystem : MonoBehaviour
{
    /// <summary>
    /// Each array needs at least four elements, since indices 0 to 3 are accessed unconditionally
    /// and a shorter array throws in Update.
    /// </summary>
    public GameObject[] RLights;
    public GameObject[] YLights;
    public GameObject[] GLights;
    /// <summary>
    /// Seconds into the current 24-second cycle. It starts at 0, and the final else resets it.
    /// </summary>
    private float Timer;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Timer += Time.deltaTime;

        // Head 0 green, 0 to 4 s. The lower bound always holds, because Timer starts at 0 and only
        // grows.
        if (Timer >= 0 && Timer < 4)
        {
            GLights[0].SetActive(true); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(false); YLights[2].SetActive(false); YLights[3].SetActive(false);
            RLights[0].SetActive(false); RLights[1].SetActive(true); RLights[2].SetActive(true); RLights[3].SetActive(true);
        }
        else if (Timer >= 4 && Timer < 5)
        {
            // Head 0 yellow after its green, 4 to 5 s, with its red still off.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(true); YLights[1].SetActive(false); YLights[2].SetActive(false); YLights[3].SetActive(false);
            RLights[0].SetActive(false); RLights[1].SetActive(true); RLights[2].SetActive(true); RLights[3].SetActive(true);
        }
        else if (Timer >= 5 && Timer < 6)
        {
            // Hand-over, 5 to 6 s: head 0 returns to red while head 1 drops red and shows yellow
            // before its green.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(true); YLights[2].SetActive(false); YLights[3].SetActive(false);
            RLights[0].SetActive(true); RLights[1].SetActive(false); RLights[2].SetActive(true); RLights[3].SetActive(true);
        }
        else if (Timer >= 6 && Timer < 10)
        {
            // Head 1 green, 6 to 10 s.
            GLights[0].SetActive(false); GLights[1].SetActive(true); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(false); YLights[2].SetActive(false); YLights[3].SetActive(false);
            RLights[0].SetActive(true); RLights[1].SetActive(false); RLights[2].SetActive(true); RLights[3].SetActive(true);
        }
        else if (Timer >= 10 && Timer < 11)
        {
            // Head 1 yellow after green, 10 to 11 s.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(true); YLights[2].SetActive(false); YLights[3].SetActive(false);
            RLights[0].SetActive(true); RLights[1].SetActive(false); RLights[2].SetActive(true); RLights[3].SetActive(true);
        }
        else if (Timer >= 11 && Timer < 12)
        {
            // Head 2 yellow before green, 11 to 12 s; head 1 is back on red.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(false); YLights[2].SetActive(true); YLights[3].SetActive(false);
            RLights[0].SetActive(true); RLights[1].SetActive(true); RLights[2].SetActive(false); RLights[3].SetActive(true);
        }
        else if (Timer >= 12 && Timer < 16)
        {
            // Head 2 green, 12 to 16 s.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(true); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(false); YLights[2].SetActive(false); YLights[3].SetActive(false);
            RLights[0].SetActive(true); RLights[1].SetActive(true); RLights[2].SetActive(false); RLights[3].SetActive(true);
        }
        else if (Timer >= 16 && Timer < 17)
        {
            // Head 2 yellow after green, 16 to 17 s.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(false); YLights[2].SetActive(true); YLights[3].SetActive(false);
            RLights[0].SetActive(true); RLights[1].SetActive(true); RLights[2].SetActive(false); RLights[3].SetActive(true);
        }
        else if (Timer >= 17 && Timer < 18)
        {
            // Head 3 yellow before green, 17 to 18 s; head 2 is back on red.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(false); YLights[2].SetActive(false); YLights[3].SetActive(true);
            RLights[0].SetActive(true); RLights[1].SetActive(true); RLights[2].SetActive(true); RLights[3].SetActive(false);
        }
        else if (Timer >= 18 && Timer < 22)
        {
            // Head 3 green, 18 to 22 s.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(true);
            YLights[0].SetActive(false); YLights[1].SetActive(false); YLights[2].SetActive(false); YLights[3].SetActive(false);
            RLights[0].SetActive(true); RLights[1].SetActive(true); RLights[2].SetActive(true); RLights[3].SetActive(false);
        }
        else if (Timer >= 22 && Timer < 23)
        {
            // Head 3 yellow after green, 22 to 23 s.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(false); YLights[1].SetActive(false); YLights[2].SetActive(false); YLights[3].SetActive(true);
            RLights[0].SetActive(true); RLights[1].SetActive(true); RLights[2].SetActive(true); RLights[3].SetActive(false);
        }
        else if (Timer >= 23 && Timer < 24)
        {
            // Head 0 yellow before green, 23 to 24 s, with head 3 back on red, so the cycle flows
            // straight into head 0's green.
            GLights[0].SetActive(false); GLights[1].SetActive(false); GLights[2].SetActive(false); GLights[3].SetActive(false);
            YLights[0].SetActive(true); YLights[1].SetActive(false); YLights[2].SetActive(false); YLights[3].SetActive(false);
            RLights[0].SetActive(false); RLights[1].SetActive(true); RLights[2].SetActive(true); RLights[3].SetActive(true);
        }
        else
        {
            // Reached once Timer is 24 or more. That frame changes no lights and drops any time
            // past 24, so each cycle lasts 24 s plus up to one frame.
            Timer = 0f;
        }
    }
}
