using UnityEngine;

public class FPSCounter : MonoBehaviour
{
    // Attach this to a GUIText to make an FPS counter.

    float accum = 0f;    // FPS accumulated over the interval
    int frames = 0;      // Frames drawn over the interval
    float timeleft;       // Left time for current interval
    float FUaccum = 0f;    // Time accumulated over the interval
    int FUframes = 0;      // Fixed updates over the interval
    float FUtimeleft;       // Left time for current interval
    public float updateInterval = 0.5f;
    float fixedFPS = 0f;
    float fTimeLast = 0;


    void Start()
    {
        // Without a GUIText the counter disables itself rather than failing every frame.
        if (!guiText)
        {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Sums per-frame rates and divides by frame count. With timeScale 0 the display reads 0.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            // format is: "0.00 FPS /r/n 0.00 FixedFPS"
            string format = System.String.Format("{0:F2} FPS \r\n {1:F2} fixed FPS", fps, fixedFPS);
            guiText.text = format;

            // Below 10 FPS shows red, below 30 yellow, otherwise green.
            if (fps < 10)
                guiText.material.color = Color.red;
            else
                if (fps < 30)
                    guiText.material.color = Color.yellow;
                else
                    guiText.material.color = Color.green;
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }
    }

    void FixedUpdate()
    {
        float fTimeCurrent = Time.time;
        // fTimeLast starts at 0, so the first sample spans the time since start.
        float fTimePassed = fTimeCurrent - fTimeLast;
        fTimeLast = Time.time;

        // FUtimeleft starts at 0, so the first FixedUpdate closes an interval at once.
        FUtimeleft -= fTimePassed;
        FUaccum += fTimePassed;
        ++FUframes;

        // Interval ended - update GUI text and start new interval
        if (FUtimeleft <= 0.0)
        {
            // Fixed rate is averaged over ten display intervals, e.g. 0.5 s gives 5 s.
            fixedFPS = FUframes / FUaccum;
            FUtimeleft = updateInterval * 10F;
            FUaccum = 0f;
            FUframes = 0;
        }
    }

}
