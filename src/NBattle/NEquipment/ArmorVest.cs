/*
 * Vest type of armor with no behavior of its own.
 */
namespace NBattle.NEquipment {
    public class ArmorVest : Armor
    {

    }
}
