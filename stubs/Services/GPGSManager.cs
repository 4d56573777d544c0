// Stand-in for the Google Play Games wrapper (GPGSManager): starts signed out, signs in one local player, remembers achievements.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GPGSManager : MonoBehaviour
{
	/// <summary>Called after a successful Login.</summary>
	public Action Loginsuccesshandler;

	bool loggedIn;
	List<string> unlockedAchievements = new List<string>();

	public void Login()
	{
		loggedIn = true;
		Debug.Log("GPGS: signed in local player");
		if (Loginsuccesshandler != null)
			Loginsuccesshandler();
	}

	public bool IsGPGSLoggedIn()
	{
		return loggedIn;
	}

	public void Logout()
	{
		loggedIn = false;
		Debug.Log("GPGS: signed out");
	}

	public void UnlockAchievement(string id)
	{
		if (!unlockedAchievements.Contains(id))
			unlockedAchievements.Add(id);
		Debug.Log("GPGS: achievement unlocked " + id);
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("GPGS: achievements: " + (unlockedAchievements.Count == 0 ? "none unlocked" : string.Join(", ", unlockedAchievements)));
	}

	public void ShowLeaderBoard()
	{
		Debug.Log("GPGS: leaderboard shown for local player");
	}
}
