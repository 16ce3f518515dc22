/*
 * Starts analytics tracking once, then immediately loads LoadingScene.
 */
using UnityEngine;

public class InitScent : MonoBehaviour
{
	void Start ()
	{
		GoogleAnalytics.StartTracking();
		Application.LoadLevel("LoadingScene");
	}
	void Update ()
	{
		
	}
}
