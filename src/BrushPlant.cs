/*
 * Scatters copies of a prefab under this object and later settles, strips, culls or LOD-enables
 * them. Each action is a bool flag that Update runs once and then clears, so ticking it in play
 * mode acts as a button. Spawned copies get a Rigidbody and a BoxCollider so they can fall, and a
 * later pass removes both.
 */
using UnityEngine;
using System.Collections.Generic;

public class BrushPlant : MonoBehaviour {

    public Mesh instanceMesh;
    public GameObject go;
    public int num;
    public float Off;

    public bool BrushGrass;
    public bool RemoveRigidbody;
    public bool Culling;
    public bool OpenLod;

    public float MaxOffX;
    public float MaxOffY;

    public float CullingHeight = -100;

    /// <summary>
    /// Holds only the copies this component spawned, so Culling ignores children added any other
    /// way.
    /// </summary>
    List<GameObject> mPlants = new List<GameObject>();

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if (go == null)
        {
            return;
        }

        if (BrushGrass)
        {
            BrushGrass = false;
            for (int i = 0; i < num;i++)
            {

                GameObject obj = GameObject.Instantiate(go) as GameObject;


                Rigidbody body =  obj.AddComponent<Rigidbody>();
                body.drag = 5;
                obj.AddComponent<BoxCollider>();


                obj.transform.parent = this.transform;


                Vector3 pos = Vector3.zero;

                // Random.Range with float bounds returns a value in [1, MaxOffX], so x lies in
                // [-MaxOffX/2, MaxOffX/2 - 1]; with MaxOffX = 10 that is -5 to 4. Z is derived the
                // same way from MaxOffY.
                pos.Set((MaxOffX / 2)-Random.Range(1, MaxOffX), 0f, (MaxOffY/2)-Random.Range(1, MaxOffY));

                obj.transform.localPosition = pos;
                obj.transform.localRotation = Quaternion.identity;

                mPlants.Add(obj);
            }

        }

        if (RemoveRigidbody)
        {
            RemoveRigidbody = false;

            for (int i = 0; i < transform.childCount; i++ )
            {
                Destroy(transform.GetChild(i).GetComponent<Rigidbody>());
                Destroy(transform.GetChild(i).GetComponent<BoxCollider>());
            }
        }

        if(Culling)
        {
            Culling = false;

            // i advances only when nothing was removed, because RemoveAt shifts the next plant
            // into slot i.
            for (int i = 0; i < mPlants.Count; )
            {
                if (mPlants[i].transform.localPosition.y <= CullingHeight)
                {
                    Destroy(mPlants[i]);
                    mPlants.RemoveAt(i);
                }
                else {
                    i++;
                }
            }

        }

        if(OpenLod)
        {
            OpenLod = false;
            for (int i = 0; i < transform.childCount; i++)
            {
                LODGroup lod = transform.GetChild(i).GetComponent<LODGroup>();
                lod.enabled = true;
            }
        }


	}
}
