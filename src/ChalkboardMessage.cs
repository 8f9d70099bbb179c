/*
 * Drives a chalkboard banner from three DailyChallengeModule events, which it subscribes to in
 * Start and drops in OnDestroy. The word label slides in from the right with iTween and slides
 * back out by the background width. When the hide tween completes, it deactivates the object
 * unless a word-complete sequence is running, which wordComplete tracks. A collected letter shows
 * the banner for about 1.3 seconds. A completed word waits 1.9 seconds for that to finish, then
 * chains coroutines that show "completed", play audio, fade it out, fade a coin reward in and out
 * and slide away.
 */
using UnityEngine;
using System.Collections;

public class ChalkboardMessage : MonoBehaviour {
	private float displayCompletedLettersTime = 1f;
	private float displayCollectedLettersTime = 1f;
	private float tweenInTime = 0.3f;
	private float tweenOutTime = 0.3f;
	private float tweenLettersFadeIntTime = 0.2f;
	private float tweenPriceFadeTime = 0.3f;

	Hashtable ht_HideMessage = new Hashtable();
	Hashtable ht_ShowMessage = new Hashtable();
	Hashtable ht_PunchMessage = new Hashtable();
	
	[SerializeField] UILabel all;
	[SerializeField] UILabel collected;
	[SerializeField] UIWidget placeHolder;
	[SerializeField] UILabel tweenLetters;
	[SerializeField] UILabel reward;
	Transform letterTransform;
	bool wordComplete = false;
	[SerializeField] UISprite bgSprite;

	int lastRewarPrice;
	
	void Awake(){
		ht_HideMessage.Add("position", Vector3.zero);
		ht_HideMessage.Add("time", tweenOutTime);
		ht_HideMessage.Add("easeType", iTween.EaseType.easeInBack);
		ht_HideMessage.Add("islocal", true);
		ht_HideMessage.Add("oncomplete", "onComplete");
		ht_HideMessage.Add("oncompletetarget", gameObject);
		
		ht_ShowMessage.Add("position", Vector3.zero);
		ht_ShowMessage.Add("time", tweenInTime);
		ht_ShowMessage.Add("easeType", iTween.EaseType.easeOutBack);
		ht_ShowMessage.Add("islocal", true);
		
		ht_PunchMessage.Add("x", 0.05f);
		ht_PunchMessage.Add("y", 0.05f);
		ht_PunchMessage.Add("time", 1f);
	}

	/// <summary>
	/// iTween calls this when the hide tween ends, and Start calls it once so the banner begins
	/// hidden.
	/// </summary>
	void onComplete(){
		if(!wordComplete)
			NGUITools.SetActive(gameObject, false);
	}

	void Start(){
		reward.text = string.Empty;
		all.text = string.Empty;
		collected.text = string.Empty;
		letterTransform = all.transform;
		DailyChallengeModule.buildStringEvent += initLetters;
		DailyChallengeModule.letterCollectedEvent += onLetterCollected;
		DailyChallengeModule.wordCompletedEvent += OnWordComplete;
		resetPosition();
		onComplete();		
	}

	void OnDestroy(){
		DailyChallengeModule.buildStringEvent -= initLetters;
		DailyChallengeModule.letterCollectedEvent -= onLetterCollected;
		DailyChallengeModule.wordCompletedEvent -= OnWordComplete;
	}
	
	public void initLetters(string words, int _collected){
		// The trailing space lets _collected reach the word length plus one. For "cat" and 2, all
		// shows "CAT " and collected shows "CA"; a larger or negative count makes Substring throw.
		words = words.ToUpperInvariant() + " ";
		all.fontSize = 60;
		collected.fontSize = 60;
		all.text = words;
		all.alpha = 1f;
		tweenLetters.alpha = 0f;
		string collectedString = words.Substring(0,_collected);
		collected.alpha = 1f;
		reward.text = string.Empty;
		collected.text = collectedString;
		resetPosition();
		wordComplete = false;
	}
	
	void tweenOut(){
		// Slides out to the right by the background sprite's width, in local space.
		ht_HideMessage["position"] = Vector3.right * (float)bgSprite.width;
		iTween.MoveTo(all.gameObject, ht_HideMessage);
	}

