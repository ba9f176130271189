using System;
using UnityEngine;

/*
DEBUG INFOS : 

BROADCAST ===> pour Broadcaster les messages a travers les objets "enfants" du detenteur du script

*/

// Weapon script that manages a pool of Weapon Prefabs
// Pressing the number keys will select a weapon

// Manages selection of the current weapon, holstering of weapons



[Serializable]
public class PlayerWeapons : MonoBehaviour
{
	// Integer value that determines if the weapon is available
	public int can_use_m16 = 0;
	public int can_use_shotgun = 0;
	public int can_use_launcher = 0;
	public int can_use_scie = 0;
	public int can_use_magnum = 0;
	public int can_use_blood = 0;
	
	public int blood = 0;
	public int fourrure = 0;
	
	public int cac_up = 0;
	public int m16_up = 0;
	public int magnum_up = 0;
	public int shotgun_up = 0;
	public int ArmeSuivante;
	public String arme = "cac";
	
	public int timer;
	
	/// <summary>
	/// l'etat du bonus des armes lumiere pour passer à la derniere
	/// </summary>
	private int Score;
	
	public virtual void ApplyBlood(int Up)
	{
		// Adds to the running blood total. A negative Up lowers it.
		blood = blood + Up;
	}
	
	public virtual void ApplyFourrure(int Up)
	{
		fourrure = fourrure + Up;
		GameObject.Find("FourrureText").SendMessageUpwards("ApplyFourrure", Up, SendMessageOptions.DontRequireReceiver );
	}
	public virtual void ApplyScore(int Up)
	{
		// Overwrites Score instead of adding to it, so the caller must pass the running total.
		Score = Up;
	}
	
	public virtual void Awake ()
	{
		
		SelectWeapon(0); // l'arme courrante = le cac
		arme = "cac";
     
	}
	public virtual void Update ()
	{
		// Runs once: after this, cac_up is 1 and the check fails. A Score of 300000 or more sets
		// every upgrade flag and switches to child 10.
		if (Score >= 300000 && cac_up != 1)
		{
			
			cac_up = 1;
			m16_up = 1;
			magnum_up = 1;
			shotgun_up = 1;
			SelectWeapon(10);
		}
		if (can_use_magnum == 0 )
		{
			// The price check is strict: a key 2 press needs more than 30000 blood. The purchase
			// runs before the selection checks below, so the same press buys and equips the
			// magnum.
			if (Input.GetKeyDown("2") && blood>30000 )
			{
				
					gameObject.audio.Play();
					blood = blood - 30000;
					GameObject.Find("HuD_Liquide_Jauge").SendMessageUpwards("ApplySangMoins", -30000, SendMessageOptions.DontRequireReceiver );
				
					// Sends the new blood total so the counter display can update.
					GameObject.Find("BloodText").SendMessageUpwards("ApplyBloodNew", blood, SendMessageOptions.DontRequireReceiver );
					can_use_magnum = 1;
			}
		}
		
		
		if (can_use_shotgun == 0 )
		{  
			if(Input.GetKeyDown("3") && blood>55000)
			{
				
					gameObject.audio.Play();
					blood = blood - 55000;
					GameObject.Find("HuD_Liquide_Jauge").SendMessageUpwards("ApplySangMoins", -55000, SendMessageOptions.DontRequireReceiver );
				
					GameObject.Find("BloodText").SendMessageUpwards("ApplyBloodNew", blood, SendMessageOptions.DontRequireReceiver );
					can_use_shotgun=1;
				
			}
				
		}
		
		if (can_use_m16 == 0 )
		{    
			if (Input.GetKeyDown("4") && blood>100000)
			{
				
					gameObject.audio.Play();
					blood = blood - 100000;
					GameObject.Find("HuD_Liquide_Jauge").SendMessageUpwards("ApplySangMoins", -100000, SendMessageOptions.DontRequireReceiver );
				
					GameObject.Find("BloodText").SendMessageUpwards("ApplyBloodNew", blood, SendMessageOptions.DontRequireReceiver );
					can_use_m16=1;
				
			}
		}
		if (can_use_launcher == 0)
		{
			if (Input.GetKeyDown("5") && blood > 200000)
			{
				
					gameObject.audio.Play();
					blood = blood - 200000;
					GameObject.Find("HuD_Liquide_Jauge").SendMessageUpwards("ApplySangMoins", -200000, SendMessageOptions.DontRequireReceiver );
				
					GameObject.Find("BloodText").SendMessageUpwards("ApplyBloodNew", blood, SendMessageOptions.DontRequireReceiver );
					can_use_launcher = 1;
				
			}
		}
		
		// Set every frame, so key 6 never needs a purchase.
		can_use_blood = 1;
		
		
		// If the user presses the fire button then use method "Fire"
		if (Input.GetButton("Fire1")) //"Fire1" qui doit apparaitre dans les inputs par .. :|
			            BroadcastMessage("Fire"); // ===> Broadcast a cet objet puis a tous ses objets enfant
		
		// Check if the user is changing their weapon selection

		if (Input.GetKeyDown ("1"))
		   if (cac_up == 0)
			{
				// Key 1 picks child 0, or child 10 once upgraded. The other keys also switch to a
				// different child index when their upgrade flag is set.
				SelectWeapon(0);
		
			}
			else
				SelectWeapon(10);
		
		if (Input.GetKeyDown ("3") && can_use_shotgun !=0) // si il a le shotgun
        	 if (shotgun_up == 0)
				SelectWeapon(5);
			else
				SelectWeapon(3);
		
		
		if (Input.GetKeyDown ("2") && can_use_magnum !=0) // si il a le magnum
			 if (magnum_up == 0)
				SelectWeapon(7);
		 	else
				SelectWeapon(1);
		
		if (Input.GetKeyDown ("4") && can_use_m16!= 0) // si il a le m16
			if (m16_up == 0)
				SelectWeapon(6);
			else
				SelectWeapon(2);
		
			else if (Input.GetKeyDown("5") && can_use_launcher != 0) // si il a le lance-roquette
			{
				// This branch is only reached when the key 4 condition is false.
				SelectWeapon(4);
				arme = "launcher"; // l'arme courante = lance-grenade
				
			}
			else if (Input.GetKeyDown("6") && can_use_blood !=0) // si il a le lance bloodSword
			{
				SelectWeapon(8);
			}

	}
	// Deactivate all weapons then activate the
	// selected weapon by index
	public virtual void SelectWeapon (int index)
	{
		// Child order matters: index is a child position. An index with no matching child
		// deactivates every weapon.
		for (var i=0; i<transform.childCount; i++)
		{
			if (i == index)
			
					transform.GetChild(i).gameObject.SetActiveRecursively(true);
			else
				transform.GetChild(i).gameObject.SetActiveRecursively(false);
		}
	}

    public virtual void Main()
    {
    }
} // END
