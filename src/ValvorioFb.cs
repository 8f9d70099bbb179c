/*
 * The game's side of Facebook: logging in and out, the player's name, sending the high score and
 * reading the scores of the player and friends into ValvorioHiScoreEntry lines, whose pictures are
 * fetched and kept in FbImageCache. A login sends LoggedinToFacebook.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ValvorioFb
{
	public static string myName;
	public static ICollection hiscores;
	public static event Action playerLoggedOut;
	public static event Action requestedScoreUpdate;
	public static event Action hiscoresUpdated;

	// A sign-in kept from an earlier start goes on, with its scores read again.
	public static void init()
	{
		myName = FacebookSignIn.userName;
		hiscores = null;
		if( isLoggedIn() )
			QueryScores();
	}

	public static void login()
	{
		FacebookSignIn.logIn( onLogin );
	}

	private static void onLogin( bool _success )
	{
		if( !_success )
			return;
		myName = FacebookSignIn.userName;
		Lantalin.dispatchEvent( new PEventObject( PEvent.LoggedinToFacebook ) );
		QueryScores();
	}

	public static void QueryScores()
	{
		if( requestedScoreUpdate != null )
			requestedScoreUpdate();
		FacebookSignIn.queryScores( onScores );
	}

	private static void onScores( List<FacebookSignIn.Score> _scores )
	{
		List<ValvorioHiScoreEntry> entries = new List<ValvorioHiScoreEntry>();
		foreach( FacebookSignIn.Score score in _scores )
		{
			ValvorioHiScoreEntry entry = new ValvorioHiScoreEntry();
			entry.scoreOrder = entries.Count + 1;
			entry.scoreValueString = score.value.ToString();
			entry.userNickname = score.userName;
			entry.userId = score.userId;
			entry.profileImage = FbImageCache.getCached( score.userId );
			if( entry.profileImage == null )
				WWWImageDownload.fetch( FacebookSignIn.pictureUrl( score.userId ), _image => {
					FbImageCache.cacheTexture( entry.userId, _image );
					entry.setImage( _image );
				} );
			entries.Add( entry );
		}
		hiscores = entries;
		if( hiscoresUpdated != null )
			hiscoresUpdated();
	}

	public static void sendScore( long _score )
	{
		FacebookSignIn.postScore( _score, _sent => {
			if( _sent )
				QueryScores();
		} );
	}

	public static bool isLoggedIn()
	{
		return FacebookSignIn.loggedIn;
	}

	public static void logout()
	{
		FacebookSignIn.logOut();
		myName = null;
		hiscores = null;
		if( playerLoggedOut != null )
			playerLoggedOut();
	}

	// The lines the list shows: at most as many as it has places, around the player's own line.
	public static List<ValvorioHiScoreEntry> getScoreboardSegment()
	{
		List<ValvorioHiScoreEntry> entries = new List<ValvorioHiScoreEntry>();
		if( hiscores == null )
			return entries;
		foreach( ValvorioHiScoreEntry entry in hiscores )
			entries.Add( entry );
		int mine = Mathf.Max( 0, entries.FindIndex( e => e.userId == FacebookSignIn.userId ) );
		int first = Mathf.Clamp( mine - HighScoreList_NGUI.MAX_SCORES_SHOWN / 2, 0, Mathf.Max( 0, entries.Count - HighScoreList_NGUI.MAX_SCORES_SHOWN ) );
		return entries.GetRange( first, Mathf.Min( HighScoreList_NGUI.MAX_SCORES_SHOWN, entries.Count - first ) );
	}
}
