/*
 * Reads and changes rendering quality at runtime by reaching into the live scene rather than
 * keeping settings of its own. Scene traversal is the shared backbone: EveryTransform walks every
 * loaded scene's hierarchy, and EveryComponent filters that walk by component type. Shader swaps
 * and the main light are found through EveryComponent, and so are the terrain and its grass
 * settings. MainLight and CurrentTerrain cache the first match they find and search again only
 * after it is destroyed. Bloom and FXAA go through the post-processing profile on Camera.main, and
 * character lights come from the battle scene's character registry.
 */
using WelvoLor;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;

public class GraphicsQualityHelper
{
    Light mainLight;
    Terrain currentTerrain;

    /// <summary>
    /// Reused buffer for each scene's root objects; GetRootGameObjects refills it per scene, so two
    /// EveryTransform enumerations must not be interleaved.
    /// </summary>
    List<GameObject> cache0 = new List<GameObject>();

    int layerMask_Character = LayerMask.GetMask("LocalRoleMove", "LocalRoleBullet", "RemoteRoleMove");

    public Resolution SwitchResolution()
    {

        if (Screen.resolutions.Length > 0)
        {
            LogManager.LogDebug(string.Join(", ", (from r in Screen.resolutions select r.ToString()).ToArray()));
            // IndexOf returns -1 when the current mode is not in the list, and the increment then
            // turns that into 0.
            var index = Array.IndexOf(Screen.resolutions, Screen.currentResolution);
            index++;
            // Wraps to the first mode after the last, e.g. with 3 modes and the current at index
            // 2, index becomes 3 and resets to 0.
            if (Screen.resolutions.Length == index)
            {
                index = 0;
            }
            var res = Screen.resolutions[index];
            Screen.SetResolution(res.width, res.height, Screen.fullScreen);
        }
        else
        {
            // With no listed modes it shrinks the current size by 1.5, e.g. 1920x1080 becomes
            // 1280x720.
            Screen.SetResolution((int)(Screen.currentResolution.width / 1.5f), (int)(Screen.currentResolution.height / 1.5f), Screen.fullScreen);
        }
        return Screen.currentResolution;
    }

    public void SetNormalMapEnabled(bool value)
    {
        if (value)
        {
            Shader.EnableKeyword("_NORMALMAP");
        }
        else
        {
            Shader.DisableKeyword("_NORMALMAP");
        }

        LinkedList<Renderer> phaseOne = new LinkedList<Renderer>();
        Shader shader;

        // Only runs the swap when disabling; enabling just turns the keyword back on and leaves
        // swapped shaders as they are.
        foreach (Renderer renderer in EveryComponent<Renderer>())
        {
            if (!value && renderer.sharedMaterial && renderer.sharedMaterial.shader && renderer.sharedMaterial.shader.name.Contains("Bumped "))
            {
                // Strips the marker from the shader name, e.g. "Legacy Shaders/Bumped Diffuse"
                // becomes "Legacy Shaders/Diffuse".
                var backupName = renderer.sharedMaterial.shader.name.Replace("Bumped ", string.Empty);
                shader = Shader.Find(backupName);
                if (!shader)
                {
                    LogManager.LogWarningFormat("No bumped version of shader {0} not found", renderer.name);
                }
                if (shader)
                {
                    // Writing to sharedMaterial changes the asset, so every renderer using that
                    // material is affected.
                    renderer.sharedMaterial.shader = shader;
                }
            }
        }
    }

    public void ReplaceShaders(string from, string to)
    {
        Shader toShader = null;
        foreach (MeshRenderer renderer in EveryComponent<MeshRenderer>())
        {
            Material material = renderer.sharedMaterial;

            if (!material)
            {
                continue;
            }

            Shader shader = material.shader;
            if (!shader)
            {
                continue;
            }

            // Matches the exact full shader name, and only MeshRenderers are checked; the target
            // shader is looked up once, on the first match.
            if (shader.name == from)
            {
                if (toShader == null)
                {
                    toShader = Shader.Find(to);
                }
                material.shader = toShader;
            }
        }
    }

    public float GrassRange
    {
        get
        {
            // Needs a terrain with trees and foliage drawn; if CurrentTerrain finds none, these
            // accessors throw.
            return CurrentTerrain.detailObjectDistance;
        }
        set
        {
            CurrentTerrain.detailObjectDistance = value;
        }
    }

