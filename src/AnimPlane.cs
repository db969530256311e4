using System;
using UnityEngine;

[Serializable]
public class AnimPlane : MonoBehaviour
{
	public const float KClickTime = 0.15f;

	private int id;

	private Rect hitRect;

	private bool planeEnabled = true;

	private float clickTime = -1;

	private Vector3 baseScale;

	public virtual void SetId(int id)
	{
		this.id = id;
	}

	public virtual int GetId()
	{
		return id;
	}

	public virtual void SetHitRect(Rect rect)
	{
		hitRect = rect;
	}

	// An empty rect while disabled, so that a tap misses it.
	public virtual Rect GetHitRect()
	{
		return planeEnabled ? hitRect : new Rect(0, 0, 0, 0);
	}

	public virtual void SetEnabled(bool enabled)
	{
		planeEnabled = enabled;
	}

	// A short press: the plane grows, then goes back.
	public virtual void Click()
	{
		if (clickTime < 0)
		{
			baseScale = transform.localScale;
		}
		clickTime = 0;
		transform.localScale = baseScale * 1.2f;
	}

	public virtual void Update()
	{
		if (clickTime >= 0)
		{
			clickTime += Time.deltaTime;
			if (clickTime >= KClickTime)
			{
				transform.localScale = baseScale;
				clickTime = -1;
			}
		}
	}
}
