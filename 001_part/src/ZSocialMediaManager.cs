/*
 * Acts as the single shared gateway for posting the player's result to Facebook and Twitter on
 * Android. Init must run first to initialize both plugins and enable their event listeners, and
 * Logout reverses it. Both post methods build a message from the first local high score, the game
 * mode name and the Freakout option. When no session exists, they open a login dialog instead of
 * posting.
 */
using UnityEngine;

public class ZSocialMediaManager
{
    TwitterAndroidManager m_TwitterManager = null;
    FacebookAndroidManager m_FacebookManager = null;
       
    private TwitterAndroidEventListener m_TwitterListener = new TwitterAndroidEventListener();
    private FacebookAndroidEventListener m_FacebookListener = new FacebookAndroidEventListener();

#region Singleton

    /// <summary>
    /// The instance is created eagerly by the static initializer, and the private constructor
    /// prevents any other instances.
    /// </summary>
    private static readonly ZSocialMediaManager m_Instance = new ZSocialMediaManager();

    public static ZSocialMediaManager m_InstanceRef
    {
        get { return m_Instance; }
    }

    private ZSocialMediaManager() { }
#endregion //Singleton

    public void Init()
    {
        Debug.Log("ZSocialMediaManager::Init - Android");

        FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
        TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");

        // The listeners are enabled only after the plugins are initialized.
        m_FacebookListener.OnEnable();
        m_TwitterListener.OnEnable();
    }

    private string GetGameModeString()
    {
        string retString = string.Empty;

        // Any mode not listed falls back to a generic name.
        switch (ZGameStateManager.m_InstanceRef.GetGameMode())
        {
            case ZGameStateManager.GameMode.HI_SCORE:			
                retString = "Classic Mode"; 
                break;
            case ZGameStateManager.GameMode.PAINT:
                retString = "Paint Mode";
				break;
            case ZGameStateManager.GameMode.TILE_CAPTURE:
                retString = "Tile Capture Mode";
                break;
            case ZGameStateManager.GameMode.TWO_FROG:
                retString = "Twin Frogger Mode";
                break;
            case ZGameStateManager.GameMode.LADY_FROG:
                retString ="Lady Frog Rescue Mode";
                break;
            case ZGameStateManager.GameMode.BATTLE:
                retString = "Battle Royale Mode";
				break;
            default:
                retString = "Special Mode";
                break;
        }

        // Freakout overrides every mode name, including Battle Royale, so the placement wording
        // below never applies in Freakout games.
        if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {
            retString = "Freakout Mode";
        }

        return retString;
    }

    public void OnFacebookPost()
    {
        uint[] uiScores = ZGameStateManager.m_InstanceRef.GetLocalHighScore();
        // Only the first entry of the local high score array is reported.
        int score = (int)uiScores[0];
		if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {           
            // Freakout adds 100 per round: a score of 2500 after 4 rounds becomes 2900, which is
            // formatted with group separators as 2,900 in an English culture.
            score += (int)ZGameStateManager.m_InstanceRef.GetTotalRounds() * 100;
        }		
        string modeString = GetGameModeString();
        string scoreString = "scored " + score.ToString("#,##0") + " Points";

        // In Battle Royale the score value is a placement, with 3 meaning first and 0 meaning
        // last; any other value reads as finished.
        if (modeString == "Battle Royale Mode")
        {
            switch (score)
            {
                case 3:
                    scoreString = "got First place";
                    break;
                case 2:
                    scoreString = "got Second place";
                    break;
                case 1:
                    scoreString = "got Third place";
                    break;
                case 0:
                    scoreString = "got Last place";
                    break;
                default:
                    scoreString = "finished";
                    break;
            }
        }
		
		
        string messageText = "I just " + scoreString + " playing " + modeString + "! Download the game and see if you can beat my score!";
		
        // With no valid session this call only starts login, so the user must trigger the post
        // again afterwards.
        if (!FacebookAndroid.isSessionValid())
        {
            FacebookAndroid.showLoginDialog();
            FacebookAndroid.getSessionToken();
        }
        else
        {
            // The shared link, image and title accompany the message in the post dialog.
            string linkToShare = "http://www.game-publisher.example/touch/game.html";
            string imageToShare = "http://pub.publisher-mobile.example/FroggerHAE/logo.png";
            string title = "Frogger Hyper Arcade Edition High Score";
            FacebookAndroid.showPostMessageDialogWithOptions(linkToShare, title, imageToShare, messageText);
        }
    }

    public void ReportAch()
    {
    }

    public void OnTwitterPost()
    {
		
        uint[] uiScores = ZGameStateManager.m_InstanceRef.GetLocalHighScore();
        int score = (int)uiScores[0];
        if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {
            score += (int)ZGameStateManager.m_InstanceRef.GetTotalRounds() * 100;
        }
        string modeString = GetGameModeString();
        // The score rules match the Facebook post, but with lower-case points and a different
        // closing sentence.
        string scoreString = "scored " + score.ToString("#,##0") + " points";

        if (modeString == "Battle Royale Mode")
        {
            switch (score)
            {
                case 3:
                    scoreString = "got First place";
                    break;
                case 2:
                    scoreString = "got Second place";
                    break;
                case 1:
                    scoreString = "got Third place";
                    break;
                case 0:
                    scoreString = "got Last place";
                    break;
                default:
                    scoreString = "finished";
                    break;
            }
        }
			
        string messageText = "I just " + scoreString + " playing " + modeString + " in Frogger: Hyper Arcade Edition!";
       		
        // When the user is not logged in, only the login dialog opens and nothing is posted.
        if (!TwitterAndroid.isLoggedIn())
        {
            TwitterAndroid.showLoginDialog();
        }
        else if (!string.IsNullOrEmpty (messageText))
        {
	        TwitterAndroid.postUpdate( messageText );	  
		}		
    }

    public void Logout()
    {
        // Each service's listener is disabled before that service logs out.
        m_FacebookListener.OnDisable();
        FacebookAndroid.logout();
		
        m_TwitterListener.OnDisable();
	    TwitterAndroid.logout();          
    }

	public void ReportError( string message )
	{
	}
}
