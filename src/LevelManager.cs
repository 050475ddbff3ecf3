/*
 * Holds the current level and places the player in it. SetLevel moves the Player-tagged object to
 * startPoints[num − 1], activates only endPoints[num − 1], and starts the game through guiScript.
 * It then writes that level's violation allowance and time limit into ScoringScript. Instance is
 * set in Awake but the player reference is found in Start, so SetLevel must not run before Start.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public enum LevelState
	{
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Level6,
		Level7,
		Level8,
		Level9,
		Level10,
	}
	public LevelState levelState;
	public int num;

	
	private static LevelManager instance;
	public static LevelManager Instance
	{
		get
		{
			return instance;
		}
	}
	
	private GameObject player;
	public int currLevel;
	public GameObject[] startPoints;
	public GameObject[] endPoints;
	
	void Awake()
	{
		instance = this;
	}

	public void ShowArrowPanel()
	{
		guiScript.GameMangInstance.FollowArrowContFuntion ();
	}
	
	public void SetLevel(int num)
	{
		guiScript.GameMangInstance.FollowArrowMenu.SetActive (true);
		// Invoke finds ShowArrowPanel by name, so renaming that method silently breaks this call.
		// The 3-second delay is in scaled time, so it stalls while Time.timeScale is 0.
		Invoke ("ShowArrowPanel", 3);
		guiScript.GameMangInstance.EscapeInt = 0;
		
		currLevel = num;
		// num is 1-based: level 3 uses startPoints[2] and endPoints[2]. A num below 1 or past an
		// array's length throws IndexOutOfRangeException.
		player.transform.position = startPoints[currLevel - 1].transform.position;
		player.transform.forward = startPoints[currLevel - 1].transform.forward;
		for(int i=0;i<endPoints.Length;i++)
		{
			if(i == (currLevel - 1))
			{
				endPoints[i].SetActive(true);
			}
			else
			{
				endPoints[i].SetActive(false);
			}
		}
		
		guiScript.GameMangInstance.StartGame();
		
		// Level 1 writes no allowance or time, so ScoringScript keeps its current values. An
		// allowance of 0 (levels 9 and 10) ends the level on the first violation, because
		// ScoringScript ends play once limitOfViolations drops below zero.
		if(num == 1){
			Debug.Log("Level1");		
			levelState = LevelState.Level1;
		}else if(num == 2){
			Debug.Log("Level2");		
			ScoringScript.ScoringInstance.limitOfViolations = 4;
			ScoringScript.ScoringInstance.SecondsRemainig = 80;
			levelState = LevelState.Level2;
		}else if(num == 3){
			Debug.Log("Level3");		
			ScoringScript.ScoringInstance.limitOfViolations = 3;
			ScoringScript.ScoringInstance.SecondsRemainig = 80;
			levelState = LevelState.Level3;
		}else if(num == 4){
			Debug.Log("Level4");		
			ScoringScript.ScoringInstance.limitOfViolations = 3;
			ScoringScript.ScoringInstance.SecondsRemainig = 70;
			levelState = LevelState.Level4;
		}else if(num == 5){
			Debug.Log("Level5");		
			ScoringScript.ScoringInstance.limitOfViolations = 2;
			ScoringScript.ScoringInstance.SecondsRemainig = 60;
			levelState = LevelState.Level5;
		}else if(num == 6){
			Debug.Log("Level6");		
			ScoringScript.ScoringInstance.limitOfViolations = 2;
			ScoringScript.ScoringInstance.SecondsRemainig = 50;
			levelState = LevelState.Level6;
		}else if(num == 7){
			Debug.Log("Level7");		
			ScoringScript.ScoringInstance.limitOfViolations = 1;
			ScoringScript.ScoringInstance.SecondsRemainig = 50;
			levelState = LevelState.Level7;
		}else if(num == 8){
			Debug.Log("Level8");		
			ScoringScript.ScoringInstance.limitOfViolations = 1;
			ScoringScript.ScoringInstance.SecondsRemainig = 40;
			levelState = LevelState.Level8;
		}else if(num == 9){
			Debug.Log("Level9");		
			ScoringScript.ScoringInstance.limitOfViolations = 0;
			ScoringScript.ScoringInstance.SecondsRemainig = 50;
			levelState = LevelState.Level9;
		}else if(num == 10){
			Debug.Log("Level10");		
			ScoringScript.ScoringInstance.limitOfViolations = 0;
			ScoringScript.ScoringInstance.SecondsRemainig = 30;
			levelState = LevelState.Level10;
		}
		
	}
	
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update () 
	{
		
	}
}
