/*
 * Relays a click to the assigned DuplicateItem's OnClick handler.
 */
using UnityEngine;

public class DuplicateClick : MonoBehaviour
{
    public DuplicateItem duplicateItemScript;

    public void Click()
    {

        duplicateItemScript.OnClick();

    }


}
