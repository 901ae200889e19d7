/*
 * Declares an empty MonoBehaviour marked ExecuteInEditMode, with no fields or methods.
 */
using UnityEditor;
using UnityEngine;

namespace NEditorHelper
{
    [ExecuteInEditMode]
    public class BornDataPublisher : MonoBehaviour
    {
    }
}