	void tweenIn(){
		NGUITools.SetActive(gameObject, true);
		ht_ShowMessage["position"] = Vector3.zero;
		iTween.MoveTo(all.gameObject, ht_ShowMessage);
	}
	
	void resetPosition(){
		// Parks the label one label width plus 100 to the right, so tweenIn slides it in from
		// there to zero.
		letterTransform.localPosition = Vector3.right * (all.width + 100);
	}
	
	void onLetterCollected(string _collectedLetters){
		NGUITools.SetActive(gameObject, true);
		_collectedLetters = _collectedLetters.ToUpperInvariant() + " ";
		// Input must be non-empty. "ca" becomes "CA ", collected shows "C" and tweenLetters fades
		// in "CA ", so the newest letter appears only with the fade.
		collected.text = _collectedLetters.Substring(0,_collectedLetters.Length-2);
		tweenLetters.text = _collectedLetters;
		tweenLetters.alpha = 0f;
		TweenAlpha tween = UITweener.Begin<TweenAlpha>(tweenLetters.gameObject, tweenLettersFadeIntTime);
		// The 0.4 second delay lets the slide-in finish first; dispatchAudio waits the same time.
		tween.delay = tweenInTime + 0.1f;
		tween.to = 1f;
		tween.from = 0f;
		StartCoroutine(tweenInOut());
		StartCoroutine(dispatchAudio());	// delayed, to play after message opens
	}

	IEnumerator dispatchAudio(){
		yield return new WaitForSeconds(tweenInTime + 0.1f);
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio,"LetterCollected"));
	}

	IEnumerator tweenInOut(){
		yield return null;
		tweenIn();
		yield return new WaitForSeconds(tweenInTime + displayCollectedLettersTime);
		tweenOut();
	}

	void OnWordComplete(string word, int price){
		wordComplete = true;
		lastRewarPrice = price; 
		StartCoroutine(writeWord(word.ToUpperInvariant()));
	}
	
	IEnumerator writeWord(string word){
		// 0.3 + 0.3 + 1 + 0.3 = 1.9 seconds, which outlasts the 1.6 second in, display and out of
		// a letter collected at the same moment.
		yield return new WaitForSeconds(tweenInTime + tweenOutTime + displayCollectedLettersTime + 0.3f);
		tweenLetters.alpha = 0f;
		tweenLetters.text = string.Empty;
		all.text = "completed ";
		resetPosition();
		collected.text = "completed";
		// Hiding all leaves only the collected label's "completed" visible.
		all.alpha = 0f;
		
		tweenIn();
		
		yield return new WaitForSeconds(tweenInTime);
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio,"WordComplete"));
		yield return new WaitForSeconds(displayCompletedLettersTime);

		TweenAlpha tween = UITweener.Begin<TweenAlpha>(collected.gameObject, tweenPriceFadeTime);
		tween.delay = tweenPriceFadeTime;
		tween.to = 0f;
		tween.from = 1f;
		
		yield return new WaitForSeconds(tweenPriceFadeTime + 0.1f);
		StartCoroutine(showReward());
	}

	IEnumerator showReward(){
		// A price of 50 gives "50 COINS".
		reward.text = lastRewarPrice + " COINS";
		reward.alpha = 0f;
		
		TweenAlpha tween = UITweener.Begin<TweenAlpha>(reward.gameObject, tweenLettersFadeIntTime);
		tween.delay = tweenPriceFadeTime;
		tween.to = 1f;
		tween.from = 0f;

		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio,"LetterReward"));
		yield return new WaitForSeconds(displayCompletedLettersTime + tweenPriceFadeTime + 0.1f);
		reward.alpha = 1f;

		tween = UITweener.Begin<TweenAlpha>(reward.gameObject, tweenLettersFadeIntTime);
		tween.delay = tweenPriceFadeTime;
		tween.to = 0f;
		tween.from = 1f;

		yield return new WaitForSeconds(tweenPriceFadeTime + 0.1f);
		
		tweenOut();
		// Cleared before the slide-out ends, so the hide tween's completion callback deactivates
		// the banner.
		wordComplete = false;
		yield return new WaitForSeconds(tweenOutTime);
		reward.text = string.Empty;
	}	
}
