/*
 * Declares report points for named game and session events, one static void method per event kind.
 * Every method takes a user id string, and all but SendMediaUsage also take a PlayerSessionId Guid
 * by reference, plus any values that event needs. Each method is marked Conditional on
 * UNITY_XBOXONE. In a build without that symbol, the compiler removes every call, and the argument
 * expressions are never evaluated. Where the symbol is defined, the calls stay, but the bodies
 * shown are empty, so nothing is recorded. The methods share no state and need no call order.
 */
namespace DataPlatform
{
	using System;
	using System.Diagnostics;

	/// <summary>
	/// The class has no fields or instance members, so all use goes through its static methods.
	/// Each of those methods must return void because the Conditional attribute is only allowed on
	/// void methods.
	/// </summary>
	public class Events
	{
		/// <summary>
		/// Because of the Conditional attribute, callers need no platform checks of their own. The
		/// call and its argument side effects disappear in builds without UNITY_XBOXONE. Because
		/// PlayerSessionId is passed by ref, the caller must pass a writable Guid variable, not a
		/// value or a readonly field.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired5StarHeadgear(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired5StarOutfit(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired5StarShield(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired5StarWeapon(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// This overload has the same shape as its 5-star sibling: a user id and a session Guid by
		/// reference, with no other data. Only the method name separates one event from another.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired6StarHeadgear(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired6StarOutfit(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired6StarShield(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired6StarWeapon(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// The 7-star group repeats the same signature again. A call site that picks among the 5, 6
		/// and 7 star methods must do that choice itself, because the choice is not passed as a
		/// parameter.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired7StarHeadgear(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired7StarOutfit(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired7StarShield(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendAcquired7StarWeapon(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// RoomsClearedThisRun is passed as a plain int and is not checked here. Zero, negative or
		/// very large counts are all accepted without complaint.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendClearedARoom(string UserId, ref Guid PlayerSessionId, int RoomsClearedThisRun)
		{
		}

		/// <summary>
		/// Two separate int values go along with this event. The method does not check whether one
		/// is consistent with the other.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendCompletedConquest(string UserId, ref Guid PlayerSessionId, int ConquestsCompleted, int TotalConquestPoints)
		{
		}

		/// <summary>
		/// This is the first of the per-variant "ReachedARoom" methods. Each one takes the same
		/// RoomReached int, and only the method name says which variant the room belongs to.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_100Health_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_AcidTrap_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Archer_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Axe_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Bloat_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Conductor_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_DoubleSpeed_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Elite_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_EmeraldDagger_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Feeler_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_FireMage_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_FlailKnight_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Flamethrower_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Grenade_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_IceWand_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Katana_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Leaper_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_MrBigguns_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		/// <summary>
		/// Unlike its neighbours, this method carries a total (TotalRoomsReached) and not a single
		/// room number. Any summing has to happen at the call site before the call.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_NewSumCalculated(string UserId, ref Guid PlayerSessionId, int TotalRoomsReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Ogre_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_RocketLauncher_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_SpikedClub_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Spikes_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Stunnable_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendConquest_Zaerie_ReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomReached)
		{
		}

		/// <summary>
		/// This event carries no data beyond the user and session identifiers.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendGameEnded(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// CompletionPercent is a float and is not limited here. Whether the caller uses a 0–1 or a
		/// 0–100 scale is not fixed by this method.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendGameProgress(string UserId, ref Guid PlayerSessionId, float CompletionPercent)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendGrenadeSuicide(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendKilledHydra(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendKilledJazza(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// This is the only method here with no PlayerSessionId. Its one Guid, BingId, is passed by
		/// reference like the others. Its many parameters mix string, uint, ulong, int and float,
		/// and the int PlaybackIsStream and PlaybackIsTethered flags take integers, not bools.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendMediaUsage(string AppSessionId, string AppSessionStartDateTime, uint UserIdType, string UserId, string SubscriptionTierType, string SubscriptionTier, string MediaType, string ProviderId, string ProviderMediaId, string ProviderMediaInstanceId, ref Guid BingId, ulong MediaLengthMs, uint MediaControlAction, float PlaybackSpeed, ulong MediaPositionMs, ulong PlaybackDurationMs, string AcquisitionType, string AcquisitionContext, string AcquisitionContextType, string AcquisitionContextId, int PlaybackIsStream, int PlaybackIsTethered, string MarketplaceLocation, string ContentLocale, float TimeZoneOffset, uint ScreenState)
		{
		}

		/// <summary>
		/// This method takes two Guids by reference, RoundId and PlayerSessionId, so the caller
		/// needs a writable variable for each. The remaining ids are plain ints and are not
		/// checked.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendMultiplayerRoundEnd(string UserId, ref Guid RoundId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int MatchTypeId, int DifficultyLevelId, float TimeInSeconds, int ExitStatusId)
		{
		}

