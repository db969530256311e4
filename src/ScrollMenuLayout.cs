/*
 * Keeps one scroll position, counted in items, from which UpdateLayout places every item whenever
 * it changes. Each frame, Update reads the pointer. A press inside the area starts tracking it,
 * and a move past the threshold turns the press into a drag that shifts the position. On release
 * it either reports a click or selects the nearest item and, with snap, eases there. curSel
 * changes only through Select, which announces each change.
 */
using System;
using UnityEngine;

// Items in a row (or a column) that a drag scrolls. It tells its object ScrollMenuLayout_OnSelClicked
// (a press and release without a drag), ScrollMenuLayout_OnSelChanged and ScrollMenuLayout_OnLayoutUpdate.
[Serializable]
public class ScrollMenuLayout : MonoBehaviour
{
	public const float KDragThreshold = 10;

	public const float KSettleSpeed = 10;

	private Rect area;

	private bool horizontal;

	private int itemCount;

	private float spacing;

	private float sideScale;

	private bool snap;

	private float scrollPos;

	private int curSel;

	private bool pressed;

	private bool dragging;

	private bool settling;

	private float pressAlong;

	private float pressScrollPos;

	// snap: on release the items settle on the nearest.
	public virtual void Init(Rect area, bool horizontal, int itemCount, float spacing, float sideScale, bool snap)
	{
		this.area = area;
		this.horizontal = horizontal;
		this.itemCount = itemCount;
		this.spacing = spacing;
		this.sideScale = sideScale;
		this.snap = snap;
		UpdateLayout();
	}

	public virtual void SetItemCount(int count)
	{
		itemCount = count;
	}

	public virtual void SetCurSel(int index, bool animate)
	{
		Select(index);
		settling = animate;
		if (!animate)
		{
			scrollPos = index;
			UpdateLayout();
		}
	}

	public virtual int GetCurSel()
	{
		return curSel;
	}

	private void Select(int index)
	{
		if (index != curSel)
		{
			curSel = index;
			gameObject.SendMessage("ScrollMenuLayout_OnSelChanged");
		}
	}

	// Each item's centre, and its scale: 1 in the middle, down to sideScale beside it.
	public virtual void UpdateLayout()
	{
		ScrollMenuLayoutItem[] items = new ScrollMenuLayoutItem[itemCount];
		Vector2 center = new Vector2(area.x + area.width * 0.5f, area.y + area.height * 0.5f);
		for (int i = 0; i < itemCount; i++)
		{
			// With scrollPos 1.5 and spacing 100, item 0 sits 150 before the centre, item 1 sits
			// 50 before it and item 2 sits 50 after it.
			float offset = (i - scrollPos) * spacing;
			Vector2 pos = center + (horizontal ? new Vector2(offset, 0) : new Vector2(0, offset));
			// The scale falls linearly to sideScale one item away and stays there, so with
			// sideScale 0.6 an item 0.5 away gets 0.8.
			items[i] = new ScrollMenuLayoutItem(pos, 1 - (1 - sideScale) * Mathf.Min(Mathf.Abs(i - scrollPos), 1));
		}
		gameObject.SendMessage("ScrollMenuLayout_OnLayoutUpdate", items);
	}

	public virtual void Update()
	{
		Vector2 point = Input.mousePosition;
		// y is flipped to count from the top, as area does.
		point.y = Screen.height - point.y;
		float along = horizontal ? point.x : point.y;
		if (Input.GetMouseButtonDown(0) && area.Contains(point))
		{
			pressed = true;
			dragging = false;
			settling = false;
			pressAlong = along;
			pressScrollPos = scrollPos;
		}
		else if (pressed && Input.GetMouseButton(0))
		{
			// Once a move passes 10 pixels, the press stays a drag even if the pointer comes back.
			dragging = dragging || Mathf.Abs(along - pressAlong) > KDragThreshold;
			if (dragging)
			{
				// A drag towards lower coordinates moves to later items: 200 pixels at spacing 100
				// adds 2, clamped between the first and last item.
				scrollPos = Mathf.Clamp(pressScrollPos - (along - pressAlong) / spacing, 0, itemCount - 1);
				UpdateLayout();
			}
		}
		else if (pressed && Input.GetMouseButtonUp(0))
		{
			pressed = false;
			if (!dragging)
			{
				gameObject.SendMessage("ScrollMenuLayout_OnSelClicked", point);
			}
			else
			{
				Select(Mathf.RoundToInt(scrollPos));
				settling = snap;
			}
		}
		if (settling)
		{
			// Each frame closes a deltaTime * 10 share of the gap, capped at the whole gap, so at
			// 0.02 s a frame it closes a fifth of what is left.
			scrollPos += (curSel - scrollPos) * Mathf.Min(1, Time.deltaTime * KSettleSpeed);
			if (Mathf.Abs(curSel - scrollPos) < 0.01f)
			{
				scrollPos = curSel;
				settling = false;
			}
			UpdateLayout();
		}
	}
}
