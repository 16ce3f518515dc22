/*
 * Shows a fake loading bar and then opens GameClassScript.toSceneName. After a random wait (0.2
 * seconds first, then 0.1 to 0.5), it adds 0 to 0.4 to the slider, and it loads the target scene
 * once the slider reaches 1.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour
{
	public UISlider slider;
	
	private float time;
	private float timeJianGe=0.2f;
	
	void Start ()
	{
		slider.value=0;
	}
	void Update ()
	{
		if(Time.time-time>timeJianGe){
			timeJianGe=Random.Range(0.1f,0.5f);
			time=Time.time;
			slider.value+=Random.Range(0,0.4f);
		}
		if(slider.value>=1){
			Application.LoadLevel(GameClassScript.toSceneName);
		}
	}
}
