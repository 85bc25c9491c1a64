/*
 * Holds the player's shared stats in static fields and turns the owned weapon into a damage value.
 * WeaponArmorManager runs once at Start and again on any frame where runWepManager is set, and it
 * clears that flag, so each request gives exactly one run.
 */
using System;
using UnityEngine;

[Serializable]
public class Inventory : MonoBehaviour
{
	[NonSerialized] public static int totalHealth = 10;
	[NonSerialized] public static int gold;
	[NonSerialized] public static int totalGold;
	public GameObject moreDamage;
	public GameObject noDamage;
	[NonSerialized] public static int weaponDMG;
	[NonSerialized] public static int armorNUM;
	[NonSerialized] public static int playerDMG;
	[NonSerialized] public static int weaponOwned = 1;
	[NonSerialized] public static int armorOwned = 1;
	[NonSerialized] public static int maxBombs = 2;
	[NonSerialized] public static bool runWepManager;
	[NonSerialized] public static int totalBombs;
	[NonSerialized] public static int score;

	public virtual void Start(){
		WeaponArmorManager();
	}
	public virtual void Update(){
		playerDMG = weaponDMG;
		// Health is capped at 10 every frame, so a gain above 10 lasts for at most one frame.
		if (totalHealth >= 11){
			totalHealth = 10;
		}
		if (runWepManager == true){
			WeaponArmorManager();			
		}
	}

	public virtual void WeaponArmorManager(){
		// weaponOwned 2 and 3 both give 10 damage, and each spawns its own marker at (600, -199).
		// Any other value leaves weaponDMG unchanged.
		if (weaponOwned == 1){
			weaponDMG = 5;
		}
		if (weaponOwned == 2){
			weaponDMG = 10;
			Instantiate(moreDamage, new Vector2(600,(-199)), Quaternion.identity);
		}
		if (weaponOwned == 3){
			weaponDMG = 10;
			Instantiate(noDamage, new Vector2(600,(-199)), Quaternion.identity);
		}

		runWepManager = false;
	}
}
