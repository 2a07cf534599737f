/*
 * Names which cloud service family is in use; NotSupported is 0, so unset values mean none.
 */
namespace CloudOnce.Internal
{
    public enum CloudPlatform
    {
        /// Cloud services is not supported on the current platform.
        NotSupported = 0,

        /// Apple iOS
        iOS,

        /// Android/Google Play
        GooglePlay,

        /// Amazon
        Amazon
    }
}
