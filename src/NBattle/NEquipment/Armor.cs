/*
 * Marks equipment as armor through the IsArmor override.
 */
namespace NBattle.NEquipment
{
    public class Armor : Equipment
    {
        public override bool IsArmor()
        {
            return true;
        }
    }


    public class ArmorHelmet : Armor
    {

    }
}
