/*
 * Serializable record of a Facebook user's id, name, rank, score and profile picture; GetInstance
 * returns this same object.
 */
using System;
using Facebook;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FBUserData {
	public string id;
	public string name;
	public int rank;
	public int score;
	public string picUrl;
	public Texture2D profile_pic;

	public FBUserData GetInstance(){
		return this;
	}

}
