/*
 * What a dialog button does: nothing, open a URL, or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public enum DialogButtonType
{
    None,
    Url,
    ApplicationQuit,
}
