/*
 * Extension helpers that show a GTextField with new text, or clear and hide it, skipping null
 * fields and fields without a display game object.
 */
using UnityEngine;
using FairyGUI;

public static class UIExtensions
{
    public static void TextFieldShow(this GTextField textField, string text)
    {
        if (textField == null || textField.displayObject.gameObject == null)
            return;

        textField.text = text;
        textField.visible = true;
    }

    public static void TextFieldHide(this GTextField textField)
    {
        if (textField == null || textField.displayObject.gameObject == null)
            return;
        
        textField.text = string.Empty;
        textField.visible = false;
    }
}
