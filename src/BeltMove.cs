/*
 * Moves this object one step each frame while StaticVariables.PauseBelt is false: downward when
 * isVertical is set, rightward otherwise. Once it passes resetDistance it jumps back to
 * initialDistance on that axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeltMove : MonoBehaviour {
	public float speed;
	public float resetDistance;
	public float initialDistance;

	bool isVertical;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scales by frame time, so speed 100 at 0.02 s per frame moves 2 units.
		var translation = speed * Time.deltaTime;

		if (!StaticVariables.PauseBelt) {
		if (isVertical) {
			transform.Translate (Vector3.down * translation, Space.World);
			if (transform.position.y < resetDistance) {
				transform.position = new Vector3 (transform.position.x, initialDistance, transform.position.z);
			}
		} else {
			
			transform.Translate (Vector3.right * translation, Space.World);
			if (transform.position.x > resetDistance) {
				transform.position = new Vector3 (initialDistance, transform.position.y, transform.position.z);
			}
		}
		}
	}
}
