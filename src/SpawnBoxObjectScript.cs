/*
 * Per-box behaviour for the board grid. Each frame the box falls to its cell (myBoxLiteX,
 * myBoxLiteY), picks a face sprite, plays the select wobble or the shrink-out elimination, and
 * shows its Bing or Suo overlay. OnClick calls GameClassScript to select a group, eliminate it or
 * apply an item. GameUpdateScript.CreateBox sets the grid fields and delay. A box whose
 * elimination finishes adds itself to GameUpdateScript.boxPool and deactivates, and OnEnable
 * reruns Start when it is reused.
 */
using UnityEngine;

public class SpawnBoxObjectScript : MonoBehaviour {
	
	public GameObject eliminatedParticle;
	public GameObject bingParticle;
	
	public bool isActive = true;
	public bool isSelect;
	public bool JudgeEnd;
	
	
	
	public int mySames = 1;
	public int myNumber;

	public string myName;

	BoxCollider myCollider;
	
	public tk2dSprite myTk2d;
	
	public int myBoxLiteX;
	public int myBoxLiteY;

	
	Quaternion myRotation;
	public Transform myTransform;
	
	public bool isBingGuoDong = false;
	public bool isSuoGuoDong = false;
	
	float suoTime = 10;
	float suoTimeJiLu;
	
	public tk2dSprite xiaoGuo;
	public tk2dSprite daoYin;

	public GameObject selectAnimation;

	GameUpdateScript gameUpdateScript;
	MusiceManger musiceManger;

	/// <summary>
	/// Drop delay and its start time, both set by CreateBox; ToPosition waits until toPositionTime
	/// seconds have passed since toPositionTimeJiLu.
	/// </summary>
	public float toPositionTime;
	public float toPositionTimeJiLu;

	void Start () {
		GetComponent<BoxCollider>().center = Vector3.zero;
		GetComponent<BoxCollider>().size = new Vector3(1,1,0.2f);

		myTk2d = GetComponent<tk2dSprite>();
		myCollider = GetComponent<BoxCollider>();
		myTransform = transform;

		gameUpdateScript = Camera.main.GetComponent<GameUpdateScript> ();
		musiceManger = Camera.main.GetComponent<MusiceManger> ();

		daoYin.gameObject.SetActive (false);

	}

	void OnEnable(){
		Start ();
	}

	void Update () {

		ToPosition ();

		Expression ();
		EliminateAnimation ();
		XiaoGuo ();
		

		if (isSelect) {

			if(!selectAnimation.activeSelf){
				selectAnimation.SetActive(true);
			}

			SelectAnimation_Huan();
		}else{

			if(selectAnimation.activeSelf){
				selectAnimation.SetActive(false);
			}

			myTransform.eulerAngles = Vector3.zero;
			JudgeEnd=false;
		}

		// The overlay children are kept level even while the box itself wobbles or spins.
		selectAnimation.transform.eulerAngles = Vector3.zero;
		xiaoGuo.transform.eulerAngles = Vector3.zero;

		myCollider.center = Vector3.zero;
		myCollider.size = new Vector3(1,1,0.2f);

		// Bottom-row boxes keep daoYin showing the same sprite as the box.
		if (myBoxLiteY == 0 && daoYin.spriteId != myTk2d.spriteId) {
			daoYin.SetSprite(myTk2d.spriteId);
		}

	}
	
	/// <summary>
	/// Acts only during gameStart, on active boxes, while the game is not paused. The first click
	/// selects; a second click on a selected group eliminates it.
	/// </summary>
	void OnClick(){
		if (GameClassScript.gameStatus == GameClassScript.GameStatus.gameStart && isActive && !GameClassScript.gamePause) {
			// The item is a public static method of GameClassScript named by useDaoJuName, found
			// by reflection and called with this box's cell. The group is then eliminated and the
			// item button reset.
			if (GameClassScript.useDaoJuing) {
				//使用道具
				typeof(GameClassScript).GetMethod(GameClassScript.useDaoJuName).Invoke(null, new object[]{myBoxLiteX, myBoxLiteY});
				GameClassScript.EliminateSameObjects(myBoxLiteX, myBoxLiteY);
				GameClassScript.ClearUseButton();
			} else if (!isSelect) {

				// Bing and Suo boxes cannot be selected; clicking one only drops the current
				// selection.
				if(!isBingGuoDong && !isSuoGuoDong){
					isSelect = true;

					if (GameClassScript.selectBox!=null) {
						GameClassScript.ClearSameObjects();
					}

					GameClassScript.selectBox = this;


					GameClassScript.JudgeBoxEliminate(myBoxLiteX,myBoxLiteY);
					MusiceManger.PlayMusice(MusiceManger.boxSelect);
				}else{

					if (GameClassScript.selectBox!=null) {
						GameClassScript.ClearSameObjects();
					}

				}
			} else {
				// Eliminates only when mySames is 2 or more, so a lone box stays selected.
				if (mySames>=2) {
					GameClassScript.EliminateSameObjects(myBoxLiteX,myBoxLiteY);

					MusiceManger.PlayMusice(MusiceManger.boxXiao);
				}
			}
		}
	}
	
	
	void XiaoGuo(){
		if(isBingGuoDong){
			xiaoGuo.SetSprite("GuoDongBing");
			xiaoGuo.gameObject.active = true;
		}else if(isSuoGuoDong){
			xiaoGuo.SetSprite("GuoDongSuo");
			xiaoGuo.gameObject.active = true;
		}else{
			xiaoGuo.gameObject.active = false;
		}
	}


