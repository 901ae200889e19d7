/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

namespace NEditorHelper
{

    public class BornGroup : MonoBehaviour
    {
    }
}
