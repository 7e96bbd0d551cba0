/*
 * Spawns enemies and ends the level once no object tagged "Gangster" is left. Each
 * InstantiateCharacters call spawns one prefab from a four-step cycle and gives it a random patrol
 * point, up to five spawns per component. In levels 2 to 5, the first empty scene starts one extra
 * wave through "InstantiatePoint2", and the next empty scene clears the level.
 */
using UnityEngine;

public class InstantiateEnemies : MonoBehaviour {

	public GameObject[] enemiesIns;
	public static bool instStart;
	public Transform[] instPoints;
	private int counter;
	private int randomPoints;
	public Transform[] enemyPoints;
	/// <summary>
	/// Spawned count. Level4 starts at 5, so this component spawns nothing there and Update checks
	/// for an empty scene at once.
	/// </summary>
	private int numberOfEnemies;
	public Transform[] playerNewPoints;
	private int counterPoints;
	/// <summary>
	/// Keeps the extra wave to once per scene load.
	/// </summary>
	private bool oneTime;
	public GUIStyle guiStyle;
	private int Check;

	void Start () {
		counter =0;
		numberOfEnemies=0;
		oneTime = true;
		if(Application.loadedLevelName =="Level4")
		{
			numberOfEnemies =5;
		}
		Check = 0;
	}
	void Update () {
		if(numberOfEnemies >4)
		{
			int GangCount=GameObject.FindGameObjectsWithTag("Gangster").Length;
			if(GangCount < 1)
			{
				if(Application.loadedLevelName =="Level1")
				{
					MenuManager.levelCleared=true;
				}
				else if(Application.loadedLevelName =="Level2" || Application.loadedLevelName =="Level3" || Application.loadedLevelName == "Level4" ||Application.loadedLevelName == "Level5")
				{
					if(oneTime)
					{
						// These three spawns use the other component's own counters. The player's
						// path points are then moved and its movement state reset.
						GameObject.Find("InstantiatePoint2").GetComponent<InstantiateEnemies>().enabled = true;
						GameObject.Find("InstantiatePoint2").GetComponent<InstantiateEnemies>().InstantiateCharacters();
						GameObject.Find("InstantiatePoint2").GetComponent<InstantiateEnemies>().InstantiateCharacters();
						GameObject.Find("InstantiatePoint2").GetComponent<InstantiateEnemies>().InstantiateCharacters();
						EnemeyAI.counterScripts++;
						Debug.Log(EnemeyAI.counterScripts+"CounterScripts");
						GameObject.Find("GirlModel").GetComponent<MovingPlayer>().playerPoints[0].position=playerNewPoints[0].position;
						GameObject.Find("GirlModel").GetComponent<MovingPlayer>().playerPoints[0].rotation=playerNewPoints[0].rotation;
						GameObject.Find("GirlModel").GetComponent<MovingPlayer>().playerPoints[1].position=playerNewPoints[1].position;
						GameObject.Find("GirlModel").GetComponent<MovingPlayer>().counterPoints=0;
						MovingPlayer.leftRight=true;
						GameObject.Find("GirlModel").GetComponent<MovingPlayer>().lerp = false;
						MovingPlayer.keyCodeE =true;
						oneTime = false;
					}
					else if(GangCount < 1)
					{
						GameObject.Find("GirlModel").GetComponent<MovingPlayer>().enabled = false;
						GameObject.Find("GirlModel").GetComponent<ChangetoMilitary>().enabled = false;
						GameObject.Find("GirlModel").GetComponent<HeroCamera>().enabled = false;
						MenuManager.levelCleared=true;
					}
				}
			}
		}
	
	}
	void OnGUI()
	{
	}
	public void InstantiateCharacters() {
		
		// Integer Random.Range excludes 500, so 100..499 maps by hundreds to indices 0..3; for
		// example, 350 gives 2.
		counterPoints = Random.Range(100,500);
		if(counterPoints <200)
		{
			counterPoints =0;
		}
		else if(counterPoints >=200 && counterPoints <300 )
		{
			counterPoints=1;
		}
		else if(counterPoints >=300 && counterPoints <400 )
		{
			counterPoints=2;
		}
		else if(counterPoints >=400 && counterPoints <500 )
		{
			counterPoints=3;
		}
		Debug.Log("InstantiateCharacters");
		if(numberOfEnemies <=4)
		{
			randomPoints = Random.Range(1,1000);
			// The spawn point alternates 0, 1, 0, 1 with the cycle, so instPoints needs two
			// entries and enemiesIns four.
			if(counter ==0)
			{
				randomPoints = 0;
			}
			else if (counter ==1)
			{
				randomPoints =1;
			}
			else if (counter ==2)
			{
				randomPoints =0;
			}
			else if (counter ==3)
			{
				randomPoints =1;
			}
			GameObject enemy= Instantiate(enemiesIns[counter],instPoints[randomPoints].position,instPoints[randomPoints].rotation)as GameObject;
			
			enemy.GetComponent<EnemeyAI>().InstantiatedPoints(enemyPoints[counterPoints]);
			counter++;
			if (counter >=4)
			{
				counter=0;
			}
			numberOfEnemies++;
		}
	
	}
}
