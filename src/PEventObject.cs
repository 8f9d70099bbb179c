/*
 * Payload classes sent with game messages. Each one wraps the PEvent that identifies the message
 * and adds typed fields that the constructor fills in. Subclasses pass the event up the chain to
 * PEventObject, so every payload can be read as a PEventObject and cast to its own type by whoever
 * handles that event. The fields are public and can still be changed after construction.
 */
using UnityEngine;

public class PEventObject{
	public PEvent m_event;
	public PEventObject(PEvent _event){
		m_event = _event;
	}
}

public class BoolPEventObject : PEventObject{
	public bool m_bool;
	public BoolPEventObject(PEvent _event, bool _bool) : base(_event){
		m_bool = _bool;
	}
}

/// <summary>
/// Adds an optional callback on top of a text message. The callback is null unless the caller
/// supplies one.
/// </summary>
public class CallbackMessagePEventObject : MessagePEventObject{
	public System.Action callback;
	public CallbackMessagePEventObject(PEvent _event, string _message, System.Action _callback= null) : base(_event, _message){
		callback = _callback;
	}
}

/// <summary>
/// Carries a coin amount plus two flags, stored exactly as given, that tell listeners where the
/// coins came from.
/// </summary>
public class CoinPEventObject : PEventObject{
	public int coinCount;
	public bool isInGameEarnedCoin;
	public bool purchasedCoins;
	public CoinPEventObject(PEvent _event, int _coinCount, bool _isInGameEarnedCoin = false, bool _purchasedCoins = false) : base(_event){
		coinCount = _coinCount;
		isInGameEarnedCoin = _isInGameEarnedCoin;
		purchasedCoins = _purchasedCoins;
	}
}

public class ComboPEventObject : PEventObject{
	public ScoreType currentComboLevel;
	public ComboPEventObject(PEvent _event, ScoreType _currentComboLevel) : base(_event){
		currentComboLevel = _currentComboLevel;
	}
}

/// <summary>
/// Only one of the two value fields is filled, depending on which constructor runs. The other keeps
/// its default of zero.
/// </summary>
public class PostGamePEventObject : PEventObject{
	public long lastGameValue;
	public int lastIntGameValue;
	public string weaponName;
	/// <summary>
	/// A long argument selects this overload and fills lastGameValue. An int argument selects the
	/// next overload and fills lastIntGameValue.
	/// </summary>
	public PostGamePEventObject(PEvent _event, long _value, string _weaponName) : base(_event){
		lastGameValue = _value;
		weaponName = _weaponName;
	}
	public PostGamePEventObject(PEvent _event, int _value, string _weaponName) : base(_event){
		lastIntGameValue = _value;
		weaponName = _weaponName;
	}
}

public class EffectTextPEventObject : PEventObject{
	public string message;
	public FontColor fontColor;
	public float fontSize;
	public FAlign xAlign;
	public FAlign yAlign;
	public EffectTextStyle style;
	public int queuePriority;
	
	/// <summary>
	/// The defaults are silver text at size .75, aligned left and top, in the default style, with
	/// queue priority 1.
	/// </summary>
	public EffectTextPEventObject(PEvent _event, string _message, FontColor _fontColor = FontColor.Silver, float _fontSize = .75f, FAlign _xAlign = FAlign.LEFT, FAlign _yAlign = FAlign.TOP, EffectTextStyle _style = EffectTextStyle.Default, int _queuePriority=1) : base(_event){
		message = _message;
		fontColor = _fontColor;
		fontSize = _fontSize;
		xAlign = _xAlign;
		yAlign = _yAlign;
		style = _style;
		queuePriority = _queuePriority;
	}
}

public class FloatPEventObject : PEventObject{
	public float m_float;
	public FloatPEventObject(PEvent _event, float _float) : base(_event){
		m_float = _float;
	}
}

public class IntPEventObject : PEventObject{
	public int m_int;
	public IntPEventObject(PEvent _event, int _int) : base(_event){
		m_int = _int;
	}
}

public class LongPEventObject : PEventObject{
	public long m_long;
	public LongPEventObject(PEvent _event, long _long) : base(_event){
		m_long = _long;
	}
}

public class MessagePEventObject : PEventObject{
	public string m_message;
	public MessagePEventObject(PEvent _event, string _message) : base(_event){
		m_message = _message;
	}
}

/// <summary>
/// isScreenShottable defaults to false and callback defaults to null, unless the caller gives
/// values.
/// </summary>
public class NotificationPEventObject : MessagePEventObject{
	public bool isScreenShottable;
	public System.Action callback;
	public NotificationPEventObject(PEvent _event, string _message, bool _isScreenShottable = false, System.Action _callback = null) : base(_event, _message){
		isScreenShottable = _isScreenShottable;
		callback = _callback;
	}
}

public class ScorePEventObject : PEventObject{
	public int scoreCount;
	public ScoreType scoreType;
	public bool frenzy;
	public float frenzyBuildup;
	public bool tutorial;
	public ScorePEventObject(PEvent _event, int _scoreCount, ScoreType _scoreType, bool _frenzy, float _frenzyBuildup, bool _tutorial) : base(_event){
		scoreCount = _scoreCount;
		scoreType = _scoreType;
		frenzy = _frenzy;
		frenzyBuildup = _frenzyBuildup;
		tutorial = _tutorial;
	}
}

public class ScoreTextPEventObject : EffectTextPEventObject{
	public Vector3 position;
	/// <summary>
	/// The base call passes LEFT, TOP and priority 0, but the assignments that follow overwrite
	/// every field with this constructor's own arguments. A call with the defaults therefore ends
	/// with queue priority 1, not 0.
	/// </summary>
	public ScoreTextPEventObject(Vector3 worldPos, PEvent _event, string _message, FontColor _fontColor = FontColor.Silver, float _fontSize = .75f, FAlign _xAlign = FAlign.LEFT, FAlign _yAlign = FAlign.TOP, EffectTextStyle _style = EffectTextStyle.Default, int _queuePriority=1) : base(_event, _message, _fontColor, _fontSize, FAlign.LEFT, FAlign.TOP, _style, 0){
		message = _message;
		fontColor = _fontColor;
		fontSize = _fontSize;
		xAlign = _xAlign;
		yAlign = _yAlign;
		style = _style;
		queuePriority = _queuePriority;
		position = worldPos;
	}
}

public class ShopStatePEventObject : PEventObject{
	public ShopState shopState;
	public ShopStatePEventObject(PEvent _event, ShopState _shopState) : base(_event){
		shopState = _shopState;
	}
}

public class WeaponPEventObject : PEventObject{
	public GearShopWeapon m_weapon;
	public WeaponPEventObject(PEvent _event, GearShopWeapon _weapon) : base(_event){
		m_weapon = _weapon;
	}
}
