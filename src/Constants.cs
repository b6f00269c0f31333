/*
 * Holds static tuning values and flags shared by the gameplay scripts. Movers such as
 * CoinsHeartMovement and EnemyPalmTree multiply their per-frame steps by game_speed.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Resets the static speed when this component starts, because static values keep whatever
        // an earlier scene left in them.
        game_speed = 4.3f;
	}

	
    public static float game_speed = 4.3f; //speed for gameplay speed
    public static float speedometer;
	public  static bool isSpawnObjectDestroyed;
	public static bool isNeedLives;

   	public static float sand_speed = 0.05f;
   	public static float road_speed = 0.04f;
   	public static float cactus_speed = 0.02f;
   	public static float fog_speed = 0.008f;
    public static float SandDust_speed = 0.004f;
    public static float buildingFront_speed = 0.005f;
    public static float buildingBurj_speed = 0.001f;
    public static float trees_speed = 0.01f;
    public static float darkcloud_speed = 0.001f;
    public static float cloud_speed = 0.002f;
    public static float smallcloudLeft_speed = 0.0015f;
    public static float smallcloudRight_speed = 0.002f;
	void Update () 
    {
        
	}
}
