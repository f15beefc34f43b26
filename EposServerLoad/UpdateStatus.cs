namespace EposServerLoad
{
    /// <summary>
    /// The values of the update handshake in update.dat (and WaitForRemove in Status.dat).
    /// </summary>
    public enum UpdateStatus
    {
        WaitForCopy = 1,
        RemoveSuccess = 2,
        CopyCompleted = 3,
        UpdateToServer = 4,
        WaitForRemove = 8
    }
}
