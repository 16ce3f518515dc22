/*
 * Drives a UISlider progress bar from the shared GameClassScript.levelBar. When the bar fills, it
 * shows nextLevel for 1.2 seconds, zeroes levelBar, increments gameLevel and raises the target for
 * the new level.
 */
using UnityEngine;

public class GameBarScript : MonoBehaviour {
	public GameObject nextLevel;
	
	private float time;
	private float barValue;

	private UISlider slider;
	
	private bool active = true;
	private float maxBarValue = 100;
	// Use this for initialization
	void Start () {
		slider = GetComponent<UISlider>();
		GameClassScript.levelBar = barValue;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameClassScript.isStartGame && !GameClassScript.gameOver) {
			barValue = GameClassScript.levelBar;
			if(active) {
				// Eases toward the target fraction. With barValue 50, maxBarValue 100, slider 0
				// and a 0.02 s frame, the slider rises by 0.5 × 0.02 × 5 = 0.05.
				slider.sliderValue += (barValue/maxBarValue - slider.sliderValue)*Time.deltaTime*5;
			} else {
				NextLevel();
			}
			
			if(barValue>=maxBarValue && active) {
				active = false;
				nextLevel.SetActiveRecursively(true);
				time = Time.time;
				GameClassScript.levelBar = 0;
				GameClassScript.gameLevel++;
				MuBiaoZhi();
			}
		}
	}
	
	private void NextLevel() {
		if(Time.time - time > 1.2f) {
			active = true;
			nextLevel.SetActiveRecursively(false);
		}
	}
	
	private void MuBiaoZhi() {
		// Levels past 7 keep the previous target.
		switch (GameClassScript.gameLevel) {
		case 1:
			maxBarValue = 100;
			break;
		case 2:
			maxBarValue = 130;
			break;
		case 3:
			maxBarValue = 160;
			break;
		case 4:
			maxBarValue = 200;
			break;
		case 5:
			maxBarValue = 240;
			break;
		case 6:
			maxBarValue = 280;
			break;
		case 7:
			maxBarValue = 320;
			break;
		}
	}
}
