/*
 * Rocks the object about X and Z with two sine waves that have different rates and random phase
 * offsets; a non-null control doubles both speed and tilt.
 */
using UnityEngine;

[AddComponentMenu("Exploration/Ship Bobble")]
public class ShipBobble : MonoBehaviour
{
	public GameObject control;
	
	Transform mTrans;
	Vector3 mOffset;
	Vector2 mTime;

	void Start ()
	{
		mTrans = transform;
		mOffset.x = Random.Range(0f, 5f);
		mOffset.y = Random.Range(0f, 5f);
	}

	void Update ()
	{
		// power is 1 without control and 2 with it, so peak tilt rises from 0.75 and 1.5 degrees
		// to 1.5 and 3.
		float power = 1f + (control != null ? 1f : 0f);
		float delta = Time.deltaTime * power;
		mTime.x += delta * 0.7326f;
		mTime.y += delta * 1.2265f;

		Vector3 angles = new Vector3(Mathf.Sin(mOffset.x + mTime.x) * 0.75f * power,
			0f, Mathf.Sin(mOffset.y + mTime.y) * 1.5f * power);
		mTrans.localRotation = Quaternion.Euler(angles);
	}
}
