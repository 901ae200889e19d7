// Stands in for Unity's UnityEngine.LayerMask, over a fixed layer table: Unity's built-in layers and the names the game uses.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            // The names are fixed in this table, while Unity takes them from the project's layer
            // settings; slots 3, 6 and 7 have no name.
            string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
                "LocalRoleMove", "RemoteRoleMove", "LocalRoleBullet", "RemoteBullet", "LocalWeapon", "LocalWeaponparts",
                "Item", "Door", "Bomb", "SupplyBox" };
            names.CopyTo(s_Names, 0);
        }

        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < 32; i++)
                if (s_Names[i] == layerName) return i;
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
