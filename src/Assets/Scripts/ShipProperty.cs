/*
 * Holds per-ship values set in the inspector; shipBoxY defaults to 5 and speed to 4.
 */
using UnityEngine;

public class ShipProperty : MonoBehaviour 
{
	public int shipBoxY=5;
	public float speed=4;
}
