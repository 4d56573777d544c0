/*
 * Fills one leaderboard row from an FBUserData entry and styles it by position. InitializeProfile
 * must run before SetStyle, because it sets the dontShowMedal flag that SetStyle reads for
 * unranked entries. Awake hides the highlight and the medal until SetStyle or
 * EnableHighlightedImage shows them.
 */
using UnityEngine;
	
public class LeaderBoardProfile : MonoBehaviour
{
	
	public UILabel nameLabel;
	public UILabel scoreLabel;
	public UILabel rankLabel;
	public UITexture pic;
	public UISprite baseImage;
	public UISprite highlightedImage;
	public UISprite medalImage;

    public Color[] baseColorStlyes;
    public string[] medalSpriteName;
    public string[] highlightedSpriteNames;

	const string UNREGISTERED_ENTRY = "-";
	bool dontShowMedal = false;

	void Awake(){
		highlightedImage.gameObject.SetActive(false);
		medalImage.gameObject.SetActive(false);
	}

	//if i==0,1,2 its 1st 2nd 3rd and else is 4th
	public void SetStyle(int i)
	{
        // Positions 0 to 2 use their own entries, and any later position uses index 3, so the
        // color and highlight arrays need four entries.
        if (i < 3)
        {
            baseImage.color = baseColorStlyes[i];
            highlightedImage.spriteName = highlightedSpriteNames[i];

            if (!dontShowMedal)
            {
                medalImage.gameObject.SetActive(true);
                medalImage.spriteName = medalSpriteName[i];
            }

            else
            {
                medalImage.gameObject.SetActive(false);
            }
        }

        else
        {
            baseImage.color = baseColorStlyes[3];
            highlightedImage.spriteName = highlightedSpriteNames[3];
            medalImage.gameObject.SetActive(false);
        }
	}

	public void InitializeProfile (FBUserData userData) {
		nameLabel.text = userData.name;
		scoreLabel.text = userData.score == 0 ? UNREGISTERED_ENTRY : userData.score.ToString();
		pic.mainTexture = userData.profile_pic;
		// Rank -1 marks an unranked entry: it shows "-", and SetStyle then hides the medal even in
		// the top three.
		if (userData.rank==-1)
		{
			dontShowMedal=true;
			rankLabel.text = UNREGISTERED_ENTRY;
		}
		else
		rankLabel.text = userData.rank.ToString();

	}

	public void EnableHighlightedImage()
	{
		highlightedImage.gameObject.SetActive(true);
	}

}
