/*
 * The view behind the one-button notice. create instantiates the prefab under the shared dialog
 * root, shifts it by (0, 0, -1600) from its prefab position and resets its scale. The setters fill
 * the three labels, and a press raises positiveEvent.
 */
using System;
using UnityEngine;

public class ValvorioOneButtonDialogUI : MonoBehaviour
{
    [SerializeField]
    UILabel titleLabel, descriptionLabel, buttonLabel;

    public event Action positiveEvent;
    public static ValvorioOneButtonDialogUI create()
    {
        ValvorioOneButtonDialogUI dialogUI = ResourcesHelper.InstantiateGetComponent<ValvorioOneButtonDialogUI>("Views/ValvorioOneButtonDialogUI");
        // Setting parent keeps the world scale, so the next lines move the view in depth and then
        // reset the scale.
        dialogUI.transform.parent = ValvorioDialogUIRoot.getDialogRoot();
        dialogUI.transform.localPosition += Vector3.back * 1600;
        dialogUI.transform.localScale = Vector3.one;
        return dialogUI;
    }
    public void destroy()
    {
        // A null titleLabel marks the view as destroyed, so only the first call destroys the
        // object.
        if (titleLabel == null) { return; }
        titleLabel = null;
        descriptionLabel = null;
        buttonLabel = null;
        Destroy(gameObject);
    }
    public void setTitle(string _text)
    {
        titleLabel.text = _text;
    }
    public void setDescription(string _text)
    {
        descriptionLabel.text = _text;
    }
    public void setButtonLabel(string _text)
    {
        buttonLabel.text = _text;
    }
    public void UI_onPositivePress()
    {
        if(positiveEvent != null)
        {
            positiveEvent();
        }
    }
}
