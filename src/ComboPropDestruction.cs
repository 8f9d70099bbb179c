/*
 * Counts destroyed props of one required type. When the count reaches the requirement, it calls
 * the reward delegate, raises comboCompleteEvent and starts counting again. Awake subscribes to
 * BaseProp.PropDestroyed with a default of three, and setCombo then sets the type, the count and
 * the reward. Until a combo completes, each matching prop shows the meter's progress at that
 * prop's position.
 */
using System;
using UnityEngine;

public class ComboPropDestruction : MonoBehaviour
{
    public static event Action<ComboPropDestruction> comboCompleteEvent;

    [SerializeField] private GameObject meterPipPrefab;

    private System.Action rewardDelegate;

    public PropType typeRequired { get; private set; }
    public int required { get; private set; }
    public int pickedUpAlready { get; private set; }

    public void Awake()
    {
        required = 3;
        pickedUpAlready = 0;
        initialize();
    }

    public void setCombo(PropType _typeRequired, int _requirement, Action _rewardDelegate)
    {
        typeRequired = _typeRequired;
        required = _requirement;
        rewardDelegate = _rewardDelegate;
    }

    public void initialize()
    {
        BaseProp.PropDestroyed -= addToCombo;
        // Removing first keeps a single subscription if initialize is called again.
        BaseProp.PropDestroyed += addToCombo;
    }

    void addToCombo(BaseProp _prop)
    {
        PropTypeComponent typeComponent = _prop.GetComponent<PropTypeComponent>();

        if (typeComponent == null)
        {
            return;
        }

        PropType thisPropType = typeComponent.myType;

        if (thisPropType != typeRequired)
        {
            return;
        }

        ++(pickedUpAlready);

        // With required 3, the first two matching props update the meter, and the third fires the
        // reward and resets the count to 0.
        if (pickedUpAlready >= required)
        {
            if (rewardDelegate != null)
            {
                rewardDelegate();
            }

            if (comboCompleteEvent != null)
            {
                comboCompleteEvent(this);
            }

            pickedUpAlready = 0;
        }
        else
        {
            SceneComboMeter.show(meterPipPrefab, _prop.transform.position, pickedUpAlready, required);
        }
    }

    public void clear()
    {
        BaseProp.PropDestroyed -= addToCombo;
        rewardDelegate = null;
    }

    public void destroy()
    {
        Destroy(this);
    }

    public void OnDestroy()
    {
        // Unsubscribing here stops the static event from calling into a destroyed component.
        clear();
    }

    public void OnExitIngame()
    {
        destroy();
    }
}
