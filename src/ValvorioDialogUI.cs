using UnityEngine;

// The two-button dialog of ValvorioDialog: ValvorioInputDialogUI on a view without the input field.
public class ValvorioDialogUI : ValvorioInputDialogUI
{
    public static new ValvorioDialogUI create()
    {
        ValvorioDialogUI dialogUI = ResourcesHelper.InstantiateGetComponent<ValvorioDialogUI>("Views/ValvorioDialogUI");
        dialogUI.transform.parent = ValvorioDialogUIRoot.getDialogRoot();
        dialogUI.transform.localPosition += Vector3.back * 1600;
        dialogUI.transform.localScale = Vector3.one;
        return dialogUI;
    }
}
