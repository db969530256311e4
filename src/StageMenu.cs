/*
 * One static flag, outside serialization, shared by every instance.
 */
using System;
using UnityEngine;

[Serializable]
public class StageMenu : MonoBehaviour
{
	[NonSerialized]
	public static bool haveSetTip;
}
