/*
 * Holds one touch flag, on by default, for the layout.
 */
using System;
using UnityEngine;

[Serializable]
public class CircularMenuLayout : MonoBehaviour
{
	public bool canTouch = true;
}
