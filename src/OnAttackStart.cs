/*
 * Subscribes to a Weapon's AttackStarted event and spawns a named effect at this object's position
 * when the chosen attack starts.
 */
using UnityEngine;

public class OnAttackStart : MonoBehaviour
{
    [SerializeField] string effectName;
    [SerializeField] int attackIndex;
    [SerializeField] Weapon m_weapon;
    // Use this for initialization
    void Awake () 
    {
        m_weapon.AttackStarted += onAttack;
	}

    void onAttack(int index)
    {
        // An attackIndex of -1 matches every attack index.
        if (attackIndex == index || attackIndex == -1)
        { 
            EffectLibrary.getObject(effectName, this.transform.position, false);        
        }
    }

    void OnDestroy()
    {
        // Unsubscribing keeps the weapon from calling back into a destroyed component.
        m_weapon.AttackStarted -= onAttack;    
    }
}
