/*
 * At scene start in survival mode, places the player at a random spawn point and activates one
 * random spawner. It shows the wave and stores the reward, and Update turns every spawner off once
 * the game ends.
 */
using UnityEngine;
using UnityEngine.UI;


public class SurvivalManager : MonoBehaviour {
	
	public Text Stage;
	public GameObject[] Spawners;
	public FPSPlayer player;
	public GameObject[] spawnPoints;
	
	// Use this for initialization
	void Start () {
	
		if(CameraMov.IsSurvival==true){
			
			// Random.Range with ints excludes the maximum, so the index is always inside the
			// array.
			int randNum=Random.Range(0,spawnPoints.Length);
			player.transform.position = spawnPoints[randNum].transform.position;
			player.transform.rotation = spawnPoints[randNum].transform.rotation;
			
			int spawner=Random.Range(0,Spawners.Length);
			
			Spawners[spawner].SetActive(true);
			int enemies=PlayerPrefs.GetInt("SurvivalEnemies",2);
			
			// Integer division, e.g. the default 2 gives wave 1 and 7 gives wave 3.
			int wave=enemies/2;
			
			Stage.gameObject.SetActive(true);
			Stage.text="WAVE : "+wave;
			
			if(GoogleAnalytics.instance){

				GoogleAnalytics.instance.LogScreen("STAGE NO : "+wave);

			}
			
			// Reward is 500 per wave, so wave 3 stores 1500.
			PlayerPrefs.SetInt("RewardAmount",500*wave);
			
			
		}
	}
	
	bool once;
	void Update(){
		
		
		if(GameManager.GameOver==true || GameManager.MissionDone==true){
			
			// The once flag limits the shutdown to the first frame after the game ends.
			if(once==false){
				
				once=true;
				for(int i=0;i<Spawners.Length;i++){
					
					Spawners[i].SetActive(false);
					
				}
				
				
				
			}
			
			
			
		}
		
	}
}
