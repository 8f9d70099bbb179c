/*
 * A wait dialog built on ValvorioWaitDialogUI. It shows a message and an optional cancel button.
 * Calling finish from code closes it and raises finishedEvent, while the button or the back button
 * closes it and raises cancelledEvent. When the dialog is not cancellable, the button is hidden
 * and nothing is pushed onto the back stack, so only finish can close it.
 */
using System;
using UnityEngine;

/// <summary>
/// Wrapper around ValvorioWaitDialogUI that handles all the logic when using it.
/// </summary>
public class ValvorioDialogWait
{
    const string DEFAULT_CONFIRMATION_POSITIVE = "CANCEL";


    public event Action cancelledEvent;
    public event Action finishedEvent;
    string buttonLabel = null;
    Action backButtonCallbackOnHold;
    ValvorioWaitDialogUI dialogUI = null;

    bool isCancellable;

    /// <summary>
    /// The constructor's cancellable flag is the only one used, because show passes the stored
    /// field back to showDialog unchanged.
    /// </summary>
    public ValvorioDialogWait(string _positiveButton = DEFAULT_CONFIRMATION_POSITIVE, bool _isCancellable = true)
    {
        this.buttonLabel = _positiveButton;
        this.isCancellable = _isCancellable;
    }

    public void show(string _title, string _message)
    {
        showDialog(_title, _message, buttonLabel, isCancellable);
    }
    public void setMessage(string _newMessage)
    {
        // Does nothing once the dialog is closed, so late progress updates are ignored.
        if(dialogUI == null) { return; }
        dialogUI.setDescription(_newMessage);
    }
    public void finish()
    {
        // The back-stack entry is popped only if one was pushed and the UI is still open. After a
        // cancel dialogUI is already null, so nothing is popped twice.
        if (isCancellable && dialogUI != null)
        {
            BackStack.cancelCurrentCallback();
        }
        closeUIAndEventListeners();
        if (finishedEvent != null)
        {
            finishedEvent();
        }
    }


    void cancelInputHandler()
    {
        optionSelectedHandler(buttonLabel);
    }
    void showDialog(string _title, string _message, string _buttonLabel, bool _isCancellable)
    {
        isCancellable = _isCancellable;
        buttonLabel = _buttonLabel;
        if (dialogUI == null)
        {
            dialogUI = ValvorioWaitDialogUI.create();
            dialogUI.setTitle(_title);
            dialogUI.setDescription(_message);
            dialogUI.setButtonLabel(_buttonLabel);
        }
        // A non-cancellable dialog gets no button handler and no back-stack entry, and its button
        // is hidden.
        if (isCancellable)
        {
            dialogUI.canceledEvent -= cancelInputHandler;
            dialogUI.canceledEvent += cancelInputHandler;
            BackStack.addCallback(cancelInputHandler);
        }
        else
        {
            dialogUI.disableButton();
        }
    }
    void optionSelectedHandler(string _button)
    {
        // The back-stack entry exists only for cancellable dialogs, so it is popped only for them.
        if (isCancellable)
        {
            if (dialogUI != null)
            {
                dialogUI.canceledEvent -= cancelInputHandler;
            }
            BackStack.cancelCurrentCallback();
        }
        
        cancelWait();
    }
    void cancelWait()
    {
        closeUIAndEventListeners();
        if (cancelledEvent != null)
        {
            cancelledEvent();
        }
    }
    /// <summary>
    /// Closes UI and event listeners.
    /// </summary>
    void closeUIAndEventListeners()
    {
        if (dialogUI != null)
        {
            dialogUI.canceledEvent -= cancelInputHandler;
            dialogUI.destroy();
            dialogUI = null;
        }
    } 
}
