/*
 * A two-button dialog with a text field, built on ValvorioInputDialogUI. It follows the same flow
 * as the plain confirmation: show hooks the buttons and pushes the cancel handler onto the back
 * stack, and either answer pops that entry and destroys the UI. The positive answer passes the
 * entered text to positiveEvent, while cancel raises negativeEvent. Unlike the plain confirmation,
 * it never changes Lantalin.updateTouches.
 */
using System;
using UnityEngine;

/// <summary>
/// Wrapper around ValvorioInputDialogUI that handles all the logic when using it.
/// </summary>
public class ValvorioDialogInput
{
    const string DEFAULT_CONFIRMATION_POSITIVE = "OK";
    const string DEFAULT_CONFIRMATION_NEGATIVE = "Cancel";


    public event Action<string> positiveEvent;
    public event Action negativeEvent;
    string positive = null,
        negative = null;
    Action backButtonCallbackOnHold;
    ValvorioInputDialogUI dialogUI = null;

    public ValvorioDialogInput(string _positiveButton = DEFAULT_CONFIRMATION_POSITIVE, string _negativeButton = DEFAULT_CONFIRMATION_NEGATIVE)
    {
        this.positive = _positiveButton;
        this.negative = _negativeButton;
    }

    public void show(string _title, string _message)
    {
        showDialog(_title, _message, positive, negative);
    }
    void positiveInputHandler()
    {
        optionSelectedHandler(positive);
    }
    void negativeInputHandler()
    {
        optionSelectedHandler(negative);
    }
    void showDialog(string _title, string _message, string _positive, string _negative)
    {
        positive = _positive;
        negative = _negative;
        // If the UI is already open, only the handlers are rehooked, and the earlier title, text
        // and labels stay.
        if (dialogUI == null)
        {
            dialogUI = ValvorioInputDialogUI.create();
            dialogUI.setTitle(_title);
            dialogUI.setDescription(_message);
            dialogUI.setPositiveLabel(_positive);
            dialogUI.setNegativeLabel(_negative);
        }
        // Removing before adding prevents a double subscription when show is called repeatedly.
        dialogUI.positiveEvent -= positiveInputHandler;
        dialogUI.positiveEvent += positiveInputHandler;
        dialogUI.negativeEvent -= negativeInputHandler;
        dialogUI.negativeEvent += negativeInputHandler;
        BackStack.addCallback(negativeInputHandler);
    }
    void optionSelectedHandler(string _button)
    {
        if (dialogUI != null)
        {
            dialogUI.positiveEvent -= positiveInputHandler;
            dialogUI.negativeEvent -= negativeInputHandler;
        }
        BackStack.cancelCurrentCallback();
        // The answer is chosen by comparing label text, so identical labels send both buttons to
        // the positive path.
        if (_button == positive)
        {
            confirmationOK();
        }
        else
        {
            confirmationCancelled();
        }
    }
    void confirmationOK()
    {
        // The text is read before the UI is destroyed and dialogUI is set to null, because it can
        // no longer be read after that.
        string input = dialogUI.getCurrentInput();
        closeUIAndEventListeners();
        if (positiveEvent != null)
        {
            positiveEvent(input);
        }
    }
    void confirmationCancelled()
    {
        closeUIAndEventListeners();
        if (dialogUI != null)
        {
            dialogUI.positiveEvent -= positiveInputHandler;
            dialogUI.negativeEvent -= negativeInputHandler;
        }
        if (negativeEvent != null)
        {
            negativeEvent();
        }
    }
    /// <summary>
    /// Closes UI and event listeners.
    /// </summary>
    void closeUIAndEventListeners()
    {
        // Does nothing if the UI is already closed, so calling it a second time is harmless.
        if (dialogUI != null)
        {
            dialogUI.positiveEvent -= positiveInputHandler;
            dialogUI.negativeEvent -= negativeInputHandler;
            dialogUI.destroy();
            dialogUI = null;
        }
    } 
}
