/*
 * Every 0.2 s, after a 0.5 s start delay, replaces this Image's sprite with a frame of the current
 * customer. The fill of the second child's Image picks the mood folder, and the frame number
 * ping-pongs between 1 and 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterAnimation : MonoBehaviour {
	int SpriteIndex=1;
	bool PlayForward=true;
	// Use this for initialization
	void Start () {
		InvokeRepeating ("AnimationPlay",0.5f,0.2f);
	}
	void AnimationPlay()
	{
		if (gameObject.transform.GetChild (1).GetComponent<Image> ().fillAmount >= 0.6f) {
			gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/CHaracter_" + StaticVariables.RandomCustomer + "/Happy/" + SpriteIndex);
		} else if (gameObject.transform.GetChild (1).GetComponent<Image> ().fillAmount >= 0.2f && gameObject.transform.GetChild (1).GetComponent<Image> ().fillAmount<0.6f) {
			gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/CHaracter_" + StaticVariables.RandomCustomer + "/Normal/" + SpriteIndex);
		} else if (gameObject.transform.GetChild (1).GetComponent<Image> ().fillAmount > 0.05f) {
			// Between 0.05 and 0.2 that child Image turns red; at 0.05 or below no frame is loaded
			// and the last sprite stays.
			gameObject.transform.GetChild (1).GetComponent<Image> ().color = Color.red;
			gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Gameplay/CHaracter_" + StaticVariables.RandomCustomer + "/Angry/" + SpriteIndex);
		}
		if (PlayForward) {
			SpriteIndex++;
		} else {
			SpriteIndex--;

		}
		// Frames run 1 up to 10 and back down, so each end frame shows once per sweep.
		if (SpriteIndex == 10) {
			PlayForward = false;
		} else if (SpriteIndex == 1) {
			PlayForward = true;
		}

	}
	void StopAnim()
	{
		CancelInvoke ("AnimationPlay");
	}
	// Update is called once per frame
	void Update () {

	}
}
