/*
 * Snaps a horizontally dragged list of 270-unit items to the nearest item when a drag ends. It
 * keeps the result between the first and fourth item positions, lights the matching page dot and
 * tweens the list into place. DragEnd does all the work and passes the chosen item index to
 * dotsColour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSnap : MonoBehaviour {
	public GameObject gamePanel;
	public GameObject[] greenDots;
	private float scrollEnd, scrollDist;
	private Vector2 scrollGoal;
	private float scrollTime;
	private float setHeight;
	private float itemWidth = 270f, gameNum = 3f;

	public void DragEnd() {
		scrollEnd = transform.localPosition.x;
		// C# remainder keeps the sign of the dividend, so x = -400 gives -130 and x = 400 gives
		// 130; the sign picks the branch below.
		scrollDist = scrollEnd % itemWidth;
		// Travel time is the remainder over 540 units per second, so a remainder of 130 takes
		// about 0.24 s.
		scrollTime = Mathf.Abs(scrollDist)/(itemWidth*2f);

		float scrollMove = 0f;
		// An offset of zero keeps the list where it is.
		scrollGoal = new Vector2(scrollEnd, transform.localPosition.y);
		if(scrollDist>0) {
			if(scrollDist <= itemWidth/2) {	// scroll into item to left
				scrollMove = transform.localPosition.x - scrollDist;
				scrollGoal = new Vector2(scrollMove, transform.localPosition.y);
			}
			else {	// scroll into item to right
				scrollMove = transform.localPosition.x + (itemWidth-scrollDist);
				scrollGoal = new Vector2(scrollMove, transform.localPosition.y);
			}
		}
		else if (scrollDist<0) {
			// At x = -400 the remainder -130 is within half an item, so the goal is -270; at x =
			// -500 the remainder -230 sends it to -540 instead.
			if(scrollDist >= -itemWidth/2) {	// scroll into item to right
				scrollMove = transform.localPosition.x - scrollDist;
				scrollGoal = new Vector2(scrollMove, transform.localPosition.y);
			}
			else {	// scroll into item to left
				scrollMove = transform.localPosition.x - (scrollDist + itemWidth);
				scrollGoal = new Vector2(scrollMove, transform.localPosition.y);
			}
		}

		if(scrollEnd >= 0) {
			scrollGoal = new Vector2(0, transform.localPosition.y);
		}
		else if (scrollEnd <= -(itemWidth *gameNum)) {
			scrollGoal = new Vector2(-(itemWidth*gameNum), transform.localPosition.y);
		}

		// Goal x over -270 gives item index 0 to 3 after the clamp, so greenDots needs at least
		// four entries.
		dotsColour((int) (scrollGoal.x/-itemWidth));

		// A remainder of zero gives zero time, and then no tween starts.
		if(scrollTime >0f) {
			transform.localPositionTo(scrollTime, scrollGoal);
		}
	}
	//play positions
	private void dotsColour(int dotNum) {
		foreach (GameObject obGo in greenDots) {
			obGo.GetComponent<Image>().color = Color.white;
		}
		greenDots[dotNum].GetComponent<Image>().color = Color.green;
	}
}
