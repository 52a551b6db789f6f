/*
 * Serializable records for power-up data read from JSON. PowerUpCollection wraps the array because
 * JsonUtility cannot parse a bare top-level array.
 */
using UnityEngine;

[System.Serializable]
public class PowerUp  {

	public int priceToLevel2;
	public int priceToLevel3;
	public int priceToLevel4;
	public int priceToLevel5;

	public int ingotToLevel2;
	public int ingotToLevel3;
	public int ingotToLevel4;
	public int ingotToLevel5;

	public int level;
    public int price;
    public string description;
    public string rusdescription;
}

[System.Serializable]
public class PowerUpCollection {
	public PowerUp[] powerUps;
}
