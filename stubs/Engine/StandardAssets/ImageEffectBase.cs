// Stands in for Unity Standard Assets' ImageEffectBase (base of the full-screen image effects).
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;

    private Material m_Material;

    protected Material material
    {
        get
        {
            if (m_Material == null) m_Material = new Material(shader);
            return m_Material;
        }
    }
}
