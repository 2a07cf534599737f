/*
 * Reasons a key-value store changed; ServerChange is 0, the default.
 */
namespace CloudOnce.Internal
{
    public enum KvStoreChangeReason
    {
        ServerChange = 0,
        InitialSyncChange,
        QuotaViolationChange,
        AccountChange
    }
}
