/*
 * Contract for data that can be loaded, saved, reset and checked.
 */
namespace NStorage
{
    public interface IStorageData
    {
        bool IsStoraged();

        void Load();

        void Save();

        void Reset();
    }
}
