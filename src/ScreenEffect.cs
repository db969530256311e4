/*
 * Draws a full-screen fade and a centred loading picture from OnGUI. FlashOn and FlashOff only set
 * the colour, the start and end alpha and the duration. Update adds frame time, and OnGUI works
 * out the alpha from that on each draw. Until a flash is set, both alphas are 0 and nothing is
 * drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenEffect : MonoBehaviour
{
	public Texture2D texFlash;

	public Texture2D texLoading;

	private Color flashColor;

	private float alphaFrom;

	private float alphaTo;

	private float flashTime;

	private float flashDuration;

	private bool showLoading;

	// Fades a full-screen colour in.
	public virtual void FlashOn(string colour, float seconds)
	{
		Flash(colour, 0, 1, seconds);
	}

	// Fades it out.
	public virtual void FlashOff(string colour, float seconds)
	{
		Flash(colour, 1, 0, seconds);
	}

	public virtual void ShowInfoLoading()
	{
		showLoading = true;
	}

	private void Flash(string colour, float from, float to, float seconds)
	{
		flashColor = (colour == "white") ? Color.white : Color.black;
		alphaFrom = from;
		alphaTo = to;
		flashTime = 0;
		flashDuration = seconds;
	}

	public virtual void Update()
	{
		flashTime += Time.deltaTime;
	}

	public virtual void OnGUI()
	{
		// The alpha moves linearly from alphaFrom to alphaTo and then holds. FlashOn over 0.3 s
		// reaches 0.5 after 0.15 s, and a zero duration jumps straight to the end value.
		float alpha = alphaFrom + (alphaTo - alphaFrom) * Mathf.Min(1, (flashDuration > 0) ? (flashTime / flashDuration) : 1);
		if (alpha > 0)
		{
			GUI.color = new Color(flashColor.r, flashColor.g, flashColor.b, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texFlash);
			GUI.color = Color.white;
		}
		if (showLoading)
		{
			GUI.DrawTexture(new Rect((Screen.width - texLoading.width) * 0.5f, (Screen.height - texLoading.height) * 0.5f, texLoading.width, texLoading.height), texLoading);
		}
	}
}