    public float GrassDensity
    {
        get
        {
            return CurrentTerrain.detailObjectDensity;
        }
        set
        {
            CurrentTerrain.detailObjectDensity = value;
        }
    }

    public ShadowQuality ShadowType
    {
        get
        {
            return QualitySettings.shadows;
        }
        set
        {
            QualitySettings.shadows = value;
        }
    }

    public Light MainLight
    {
        get
        {
            // Takes whichever Light the scene walk yields first, so the choice depends on
            // hierarchy order; the result is cached until that light is destroyed.
            if (!mainLight)
            {
                foreach (Light light in EveryComponent<Light>())
                {
                    mainLight = light;
                    break;
                }
            }
            return mainLight;
        }
    }

    public bool FlareEnabled
    {
        get
        {
            // Requires the main light to exist and carry a LensFlare component, otherwise this
            // throws.
            return MainLight.GetComponent<LensFlare>().enabled;
        }
        set
        {
            MainLight.GetComponent<LensFlare>().enabled = value;
        }
    }

    public void SetCharacterLightEnabled(bool enabled)
    {
        foreach (Light light in EveryCharacterLight())
        {
            light.enabled = enabled;
        }
    }

    public PostProcessingProfile PostProcessing
    {
        get
        {
            // Camera.main needs a camera tagged MainCamera; a missing PostProcessingBehaviour
            // yields null, which BloomEnabled and FxaaEnabled do not guard against.
            PostProcessingBehaviour ppb = Camera.main.gameObject.GetComponent<PostProcessingBehaviour>();
            return ppb == null ? null : ppb.profile;
        }
    }

    public bool BloomEnabled
    {
        get
        {
            return PostProcessing.bloom.enabled;
        }
        set
        {
            PostProcessing.bloom.enabled = value;
        }
    }

    public bool FxaaEnabled
    {
        get
        {
            return PostProcessing.antialiasing.enabled;
        }
        set
        {
            PostProcessing.antialiasing.enabled = value;
        }
    }

    public IEnumerable<Transform> EveryTransform()
    {
        for (int i = 0; i < UnityEngine.SceneManagement.SceneManager.sceneCount; i++)
        {
            var scene = UnityEngine.SceneManagement.SceneManager.GetSceneAt(i);
            scene.GetRootGameObjects(cache0);
            foreach (var item in cache0)
            {
                foreach (var child in EveryTransform(item.transform))
                {
                    yield return child;
                }
            }
        }
    }

    /// <summary>
    /// Yields in post-order: all descendants, deepest first, then the root itself.
    /// </summary>
    public IEnumerable<Transform> EveryTransform(Transform root)
    {
        foreach (Transform item in root)
        {
            foreach (Transform child in EveryTransform(item))
            {
                yield return child;
            }
        }
        yield return root;
    }

    public IEnumerable<T> EveryComponent<T>() where T : Component
    {
        foreach (var object3D in EveryTransform())
        {
            // GetComponent returns only the first component of type T on each object, so further
            // ones on the same object are skipped.
            var meshRenderer = object3D.GetComponent<T>();
            if (meshRenderer)
            {
                yield return meshRenderer;
            }
        }
    }

    public Terrain CurrentTerrain
    {
        get
        {
            if (!currentTerrain)
            {
                foreach (Terrain terrain in EveryComponent<Terrain>())
                {
                    // Skips terrains that do not draw trees and foliage, so only one that renders
                    // grass is cached.
                    if (terrain.drawTreesAndFoliage)
                    {
                        currentTerrain = terrain;
                        break;
                    }
                }
            }

            return currentTerrain;
        }
    }

    public IEnumerable<Light> EveryCharacterLight()
    {
        foreach (NBattle.SceneObjectCharacter character in NBattle.SceneObjectManager.AllSceneCharacter.Values)
        {
            // GetComponentsInChildren without arguments skips inactive objects, so lights under
            // disabled children are left unchanged.
            foreach (Light light in character.GetComponentsInChildren<Light>())
            {
                yield return light;
            }
        }
    }

    private static Dictionary<string, string> shaderNameCacheBump = new Dictionary<string, string> { };
}
