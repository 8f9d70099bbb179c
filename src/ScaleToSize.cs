using UnityEngine;

/// <summary>
/// 
/// Scales an object to the size you want it to once... externally -- set the Scale Time to determine how long the scale 
/// process will last...
/// 
/// </summary>
public class ScaleToSize : MonoBehaviour 
{
	//flag for whether the object should scale up or scale down
	private bool scaleBigger;
	
	//target scale for the object
	public float targetScale = 0.5f;
	
	//how long the scale process lasts
	public float scaleTime = 2;
	public GameObject spriteObject;
	
	//delay before the scaling starts, so the object has time to be set up first.
	public float startScaleAfter;
	Vector3 sizeStep;
	Vector3 originalScale;
	float startTime;
	protected bool paused;
	
	public void Awake()
	{
		originalScale= spriteObject.transform.localScale;
		//how much we should change the scale 
		sizeStep = originalScale / scaleTime;
		
		//should we scale up or down?
		if(targetScale > 1)
			scaleBigger = true;
	}
	
	public void Start()
	{
		startTime = Time.time + startScaleAfter;	
	}
	
	public void Update()
	{
		if (paused)
		{
			return;
		}
		
		if (Time.time < startTime)
		{
			return;	
		}
		//if we should scale the object down (any value less than a scale of "1" )
		if(!scaleBigger)
		{
			//as long as we're scaling down
			if(spriteObject.transform.localScale.x > targetScale)
				//adjust the scale of the sprite object -- clamp it to prevent howl arounds.
				spriteObject.transform.localScale -= sizeStep * Mathf.Clamp(Time.deltaTime,0,.3f);
		}
		else 
		//if the object is getting scaled up (any value higher than a scale of "1" )
		{
			//as long as we're scaling up
			if(spriteObject.transform.localScale.x < targetScale)  //(this isn't super "proper" atm)
				//adjust the scale of the sprite object
				 spriteObject.transform.localScale += sizeStep * Mathf.Clamp(Time.deltaTime,0,.3f);
		}
	}

    public void OnPauseGame()
    {
        paused = true;
        
        startTime += Time.deltaTime;
    }

    public void OnResumeGame()
    {
        paused = false;
    }
}
