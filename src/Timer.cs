/*
 * Counts timers down by frame time in Update. As each one runs out, it is removed and OnTimer is
 * sent to this object with its id. Ids may repeat, and each copy fires.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
	private List<TimerId> ids = new List<TimerId>();

	private List<float> timeLeft = new List<float>();

	// Sends OnTimer(id) to this object once that much frame time has passed.
	public virtual void AddTimer(TimerId id, float seconds)
	{
		ids.Add(id);
		timeLeft.Add(seconds);
	}

	public virtual void Reset()
	{
		ids.Clear();
		timeLeft.Clear();
	}

	public virtual void Update()
	{
		int i = 0;
		while (i < ids.Count)
		{
			timeLeft[i] -= Time.deltaTime;
			if (timeLeft[i] <= 0)
			{
				TimerId id = ids[i];
				// i stays put after a removal, because the next timer moves into its slot and must
				// still be checked.
				ids.RemoveAt(i);
				timeLeft.RemoveAt(i);
				gameObject.SendMessage("OnTimer", id);
			}
			else
			{
				i++;
			}
		}
	}
}
