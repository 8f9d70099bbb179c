/*
 * Store card for one product: pressing it dispatches BuyStoreItem with the product enum as an int,
 * and setAsActive or setAsDisabled switch its price label and background colour.
 */
using UnityEngine;

public class IAPCard : MonoBehaviour 
{
    [SerializeField] private UILabel costLabel;
    [SerializeField] private UISprite background;
    [SerializeField] private Color colorBackgroundEnabled;
    [SerializeField] private Color colorBackgroundDisabled;
    [SerializeField] private ValvorioIAP iapProductType;
    private bool isAvailable;

    public ValvorioIAP productType { get { return iapProductType; } }

    void Awake()
    {
        // Keeps the card enabled if setAsActive ran before Awake; otherwise it starts as
        // UNAVAILABLE.
        if (isAvailable)
        {
            return;
        }

        setAsDisabled();
    }

    public void UI_onPressed()
    {
        Lantalin.dispatchEvent(new IntPEventObject(PEvent.BuyStoreItem, (int)iapProductType));
    }

    public void setAsDisabled()
    {
        isAvailable = false;
        costLabel.text = "UNAVAILABLE";
        background.color = colorBackgroundDisabled;
    }

    public void setAsActive(string _cost)
    {
        isAvailable = true;
        costLabel.text = _cost;
        background.color = colorBackgroundEnabled;
    }
}
