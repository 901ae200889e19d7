/*
 * Sits on a child of a supply box. While the parent box is falling and the local player's movement
 * collider enters the trigger, it confirms the overlap with a box check. It then sends the server
 * a damage request naming the local player as both source and target, with damage type BOX_FALL.
 */
using NBattle;
using UnityEngine;

public class SupplyBoxDrapTrigger : MonoBehaviour
{
    private SceneObjectSupplyBox so_supplyBox;

	void Start ()
	{
	    // The parent must carry a SceneObjectSupplyBox; the trigger handler reads it without a
	    // null check.
	    so_supplyBox = transform.parent.GetComponent<SceneObjectSupplyBox>();
	}

    private void OnTriggerEnter(Collider other)
    {
        if (so_supplyBox.IsFall && Helper.LayerLocalRoleMove == other.gameObject.layer)
        {
            // The collider's y size sets both horizontal half-extents at 98% of half, for example
            // size.y 2 gives 0.98. The height of 99 makes the check a tall column, and only the
            // local role's move layer is tested.
            var width = transform.GetComponents<BoxCollider>()[0].size.y;
            bool isOnBox;
            isOnBox=Physics.CheckBox(transform.position,  new Vector3(width / 2 * 0.98f, 99, width / 2 * 0.98f),transform.rotation,1<<Helper.LayerLocalRoleMove);
            if (isOnBox)
            {
                var localRoleId = SceneObjectManager.LocalPlayerIdent;
                var data = WelvoLor.VarList.Alloc();
                data.AddInt(200);
                data.AddInt((int)NConst.CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_DAMAGE_TARGET);
                // The local player is written as both attacker and target.
                data.AddObject(localRoleId);
                data.AddObject(localRoleId);
                data.AddInt((int)EDamageType.BOX_FALL);
                NFramework.NetworkManager.SendCustom(NConst.CustomMsg.CLIENT_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_CUSTOM_C2S_DAMAGE_TARGET.ToString(), ref data);
            }
        }
    }
}
