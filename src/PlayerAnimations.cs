/*
 * Plays the character's animations: walking (its clip depends on the weapon), idling and one swing
 * of the weapon's current attack.
 */
using UnityEngine;

public class PlayerAnimations : MonoBehaviour
{
	private const string IDLE_ANIMATION = "idle";

	private string walkAnimationName = "walk";
	private Animation m_animation;

	void Awake()
	{
		m_animation = GetComponentInChildren<Animation>();
	}

	public void setWalkAnimationName( string _name )
	{
		walkAnimationName = _name;
	}

	public void swingOnce( Weapon _weapon )
	{
		Attack attack = _weapon.getCurrentAttack();
		if( attack != null && attack.animation != null )
			play( attack.animation.name );
	}

	public void walk()
	{
		play( walkAnimationName );
	}

	public void idle()
	{
		play( IDLE_ANIMATION );
	}

	private void play( string _name )
	{
		if( m_animation != null )
			m_animation.CrossFade( _name );
	}
}
