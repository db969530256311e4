/*
 * An empty behaviour: it declares no fields or methods.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenControl : MonoBehaviour
{
}
