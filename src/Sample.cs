using UnityEngine;

public class Sample : MonoBehaviour
{

    /// <summary>
    /// Read once in Start, so the label shows the duration as it was then.
    /// </summary>
    private double m_Duration; // to help displaying information
    private bool m_Finished;

    // These are callback functions
    // They can be called from anywhere within script, like a regular function
    public void EventHandler1()
    {
        // Never reset, so the finished label stays shown once this has run.
        m_Finished = true;
    }

    public void EventHandler2()
    {
        this.particleEmitter.emit = true;
    }
    void Start()
    {
        // Both handlers go to the TimerUtility on this same object, registered once here.
        m_Duration = gameObject.GetComponent<TimerUtility>().Duration;
        // Use this function to register callback functions
        gameObject.GetComponent<TimerUtility>().AddCallback(this.EventHandler1);
        gameObject.GetComponent<TimerUtility>().AddCallback(this.EventHandler2);
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame, and each button returns true only on the event
        // where it is clicked.
        if (GUI.Button(new Rect(10, 10, 150, 30), "Start timer")) { gameObject.GetComponent<TimerUtility>().StartTimer(); }
        if (GUI.Button(new Rect(10, 50, 150, 30), "Pause timer")) { gameObject.GetComponent<TimerUtility>().PauseTimer(); }
        if (GUI.Button(new Rect(10, 90, 150, 30), "Resume timer")) { gameObject.GetComponent<TimerUtility>().ResumeTimer(); }

        // pause the game by freezing the game clock
        if (GUI.Button(new Rect(10, 160, 150, 30), "Freeze game time")) { Time.timeScale = 0; }
        // reset the timescale
        if (GUI.Button(new Rect(10, 200, 150, 30), "Normal game time")) { Time.timeScale = 1; }
        // double the timescale for faster game speed
        if (GUI.Button(new Rect(10, 240, 150, 30), "Double game time")) { Time.timeScale = 2; }

        // display timer information
        GUI.Label(new Rect(170, 10, 250, 30), "Time remaining : " + gameObject.GetComponent<TimerUtility>().GetRemainingTime().ToString("N2") + " / " + m_Duration.ToString("N2"));
        GUI.Label(new Rect(170, 30, 250, 30), "Time elapsed since pause : " + gameObject.GetComponent<TimerUtility>().GetElapsedTime().ToString("N2"));
        if (m_Finished) { GUI.Label(new Rect(Screen.width / 2 - 15, Screen.height / 2 - 150, 150, 30), "Finished events called!"); }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(this.transform.position, 0.3f);
    }
}
