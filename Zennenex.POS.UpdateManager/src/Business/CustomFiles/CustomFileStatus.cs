/*
 * States one sender passes through, from upload to update request, with Finished and Canceled at
 * the end.
 */
namespace Zennenex.POS.UpdateManager.Business.CustomFiles
{
    public enum CustomFileStatus : int
    {
        NotStarted = 0,
        SendingFile,
        SendFileSucceeded,
        SendFileFailed,
        SendingUpdateRequest,
        SendUpdateRequestSucceeded,
        SendUpdateRequestFailed,
        Finished,
        Canceled
    }
}
