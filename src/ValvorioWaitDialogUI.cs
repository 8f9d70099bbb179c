/*
 * The view behind the wait dialog. create loads the prefab, parents it under the shared dialog
 * root, places it at a fixed depth and resets its scale. The setters fill the labels, the button
 * root can be shown or hidden, and a button press raises canceledEvent. destroy works once and
 * then does nothing.
 */
using System;
using UnityEngine;

public class ValvorioWaitDialogUI : MonoBehaviour
{
    [SerializeField]
    UILabel titleLabel, descriptionLabel, buttonLabel;
    [SerializeField]
    GameObject buttonRoot;

    public event Action canceledEvent;
    public static ValvorioWaitDialogUI create()
    {
        ValvorioWaitDialogUI dialogUI = ResourcesHelper.InstantiateGetComponent<ValvorioWaitDialogUI>("Views/ValvorioWaitDialogUI");
        dialogUI.transform.parent = ValvorioDialogUIRoot.getDialogRoot();
        // This assignment overwrites the local position, placing the view at exactly (0, 0, -1600)
        // instead of offsetting the prefab position.
        dialogUI.transform.localPosition = Vector3.back * 1600;
        dialogUI.transform.localScale = Vector3.one;
        return dialogUI;
    }
    public void destroy()
    {
        // A null titleLabel marks the view as already destroyed, so a second call returns early.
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
    public void enableButton()
    {
        buttonRoot.SetActive(true);
    }
    /// <summary>
    /// Hides the whole button for dialogs that cannot be cancelled.
    /// </summary>
    public void disableButton()
    {
        buttonRoot.SetActive(false);
    }
    public void UI_onButtonPress()
    {
        if (canceledEvent != null)
        {
            canceledEvent();
        }
    }
}
