using UnityEngine;

namespace NBattle.NEquipment
{
	/// <summary>
	/// 背部装备
	/// </summary>
    public class Backpack : NFramework.AssetManager.AssetObject
    {

        // Use this for initialization
        void Start()
        {
           
            
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
