/*
 * Keeps X, Y and Z in step with the object's world position, converted through FInt.Create and
 * stored as RawValue longs, and draws a small black cube gizmo at that spot.
 */
using UnityEngine;
using WelvoLor;

namespace NEditorHelper
{
    public class BornData : MonoBehaviour
    {
        [SerializeField]
        public long X;
        [SerializeField]
        public long Y;
        [SerializeField]
        public long Z;

        static readonly Vector3 size = new Vector3(0.2f, 0.2f, 0.2f);

        public void OnDrawGizmos()
        {
            Color cacheColor = Gizmos.color;
            Vector3 position = this.transform.position;
            // Raising the center by half the 0.2 height puts the cube's base on the transform
            // position.
            position.y += size.y / 2;
            Gizmos.color = Color.black;
            Gizmos.DrawCube(position, size);
            Gizmos.color = cacheColor;
        }

        public void Update()
        {
            X = FInt.Create(transform.position.x).RawValue;
            Y = FInt.Create(transform.position.y).RawValue;
            Z =FInt.Create(transform.position.z).RawValue;

        }
    }
} 
