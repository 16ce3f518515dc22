/*
 * Per-column marker that registers itself in GameClassScript.triggerBoxList under myX and stays at
 * height myPositionY. It tracks the box just below it and switches its collider between a small
 * trigger inside the board and a solid bar once myPositionY reaches boxY.
 */
using UnityEngine;

public class TriggerBoxScript : MonoBehaviour {
	public int myPositionY;

	Transform myTransform;
	BoxCollider myCollider;

	public SpawnBoxObjectScript downBox;

	public int myX;

	public bool close = false;


	void Start () {
		myTransform = transform;
		myCollider = GetComponent<BoxCollider>();

		GameClassScript.triggerBoxList [myX] = this;
	}

	void Update () {

		myTransform.localPosition = new Vector3(myTransform.localPosition.x, myPositionY, 0);

		// Row 0 has no cell below it, so downBox keeps its previous value there.
		if (myPositionY - 1 >= 0) {
			downBox = GameClassScript.boxLite [myX, myPositionY - 1];
		}

		if (myPositionY < GameClassScript.boxY) {
			myCollider.isTrigger = true;
			myCollider.size = new Vector3(0.5f, 0.63f, 1);
			myCollider.center = new Vector3(0, -0.22f, 0);
			close = false;
		} else {
			myCollider.isTrigger = false;
			myCollider.size = new Vector3(1, 0.22f, 1);
			myCollider.center = new Vector3(0, -0.64f, 0);
			close = true;
		}

	}
}
