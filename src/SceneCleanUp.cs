/*
 * Fills empty door placeholders with a door prefab in every loaded scene. Start handles the active
 * scene at once and then listens for later loads, unhooking in OnDestroy. For each childless
 * transform whose name starts with door, it instantiates doorPrefab under it. It then appends the
 * new MeshRenderer to LOD 0 of the parent's LODGroup so the door follows that group's LOD
 * switching.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class SceneCleanUp : MonoBehaviour
{
    public GameObject doorPrefab;

    [System.NonSerialized]
    private List<GameObject> cache = new List<GameObject>();

    void Start()
    {
        // The active scene is already loaded when Start runs, so it is processed by a direct call.
        SceneManager_sceneLoaded(SceneManager.GetActiveScene(), LoadSceneMode.Single);
        SceneManager.sceneLoaded += SceneManager_sceneLoaded;
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= SceneManager_sceneLoaded;
    }

    void SceneManager_sceneLoaded(Scene scene, LoadSceneMode mode)
    {
        foreach (var item in FindObjectsByName(scene, "door"))
        {
            // A placeholder that already has children is left alone, so running again on the same
            // scene adds no second door.
            if (item.childCount == 0)
            {
                var newItem = Instantiate(doorPrefab, item, false);

                // 指定为lod
                var tlod = item.parent.GetComponent<LODGroup>();
                // item always has a parent, because only children of root objects are yielded.
                if (tlod)
                {
                    var tlods = tlod.GetLODs();
                    var cnt = tlods[0].renderers.Length;
                    System.Array.Resize(ref tlods[0].renderers, cnt + 1);
                    tlods[0].renderers[cnt] = newItem.GetComponent<MeshRenderer>();
                    // The enlarged renderer array only takes effect once the LODs are written back
                    // with SetLODs.
                    tlod.SetLODs(tlods);
                }
            }
        }
    }

    private IEnumerable<Transform> FindObjectsByName(Scene scene, string name)
	{
		foreach (var rootGameObject in scene.GetRootGameObjects())
		{
			foreach (var transform in FindObjectsByName(rootGameObject.transform, name))
			{
				yield return transform;
			}
		}
	}

	private IEnumerable<Transform> FindObjectsByName(Transform parent, string name)
	{
		var count = parent.childCount;
		for (var i = 0; i < count; i++)
		{
			var child = parent.GetChild(i);
			// A matching transform is yielded without searching its children, so door objects
			// nested under a match are not visited.
			if (child.name.Equals(name, System.StringComparison.Ordinal) || child.name.StartsWith(name))
			{
				yield return child;
			}
			else
            {
                foreach (var deepChild in FindObjectsByName(child, name))
                {
                    yield return deepChild;
                }
            }
		}
	}
}
