/*
 * Snaps a horizontal ScrollRect after a drag so the child nearest this object lines up with it,
 * and can jump straight to a chosen child. Dragging clears the snap flag. OnEndDrag picks the
 * nearest child and sets IsNeatly, which works out the start position, target and duration.
 * LateUpdate then lerps the content to the target and holds it there. JumpToIndex defers its move
 * to the next LateUpdate through haveReset, and that check also reruns after the component is
 * re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class CenterOnChild : MonoBehaviour , IEndDragHandler, IDragHandler {
	UnityEngine.UI.ScrollRect scrollRect;
	public UnityEngine.UI.ScrollRect ScrollRect
	{
		get
		{
			if(scrollRect==null)
			{
                scrollRect = GetComponent<ScrollRect>();
			}
			return scrollRect;
		}
	}
    bool isNeatly = false;

	[SerializeField]
	float correctSpeed;

	int nearest=0;

	[SerializeField]
	Vector3 from=Vector3.zero;
	[SerializeField]
	Vector3 to=Vector3.zero;

	float time=0;
	bool haveReset=false;

	int jumpTo=-1;

	public bool IsNeatly
	{
		get
		{
			return isNeatly;
		}
		set
		{
			isNeatly = value;
			if (isNeatly)
			{
				from = ScrollRect.content.localPosition;
				// Clamps nearest when children have been removed; with no children it becomes -1
				// and the content is reset to zero instead.
				if (nearest > ScrollRect.content.childCount - 1)
				{
					nearest = ScrollRect.content.childCount - 1;
				}
				if (nearest >= 0)
				{
					// The target is the content offset that puts the chosen child under this
					// object in viewport space; only x is kept so the content never moves
					// vertically.
					to = ((ScrollRect.viewport.InverseTransformPoint (this.transform.position) - ScrollRect.content.GetChild(nearest).localPosition));
					to = new Vector3 (to.x, 0, 0);
					// Duration is distance over correctSpeed; for example, 300 units at 600 per
					// second gives 0.5 seconds.
					time = Vector3.Distance (from, to) / correctSpeed;
				}
				else
				{
					to = Vector3.zero;
					ScrollRect.content.localPosition = to;
				}

			}
		}
	}

	private void LateUpdate()
	{
		if (!haveReset) {
			// JumpToIndex sets nearest to -1, so a pending jump passes this test; the content is
			// placed at once with time 0, so no animation follows.
			if (nearest != jumpTo ||jumpTo!=FindPos() )
			{
				to = ((ScrollRect.viewport.InverseTransformPoint (this.transform.position) - ScrollRect.content.GetChild(jumpTo).localPosition));
				to = new Vector3 (to.x, 0, 0);
				from = to;
				ScrollRect.content.localPosition = to;
				nearest = jumpTo;
				time = 0;
			}
			haveReset = true;
		}

		if (isNeatly)
		{
			if (time > 0)
			{
				// from and to do not change during a snap, so this matches the duration set when
				// the snap began.
				float duration = Vector3.Distance (from, to) / correctSpeed;
				// Since time counts down, time/duration falls from 1 to 0, and Lerp(to, from, t)
				// starts at from and moves toward to.
				ScrollRect.content.localPosition=Vector3.Lerp (to, from, time / duration);
				time -= Time.deltaTime;
				if (time <= 0) {
			
					ScrollRect.content.localPosition=to;
				}
			}
			else
			{
				// Once the snap is done, content sits at the target while isNeatly is true.
				ScrollRect.content.localPosition = to;
			}
		}
	}

	public void OnDrag (PointerEventData eventData)
	{
		isNeatly = false;
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		nearest = FindPos ();
        IsNeatly = true;

        
		// Listeners receive the index being snapped to, or -1 when the content has no children.
		onDragEnd (nearest);
	}

	int FindPos()
	{
		int closest = -1;
		float distance = float.MaxValue;
		for (int i = 0; i < ScrollRect.content.childCount; i++)
		{
            // Distances are measured between world positions, unlike the local offsets used to
            // place the content.
            float d = Vector3.Distance (ScrollRect.content.GetChild (i).position, this.transform.position);
			if (d < distance)
			{
				closest = i;
				distance = d;
			}
		}
		return closest;
	}

    public void JumpToIndex(int index)
    {
		ScrollRect.content.localPosition=Vector3.zero;

		jumpTo = index;
		nearest = -1;

		haveReset=false;
		// This only clears the snap flag through the setter; the move itself happens in the next
		// LateUpdate.
		IsNeatly = false;
	}

	internal GameEvent<int> onDragEnd;


	private void OnDisable()
	{
		// Makes the next LateUpdate after re-enabling apply the jump target again.
		haveReset=false;
	}
}
