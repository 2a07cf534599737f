// Stand-in for the Play Games plugin's VideoCapabilities and VideoCaptureState: only named in
// src/GooglePlayGames signatures.
namespace GooglePlayGames.BasicApi.Video
{
    public class VideoCapabilities
    {
    }

    public class VideoCaptureState
    {
    }
}
