/*
 * Builds a version-reporting character's lines each time it is enabled, from the version checker's
 * thisVersion and latestVersion. An outdated client gets four lines and an important conversation.
 * A latestVersion of -1 gets one line, and any other case gets three. CheckForImportance then runs
 * on the result.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Versionia : MonoBehaviour
{
	public static string fontColor = "#ab5d93";

	public Conversation conversation;
	public TalkingPoint talkingPoint;

	public LevelCreator levelCreator;

	public WWW www;

	public void Awake()
	{
		levelCreator = LevelCreator.GetLevelCreator();
	}

	public void OnEnable()
	{
		PrepareConversation();
	}

	public void PrepareConversation()
	{
		// Cleared first, so enabling the object again does not add duplicate sentences.
		conversation.sentences.Clear();
		if(ClientIsOutdated())
		{
			conversation.sentences.Add( CreateSentence( 5, LanguageManager.GetString( "Versionia_ANewVersionIsAvailable" ) ) );
			conversation.sentences.Add( CreateSentence( 5, LanguageManager.GetString( "Versionia_ButDontTellHerThat" ) ) );
			StringBuilder sb = new StringBuilder();
			sb.Append( LanguageManager.GetString( "Versionia_YoureUsingVersionX" ) );
			// Runs before the second sentence is appended, so this fills only the first %NUMBER%;
			// the next Replace then finds only the second sentence's placeholder and fills it with
			// latestVersion.
			sb.Replace( "%NUMBER%", levelCreator.versionChecker.thisVersion.ToString() );
			sb.Append( "  " );
			sb.Append( LanguageManager.GetString( "Versionia_VersionXHasBeenReleased" ) );
			sb.Replace( "%NUMBER%", levelCreator.versionChecker.latestVersion.ToString() );
			conversation.sentences.Add( CreateSentence( 5, sb.ToString() ) );
			conversation.sentences.Add( CreateSentence( 5, LanguageManager.GetString( "Versionia_AnywayPleaseVisit" ) ) );

			conversation.isImportant = true;
		}
		else if(levelCreator.versionChecker.latestVersion == -1)
		{
			conversation.sentences.Add( CreateSentence( 5, LanguageManager.GetString( "Versionia_IWishThisDungeon" ) ) );
			conversation.isImportant = false;
		}
		else
		{
			conversation.sentences.Add( CreateSentence( 5, LanguageManager.GetString( "Versionia_CellularReceptionIsntGreat" ) ) );
			conversation.sentences.Add( CreateSentence( 7, LanguageManager.GetString( "Versionia_AccordingToMyFeed" ) ) );
			conversation.sentences.Add( CreateSentence( 6, LanguageManager.GetString( "Versionia_IWillLetYouKnow" ) ) );
			conversation.isImportant = false;
		}

		conversation.CheckForImportance();
	}

	public bool ClientIsOutdated()
	{
		// Strictly greater, so an equal or newer client version does not count as outdated.
		return levelCreator.versionChecker.latestVersion > levelCreator.versionChecker.thisVersion;
	}

	public ConversationSentence CreateSentence(int vocalPlays, string words)
	{
		ConversationSentence cs = new ConversationSentence();
		cs.vocalPlays = vocalPlays;
		cs.words = words;
		// Every sentence shares this component's talkingPoint.
		cs.talkingPoint = talkingPoint;
		return cs;
	}
}
