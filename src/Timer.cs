using UnityEngine;

/// <summary>
/// Counts the level's time in scaled seconds and keeps the whole seconds elapsed in PlayerPrefs
/// "time", which the end screens show. When the duration runs out it stops and ends the level as
/// time up.
/// </summary>
public class Timer : MonoBehaviour
{
    private int duration;
    private float elapsed;
    private bool running;

    public void SetTimeDuration(int seconds)
    {
        duration = seconds;
    }
    // GameController calls this right after adding the timer, and the engine calls it again
    // before the first Update; both start from 0.
    public void Start()
    {
        elapsed = 0;
        running = true;
        PlayerPrefs.SetInt("time", 0);
    }
    public void pause()
    {
        running = false;
    }
    void Update()
    {
        if (running)
        {
            elapsed += Time.deltaTime;
            PlayerPrefs.SetInt("time", (int)elapsed);
            if (elapsed >= duration)
            {
                running = false;
                GameObject.FindWithTag("Uicamera").GetComponent<GameController>().GameOverMessage(1);
            }
        }
    }
}
