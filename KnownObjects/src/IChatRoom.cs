namespace KnownObjects
{
    /// <summary>
    /// Chat room shared with the remote restaurant manager; held by CurrentSettings.chatRoom
    /// </summary>
    public interface IChatRoom
    {
    }
}
