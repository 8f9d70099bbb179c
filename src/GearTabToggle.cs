/*
 * Highlights one shop tab at a time. Every tab listens on a shared static event, and a tab
 * selected by a press broadcasts its ShopState so tabs with another state turn themselves off.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GearTabToggle : MonoBehaviour 
{
    [SerializeField] private ShopState shopState;
    [SerializeField] private UILabel label;
    [SerializeField] private UISprite BG_Sprite;

    [SerializeField] private Color labelColorOn;
    [SerializeField] private Color labelColorOff;
    [SerializeField] private Color BGColorOn;
    [SerializeField] private Color BGColorOff;

    private bool isSelected;

    public static event System.Action<ShopState> manuallySelectedEvent;

    void Awake()
    {
        // Removing first keeps a repeated Awake from subscribing this tab twice.
        manuallySelectedEvent -= globalStateCheck;
        manuallySelectedEvent += globalStateCheck;
    }

    void OnDestroy()
    {
        manuallySelectedEvent -= globalStateCheck;
    }

    private void globalStateCheck(ShopState _newlySelectedState)
    {
        // Tabs sharing the announced state stay selected.
        if (_newlySelectedState == shopState)
        {
            return;
        }
        setAsUnselected();
    }

    public void UI_OnPress()
    {
        if (isSelected)
        {
            return;
        }
        setAsSelected(true);
    }
    
    /// <summary>
    /// External calls default to false and don't broadcast, so other tabs keep their selection;
    /// only UI_OnPress passes true.
    /// </summary>
    public void setAsSelected(bool _isCalledInternally = false)
    {
        if (isSelected)
        {
            return;
        }
        isSelected = true;
        label.color = labelColorOn;
        BG_Sprite.color = BGColorOn;

        if (_isCalledInternally && manuallySelectedEvent != null)
        {
            //handle the exclusiveness of the selection via this global callback
            manuallySelectedEvent(shopState);
        }
    }
    private void setAsUnselected()
    {
        if (!isSelected)
        {
            return;
        }
        isSelected = false;
        label.color = labelColorOff;
        BG_Sprite.color = BGColorOff;
    }
}
