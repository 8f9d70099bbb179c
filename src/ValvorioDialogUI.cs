using System;
using UnityEngine;

// The two-button dialog of ValvorioDialog: ValvorioInputDialogUI without the input field.
public class ValvorioDialogUI : MonoBehaviour
{
    [SerializeField]
    UILabel titleLabel, descriptionLabel, positiveLabel, negativeLabel;

    public event Action positiveEvent;
    public event Action negativeEvent;
    public static ValvorioDialogUI create()
    {
        ValvorioDialogUI dialogUI = ResourcesHelper.InstantiateGetComponent<ValvorioDialogUI>("Views/ValvorioDialogUI");
        dialogUI.transform.parent = ValvorioDialogUIRoot.getDialogRoot();
        dialogUI.transform.localPosition += Vector3.back * 1600;
        dialogUI.transform.localScale = Vector3.one;
        return dialogUI;
    }
    public void destroy()
    {
        if (titleLabel == null) { return; }
        titleLabel = null;
        descriptionLabel = null;
        positiveLabel = null;
        negativeLabel = null;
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
    public void setPositiveLabel(string _text)
    {
        positiveLabel.text = _text;
    }
    public void setNegativeLabel(string _text)
    {
        negativeLabel.text = _text;
    }
    public void UI_onPositivePress()
    {
        if (positiveEvent != null)
        {
            positiveEvent();
        }
    }
    public void UI_onNegativePress()
    {
        if (negativeEvent != null)
        {
            negativeEvent();
        }
    }
}
