/*
 * Talks to the score server through HTTP form posts: it sends a player's score and reads back the
 * top leaderboard rows. A fetch has two steps, and the record request starts only if the initial
 * request's reply is exactly "done". The unsuffixed methods fill nameLabels, rankLabels and
 * scoreLabels and hide loadingSprite, while the "1" methods fill the "1" label arrays and hide
 * loadingSpriteNew. Every request carries a per-install UUID, which is also used to mark the
 * player's own row in yellow.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;

public class GlobalHighScoreDataScript : MonoBehaviour {

    public UILabel[] nameLabels;
    public UILabel[] rankLabels;
    public UILabel[] scoreLabels;
	public GameObject loadingSprite,loadingSpriteNew;

	public UILabel[] nameLabels1;
	public UILabel[] rankLabels1;
	public UILabel[] scoreLabels1;

    private string PostScoreUrl = "http://scores.example/HighScore/unicorn/postScore.php";
    private string GetHighscoreUrl = "http://scores.example/HighScore/unicorn/getnewrecord.php";
	private string GetHighscoreUrlInitial = "http://scores.example/HighScore/unicorn/cronHighscores.php";
	string UUID;
	/// <summary>
	/// Set true only when a post reply is exactly "done"; nothing here resets it.
	/// </summary>
	public bool scoreIsPosted;
    void Awake()
    {
    }

    void Start()
    {
		//getting uuid
		if(PlayerPrefs.GetString("UUID").Equals(string.Empty))
		{
			UUID = System.Guid.NewGuid().ToString();	
			PlayerPrefs.SetString("UUID",UUID);
		}
		else
		{
			UUID = PlayerPrefs.GetString("UUID");
		}
    }

	public void PostGlobalScore(int GOscore){
        StartCoroutine(PostGlobalScoreData(UUID, GOscore));
		
	}

	/// <summary>
	/// Sends uid, score and the saved username after a 0.2 s wait; any reply other than "done" is
	/// logged with the WWW error.
	/// </summary>
	public IEnumerator PostGlobalScoreData(string uid, int score)
	{
		string _username = PlayerPrefs.GetString("username");

		WWWForm form = new WWWForm();
		form.AddField("uid",UUID);
		form.AddField("score",score);
		form.AddField("name",_username);
		
		yield return new WaitForSeconds(0.2f);
		
		
		WWW www = new WWW(PostScoreUrl, form);
		yield return www;
		
		if(www.text == "done")
		{
			scoreIsPosted = true;
			
		}
		else
		{
			print ("There was an error posting the high score: " + www.error);
		}
	}

	// get global user data
	public void GetGlobalUserDataVal()
	{
		StartCoroutine("GetScoreMainInitial");
	}

	public void GetScoreMainNew(){
		StartCoroutine("GetScoreMain");

	}
	IEnumerator GetScoreMainInitial()
	{
		
		WWWForm form = new WWWForm();
		form.AddField("uid",UUID);
		WWW www = new WWW(GetHighscoreUrlInitial, form);
		yield return www;
		
		// Stops silently unless the reply is exactly "done".
		if(www.text == "done"){
			GetScoreMainNew();
		}
	}

    IEnumerator GetScoreMain()
    {
       
        int nameIndex=0;
        int scoreIndex =0;
		int rankIndex=0;
		int uidIndex=0;
		int currentuserIndex=-1;
        
        WWWForm form = new WWWForm();
		// IsVal alternates between requests: one fetch sends val 0 and sets the pref to 1, the
		// next sends 1 and resets it to 0. GetScoreMain1 shares the same toggle.
		if(PlayerPrefs.GetInt("IsVal")== 0)
		{
	        form.AddField("uid",UUID);
			form.AddField("val",0);
			PlayerPrefs.SetInt("IsVal",1);
	       
	      	
		}
		else
		{ 
			form.AddField("uid",UUID);
			form.AddField("val",1);
			PlayerPrefs.SetInt("IsVal",0);
		}
		
		
        WWW www = new WWW(GetHighscoreUrl, form);
        
        yield return www;
        
		if(www.text == string.Empty)
		{
			
		}
		else{

		string response = www.text;
		response        = response.Trim();
        // Each line is one row of '$'-separated fields: name, score, rank, uid. Example:
        // "Ann$120$3$x" fills slot 0 with Ann, 120 and rank 3. Lines with fewer than four fields
        // are skipped, and rows after the fifth kept row are ignored.
        string[] lines  = response.Split('\n');
        string[] rank   = new string[5];
        string[] names  = new string[5];
        string[] scores = new string[5];
		string[] uid = new string[5];
        string[] result;
        
		foreach (string line in  lines)
        {
            result          = line.Split('$');
            if(result.Length < 4 || nameIndex >= names.Length)
                continue;
            
            names[nameIndex++]   = result[0];
			scores[scoreIndex++] = result[1];
			rank[rankIndex++]  = result[2];
			uid[uidIndex++] = result[3];

			// Marks the row whose uid matches the stored UUID. currentuserIndex stays -1 when no
			// row matches, and no row is marked.
			if(result[3] == PlayerPrefs.GetString("UUID"))
			{
				// The index counts only kept rows, so it matches the label slot that row fills.
				currentuserIndex = uidIndex-1;
			}
        }
        
        
        while (lines.Length <= 0)
              yield return new WaitForSeconds(0.2f);
		
		loadingSprite.SetActiveRecursively(false);
        
        // Each label array needs at least five entries. The loop stops at the first empty slot, so
        // fewer rows leave the later labels untouched. Example: a 20-character name shows as its
        // first 14 characters plus "..". The 0.5 s pause reveals the rows one at a time.
        for (int loopCounter = 0; loopCounter < 5; loopCounter++)
        {

			if(names[loopCounter]==null)
				break;
			
			if(names[loopCounter].Length>=14){
				nameLabels[loopCounter].text = names[loopCounter].Substring(0,14)+"..";
			}
			else if(loopCounter == currentuserIndex)
			{
				nameLabels[loopCounter].text = names[loopCounter];
			}
			else{
				nameLabels[loopCounter].text = names[loopCounter];                
			}
			scoreLabels[loopCounter].text = scores[loopCounter] ;
			rankLabels[loopCounter].text  = "#"+ rank[loopCounter];
			
			yield return new WaitForSeconds(0.5f);
        }
		}

		// This also runs after an empty reply.
		if(currentuserIndex != -1)
		{
			nameLabels[currentuserIndex].color = Color.yellow;
			scoreLabels[currentuserIndex].color = Color.yellow;
			rankLabels[currentuserIndex].color = Color.yellow;
		}
    }
	// get global user data
	
	public void GetGlobalUserDataVal1()
	{
		StartCoroutine("GetScoreMainInitial1");
	}
	
	public void GetScoreMainNew1(){
		StartCoroutine("GetScoreMain1");
		
	}
	IEnumerator GetScoreMainInitial1()
	{
		
		WWWForm form = new WWWForm();
		form.AddField("uid",UUID);
		WWW www = new WWW(GetHighscoreUrlInitial, form);
		yield return www;
		
		if(www.text == "done"){
			GetScoreMainNew1();
		}
	}
	
	/// <summary>
	/// Same parsing and highlighting as GetScoreMain, but it writes the "1" label arrays, hides
	/// loadingSpriteNew and reveals a row every 0.1 s.
	/// </summary>
	IEnumerator GetScoreMain1()
	{
		
		int nameIndex=0;
		int scoreIndex =0;
		int rankIndex=0;
		int uidIndex=0;
		int currentuserIndex=-1;
		
		WWWForm form = new WWWForm();
		if(PlayerPrefs.GetInt("IsVal")== 0)
		{
			form.AddField("uid",UUID);
			form.AddField("val",0);
			PlayerPrefs.SetInt("IsVal",1);
			
			
		}
		else
		{ 
			form.AddField("uid",UUID);
			form.AddField("val",1);
			PlayerPrefs.SetInt("IsVal",0);
		}
		
		
		WWW www = new WWW(GetHighscoreUrl, form);
		
		yield return www;
		
		if(www.text == string.Empty)
		{
			
		}
		else{
			
			string response = www.text;
			response        = response.Trim();
			string[] lines  = response.Split('\n');
			string[] rank   = new string[5];
			string[] names  = new string[5];
			string[] scores = new string[5];
			string[] uid = new string[5];
			string[] result;
			
			foreach (string line in  lines)
			{
				result          = line.Split('$');
				if(result.Length < 4 || nameIndex >= names.Length)
					continue;
				
				names[nameIndex++]   = result[0];
				scores[scoreIndex++] = result[1];
				rank[rankIndex++]  = result[2];
				uid[uidIndex++] = result[3];
				
				if(result[3] == PlayerPrefs.GetString("UUID"))
				{
					currentuserIndex = uidIndex-1;
				}
			}
			
			
			while (lines.Length <= 0)
				yield return new WaitForSeconds(0.2f);
			
			loadingSpriteNew.SetActiveRecursively(false);
			
			for (int loopCounter = 0; loopCounter < 5; loopCounter++)
			{
				
				if(names[loopCounter]==null)
					break;
				
				if(names[loopCounter].Length>=14){
					nameLabels1[loopCounter].text = names[loopCounter].Substring(0,14)+"..";
				}
				else if(loopCounter == currentuserIndex)
				{
					nameLabels1[loopCounter].text = names[loopCounter];
				}
				else{
					nameLabels1[loopCounter].text = names[loopCounter];                
				}
				scoreLabels1[loopCounter].text = scores[loopCounter] ;
				rankLabels1[loopCounter].text  = "#"+ rank[loopCounter];
				
				yield return new WaitForSeconds(0.1f);
			}
		}
		
		if(currentuserIndex != -1)
		{
			nameLabels1[currentuserIndex].color = Color.yellow;
			scoreLabels1[currentuserIndex].color = Color.yellow;
			rankLabels1[currentuserIndex].color = Color.yellow;
		}
	}
}
