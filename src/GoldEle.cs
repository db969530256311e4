/*
 * One static flag shared across scenes; Play.Scene clears it each run.
 */
using System;
using UnityEngine;

[Serializable]
public class GoldEle : MonoBehaviour
{
	[NonSerialized]
	public static bool changeCoin;
}
