/*
 * Raises the object's local y by ADManger.ADHight times mul above its starting position, and
 * reapplies this only when ADHight changes.
 */
using UnityEngine;

public class UIMatchAD : MonoBehaviour
{
	public float mul=1;

	private int adHight;
	private Vector3 startPos;

	void Start ()
	{
		startPos=transform.localPosition;
		adHight=-1;
		this.transform.localPosition=new Vector3(startPos.x,startPos.y+ADManger.ADHight*mul,startPos.z);
	}

	void Update ()
	{
		if(adHight!=ADManger.ADHight){
			adHight=ADManger.ADHight;
			this.transform.localPosition=new Vector3(startPos.x,startPos.y+adHight*mul,startPos.z);
		}
	}
}