	void GuoDongSuo(){
		if (Time.time - suoTimeJiLu > 1) {
			suoTime--;
			suoTimeJiLu = Time.time;
		}
		
		if (suoTime <= 0 && isSuoGuoDong) {
			isSuoGuoDong = false;
		}
	}

	/// <summary>
	/// Moves at 10 units per second toward the cell and snaps into place once within 0.1 or below
	/// the target row, then plays the landing animation and sound. Bottom-row boxes show daoYin on
	/// landing.
	/// </summary>
	void ToPosition(){
		if (Time.time - toPositionTimeJiLu > toPositionTime && isActive) {
			if(myTransform.position.x != myBoxLiteX || myTransform.position.y!=myBoxLiteY){
				Vector3 direction = new Vector3(myBoxLiteX,myBoxLiteY,0)-new Vector3(myTransform.localPosition.x,myTransform.localPosition.y,0);
				
				myTransform.Translate(direction.normalized*10* Time.deltaTime);

				if(Vector3.Distance(myTransform.position,new Vector3(myBoxLiteX,myBoxLiteY,0))<0.1f || myTransform.position.y < myBoxLiteY){
					myTransform.position = new Vector3(myBoxLiteX,myBoxLiteY,0);

					animation.Play();
					MusiceManger.PlayMusice(MusiceManger.boxLuo);

					if(myBoxLiteY==0){
						daoYin.gameObject.SetActive(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Wobbles between -10 and +10 degrees: PingPong runs from 0 to 20 and back every 40/300 ≈ 0.13
	/// s.
	/// </summary>
	void SelectAnimation_Huan(){

		if (!playEliminateAnimation) {
			myTransform.eulerAngles = new Vector3(0,0,Mathf.PingPong(Time.time*300,20)-10);
		}
	}
	
	public bool playEliminateAnimation;
	/// <summary>
	/// Spin speed and shrink rate both scale with 1/scale, so the box speeds up as it shrinks: at
	/// scale 2.5 it spins 400 degrees per second, and at scale 1 it spins 1000.
	/// </summary>
	void EliminateAnimation(){
		if (playEliminateAnimation) {
			myTransform.Rotate (new Vector3 (0, 0, 1000 * Time.deltaTime*(1/myTransform.localScale.x)));
			
			myTransform.localScale = Vector3.Lerp(myTransform.localScale,Vector3.zero,Time.deltaTime*(1/myTransform.localScale.x)*5);
			
			
			if(myTransform.localScale.x < 0.1f){

				// Below scale 0.1 the box is handed back to the pool and deactivated; CreateBox
				// resets its scale and flags on reuse.
				GameUpdateScript.boxPool.Add(this);

				gameObject.SetActive(false);

			}
		}
	}

	public float biYanTime;
	float biYanTimeJiLu;

	bool biYan;
	bool gotoEliminate;
	/// <summary>
	/// Chooses the face sprite. A selected box shows _Shock when it is hovered and touched,
	/// otherwise _Shake. An unselected box blinks, and an eliminating box always shows _Shock.
	/// </summary>
	void Expression(){
		if (isSelect) {
			if(UICamera.hoveredObject!=null){

				if(UICamera.hoveredObject.gameObject == gameObject && Input.touchCount>0){

					if(GameClassScript.selectBox!=this){
						GameClassScript.selectBox = this;
					}

					myTk2d.SetSprite(myName+"_Shock");

					gotoEliminate = true;

				}else{

					myTk2d.SetSprite(myName+"_Shake");

					gotoEliminate = false;
				}
				
			}else{
				
				myTk2d.SetSprite(myName+"_Shake");
				
				gotoEliminate = false;
			}


			// This box's face follows the current selectBox's gotoEliminate rather than only its
			// own touch.
			if(GameClassScript.selectBox.gotoEliminate){
				myTk2d.SetSprite(myName+"_Shock");
			}else{
				myTk2d.SetSprite(myName+"_Shake");
			}

		}else{
			
			// Blink cycle: eyes closed for 0.2 s, then open for a random 3 to 8.2 s.
			if (Time.time - biYanTimeJiLu > biYanTime) {
				biYanTimeJiLu = Time.time;
				
				if(!biYan){
					biYan = true;
					biYanTime = 0.2f;
					myTk2d.SetSprite(myName+"_BiYan");
				}else{
					biYan = false;
					biYanTime = Random.Range(3,8.2f);
					myTk2d.SetSprite(myName);
				}
			}
		}
	

		if (playEliminateAnimation) {
			myTk2d.SetSprite(myName+"_Shock");
		}
	}

}
