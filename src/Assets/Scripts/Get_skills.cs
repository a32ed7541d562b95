/*
 * Spends skill points on six upgrade counters kept in PlayerPrefs and mirrors them in UI texts.
 * Start shows the stored point total and each counter. Each of the six public methods re-reads
 * "point", and only when it is above zero takes one point, adds one to its own counter key, writes
 * both back, and refreshes that counter's text and the point text. PlayerPrefs is the only state
 * shared between calls, so Current_points is just a working copy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Get_skills : MonoBehaviour 
{
	public Text Points_Gui;
	/// <summary>
	/// Working copy of the "point" key. Every spend method reloads it first, so a stale count is
	/// never written back over a value changed elsewhere in PlayerPrefs.
	/// </summary>
	public int Current_points;
	public Text FirerateGui;
	public Text WalkSpeedGui;
	public Text MagazineSizeGui;
	public Text FireSpreadGui;
	public Text ReloadSpeedGui;
	public Text HealthGui;
	// Use this for initialization
	void Start () 
	{
			// GetInt yields 0 for a key never written, so a fresh profile shows 0 points and "0 %"
			// for every counter.
			Current_points = PlayerPrefs.GetInt("point");
			Points_Gui.text  = " " + Current_points;
			// The stored count is shown as it is with " %" appended, so a firerate of 3 reads "3
			// %".
			FirerateGui.text = Convert.ToString(PlayerPrefs.GetInt ("firerate")) + " %";
			WalkSpeedGui.text = Convert.ToString(PlayerPrefs.GetInt ("walkspeed")) + " %";
			MagazineSizeGui.text = Convert.ToString(PlayerPrefs.GetInt ("magazinesize")) + " %";
			FireSpreadGui.text = Convert.ToString(PlayerPrefs.GetInt ("firespread")) + " %";
			ReloadSpeedGui.text = Convert.ToString(PlayerPrefs.GetInt ("reloadspeed")) + " %";
			HealthGui.text = Convert.ToString(PlayerPrefs.GetInt ("health")) + " %";

		
	}
	
	public void Skills_FireRate()
	{
		Current_points = PlayerPrefs.GetInt("point");
		// Only a positive balance buys, and at 0 the click changes nothing. Example: point 2 and
		// firerate 4 become point 1 and firerate 5, shown as "5 %".
		if (Current_points > 0) 
		{
		Current_points -=1;
		PlayerPrefs.SetInt("point",Current_points);
		var add = PlayerPrefs.GetInt("firerate");
		PlayerPrefs.SetInt("firerate",add + 1);
		FirerateGui.text = Convert.ToString(PlayerPrefs.GetInt ("firerate"))  + " %";
		Points_Gui.text  = " " + Current_points;
		}
	
	}
	
	public void Skills_walkSpeed()
	{
		Current_points = PlayerPrefs.GetInt("point");
		if (Current_points > 0) 
		{
			Current_points -=1;
			PlayerPrefs.SetInt("point",Current_points);
			var add = PlayerPrefs.GetInt("walkspeed");
			PlayerPrefs.SetInt("walkspeed",add + 1);
			WalkSpeedGui.text = Convert.ToString(PlayerPrefs.GetInt ("walkspeed")) + " %";
			Points_Gui.text  = " " + Current_points;
		}
	}
	
	public void Skills_MagazinSize()
	{
		Current_points = PlayerPrefs.GetInt("point");
		if (Current_points > 0) 
		{
			Current_points -=1;
			PlayerPrefs.SetInt("point",Current_points);
			var add = PlayerPrefs.GetInt("magazinesize");
			PlayerPrefs.SetInt("magazinesize",add + 1);
			MagazineSizeGui.text = Convert.ToString(PlayerPrefs.GetInt ("magazinesize")) + " %";
			Points_Gui.text  = " " + Current_points;
		}
	}
	
	
	public void Skills_FireSpread()
	{
		Current_points = PlayerPrefs.GetInt("point");
		if (Current_points > 0) 
		{
			Current_points -=1;
			PlayerPrefs.SetInt("point",Current_points);
			var add = PlayerPrefs.GetInt("firespread");
			PlayerPrefs.SetInt("firespread",add + 1);
			FireSpreadGui.text = Convert.ToString(PlayerPrefs.GetInt ("firespread"))+ " %";
			Points_Gui.text  = " " + Current_points;
		}
	}
	
	public void Skills_reloadspeed()
	{
		Current_points = PlayerPrefs.GetInt("point");
		if (Current_points > 0) 
		{
			Current_points -=1;
			PlayerPrefs.SetInt("point",Current_points);
			var add = PlayerPrefs.GetInt("reloadspeed");
			PlayerPrefs.SetInt("reloadspeed",add + 1);
			ReloadSpeedGui.text = Convert.ToString(PlayerPrefs.GetInt ("reloadspeed")) + " %";
			Points_Gui.text  = " " + Current_points;
		}
	}
	
	public void Skills_Health()
	{
		Current_points = PlayerPrefs.GetInt("point");
		if (Current_points > 0) 
		{
			Current_points -=1;
			PlayerPrefs.SetInt("point",Current_points);
			var add = PlayerPrefs.GetInt("health");
			PlayerPrefs.SetInt("health",add + 1);
			HealthGui.text = Convert.ToString(PlayerPrefs.GetInt ("health")) + " %";
			Points_Gui.text  = " " + Current_points;
		}
	
	}

	
	
}
