using UnityEngine;
using System.Collections;

public class T2DString : MonoBehaviour, T2DEntity
{
	protected string		text;

	protected float 		size;

	protected Color 		color = Color.white;

	protected FAlign 		xAlignment;
	protected FAlign 		yAlignment;

	protected FontColor		fontColor;

	protected FontEngine	fontEngine { get; private set; }
	protected SpriteEngine	spriteEngine { get; private set; }
	
	protected Transform		parent3dTemp;

	protected int 			stringID = -1;
	
	public Vector3 			position { get; protected set; }

	protected float tweenInTime = 0.2f;
	protected float tweenOutTime = 0.2f;

	public void Awake()
	{
		fontEngine = T2D.fontEngine;
		spriteEngine = fontEngine.m_spriteEngine;
	}

	public static T createString<T>(string _text, Vector3 _position, float _size,
		FAlign _xAlignment, FAlign _yAlignment, FontColor _fontColor = FontColor.Silver) where T : T2DString
	{
		T t2DString								= Lantalin.gameObjectInstance.AddComponent<T>();
		
		t2DString.createEntity(_text, _position, _size, _xAlignment, _yAlignment, _fontColor);

		return t2DString;
	}

	public void createEntity(string _text, Vector3 _position, float _size,
		FAlign _xAlignment, FAlign _yAlignment, FontColor _fontColor)
	{
		// store parameters in case recreating is necessary
		text					= _text;
		position				= _position;
		size					= _size;
		xAlignment				= _xAlignment;
		yAlignment				= _yAlignment;
		fontColor				= _fontColor;

		stringID = fontEngine.createString(_text, _position, _size, _xAlignment, _yAlignment, _fontColor);
	}

	/// <summary>
	/// Used when text is updated.
	/// </summary>
	private void renewEntity()
	{
		removeEntity();
		
		stringID = fontEngine.createString(text, position, size, xAlignment, yAlignment, fontColor);
		spriteEngine.setSpriteColor(stringID, color, false);
	}

	public void setPosition(Vector3 _position)
	{
		// for the animations
		position = _position;

		spriteEngine.setSpritePosition(stringID, _position, false);
	}

	public Vector3 getPosition()
	{
		return position;
	}
	
	public int getWidth()
	{
		int width = 0;

		if (text != null)
		{
			width = (int)(text.Length * 51 * size);
		}

		return width;
	}
	
	public int getHeight()
	{
		int height = (int)(size * 58f);

		return height;
	}
	
	public void setText(string _newText)
	{
		text = _newText;

		renewEntity();
	}
	
	public string getText()
	{
		return text;
	}
	
	/// <summary>
	/// Sets how fast the text should fade in and fade out.
	/// </summary>
	public void setTweenTimes(float _tweenInTime, float _tweenOutTime)
	{
		tweenInTime = _tweenInTime;
		tweenOutTime = _tweenOutTime;
	}
	
	public void setColor(Color _newColor)
	{
		color = _newColor;
		
		spriteEngine.setSpriteColor(stringID, _newColor, false);
	}

