/*
 * A countdown component that subtracts Time.deltaTime every frame and raises timerReachedZero on
 * expiry, then reloads if it loops. The static pause and resume events let every subscribed timer
 * pause together. Each timer listens to only one of them at a time: pause swaps it onto the resume
 * event, and resume swaps it back. A timer does nothing until setTimer arms it. create and
 * doThisAndSelfDestruct each build their own host GameObject.
 */
using UnityEngine;

//Important!  Make sure your event listener method is not a public method.  
//It works with public ones, but quirks show up in webplayer.
public class Timer : MonoBehaviour{
	public float timeLeft{
		get; 
		private set;
	}
	public bool running{
		get; 
		private set;
	}
	public bool isLooping = false;
	private bool paused;
	private bool m_globallyPauseable; //OPTIONAL
	public bool globallyPauseable {
		get {
			return m_globallyPauseable;
		} 
		set {
			m_globallyPauseable = value;
			// Both handlers are removed first, so setting the property repeatedly never subscribes
			// a handler twice.
			globalPauseEvent -= pause;
			globalResumeEvent -= resume;
			
			if(m_globallyPauseable == true){
				if(paused == true)
					globalResumeEvent += resume;
				else
					globalPauseEvent += pause;
			}else{
				//dont do anything as this was already removed at the beginning of the set
			}
		}
	}
	
	public static event System.Action globalPauseEvent;
	public static event System.Action globalResumeEvent;
	public event System.Action timerReachedZero;
	
	float lastTimerWait;


	public static void globalPause(){
		if(globalPauseEvent != null)
		globalPauseEvent();
	}
	public static void globalResume(){
		if(globalResumeEvent != null)
		globalResumeEvent();
	}
	
	public static Timer create(){
		GameObject hostObject = new GameObject("Timer");
		Timer timer = hostObject.AddComponent<Timer>();
		return timer;
	}

	/// <summary>
	/// Returns null and creates nothing when there is no callback or the duration is not positive.
	/// </summary>
	public static Timer doThisAndSelfDestruct(float _timerDuration = -1f, System.Action _onCompleteCallback = null){
		if(_onCompleteCallback == null || _timerDuration <= 0f)
			return null;

		GameObject hostObject = new GameObject("Timer");
		Timer timer = hostObject.AddComponent<Timer>();

		// create the sub-delegate that lets us chain our timers and destroy this gameobject at the end
		System.Action subEventListener = () =>
		{
			_onCompleteCallback(); // callback first, then destory this gameObject

			UnityEngine.Object.Destroy(hostObject);
		};

		// listen to our delegate:
		timer.setTimer(_timerDuration, subEventListener, false);

		// return created Timer instance just in case we need to access it
		return timer;
	}
	
	/// <summary>
	/// Every timer joins the global pause here, whatever globallyPauseable says, until that
	/// property is set to false.
	/// </summary>
	public void Awake(){
		paused = false;
		running = false;
		
		globalPauseEvent -= pause;
		globalPauseEvent += pause;
	}
	
	public void Update(){
		if(paused == true)
			return;
		if(running == false)
			return;
		
		// Uses scaled time, so slow motion stretches the countdown, unlike ConstantTime.deltaTime.
		timeLeft -= Time.deltaTime;
		if(timeLeft <= 0){
			immediateFinish();
		}
	}
	
	private void immediateFinish(){
		timeLeft = 0f;
		running = false;
		
		if(timerReachedZero != null)
			timerReachedZero();
		
		// If the listener called setTimer during this same frame, the new timer stands and both
		// the loop reload and the listener clearing are skipped. Otherwise a looping timer
		// restarts from lastTimerWait, and a one-shot timer drops its listener.
		if(Time.frameCount != timerSetOnFrame){//checks if a new timer was set right away
			if(isLooping == true){
				timeLeft = lastTimerWait;
				running = true;
			}else
				timerReachedZero = null;
		}
	}
	
	/// <summary>
	/// Does nothing unless the timer is running, so a stopped timer never fires its listener here.
	/// </summary>
	public void forceImmediateFinish(){
		if(running == false)
			return;
		
		immediateFinish();
	}
	
	/// <summary>
	/// Leaves timeLeft and the global pause subscriptions as they are.
	/// </summary>
	public void resetClear(){
		timerReachedZero = null;
		isLooping = false;
		running = false;
		paused = false;
	}

	private int timerSetOnFrame;
	/// <summary>
	/// Replaces any previous listener rather than adding to it.
	/// </summary>
	public void setTimer (float _timerWait, System.Action _eventListener, bool _autoLoop = false){
		timerSetOnFrame = Time.frameCount;
		timerReachedZero = null;
		timerReachedZero += _eventListener;
		
		timeLeft = _timerWait;
		lastTimerWait = _timerWait;
		isLooping =_autoLoop;
		
		running = true;
	}
	
	public void pause(){
		globalPauseEvent -= pause;
		globalResumeEvent -= resume;
		
		globalResumeEvent += resume;
		
		paused = true;
	}

	public void resume(){
		globalResumeEvent -= resume;
		
		globalPauseEvent -= pause;
		globalPauseEvent += pause;
		
		paused = false;
	}
	
	public void destroy(){
		globalPauseEvent -= pause;
		globalResumeEvent -= resume;
		
		running = false;
		timerReachedZero = null;

		Destroy(gameObject);
	}
	
	/// <summary>
	/// Removes this timer from the static events, so they do not keep calling a destroyed
	/// component.
	/// </summary>
	public void OnDestroy(){
		destroy();
	}
	
}
