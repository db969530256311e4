/*
 * Holds a screen centre and scale that ScrollMenuLayout computes for one item and hands on
 * unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class ScrollMenuLayoutItem
{
	private Vector2 pos;

	private float scale;

	public ScrollMenuLayoutItem(Vector2 pos, float scale)
	{
		this.pos = pos;
		this.scale = scale;
	}

	public virtual Vector2 GetPos()
	{
		return pos;
	}

	public virtual float GetScale()
	{
		return scale;
	}
}
