// Stand-in for the Play Games plugin's SavedGameMetadataUpdate: only named in src/GooglePlayGames signatures.
namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
    }
}
