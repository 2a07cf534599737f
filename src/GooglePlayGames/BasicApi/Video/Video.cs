/*
 * Declares the video capture client contract: capabilities, state and availability queries through
 * callbacks, a synchronous support check, the capture overlay and one overlay-state listener.
 */
using System;

namespace GooglePlayGames.BasicApi.Video
{
    public interface CaptureOverlayStateListener
    {
        void OnCaptureOverlayStateChanged(VideoCaptureOverlayState overlayState);
    }

    public interface IVideoClient
    {
        void GetCaptureCapabilities(Action<ResponseStatus, VideoCapabilities> callback);

        void ShowCaptureOverlay();

        void GetCaptureState(Action<ResponseStatus, VideoCaptureState> callback);

        void IsCaptureAvailable(VideoCaptureMode captureMode, Action<ResponseStatus, bool> callback);

        bool IsCaptureSupported();

        /// <summary>
        /// Unregister takes no argument, so it cannot name which listener to drop.
        /// </summary>
        void RegisterCaptureOverlayStateChangedListener(CaptureOverlayStateListener listener);

        void UnregisterCaptureOverlayStateChangedListener();
    }
}
