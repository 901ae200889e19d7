/*
 * Interactive scene object that carries a serialized interaction type and a runtime source string.
 * UpdatePropData only logs an error with the template id and the object id as an unsigned number.
 */
using WelvoLor;
using UnityEngine;
using NFramework;
using NGame;
using System;
using NConfig;

namespace NBattle
{
    public class SceneObjectInteractive : SceneObject
    {
        [System.NonSerialized]
        public string source = string.Empty;

        [SerializeField]
        protected InteractiveType m_interactiveType;
        public InteractiveType InteractiveType { get { return m_interactiveType; } }

        public void UpdatePropData(ObjectID ident, int data)
        {
            ulong objId = (ulong)ident.ToULong();
            Debug.LogErrorFormat("[{0}]UpdatePropData, prop[{1}] not here!", ItemTemplateID, objId);
        }
    }
}
