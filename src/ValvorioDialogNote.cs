/*
 * A one-button notice built on ValvorioOneButtonDialogUI. show creates the UI once, hooks the
 * button and pushes the same handler onto the back stack. Either the button or the back button
 * pops that entry, destroys the UI and raises dismissedEvent.
 */
using System;
using UnityEngine;

/// <summary>
/// Wrapper around ValvorioOneButtonDialogUI that handles all the logic when using it.
/// </summary>
public class ValvorioDialogNote
{
    const string DEFAULT_BUTTON_TEXT = "OK";


    public event Action dismissedEvent;
    string buttonText = null;
    Action backButtonCallbackOnHold;
    ValvorioOneButtonDialogUI dialogUI = null;

    public ValvorioDialogNote(string _buttonText = DEFAULT_BUTTON_TEXT)
    {
        this.buttonText = _buttonText;
    }

    public void show(string _title, string _message)
    {
        showDialog(_title, _message, buttonText);
    }
    void inputHandler()
    {
        optionSelectedHandler(buttonText);
    }
    void showDialog(string _title, string _message, string _buttonText)
    {
        buttonText = _buttonText;
        // If the notice is already open, its title, text and label are kept and only the handler
        // is rehooked.
        if (dialogUI == null)
        {
            dialogUI = ValvorioOneButtonDialogUI.create();
            dialogUI.setTitle(_title);
            dialogUI.setDescription(_message);
            dialogUI.setButtonLabel(_buttonText);
        }
        dialogUI.positiveEvent -= inputHandler;
        dialogUI.positiveEvent += inputHandler;
        // The back button dismisses the notice the same way as the button.
        BackStack.addCallback(inputHandler);
    }
    void optionSelectedHandler(string _button)
    {
        if (dialogUI != null)
        {
            dialogUI.positiveEvent -= inputHandler;
        }
        // Pops the entry pushed in showDialog, whichever input closed the notice.
        BackStack.cancelCurrentCallback();
        confirmationOK();
    }
    void confirmationOK()
    {
        // The UI is gone before dismissedEvent runs, so a listener can show another dialog.
        closeUIAndEventListeners();
        if (dismissedEvent != null)
        {
            dismissedEvent();
        }
    }
    /// <summary>
    /// Closes UI and event listeners.
    /// </summary>
    void closeUIAndEventListeners()
    {
        if (dialogUI != null)
        {
            dialogUI.positiveEvent -= inputHandler;
            dialogUI.destroy();
            dialogUI = null;
        }
    } 
}
