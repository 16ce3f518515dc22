/*
 * While showUI holds, each frame lowers time by deltaTime and shows it rounded; at zero or below
 * it clears showUI and calls GameClassScript.ClearUseButton.
 */
using UnityEngine;

public class TimeKuangUI : MonoBehaviour
{
	public bool showUI;
	public float time;
	public UILabel timeText;
	
	void Update ()
	{
		timeText.gameObject.SetActive(showUI);
		if(showUI){
			time-=Time.deltaTime;
			timeText.text=Mathf.RoundToInt(time).ToString();
			//时间到，道具结束
			if(time<=0){
				showUI=false;
				GameClassScript.ClearUseButton();
			}
		}
	}
}
