/*
 * Test display of the font's glyphs: leaving the menu shows a gold sample string after 0.4 s, and
 * each tap or click then redraws it at the next scale.
 */
using UnityEngine;
using System.Collections;

public class FontTestModule : AbstractModule {

	T2DString test;

	bool touchesChangeFontTestText = false;

	float testFontScale = 0.4f;

	public override void handleEvent( PEventObject thisEvent )
	{
		switch( thisEvent.m_event )
		{
		case PEvent.ExitMenu:
		{
			StartCoroutine(fontTest());
		}
		break;
		}
	}

	private IEnumerator fontTest(float _scale = 0.4f)
	{
		yield return new WaitForSeconds(0.4f);

		T2D.safeDestroy( ref test );

		touchesChangeFontTestText = true;

		test = T2DString.createString<T2DString>( 
					"A B C D E F G H I J K L\n\nM N O P Q R S T U V W X Y Z\n\n1 2 3 4 5 6 7 8 9 0 . , - $\n\n: ! ? + *" 
			, Vector3.zero
			, _scale
			, FAlign.CENTER ,FAlign.CENTER, FontColor.Gold );

		test.scaleIn();
	}

	public void Update()
	{
		if(touchesChangeFontTestText == false)
		{
			return;
		}

		if(( Input.touchCount > 0 && Input.GetTouch( 0 ).phase == TouchPhase.Began ) || Input.GetMouseButtonDown( 0 )) 
		{
			// Clearing the flag ignores further taps until the redrawn string exists again.
			touchesChangeFontTestText = false;
			StopAllCoroutines();
			// Scale steps up by 0.1 per tap and wraps to 0.1 once it is at or above 1.0; the first
			// tap after the default 0.4 draws at 0.5.
			if(testFontScale >= 1.0f)
			{
				testFontScale = 0.1f;
			}
			else
			{
				testFontScale += 0.1f;
			}
			StartCoroutine(fontTest(testFontScale));
		}
	}
}
