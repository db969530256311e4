using System;
using UnityEngine;

[Serializable]
public class Utils
{
	public static int GetScreenResProfile()
	{
		return (Screen.width >= 960 || Screen.height >= 960) ? GameConstants.KScreenRes640960 : GameConstants.KScreenRes320480;
	}

	// The w x h screen rect (top-left origin) centred where the camera shows the plane.
	public static Rect Map3DPlaneTo2D(GameObject plane, float w, float h)
	{
		return Map3DPlaneTo2D(plane, plane, w, h);
	}

	// The same, centred where the camera shows the anchor.
	public static Rect Map3DPlaneTo2D(GameObject plane, GameObject anchor, float w, float h)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(anchor.transform.position);
		return new Rect(p.x - w * 0.5f, Screen.height - p.y - h * 0.5f, w, h);
	}

	public static int HitTest(Vector2 point, Rect[] rects)
	{
		for (int i = 0; i < rects.Length; i++)
		{
			if (rects[i].Contains(point))
			{
				return i;
			}
		}
		return -1;
	}

	public static bool IsRectIntersect(Rect a, Rect b)
	{
		return a.x < b.xMax && b.x < a.xMax && a.y < b.yMax && b.y < a.yMax;
	}

	// Plays the sound effect kept at /Sfx/name.
	public static void PlaySfx(string name, float volume)
	{
		GameObject sfx = GameObject.Find("/Sfx/" + name);
		if (sfx != null)
		{
			AudioSource audio = (AudioSource)sfx.GetComponent(typeof(AudioSource));
			audio.volume = volume;
			audio.Play();
		}
	}

	public static void AccumulateScreenEnter(int screen)
	{
		PlayerPrefs.SetInt("ScreenEnter" + screen, PlayerPrefs.GetInt("ScreenEnter" + screen) + 1);
	}
}
