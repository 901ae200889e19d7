/*
 * Each door registers itself in a static table keyed by its world position. All doors share a
 * 1-based numbering, so a numeric door index from an action can be turned back into a door.
 * OnDoorAction first records the new state in SceneObjectManager and then calls SetState, which
 * drives the Animator and plays a sound. When a door is enabled, it replays any state stored in
 * the manager other than Close.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using WelvoLor;
using NFramework;
using NBattle;
using NConfig;
using NGame;


namespace NBattle
{
    public class SceneObjectDoor : SceneObject
    {
        public enum DoorState
        {
            Open = 0,
            Close = 1,
            OpenInverse = 2
        }
        /// <summary>
        /// All doors share these: the table maps door ids to instances, and the order list is built
        /// lazily from its keys.
        /// </summary>
        static Dictionary<Vector3, SceneObjectDoor> instDict = new Dictionary<Vector3, SceneObjectDoor>(128);
        static List<Vector3> instOrderId = null;

        Vector3 v3DoorId;

        public Vector3 FaceForward
        {
            get
            {
                return transform.parent.forward;
            }
        }

        void OnEnable()
        {
            DoorState state = SceneObjectManager.Inst.GetDoorState(DoorId);
            if (state != DoorState.Close)
            {
                SetState(state);
            }
        }

        /// <summary>
        /// Adds an Animator if one is missing and loads the door controller from Resources when
        /// none is assigned, so doors set up without one can still be animated.
        /// </summary>
        Animator GetDoorAnimator()
        {
            Animator animator = GetComponent<Animator>();
            if (animator == null || animator.runtimeAnimatorController == null)
            {
                if (animator == null)
                {
                    animator = gameObject.AddComponent<Animator>();
                }
                animator.runtimeAnimatorController = Resources.Load("Animation/Door/Door") as RuntimeAnimatorController;
            }
            return animator;
        }

        public void SetState(DoorState state)
        {
            Animator animator = GetDoorAnimator();
            if (animator != null)
            {
                // The Open flag comes from the manager's stored state, not from the argument, and
                // only Inverse uses the argument. The manager must be updated before this call, as
                // OnDoorAction does.
                bool isUnLock = SceneObjectManager.Inst.GetDoorState(DoorId) != DoorState.Close;
                animator.SetBool("Open", isUnLock);
                animator.SetBool("Inverse", state == DoorState.OpenInverse);
                int soundid = isUnLock ? ConfigReader.AssetID.DoorSound : ConfigReader.AssetID.DoorSoundClose;
                Helper.PlayAssetSound(soundid, this.transform.position, true);
            }
        }

        /// <summary>
        /// Action codes 12, 13 and 14 map to Open, OpenInverse and Close; any other code does
        /// nothing.
        /// </summary>
        public static void OnDoorAction(int doorAction, int doorIndex)
        {
            SceneObjectDoor door = SceneObjectDoor.Get(SceneObjectDoor.GetDoorId(doorIndex));
            if (doorAction == 12)
            {
                SceneObjectManager.Inst.SetDoorState(door.DoorId, DoorState.Open);
                door.SetState(DoorState.Open);
            }
            else if (doorAction == 13)
            {
                SceneObjectManager.Inst.SetDoorState(door.DoorId, DoorState.OpenInverse);
                door.SetState(DoorState.OpenInverse);
            }
            else if (doorAction == 14)
            {
                SceneObjectManager.Inst.SetDoorState(door.DoorId, DoorState.Close);
                door.SetState(DoorState.Close);
            }
        }

        void Awake()
        {
            // The id is the position converted to FVector3 and back. A later door that awakens at
            // the same id replaces the earlier entry.
            v3DoorId = ((FVector3)transform.position).ToVector3();
            instDict[v3DoorId] = this;
        }

        public Vector3 DoorId
        {
            get
            {
                return v3DoorId;
            }
        }

        /// <summary>
        /// Sorts by descending hash code: hashes 7 and 3 sort as 7 then 3, so the door with the
        /// higher hash gets index 1.
        /// </summary>
        static int CompareVector3(Vector3 v1, Vector3 v2)
        {
            int hash1 = v1.GetHashCode();
            int hash2 = v2.GetHashCode();
            if (hash1 < hash2)
            {
                return 1;
            }
            else if (hash1 > hash2)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        public int DoorIndex
        {
            get
            {
                if (instOrderId == null)
                {
                    // The order is fixed when the list is first built. Only doors registered by
                    // then are numbered, and IndexOf's -1 becomes index 0.
                    instOrderId = new List<Vector3>(instDict.Keys);
                    instOrderId.Sort(CompareVector3);
                }

                return instOrderId.IndexOf(v3DoorId) + 1;
            }
        }

        public static Vector3 GetDoorId(int doorIndex)
        {
            if (instOrderId == null)
            {
                instOrderId = new List<Vector3>(instDict.Keys);
                instOrderId.Sort(CompareVector3);
            }

            // doorIndex is 1-based, so 1 returns the first id in the sorted order.
            return instOrderId[doorIndex - 1];
        }
        public static SceneObjectDoor Get(Vector3 id)
        {
            SceneObjectDoor door;
            instDict.TryGetValue(id, out door);
            return door;
        }

        void OnDestroy()
        {
            instDict.Remove(v3DoorId);
            if (instOrderId != null)
            {
                instOrderId.Remove(v3DoorId);
                // Dropping the emptied list lets the next set of doors build a fresh order.
                if (instOrderId.Count == 0)
                {
                    instOrderId = null;
                }
            }
        }
    }

}
