/*
 * Add, edit, delete and initialize actions of an entity management control, with an editing flag.
 */
namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    public interface IGenericEntityManagement
    {
        void Add();
        void Edit();
        void Delete();
        void Initialize();
        bool IsEditting { get; set; }

    }
}
