// Stands in for Unity's UnityEngine.CullingGroup: distance bands and visibility of bounding spheres, worked out on request.
using System;

namespace UnityEngine
{
    public class CullingGroup : IDisposable
    {
        BoundingSphere[] m_Spheres = new BoundingSphere[0];
        float[] m_Distances = new float[0];
        Transform m_Reference;

        public Camera targetCamera { get; set; }

        public void SetBoundingSpheres(BoundingSphere[] array) { m_Spheres = array; }
        public void SetBoundingDistances(float[] distances) { m_Distances = distances; }
        public void SetDistanceReferencePoint(Transform transform) { m_Reference = transform; }

        // Band i holds spheres whose surface lies within distances[i] of the reference point; beyond the last, distances.Length.
        public int GetDistance(int index)
        {
            if (m_Reference == null) return 0;
            BoundingSphere s = m_Spheres[index];
            float d = Vector3.Distance(m_Reference.position, s.position) - s.radius;
            for (int i = 0; i < m_Distances.Length; i++)
                if (d <= m_Distances[i]) return i;
            return m_Distances.Length;
        }

        // A sphere is visible when it reaches into the target camera's view frustum.
        public bool IsVisible(int index)
        {
            if (targetCamera == null) return false;
            BoundingSphere s = m_Spheres[index];
            Vector3 v = targetCamera.WorldToViewportPoint(s.position);
            if (v.z + s.radius < targetCamera.nearClipPlane || v.z - s.radius > targetCamera.farClipPlane) return false;
            float depth = Mathf.Max(v.z, targetCamera.nearClipPlane);
            float halfHeight = depth * Mathf.Tan(targetCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float mx = s.radius / (2f * halfHeight * targetCamera.aspect), my = s.radius / (2f * halfHeight);
            if (v.z < 0f) return true;
            return v.x >= -mx && v.x <= 1f + mx && v.y >= -my && v.y <= 1f + my;
        }

        public void Dispose()
        {
            m_Spheres = new BoundingSphere[0];
            targetCamera = null;
            m_Reference = null;
        }
    }
}
