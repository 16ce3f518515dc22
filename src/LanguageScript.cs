/*
 * Sets the UILabel text and the object's scale from the system language, once at Start: Chinese
 * uses chinese and chineseScale, and every other language uses the English pair.
 */
using UnityEngine;

public class LanguageScript : MonoBehaviour {

	public string english;
	public string chinese;

	public Vector3 englishScale = new Vector3(1,1,1);
	public Vector3 chineseScale = new Vector3(1,1,1);

	private string useLanguage;
	void Start () {

		if(Application.systemLanguage == SystemLanguage.Chinese){
			useLanguage = chinese; 

			// A zero scale means the object keeps the scale it already has.
			if(chineseScale == Vector3.zero){
				chineseScale = transform.localScale;
			}

			transform.localScale = chineseScale;

		}else{
			useLanguage = english;
			
			if(englishScale== Vector3.zero){
				englishScale = transform.localScale;
			}

			transform.localScale = englishScale;
		}
		
		GetComponent<UILabel>().text = useLanguage;


	
	}
}