		/// <summary>
		/// The parameters match SendMultiplayerRoundEnd minus TimeInSeconds and ExitStatusId. A
		/// caller pairing start and end for one round would pass the same RoundId to both.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendMultiplayerRoundStart(string UserId, ref Guid RoundId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int MatchTypeId, int DifficultyLevelId)
		{
		}

		/// <summary>
		/// This method takes SectionId before PlayerSessionId and has no RoundId, which sets it
		/// apart from the round methods.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendObjectiveEnd(string UserId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId, int ObjectiveId, int ExitStatusId)
		{
		}

		/// <summary>
		/// The parameters are the same as SendObjectiveEnd minus ExitStatusId.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendObjectiveStart(string UserId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId, int ObjectiveId)
		{
		}

		/// <summary>
		/// All page and content details are plain strings, so null or empty values are accepted as
		/// given.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendPageAction(string UserId, ref Guid PlayerSessionId, int ActionTypeId, int ActionInputMethodId, string Page, string TemplateId, string DestinationPage, string Content)
		{
		}

		/// <summary>
		/// The parameter order differs from SendPageAction: the page strings come before
		/// PageTypeId. Positional callers must follow this exact order.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendPageView(string UserId, ref Guid PlayerSessionId, string Page, string RefererPage, int PageTypeId, string PageTags, string TemplateId, string Content)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendPerformedStealthyBackstab(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// This method has the longest Guid-by-reference list after the round methods, taking
		/// PlayerSessionId and RoundId. It also passes the position as three separate floats
		/// (LocationX, LocationY, LocationZ), not as a vector type.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendPlayerDefeated(string UserId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId, ref Guid RoundId, int PlayerRoleId, int PlayerWeaponId, int EnemyRoleId, int EnemyWeaponId, float LocationX, float LocationY, float LocationZ)
		{
		}

		/// <summary>
		/// This is the end partner of SendPlayerSessionStart, with an added ExitStatusId.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendPlayerSessionEnd(string UserId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId, int ExitStatusId)
		{
		}

		/// <summary>
		/// The pause variant carries only the correlation string beyond the identifiers. It has no
		/// mode or difficulty ids.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendPlayerSessionPause(string UserId, ref Guid PlayerSessionId, string MultiplayerCorrelationId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendPlayerSessionResume(string UserId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendPlayerSessionStart(string UserId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendPlayerSpawned(string UserId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId, ref Guid RoundId, int PlayerRoleId, float LocationX, float LocationY, float LocationZ)
		{
		}

		/// <summary>
		/// RoomNumberReached is a single int. The milestone methods below take no room number,
		/// because the room is in their names.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedARoom(string UserId, ref Guid PlayerSessionId, int RoomNumberReached)
		{
		}

		/// <summary>
		/// Each timed milestone passes Seconds as a double. Its "_Single" twin has the same name
		/// plus the suffix and takes no duration.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom10(string UserId, ref Guid PlayerSessionId, double Seconds)
		{
		}

		/// <summary>
		/// This "_Single" form carries no timing value, only the identifiers.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom10_Single(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom20(string UserId, ref Guid PlayerSessionId, double Seconds)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom20_Single(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom30(string UserId, ref Guid PlayerSessionId, double Seconds)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom30_Single(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom40(string UserId, ref Guid PlayerSessionId, double Seconds)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom40_Single(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// The 10 to 60 milestones step by ten with identical signatures. Reaching room 50 would
		/// call SendReachedRoom50 and/or SendReachedRoom50_Single, whichever the caller chooses.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom50(string UserId, ref Guid PlayerSessionId, double Seconds)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom50_Single(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom60(string UserId, ref Guid PlayerSessionId, double Seconds)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReachedRoom60_Single(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// This is another identifier-only event. Any condition in its name must be checked by the
		/// caller before calling.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendReceivedHealingFromTallowmereWhileOn1Health(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendRescuedTallowmere(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReturnedFlagToTallowmere(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendReturnedFlagToTallowmereWithoutDroppingIt(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendRocketLauncherSuicide(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// This method and SendSacrificedAKitten are separate methods. Any counting toward 9
		/// happens outside this class.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendSacrificed9Kittens(string UserId, ref Guid PlayerSessionId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendSacrificedAKitten(string UserId, ref Guid PlayerSessionId)
		{
		}

		/// <summary>
		/// The section start and end methods take SectionId before PlayerSessionId, the same as the
		/// objective methods.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendSectionEnd(string UserId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId, int ExitStatusId)
		{
		}

		[Conditional("UNITY_XBOXONE")]
		public static void SendSectionStart(string UserId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int DifficultyLevelId)
		{
		}

		/// <summary>
		/// Three Guids are passed by reference here, PlayerSessionId, OfferGuid and ProductGuid, so
		/// the caller needs three writable Guid variables.
		/// </summary>
		[Conditional("UNITY_XBOXONE")]
		public static void SendViewOffer(string UserId, ref Guid PlayerSessionId, ref Guid OfferGuid, ref Guid ProductGuid)
		{
		}
	}
}
