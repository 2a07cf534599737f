using System;
using UnityEngine.SocialPlatforms;

namespace CloudOnce.Internal.Utils
{
    /// <summary>
    /// An achievement utilities object is used when ever you need
    /// to fetch, save or modify any achievement related actions.
    /// </summary>
    public interface IAchievementUtils
    {
        /// <summary>
        /// Mark an hidden achievement as unlocked and shows it to player.
        /// </summary>
        /// <param name="id">Id of the achievement you want to unlock.</param>
        /// <param name="onComplete">A callback with result true if achievement is synced.</param>
        /// <param name="internalID">For internal CloudOnce use only.</param>
        void Unlock(string id, Action<CloudRequestResult<bool>> onComplete, string internalID = "");

        /// <summary>
        /// Shows an achievement to the player.
        /// </summary>
        /// <param name="id">Id of the achievement to show.</param>
        /// <param name="onComplete">A callback with result true if achievement is synced.</param>
        /// <param name="internalID">For internal CloudOnce use only.</param>
        void Reveal(string id, Action<CloudRequestResult<bool>> onComplete, string internalID = "");

        /// <summary>
        /// Updates the progress on a given achievement. This won't affect the achievement
        /// until you have synced your data to the cloud.
        /// </summary>
        /// <param name="id">Id of the achievement you want to increment.</param>
        /// <param name="progress">Progress, remember to set it to 1 if you refer to a normal achievement.</param>
        /// <param name="onComplete">A callback with result true if achievement is synced.</param>
        /// <param name="internalID">For internal CloudOnce use only.</param>
        void Increment(string id, double progress, Action<CloudRequestResult<bool>> onComplete, string internalID = "");

        /// <summary>
        /// Shows the achievements overlay. Prepare for callbacks to get unknown
        /// results though. Prior to sending the overlay up make sure you have
        /// pushed your local data to the cloud so you don't have any
        /// inconsistencies. When reporting progress your app will show an
        /// overlay describing your progress. The cloud migt not have a result
        /// yet which might lead to overlays that doesn't have any info, so you
        /// should use this overlay with caution. Don't show it when your game
        /// runs, only when it's in a menu.
        /// </summary>
        void ShowOverlay();

        /// <summary>
        /// Gets the achievement descriptions.
        /// </summary>
        /// <param name="callback">A callback to handle fetched achievement descriptions.</param>
        void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);

        /// <summary>
        /// Gets the achievements for the local user.
        /// </summary>
        /// <param name="callback">A callback to handle fetched achievements.</param>
        void LoadAchievements(Action<IAchievement[]> callback);
    }
}
