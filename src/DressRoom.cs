/*
 * Declares a single static flag, haveShowDialogFlag, and no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class DressRoom : MonoBehaviour
{
	[NonSerialized]
	public static bool haveShowDialogFlag;
}
