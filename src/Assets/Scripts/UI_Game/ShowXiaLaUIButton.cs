/*
 * On click, shows, hides or toggles the panel according to buttonType. If timeScale is not -1, it
 * waits runTime seconds and then applies timeScale to Time.timeScale.
 */
using UnityEngine;
using System.Collections;

public class ShowXiaLaUIButton : MonoBehaviour
{
	public type buttonType;
	public float runTime;
	public XiaLaUIScript xiaLaUI;
	public int timeScale=-1;
	
	IEnumerator OnClick(){
		if(buttonType==type.show){
			xiaLaUI.showUI=true;
		}else if(buttonType==type.hide){
			xiaLaUI.showUI=false;
		}else{
			xiaLaUI.showUI=!xiaLaUI.showUI;
		}
		
		if(timeScale!=-1){
			yield return new WaitForSeconds(runTime);
			Time.timeScale=timeScale;
		}
	}
	
	public enum type{
		show,
		hide,
		showAndHide
	}
}
