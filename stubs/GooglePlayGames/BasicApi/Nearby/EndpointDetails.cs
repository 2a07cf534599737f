// Stand-in for the Play Games plugin's EndpointDetails: only named in src/GooglePlayGames signatures.
namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails
    {
    }
}
