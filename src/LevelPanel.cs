/*
 * Draws one card of the level carousel as a stack of 13 texture layers: background, thumbnail,
 * label, two level digits, three stars and five score digits, drawn in that order. Each layer's
 * size is its container texture's size times baseScale. SetLevelInfo picks the images. SetPos and
 * SetScale only mark the layout dirty when a value actually changes. Animate and Draw recompute
 * child positions lazily from the center and scale. While the background plays a click or shake
 * animation, the children follow its animated rect. Level thumbnails load on first draw and are
 * cached in the container's texLevelThumb array, which all panels share.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelPanel
{
	private int levelIdx;

	private Vector2 center;

	private float scale;

	private TextureLayer bg;

	private TextureLayer thumb;

	private TextureLayer label;

	private TextureLayer[] number;

	private TextureLayer[] star;

	private TextureLayer[] score;

	private LevelSelector container;

	private float baseScale;

	private TextureLayer[] layers;

	private bool layoutUpdated;

	private bool visible;

	private Texture2D[] texThumb;

	public LevelPanel(LevelSelector container, float baseScale)
	{
		this.container = container;
		this.baseScale = baseScale;
		int num = default(int);
		// Index order sets draw order: 0 is bg, 1 is thumb, 2 is label, 3-4 are the number digits,
		// 5-7 are the stars and 8-12 are the score digits.
		layers = new TextureLayer[13];
		bg = new TextureLayer(-1, new Rect((float)0, (float)0, (float)(((Texture)container.texLevelBg).width * baseScale), (float)(((Texture)container.texLevelBg).height * baseScale)), container.texLevelBg);
		layers[0] = bg;
		thumb = new TextureLayer(-1, new Rect((float)0, (float)0, (float)(((Texture)container.texLevelLock).width * baseScale), (float)(((Texture)container.texLevelLock).height * baseScale)), container.texLevelLock);
		layers[1] = thumb;
		label = new TextureLayer(-1, new Rect((float)0, (float)0, (float)(((Texture)container.texLevelLabel).width * baseScale), (float)(((Texture)container.texLevelLabel).height * baseScale)), container.texLevelLabel);
		layers[2] = label;
		number = new TextureLayer[2];
		number[0] = new TextureLayer(-1, new Rect((float)0, (float)0, (float)(((Texture)container.texDigit[0]).width * baseScale), (float)(((Texture)container.texDigit[0]).height * baseScale)), container.texDigit[0]);
		number[1] = new TextureLayer(-1, new Rect((float)0, (float)0, (float)(((Texture)container.texDigit[0]).width * baseScale), (float)(((Texture)container.texDigit[0]).height * baseScale)), container.texDigit[0]);
		layers[3] = number[0];
		layers[4] = number[1];
		star = new TextureLayer[3];
		num = 0;
		while (num < star.Length)
		{
			star[num] = new TextureLayer(-1, new Rect((float)0, (float)0, (float)(((Texture)container.texStar[0]).width * baseScale), (float)(((Texture)container.texStar[0]).height * baseScale)), container.texStar[0]);
			layers[5 + num] = star[num];
			num++;
		}
		score = new TextureLayer[5];
		num = 0;
		while (num < score.Length)
		{
			score[num] = new TextureLayer(-1, new Rect((float)0, (float)0, (float)(((Texture)container.texDigit[0]).width * baseScale), (float)(((Texture)container.texDigit[0]).height * baseScale)), container.texDigit[0]);
			layers[8 + num] = score[num];
			num++;
		}
		layoutUpdated = true;
		visible = true;
	}

	public virtual void SetLevelInfo(int levelIdx, GameLevelStatus status, int achieve, int score)
	{
		this.levelIdx = levelIdx;
		int num = default(int);
		// A locked card shows the lock texture. An unlocked survival card (levelIdx < 0) shows the
		// survival texture. Any other unlocked card gets null, so Draw loads its thumbnail later.
		thumb.SetImage((Texture)((status != GameLevelStatus.Locked) ? ((levelIdx >= 0) ? null : container.texLevelSurvival) : container.texLevelLock));
		if (levelIdx >= 0)
		{
			label.SetVisible(true);
			// The shown number is levelIdx + 1. Indices 0-8 need one digit. From index 9 two
			// digits are used; for example, index 11 shows 12, as texDigit[1] then texDigit[2].
			if (levelIdx < 9)
			{
				number[0].SetVisible(true);
				number[1].SetVisible(false);
				number[0].SetImage((Texture)container.texDigit[levelIdx + 1]);
			}
			else
			{
				number[0].SetVisible(true);
				number[1].SetVisible(true);
				number[0].SetImage((Texture)container.texDigit[(levelIdx + 1) / 10 % 10]);
				number[1].SetImage((Texture)container.texDigit[(levelIdx + 1) % 10]);
			}
			num = 0;
			while (num < star.Length)
			{
				star[num].SetVisible(true);
				// Stars with index below achieve use texStar[1], the rest texStar[0]. For example,
				// achieve 2 fills the first two of three.
				star[num].SetImage((Texture)((achieve <= num) ? container.texStar[0] : container.texStar[1]));
				num++;
			}
		}
		else
		{
			number[0].SetVisible(false);
			number[1].SetVisible(false);
			label.SetVisible(false);
			num = 0;
			while (num < star.Length)
			{
				star[num].SetVisible(false);
				num++;
			}
		}
		SetScore(score);
		layoutUpdated = true;
	}

	public virtual void SetPos(Vector2 center)
	{
		if (this.center != center)
		{
			this.center = center;
			layoutUpdated = true;
		}
	}

	public virtual void SetScale(float scale)
	{
		if (this.scale != scale)
		{
			this.scale = scale;
			layoutUpdated = true;
		}
	}

	public virtual Rect GetHitRect()
	{
		return bg.GetHitRect();
	}

	public virtual void SetVisible(bool visible)
	{
		if (this.visible != visible)
		{
			// All 13 layers are toggled together, so any visibility SetLevelInfo gave single
			// layers is overwritten.
			this.visible = visible;
			for (int i = 0; i < layers.Length; i++)
			{
				layers[i].SetVisible(visible);
			}
		}
	}

	public virtual void Click()
	{
		bg.Click((float)1.08);
	}

	public virtual void Shake()
	{
		bg.Shake(true, 40 * baseScale);
	}

	public virtual void Animate()
	{
		if (layoutUpdated)
		{
			Relayout();
			layoutUpdated = false;
		}
		int i = 0;
		TextureLayer[] array = layers;
		int length = array.Length;
		while (i < length)
		{
			if (array[i].IsAnimating())
			{
				array[i].Animate();
				// While the background animates, the other layers are placed again every frame so
				// the card moves as one piece.
				if (object.Equals(array[i], bg))
				{
					Relayout();
				}
			}
			i++;
		}
	}

	public virtual void Draw()
	{
		if (layoutUpdated)
		{
			Relayout();
			layoutUpdated = false;
		}
		// The rect is screen-sized and centered on the card. Drawing is skipped once the center is
		// about a full screen width or height away from the visible area.
		Rect rect = new Rect(center.x - (float)Screen.width * (float)0.5, center.y - (float)Screen.height * (float)0.5, (float)Screen.width, (float)Screen.height);
		if (!Utils.IsRectIntersect(rect, new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height)))
		{
			return;
		}
		int i = 0;
		TextureLayer[] array = layers;
		int length = array.Length;
		while (i < length)
		{
			if (array[i].IsVisible())
			{
				// The thumbnail loads lazily on the first visible draw and is stored in the shared
				// cache, so other panels with the same index reuse it.
				if (object.Equals(array[i], thumb) && thumb.GetImage() == (Texture2D)null && levelIdx >= 0)
				{
					if (container.texLevelThumb[levelIdx] == (Texture2D)null)
					{
						string text = "Background/Level1/Level Menu/thumb";
						// KBigLevel 1 selects the Level2 folder, 2 selects Level3, and any other
						// value selects Level1. The file suffix is the 1-based level number.
						if (GameConstants.KBigLevel == 1)
						{
							text = "Background/Level2/Level Menu/thumb";
						}
						else if (GameConstants.KBigLevel == 2)
						{
							text = "Background/Level3/Level Menu/thumb";
						}
						container.texLevelThumb[levelIdx] = Resources.Load(text + (levelIdx + 1)) as Texture2D;
					}
					thumb.SetImage(container.texLevelThumb[levelIdx]);
				}
				array[i].Draw();
			}
			i++;
		}
	}

	private void Relayout()
	{
		int num = default(int);
		Vector2 vector = default(Vector2);
		float num2 = default(float);
		if (bg.IsAnimating())
		{
			Rect animRect = bg.GetAnimRect();
			vector = new Vector2(animRect.x + animRect.width * (float)0.5, animRect.y + animRect.height * (float)0.5);
			// During an animation, the center and scale come from bg's animated rect. The scale is
			// its width relative to bg's hit-rect width.
			num2 = animRect.width / bg.GetHitRect().width;
		}
		else
		{
			vector = center;
			num2 = scale;
			bg.SetPos(center);
			bg.SetScale(scale);
		}
		// Offsets are in unscaled pixels and are multiplied by baseScale and the current scale, so
		// the card keeps its shape at any size.
		thumb.SetPos(vector + new Vector2((float)0, (float)(-4)) * baseScale * num2);
		thumb.SetScale(num2);
		// Two-digit levels shift the label and both digits 23 units left to make room for the
		// second digit.
		label.SetPos(vector + new Vector2((float)(-38 + ((levelIdx >= 9) ? (-23) : 0)), (float)(-130)) * baseScale * num2);
		label.SetScale(num2);
		num = 0;
		while (num < number.Length)
		{
			number[num].SetPos(vector + new Vector2((float)(81 + ((levelIdx >= 9) ? (-23) : 0) + num * 56), (float)(-134)) * baseScale * num2);
			number[num].SetScale(num2);
			num++;
		}
		num = 0;
		while (num < star.Length)
		{
			// Stars sit at x offsets -150, -90 and -30.
			star[num].SetPos(vector + new Vector2((float)((num - 1) * 60 - 90), (float)113) * baseScale * num2);
			star[num].SetScale(num2);
			num++;
		}
		for (num = 0; num < score.Length; num++)
		{
			if (star[0].IsVisible())
			{
				// With stars visible, the score sits to their right at half scale, at x offsets 34
				// to 162 in steps of 32. Otherwise it is centered, from -96 to 96, at 0.72 scale.
				score[num].SetPos(vector + new Vector2((float)((num - 2) * 32 + 98), (float)113) * baseScale * num2);
				score[num].SetScale(num2 * (float)0.5);
			}
			else
			{
				score[num].SetPos(vector + new Vector2((float)((num - 2) * 48), (float)113) * baseScale * num2);
				score[num].SetScale(num2 * (float)0.72);
			}
		}
	}

	private void SetScore(int s)
	{
		// The score is clamped to five digits and written from the rightmost layer leftwards, with
		// leading zeros kept. For example, 1234 shows as 01234.
		s = Mathf.Clamp(s, 0, 99999);
		for (int i = 0; i < score.Length; i++)
		{
			int num = s % 10;
			score[score.Length - 1 - i].SetImage(container.texDigit[num]);
			s /= 10;
		}
	}
}
