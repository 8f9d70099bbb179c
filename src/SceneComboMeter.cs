/*
 * Shows a short-lived row of combo pips above a world position and destroys it after about one
 * second. The static show() either rebuilds the most recent meter, if one was shown less than a
 * second ago, or creates a new game object carrying this component. Pips are instantiated as
 * children, set active or deactivated by the current count, and destroyed with the meter.
 */
using UnityEngine;
using System.Collections;

public class SceneComboMeter : MonoBehaviour
{
	private const float newMeterLimit=1f;
	
	/// <summary>
	/// These fields are static, so a later show() call can find and reuse the newest meter.
	/// </summary>
	private static SceneComboMeter LastInstance;
	private static float lastShowTime;
	private GameObject pipPrefab;
	private Vector3 worldAnchorPosition;
	private Vector3 positionFixY=new Vector3(0f,7f,0f);
	private DeactivateableObject[] meterPips;

	public void Awake()
	{
		LastInstance=this;
	}
	
	public void fadeAwayQuick()
	{
		StopAllCoroutines();
		StartCoroutine(fadeAway(0.2f));
	}
	
	IEnumerator fadeAway(float _fadeDuration)
	{
		yield return new WaitForSeconds(_fadeDuration);
		
		destroy();
	}
	
	void clear()
	{
		if(meterPips!=null) {
			for(int i=meterPips.Length-1;i>-1;i--) {
				Destroy(meterPips[i].gameObject);
			}
			meterPips=null;
		}
	}
	
	public void destroy()
	{
		StopAllCoroutines();
		clear();
		
		Destroy(gameObject);
	}
	
	public void OnDestroy()
	{
		// A newer meter may have replaced this reference, so it is cleared only if it still points
		// here.
		if(LastInstance==this) {
			LastInstance=null;
		}
	}
	
	public void setPrefabs(GameObject _pipPrefab)
	{
		pipPrefab=_pipPrefab;
	}
	
	public void setAnchorPosition(Vector3 _position)
	{
		worldAnchorPosition=_position+positionFixY;
		transform.position=_position+positionFixY;
	}

	public static void show(GameObject _pipPrefab,Vector3 _position,int _current,int _max)
	{
		// A call 0.5 s after the last one rebuilds the old meter at its old anchor, so _position
		// is ignored.
		if(LastInstance!=null && Time.time-lastShowTime < newMeterLimit) {
			// modify last one
			LastInstance.StopAllCoroutines();
			LastInstance.setPrefabs(_pipPrefab);
			LastInstance.clear();
			LastInstance.show(_current,_max);
		}
		else {
			GameObject meter=new GameObject("ComboMeter");
			
			SceneComboMeter comboMeter=meter.AddComponent<SceneComboMeter>();
			comboMeter.setAnchorPosition(_position);
			comboMeter.setPrefabs(_pipPrefab);
			comboMeter.show(_current,_max);
		}
	}
	
	private void show(int _current,int _max)
	{
		lastShowTime=Time.time;
		float width;
		bool inactive;
		
		meterPips=new DeactivateableObject[_max];
		for(int i=_max-1;i>-1;i--) {
			// With _current 2 and _max 4, pips 0 and 1 are active and pips 2 and 3 are
			// deactivated.
			inactive=i>=_current;
		
			if(inactive) {
				width=pipPrefab.GetComponent<DeactivateableObject>().getWidthDeactivated();
			}
			else {
				width=pipPrefab.GetComponent<DeactivateableObject>().getWidthActive();
			}
					
			// Each pip steps right and back by 0.8 of its own width times its index.
			Vector3 spawnPosition=worldAnchorPosition+(Vector3.right-Vector3.forward)*width*0.8f*i;
		
			GameObject pipObject=(GameObject)Instantiate(pipPrefab,spawnPosition,pipPrefab.transform.rotation);
			DeactivateableObject pip=pipObject.GetComponent<DeactivateableObject>();
			
			pip.transform.parent=transform;
			
			if(inactive) {
				pip.deactivate();
			}
			else {
				pip.activate();
			}
			
			meterPips[i]=pip;
		}
		
		StartCoroutine(fadeAway(1f));
	}
	
	public void OnExitIngame()
	{
		destroy();
	}
	
	public void OnPrepareScene()
	{
		destroy();
	}
}
