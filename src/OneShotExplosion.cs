/*
 * Particle effect fired at a position. Awake caches child emitters and particle systems, and
 * Activate moves the object and starts every one. The delayed variant waits in a coroutine, which
 * level end or game exit cancel through GameModule's static events.
 */
using UnityEngine;
using System.Collections;

public class OneShotExplosion : VisualEffect 
{
	int emitterCount;
	int systemCount;

	protected ParticleEmitter[] m_emitters;
	protected ParticleSystem[] m_particleSystems;

	protected Transform m_emissionHelper;

	//-----------------------------------------------------------------------------
	protected virtual void Awake()
	{
		m_emissionHelper = transform;
		
		// Children are gathered once, so any added later are never fired.
		m_emitters = GetComponentsInChildren<ParticleEmitter>();
		m_particleSystems = GetComponentsInChildren<ParticleSystem>();

		emitterCount = m_emitters.Length;
		systemCount = m_particleSystems.Length;
		
		// Removing before adding keeps this instance's handler registered at most once.
		GameModule.gameEnded -= OnLevelEnd;
		GameModule.gameEnded += OnLevelEnd;
		GameModule.exitGame -= OnLevelEnd;
		GameModule.exitGame += OnLevelEnd;
	}

	//-----------------------------------------------------------------------------
	private void OnDestroy()
	{
		GameModule.gameEnded -= OnLevelEnd;
		GameModule.exitGame -= OnLevelEnd;
	}

	private void OnLevelEnd()
	{
		StopAllCoroutines();
	}

	//-----------------------------------------------------------------------------
	public override void Activate( Vector3 _position ) 
	{
		m_emissionHelper.transform.position = _position;
		
		for( int i = 0; i < emitterCount; i++ )
		{
			m_emitters[ i ].Emit();
		}

		for( int j = 0; j < systemCount; j++ )
		{
			m_particleSystems[ j ].Play();
		}
	}

	//-----------------------------------------------------------------------------
	public void Activate( Vector3 _position, float _delay )
	{
		StartCoroutine( ActivateDelayed( _position, _delay ) );
	}

	//-----------------------------------------------------------------------------
	private IEnumerator ActivateDelayed( Vector3 _position, float _delay )
	{
		// Time counts down only on unpaused frames, and firing also waits while the game is
		// paused; e.g. a 0.5 s delay at 60 fps fires after about 30 unpaused frames.
		while( _delay > 0 || GameModule.isGamePaused() )
		{
			if( !GameModule.isGamePaused() )
			{
				_delay -= Time.deltaTime;
			}

			yield return null;
		}

		Activate( _position );
	}

	//-----------------------------------------------------------------------------
	protected int GetEmiterCount()
	{
		return emitterCount;
	}

	//-----------------------------------------------------------------------------
	protected int GetSystemCount()
	{
		return systemCount;
	}
}
