/*
 * Keeps a rect whose size is fixed at construction and a centre that SetPos moves, and scales the
 * rect about that centre to get the hit rect. A caller starts a click or a shake, then calls
 * Animate once a frame until IsAnimating is false. Draw uses the animated rect while an animation
 * runs. Only one animation runs at a time, and starting one replaces the last.
 */
using System;
using UnityEngine;

// A texture drawn by the GUI at a centre and scale, with short click and shake animations.
[Serializable]
public class TextureLayer
{
	public const float KAnimTime = 0.3f;

	private const int KAnimNone = 0;

	private const int KAnimClick = 1;

	private const int KAnimShake = 2;

	private int id;

	private Rect rect;

	private Texture image;

	private bool visible;

	private Vector2 pos;

	private float scale;

	private int anim;

	private float animTime;

	private float animAmount;

	private bool animHorizontal;

	public TextureLayer(int id, Rect rect, Texture image)
	{
		this.id = id;
		this.rect = rect;
		this.image = image;
		visible = true;
		// The centre starts at the rect's middle, so a rect at (10, 20) sized 100 by 50 is centred
		// at (60, 45).
		pos = new Vector2(rect.x + rect.width * 0.5f, rect.y + rect.height * 0.5f);
		scale = 1;
	}

	public virtual void SetImage(Texture image)
	{
		this.image = image;
	}

	public virtual Texture GetImage()
	{
		return image;
	}

	public virtual void SetVisible(bool visible)
	{
		this.visible = visible;
	}

	public virtual bool IsVisible()
	{
		return visible;
	}

	public virtual void SetPos(Vector2 center)
	{
		pos = center;
	}

	public virtual void SetScale(float scale)
	{
		this.scale = scale;
	}

	// Its rect at its centre and scale.
	public virtual Rect GetHitRect()
	{
		float w = rect.width * scale;
		float h = rect.height * scale;
		return new Rect(pos.x - w * 0.5f, pos.y - h * 0.5f, w, h);
	}

	public virtual void Click(float scale)
	{
		StartAnim(KAnimClick, scale);
	}

	public virtual void Shake(bool horizontal, float amplitude)
	{
		animHorizontal = horizontal;
		StartAnim(KAnimShake, amplitude);
	}

	private void StartAnim(int anim, float amount)
	{
		this.anim = anim;
		animAmount = amount;
		animTime = 0;
	}

	public virtual bool IsAnimating()
	{
		return anim != KAnimNone;
	}

	// One step of the animation.
	public virtual void Animate()
	{
		animTime += Time.deltaTime;
		// After 0.3 s the layer is idle again, and Draw goes back to the plain hit rect.
		if (animTime >= KAnimTime)
		{
			anim = KAnimNone;
		}
	}

	// The rect as it stands in the animation: a click swells it and goes back, a shake fades out.
	public virtual Rect GetAnimRect()
	{
		Rect r = GetHitRect();
		float t = Mathf.Min(animTime / KAnimTime, 1);
		if (anim == KAnimClick)
		{
			// The size follows a sine bump: with amount 1.2 it is 1.2 times as large at the
			// midpoint and back to 1 at the end.
			float s = 1 + (animAmount - 1) * Mathf.Sin(t * Mathf.PI);
			return new Rect(pos.x - r.width * s * 0.5f, pos.y - r.height * s * 0.5f, r.width * s, r.height * s);
		}
		if (anim == KAnimShake)
		{
			// The offset makes two full waves over 0.3 s while shrinking linearly to zero, so
			// amplitude 10 gives 8.75 an eighth of the way in.
			float d = animAmount * Mathf.Sin(t * Mathf.PI * 4) * (1 - t);
			r.x += animHorizontal ? d : 0;
			r.y += animHorizontal ? 0 : d;
		}
		return r;
	}

	public virtual void Draw()
	{
		if (visible && image != null)
		{
			GUI.DrawTexture(IsAnimating() ? GetAnimRect() : GetHitRect(), image);
		}
	}
}
