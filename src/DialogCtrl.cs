using System;
using UnityEngine;

// The "get more gold coins?" dialog that the unlock tip moves into view.
[Serializable]
public class DialogCtrl : MonoBehaviour
{
	public int dialogType;

	public CircularMenuLayout layout;
}
