using UnityEngine;

/// <summary>
/// The 2D text layer: one FontEngine, made on first use from the font in FONT_FOLDER and seen by
/// Lantalin.uiCamera. Lantalin.Update calls update every frame, after TouchManager2D.update.
/// </summary>
public static class T2D
{
	public const string FONT_FOLDER = "Fonts/Main";
	public const int FONT_MAX_CHARACTERS = 2000;
	public const int FONT_LAYER = 8;

	private static FontEngine m_fontEngine;

	public static FontEngine fontEngine
	{
		get
		{
			if( m_fontEngine == null )
			{
				m_fontEngine = new FontEngine( FONT_FOLDER, FONT_MAX_CHARACTERS, Lantalin.uiCamera, FONT_LAYER, true );
			}
			return m_fontEngine;
		}
	}

	/// <summary>
	/// Runs the font engine's tweens and mesh.
	/// </summary>
	public static void update()
	{
		if( m_fontEngine != null )
		{
			m_fontEngine.update();
		}
	}

	public static T createString<T>( string _text, Vector3 _position, float _size,
		FAlign _xAlignment, FAlign _yAlignment, FontColor _fontColor ) where T : T2DString
	{
		return T2DString.createString<T>( _text, _position, _size, _xAlignment, _yAlignment, _fontColor );
	}

	/// <summary>
	/// _order is the draw order of the string's sprites: higher is drawn over lower. T2DString keeps
	/// no order, so it is not applied.
	/// </summary>
	public static T createString<T>( string _text, Vector3 _position, float _size,
		FAlign _xAlignment, FAlign _yAlignment, FontColor _fontColor, int _order ) where T : T2DString
	{
		return createString<T>( _text, _position, _size, _xAlignment, _yAlignment, _fontColor );
	}

	/// <summary>
	/// Destroys the entity, and its component if it is one (T2DString.destroy leaves the component
	/// when its string is already gone), then sets the reference to null.
	/// </summary>
	public static void safeDestroy<T>( ref T _entity ) where T : T2DEntity
	{
		if( _entity != null )
		{
			_entity.destroy();

			Component component = _entity as Component;
			if( component != null )
			{
				Object.Destroy( component );
			}
		}
		_entity = default( T );
	}
}
