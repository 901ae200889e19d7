/*
 * Generic base for singleton managers. Awake names the object after the concrete type, stores it
 * in the per-type static inst, registers it, and throws on a second instance; Start forwards to
 * OnStart.
 */
using System;
using UnityEngine;
using WelvoLor;

namespace NFramework
{
    public class Manager<T> : ManagerBase where T : Manager<T>
    {
        protected static T inst;

        private void Awake()
        {
            name = GetType().FullName;
            if (inst != null)
            {
                throw new Exception(string.Format("Duplicate Manager {0}", name));
            }
            inst = this as T;
            Application.AddManager(inst);
            DoInit();
        }



        // Use this for initialization
        void Start()
        {
            OnStart();
        }
    }
}
