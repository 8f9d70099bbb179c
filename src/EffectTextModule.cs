/*
 * Shows floating, tweened text in two ways. EffectText events are queued and shown one at a time,
 * at least minimumInterval real seconds apart, at a fixed screen position. ScoreText events are
 * drawn at once, mapped from a world position through the game camera onto the UI camera, and
 * thinned by an optional time interval, a per-frame cap and a minimum distance from the last
 * spawn. Start creates the queue and takes the font engine that both paths use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectTextModule : AbstractModule
{
    FontEngine fontEngine;
    Queue<EffectTextPEventObject> textQueue;
    float nextTextTime;
    float nextTextAtWorldTime;
    float positionTweenXMinDefault = 5;
    float positionTweenYMinDefault = 40;

    private float minimumInterval = 0.38f;
    private float minimumIntervalAtWorld = -1f;
    private int maxTextPerFrame = 4;

    private int currentFrame;
    private int spawnedAtCurrentFrame;
    private Vector3 lastSpawnPos;
    private float minSqrDist = 1f;

    private Vector3 screenPosition = new Vector3( 0, 100, 0 );

    public void Start()
    {
        // The distance is squared so it can be compared with SqrMagnitude directly. 1 stays 1.
        minSqrDist = minSqrDist * minSqrDist;
        textQueue = new Queue<EffectTextPEventObject>();
        fontEngine = T2D.fontEngine;

        // Tier 1 devices allow at most 2 world texts per frame, and the world time interval stays
        // disabled.
        if (TheDevice.performanceTier == 1)
        {
            maxTextPerFrame = 2;
            minimumIntervalAtWorld = -1f;
        }
    }

    #region Handle Event Funcs
    public override void handleEvent(PEventObject thisEvent)
    {
        switch (thisEvent.m_event)
        {
            case PEvent.EffectText:
                EffectTextPEventObject eto = (EffectTextPEventObject)thisEvent;

                //priority queue logic
                if (eto.queuePriority > 1)
                {
                    bool clearedQueue = false;
                    foreach (EffectTextPEventObject e in textQueue)
                    {
                        if (e.queuePriority > eto.queuePriority)
                        {
                            textQueue.Clear();
                            textQueue.Enqueue(e);
                            textQueue.Enqueue(eto);
                            
                            clearedQueue = true;
                            break;
                        }
                    }

                    if (clearedQueue)
                        break;

                    textQueue.Clear();
                    textQueue.Enqueue(eto);
                }
                else
                {
                    textQueue.Enqueue(eto);
                }
                break;
            case PEvent.ScoreText:
                ScoreTextPEventObject stoe = (ScoreTextPEventObject)thisEvent;
                tweenTextWorldPos(stoe.position, stoe.message, stoe.fontColor, stoe.fontSize, Vector3.zero, stoe.xAlign, stoe.yAlign, stoe.style);
                break;

            case PEvent.ExitGame:
            case PEvent.GameOver:
            case PEvent.CancelEffectTexts:
                // Only pending queued texts are dropped. Texts already on screen keep tweening.
                textQueue.Clear();
                break;
            default:
                break;
        }
    }
    #endregion //Handle Event Funcs

    #region Text Spawning Functions
    public void Update()
    {
        // Real time is not affected by timeScale, so queued texts keep their spacing while time is
        // scaled.
        if (Time.realtimeSinceStartup >= nextTextTime)
        {
            if (textQueue.Count > 0)
            {
                EffectTextPEventObject eto = textQueue.Dequeue();
                // At most one queued text is shown per 0.38 real seconds.
                nextTextTime = Time.realtimeSinceStartup + minimumInterval;

                tweenText(eto.message, eto.fontColor, eto.fontSize, screenPosition, eto.xAlign, eto.yAlign, eto.style);
            }
        }
    }

    /// <summary>
    /// text above carcount is no longer parallel to camera which seems odd, @see tweenTextWorldPos
    /// </summary>
    void tweenText(string _text, FontColor _fontColor, float _fontSize, Vector3 _positionInitial, FAlign _xAlign = FAlign.LEFT, FAlign _yAlign = FAlign.TOP, EffectTextStyle _style = EffectTextStyle.Default)
    {
        float scaleUpTo = 0.4f;
        float scaleUpTime = 0.1f;

        float positionTweenTime = 0.4f;
        float positionTweenDelay = 0.1f;
        
        Vector3 tweenedScale = 1.3f * Vector3.one;

        float positionTweenX = positionTweenXMinDefault;
        float positionTweenY = positionTweenYMinDefault;

        switch (_style)
        {
            case EffectTextStyle.Bounce:
                scaleUpTo = 0.5f;    // scale tween up to this
                scaleUpTime = 0.4f;  // scale tween this time

                // Bounce makes the rise last as long as the scale-in and lift the text 90 units
                // instead of 40.
                positionTweenTime = scaleUpTime; // position tween this time
                positionTweenY = 90f; // how much up the text will go
                break;
            default:
                break;
        }

        // By default the text moves 5 units right and 40 up from its start.
        Vector3 positionEnd = _positionInitial + new Vector3(positionTweenX, positionTweenY, 0);

        int instanceId = fontEngine.createString(_text, _positionInitial, _fontSize, _xAlign, _yAlign, _fontColor);

        //tween 
        fontEngine.m_spriteEngine.addTweenToSprite(instanceId,
                                                   TweenProperty.child_and_local_scale,
                                                   TweenStyle.linear,
                                                   tweenedScale,
                                                   Vector3.zero,
                                                    positionTweenDelay, scaleUpTo, true);

        fontEngine.m_spriteEngine.addTweenToSprite(instanceId,
                                                TweenProperty.position,
                                                TweenStyle.linear,
                                                _positionInitial,
                                                positionEnd,
                                                positionTweenTime, 0);

        //tween            
        fontEngine.m_spriteEngine.addTweenToSprite(instanceId,
                                                    TweenProperty.child_and_local_scale,
                                                    TweenStyle.out_elastic,
                                                    Vector3.zero,
                                                    tweenedScale,
                                                    scaleUpTime, 0);
        
    }

    void tweenTextWorldPos(Vector3 worldPos, string _text, FontColor _fontColor, float _fontSize, Vector3 _positionInitial, FAlign _xAlign = FAlign.LEFT, FAlign _yAlign = FAlign.TOP, EffectTextStyle _style = EffectTextStyle.Default)
    {
        Vector3 tweenedScale = 1.3f * Vector3.one;

		// A negative interval turns this throttle off. It is -1 by default and uses scaled
		// Time.time.
		if (minimumIntervalAtWorld >= 0f)
		{
	        if (Time.time > nextTextAtWorldTime)
	        {
	        	nextTextAtWorldTime = Time.time + minimumIntervalAtWorld;
	        }
	        else
	        {
	        	return;
	        }
    	}
	    
	    // Example with a cap of 4: the first call in a new frame sets the count to 1, the next
	    // three raise it to 4, and a fifth call returns. A text later rejected by the distance
	    // check still counts.
	    if (maxTextPerFrame > 0)
	    {
	        if( Time.frameCount == currentFrame )
	        {
	        	if (spawnedAtCurrentFrame >= maxTextPerFrame)
	        	{
	    			return;
	        	}
	        	else
	        	{
	              	spawnedAtCurrentFrame++;
	        	}
	        }
	        else //new frame
	        {
	        	currentFrame = Time.frameCount;
	        	spawnedAtCurrentFrame = 1;
	        }
	     }
	    
        if (minSqrDist > 0f)
        {
	        // A text within 1 unit of the last accepted one is dropped. lastSpawnPos moves only
	        // when a text is accepted.
	        if (Vector3.SqrMagnitude(lastSpawnPos - worldPos) < minSqrDist)
	        {
	        	return;
	        }
	        else
	        {
	          	lastSpawnPos = worldPos;
	        }
        }

        //get the position where the object is on screen then transform it to world on UICamera
        Vector3 theScreenPos = GameCamera.cam.WorldToScreenPoint(worldPos);
        // The screen point from the game camera is turned back into a world point on the UI
        // camera, so the text appears over the object in UI space.
        Vector3 worldPosInUiCam = Lantalin.uiCamera.ScreenToWorldPoint(theScreenPos);

        int instanceId = fontEngine.createString(_text, worldPosInUiCam, _fontSize, _xAlign, _yAlign, _fontColor);

        //tween 
        fontEngine.m_spriteEngine.addTweenToSprite(instanceId,
                                                   TweenProperty.child_and_local_scale,
                                                   TweenStyle.linear,
                                                   tweenedScale,
                                                   Vector3.zero,
                                                    0.1f, 0.3f, true);

    }
    #endregion //Text Spawning Functions
}
