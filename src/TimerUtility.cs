using UnityEngine;
using System.Collections.Generic;

// Counts Duration down in game time (follows Time.timeScale) and at zero calls
// every registered callback once. While paused the count holds and the time
// elapsed since the pause runs instead.
public class TimerUtility : MonoBehaviour
{
	public float Duration = 10.0f; // seconds, set in the inspector

	private List<Callback> m_Callbacks = new List<Callback>();
	private float m_Remaining;
	private float m_Elapsed;
	private bool m_Started;
	private bool m_Running;
	private bool m_Paused;

	public void AddCallback(Callback callback)
	{
		m_Callbacks.Add(callback);
	}

	// (Re)starts the count from Duration.
	public void StartTimer()
	{
		m_Remaining = Duration;
		m_Elapsed = 0;
		m_Started = true;
		m_Running = true;
		m_Paused = false;
	}

	public void PauseTimer()
	{
		if (!m_Running || m_Paused) { return; }
		m_Paused = true;
		m_Elapsed = 0;
	}

	public void ResumeTimer()
	{
		m_Paused = false;
	}

	// Duration until the timer is started.
	public float GetRemainingTime()
	{
		return m_Started ? m_Remaining : Duration;
	}

	// Time elapsed since the last pause (holds once resumed).
	public float GetElapsedTime()
	{
		return m_Elapsed;
	}

	void Update()
	{
		if (!m_Running) { return; }
		if (m_Paused)
		{
			m_Elapsed += Time.deltaTime;
			return;
		}
		m_Remaining -= Time.deltaTime;
		if (m_Remaining <= 0)
		{
			m_Remaining = 0;
			m_Running = false;
			foreach (Callback callback in m_Callbacks.ToArray()) { callback(); }
		}
	}
}