	public virtual void scaleIn()
	{
		spriteEngine.removeTweens(stringID);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.out_elastic,
			Vector3.zero, Vector3.one, 1.0f, 0f);
	}

	public virtual void scaleOut()
	{
		spriteEngine.removeTweens(stringID);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.in_out_cubic,
			Vector3.one, Vector3.zero, 0.25f, 0f);
	}
	
	public virtual void tweenIn()
	{
		spriteEngine.removeTweens(stringID);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.linear,
			Vector3.zero, Vector3.one, 0.1f, 0f);
	}
	
	public void fadeIn(float _delay = 0f)
	{
		spriteEngine.addTweenToSprite(stringID, TweenProperty.alpha, TweenStyle.linear,
			Vector3.zero, Vector3.one, tweenInTime, _delay);
	}
	
	/// <summary>
	/// Fades this text out. The text must be called to be removed or destroyed afterwards.
	/// </summary>
	public void fadeOut(float _delay = 0f)
	{
		spriteEngine.addTweenToSprite(stringID, TweenProperty.alpha, TweenStyle.linear,
			Vector3.one, Vector3.zero, tweenOutTime, _delay);
	}

	public void fadeThroughStrings(string[] _strings)
	{
		StartCoroutine(fadeThroughStringsCoroutine(_strings));
	}

	private IEnumerator fadeThroughStringsCoroutine(string[] _strings)
	{
		if (_strings == null || _strings.Length < 1)
		{
			yield break;
		}

		int count = _strings.Length;

		for (int i = 0; i < count; i++)
		{
			// fade away the text in use at the moment and change it to a new one.
			// there's no need to delay the first text.
			if (i == 0)
			{
				fadeOut(0f);
			}
			else
			{
				yield return new WaitForSeconds(0.8f);
				fadeOut(0f);
			}

			yield return new WaitForSeconds(tweenOutTime + 0.5f);

			setText(_strings[i]);
			fadeIn();

			yield return new WaitForSeconds(tweenInTime);
		}
	}

	/// <summary>
	/// Slides the text to another location and back.
	/// </summary>
	public void slideWaitSlide(TweenStyle _tweenStyle, Vector3 _waitPosition, Vector3 _endPosition,
		float _singleMoveDuration, float _waitTime)
	{
		spriteEngine.removeTweens(stringID);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.position, _tweenStyle,
			_waitPosition, _endPosition, _singleMoveDuration, _waitTime + _singleMoveDuration);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.position, _tweenStyle,
			position, _waitPosition, _singleMoveDuration, 0f);
	}

	public void tweenPosition(TweenStyle _tweenStyle, Vector3 _startPosition, Vector3 _endPosition,
		float _duration, float _delay = 0f)
	{
		spriteEngine.addTweenToSprite(stringID, TweenProperty.position, _tweenStyle,
			_startPosition, _endPosition, _duration, _delay);
	}

	/// <summary>
	/// Rolls the string up from a big size to small size with a small bounce.
	/// </summary>
	public void rollUpBounce(float _delay = 0f)
	{
		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.in_out_quad,
			new Vector3(2f, 2f, 2f), new Vector3(1.1f, 1.1f, 1.1f), 0.2f, _delay);
	}

	/// <summary>
	/// Scales the string up and down smoothly, giving a kind of spring-like feel.
	/// </summary>
	public void bounceOnce(float _delay = 0f)
	{
		StartCoroutine(bounceOnceCoroutine(_delay));
	}

	private IEnumerator bounceOnceCoroutine(float _delay)
	{
		Vector3 bounceStartSize = Vector3.one;
		Vector3 bounceEndSize = Vector3.one * 1.5f;

		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.ease_out_back,
			bounceStartSize, bounceEndSize, 0.2f, _delay);

		// wait for the tween to be complete before going back down
		yield return new WaitForSeconds(0.5f + _delay);

		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.ease_in_back,
			bounceEndSize, bounceStartSize, 0.2f, 0.01f);
	}

	/// <summary>
	/// Scales the string up and down quickly.
	/// </summary>
	public void bounceOnceFast(float _delay = 0f)
	{
		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.linear,
			new Vector3(1.2f, 1.2f, 1.2f), Vector3.one, 0.075f, 0.075f + _delay);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.linear,
			Vector3.one, new Vector3(1.2f, 1.2f, 1.2f), 0.075f, 0f + _delay);
	}

	public void slamInScreen()
	{
		bounceOnceFast(0.15f);

		spriteEngine.addTweenToSprite(stringID, TweenProperty.alpha, TweenStyle.linear,
			Vector3.zero, Vector3.one, 0.05f, 0f);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.in_out_cubic,
			new Vector3(10f, 10f, 10f), Vector3.one, 0.15f, 0f);
	}

	public void slamInScreenSmall()
	{
		spriteEngine.addTweenToSprite(stringID, TweenProperty.child_and_local_scale, TweenStyle.in_out_cubic,
			Vector3.one * 1.5f, Vector3.one, 0.15f, 0f);
	}
	
	/// <summary>
	/// Tweens the string over the screen. Use this for announcements.
	/// </summary>
	public void tweenToScreen(float _duration)
	{
		Vector3 outSidePos = position;
		outSidePos.x = Screen.width * Lantalin.screenInverseScaleFactor;

		tweenPosition(TweenStyle.ease_out_back, outSidePos, getPosition(), _duration, 0f);
	}

	public void tweenOutScreen(float _duration)
	{
		Vector3 outSidePos = position;
		outSidePos.x = -Screen.width * Lantalin.screenInverseScaleFactor;
		
		tweenPosition(TweenStyle.ease_out_back, position, outSidePos, _duration, 0f);
	}

	/// <summary>
	/// Tweens the announcement to its position, and tweens it out after a while. Removal is automatic.
	/// </summary>
	public void tweenAnnouncementAndRemoval(Vector3 _position, float _showTextDuration)
	{
		StartCoroutine(announcementAndRemovalCoroutine(_position, _showTextDuration));
	}


	private IEnumerator announcementAndRemovalCoroutine(Vector3 _position, float _showTextDuration)
	{
		spriteEngine.addTweenToSprite(stringID, TweenProperty.alpha, TweenStyle.linear,
			Vector3.zero, Vector3.one, 0.15f, 0f);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.position, TweenStyle.out_quad,
			_position + new Vector3(0, -100, 0), _position, 0.15f, 0f);
		
		// show the text for _showTextDuration
		yield return new WaitForSeconds(_showTextDuration);

		spriteEngine.removeTweens(stringID);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.alpha, TweenStyle.linear,
			Vector3.one, Vector3.zero, 0.075f, 0f);
		spriteEngine.addTweenToSprite(stringID, TweenProperty.position, TweenStyle.out_quad,
			_position, _position + new Vector3(0, 80, 0), 0.1f, 0f);
		
		yield return new WaitForSeconds(0.1f);
		
		destroy();
	}

	/// <summary>
	/// Coroutine rolls a number in the string. The number is added by the given _iterativeAddition
	/// number amount.
	/// </summary>
	public void rollNumber(long _lowNumber, long _highNumber, long _iterativeAddition,
		string _prefix = "", bool _bounce = false, PEvent _pEvent = PEvent.None)
	{
		if (_iterativeAddition >= 0)
		{
			StartCoroutine(rollUpNumberCoroutine(_lowNumber, _highNumber, _iterativeAddition, _prefix, _bounce, _pEvent));
		}
		else
		{
			StartCoroutine(rollDownNumberCoroutine(_highNumber, _lowNumber, _iterativeAddition, _prefix, _bounce, _pEvent));
		}
	}
	
	private IEnumerator rollUpNumberCoroutine(long _fromNumber, long _toNumber, long _iterativeAddition,
		string _prefix = "", bool _bounce = false, PEvent _pEvent = PEvent.None)
	{
		// dont' acknowledge cases where the toNumber is lower than fromNumber
		if (_toNumber <= _fromNumber || _iterativeAddition == 0)
		{
			Lantalin.dispatchEvent(new PEventObject(_pEvent));

			yield break;
		}

		for (long i = _fromNumber; i < _toNumber;)
		{
			i += _iterativeAddition;

			if (i >= _toNumber)
			{
				i = _toNumber;
			}

			setText(_prefix + i.ToString());
			yield return new WaitForSeconds(0.1f);
		}

		if (_bounce)
		{
			bounceOnceFast();
		}
		
		Lantalin.dispatchEvent(new PEventObject(_pEvent));
	}
	
	private IEnumerator rollDownNumberCoroutine(long _fromNumber, long _toNumber, long _iterativeAddition,
		string _prefix = "", bool _bounce = false, PEvent _pEvent = PEvent.None)
	{
		// dont' acknowledge cases where the toNumber is higher than fromNumber
		if (_toNumber >= _fromNumber)
		{
			Lantalin.dispatchEvent(new PEventObject(_pEvent));

			yield break;
		}

		for (long i = _fromNumber; i > _toNumber;)
		{
			i += _iterativeAddition;

			if (i <= _toNumber)
			{
				i = _toNumber;
			}

			setText(_prefix + i.ToString());
			yield return new WaitForSeconds(0.1f);
		}

		if (_bounce)
		{
			bounceOnceFast();
		}
		
		Lantalin.dispatchEvent(new PEventObject(_pEvent));
	}

	/// <summary>
	/// Removes the entity from the rendering queues but not the memory. Use only when
	/// the string is to be hidden temporarily.
	/// </summary>
	private void removeEntity()
	{
		if (stringID != -1)
		{
			spriteEngine.removeTweens(stringID);
			fontEngine.removeStringWithAnchor(stringID);

			stringID = -1;
		}
	}

	/// <summary>
	/// Destroys this object somewhere where it's not needed to be called again from.
	/// </summary>
	public void destroy()
	{
		// clear the text
		text = null;
		
		if (stringID != -1)
		{
			StopAllCoroutines();
			
			removeEntity();

			Destroy(this);
		}
	}
	
	public void OnDestroy()
	{
		StopAllCoroutines();

		if (stringID != -1)
		{
			removeEntity();
		}
	}
}
