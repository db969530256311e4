/*
 * Two timer identifiers, numbered 0 and 1 in that order.
 */
using System;

[Serializable]
public enum TimerId
{
	KScreenTransitionDelay,
	K6sDelay
}
