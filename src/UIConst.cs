/*
 * Shared UI constants: a close-button name, fully transparent white, and an alpha value.
 */
using UnityEngine;

public class UIConst
{
    public const string BTN_NAME_CLOSE = "bntClose";
    public static Color COLOR_TRANSIT = new Color(1, 1, 1, 0);
    public const float ALPHA_TRANSIT = 0.6778f;
    public UIConst()
    {
    }


}
