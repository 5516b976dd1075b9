/*
 * Kinds of file an update can include, numbered from zero.
 */
namespace Zennenex.POS.UpdateManager
{
    public enum UpdateFileType : int
    {
        SetupFile = 0,
        Script = 1,
        CustomFile = 2
    }
}
