/*
 * Turns a level score into zero to three stars by comparing it with fixed fractions of a per-level
 * target score. The target table is built once, in the static constructor.
 */
using UnityEngine;
using System.Collections.Generic;

//Rate score by level

static public class StarRating {
    public const float starRatingOne = 250f / 1000f;
    public const float starRatingTwo = 500f/1000f;
    public const float starRatingThree = 1f;

    public static Dictionary<string, int> levelHighscore;

    static StarRating() {
        Dictionary<string, int> d = new System.Collections.Generic.Dictionary<string, int>();
        d.Add("Level1", 14000);
        d.Add("Level2", 10000);
        d.Add("Level3", 6100);
        d.Add("Level4", 6400);
        d.Add("Level5", 5600); 
        d.Add("Level6", 5700);
        d.Add("Level7", 2900);
        d.Add("Level8", 3900);
        d.Add("Level9", 4500);
        d.Add("Level10", 5000);
        d.Add("Level11", 5000);
        d.Add("Level12", 10000);
        d.Add("Level13", 10000);
        d.Add("Level14", 10000);
        d.Add("Level15", 10000);
        d.Add("Level16", 10000);
        d.Add("Level17", 10000);
        d.Add("Level18", 10000);
        d.Add("Level19", 10000);
        d.Add("Level20", 10000);
        StarRating.levelHighscore = d;
    }

    public static int rate(string levelName,int score){
		int highscore = 10000;
		// Level names missing from the table use a target of 10000.
		if(!levelHighscore.TryGetValue(levelName ,out highscore))
			highscore = 10000;
		
		// For Level1, with a target of 14000, scores of 14000 or more give 3 stars, 7000 or more
		// give 2, 3500 or more give 1, and anything lower gives 0.
		if(score >= highscore * starRatingThree){
			return 3;
		} else if(score >= highscore * starRatingTwo){
			return 2;
		} else if(score >= highscore * starRatingOne){
			return 1;
		}

		return 0;
	}

}
