/*
 * Game object that adds template id, number and equip index.
 */
namespace WelvoLor.Interface
{
    public interface IGameViewObj:IGameObj
    {
        int TemplateID();

        int Num();

        int EquipIndex();
    }
}
