/*
 * On click, acts according to buttonType. Only findMatch has an action, which asks
 * GameCenterMultiplayer.instance for a match between minPlayers and maxPlayers. Both player limits
 * default to 2.
 */
using UnityEngine;

public class IOSNativeButton : MonoBehaviour {
	
	public ButtonType buttonType = ButtonType.showLeaderBoard;
	
	public int maxPlayers  = 2;
	public int minPlayers  = 2;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnClick() {
		
		switch (buttonType) {
		case ButtonType.showLeaderBoard:
			break;
			
		case ButtonType.buyProduct:
			break;
		
		case ButtonType.findMatch:
			GameCenterMultiplayer.instance.FindMatch(minPlayers, maxPlayers);
			break;

		case ButtonType.restore:
			break;
			
		}
		
			
		
	}
	
	public enum ButtonType {
		showLeaderBoard,
		buyProduct,
		findMatch,
		restore
	}
	
}
