using UnityEngine; 
 
/// <summary>
///  Listing of all known status codes.
///  See https://developers.google.com/games/services/android/ReturnCodes
///  for the most up-to-date list of status codes.
/// </summary>
public enum GP_AppStateStatusCodes {
	/// <summary>
	/// Numbers are explicit, so reordering members keeps them. An integer with no member here, such
	/// as 8, still casts to this type without error.
	/// </summary>
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,			/**< Internal error on the server. */
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,		/**< The client has not connected yet, or was disconnected
										* when the call was made.  Attempt to reconnect.
										*/
	STATUS_NETWORK_ERROR_STALE_DATA = 3,		/**< Network error occurred but data was able to be loaded
										* from cache.  Check the COMMON_STATUS_CODE range
										* for the underlying network error.
										*/
  	STATUS_NETWORK_ERROR_NO_DATA	=	4,		/**< Network error occurred and no data was available in
										* the cache when the call was made. Check the 
										* COMMON_STATUS_CODE range for the underlying
										* network error.
										*/
  	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,	/**< There was a network error that was retryable, but
										* beyond the retry limits.  Future call attempts
										* operations may succeed if the network stabilizes.
										*/
  	STATUS_NETWORK_ERROR_OPERATION_FAILED	= 6,	/**< A network error occurred which could not be
										* automatically retyred. The operation might succeed
										* if tried again when the device is online.
										*/
  	STATUS_DEVELOPER_ERROR = 7,			/**< The requested operation was not successful due to
										* an internal developer error, such as improper
										* configuration, declaration of resources in
										* AndroidManifest.xml, input validation, etc.
										* Check logcat ouput for more details.
										*/
  	STATUS_INTERRUPTED = 14,			/**< An overlay UI was closing so the underlying call was
										* interrupted (such as the standard Saved Games UI).
										*/
  	STATUS_TIMEOUT		= 15,			/**< A time out occurred. */
  	/// <summary>
  	/// Slot write codes sit in their own range from 2000 up, apart from the general codes 0 to 15.
  	/// </summary>
  	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,	/**< The operation to update the slot failed because the version of
										* data being written was older than the version on the server.
										*/
  	STATUS_WRITE_SIZE_EXCEEDED = 2001,	/**< The operation to update the slot failed because the size of the
										* data being written was larger than the app quota size.
										*/
  	STATUS_STATE_KEY_NOT_FOUND = 2002,	/**< The specified state key being updated by the call does not exist. */
  	STATUS_STATE_KEY_LIMIT_EXCEEDED	= 2003	/**< The app has created the maximum number of state keys and no
										* more keys can be created.
										*/
}
 
 
/**
* Listing of all known status codes for Google Games.
* See https://developers.google.com/games/services/android/ReturnCodes
* for the most up to date list of status codes.
* @hide
*/
public enum GP_GamesActivityResultCodes {
	/// <summary>
	/// RESULT_OK is -1, so default(GP_GamesActivityResultCodes) reads as RESULT_CANCELED, not
	/// success.
	/// </summary>
	RESULT_OK = -1,												/* (-1) this result is returned from an activity when it succeeds */
	RESULT_CANCELED = 0,										/* (0) Standard activity result: operation canceled. */
	RESULT_FIRST_USER = 1,										/* (1) Start of user-defined activity results.	*/
	/// <summary>
	/// Games-specific results start at 10001, far above RESULT_FIRST_USER.
	/// </summary>
	RESULT_RECONNECT_REQUIRED = 10001,							/* (10001) the client is attempting to reconnect*/
	RESULT_SIGN_IN_FAILED = 10002,								/* (10002)	*/
	RESULT_LICENSE_FAILED = 10003,								/* (10003) couldn't get a license from the licensing server*/
	RESULT_APP_MISCONFIGURED = 10004,							/* (10004)	*/
	RESULT_LEFT_ROOM = 10005,									/* (10005)	*/
	RESULT_NETWORK_FAILURE = 10006,								/* (10006)	*/
	RESULT_SEND_REQUEST_FAILED = 10007,							/* (10007)	*/
 	RESULT_INVALID_ROOM = 10008
 
}
 
/// <summary>
/// Invitation types.
/// </summary>
public enum GP_InvitationType {
	INVITATION_TYPE_REAL_TIME = 0, 	// Indicates a real-time invitation type.
    INVITATION_TYPE_TURN_BASED = 1 		// Indicates a turn-based invitation type.
}
 
public enum GP_TBM_MatchStatus {     
	MATCH_STATUS_AUTO_MATCHING = 0, 	/** The match is searching for automatch players to fill empty slots */
	MATCH_STATUS_ACTIVE = 1, 			/** The match is actively in play */
	MATCH_STATUS_COMPLETE = 2, 			/** The match is no longer playable, because it has finished. */
	MATCH_STATUS_EXPIRED = 3, 			/** The match is no longer playable, because it has timed out. */
	MATCH_STATUS_CANCELED = 4 			/**  The match is no longer playable, because it has been canceled.  */
}
 
public enum GP_TBM_MatchTurnStatus {     
	MATCH_TURN_STATUS_INVITED = 0,	/**< the match is waiting for others to join */
	MATCH_TURN_STATUS_MY_TURN = 1,	/**< it is the local player's turn to play */
	MATCH_TURN_STATUS_THEIR_TURN = 2, /**< it is someone else's turn to play */
	MATCH_TURN_STATUS_COMPLETE = 3	/**< the match has been completed, and no one's turn it is */
}
 
public enum GP_TBM_MatchesSortOrder {  
	SORT_ORDER_MOST_RECENT_FIRST = 0, /**< Sort the matches in order of their most recent activity, starting with the most recently active, and ending with the least. */
	SORT_ORDER_SOCIAL_AGGREGATION = 1 /**< Sort the matches in order of the people who are most relevant to the local user. */
}
 
/**
*  Enumeration listing the possible Android "in-app billing" resolution codes, which are a type of 
*  Google Play Services Result. For more details see:
*   https://developer.android.com/training/in-app-billing/purchase-iab-products.html#handle-response-codes
*/
public enum GADInAppResolution { 
	/**
	* The requested action completed successfully.
	* The in-app purchase requested was actually successful.
	*/
	RESOLUTION_SUCCESS = 0, 
	/**
	* The requested action failed for an unknown reason.
	*/
	RESOLUTION_FAILURE = 1, 
	/**
	* The user requested a product that do not exist..
	*/
	RESOLUTION_INVALID_PRODUCT = 2,  
	/** 
	* The user chose to cancel the purchase request.
	*/
	RESOLUTION_CANCELLED = 3
}
 
///<summary> 
/// Achievement type.
///</summary>
public enum GPAchievementType {
    /// <summary>
    /// Standard achievement type.
    /// </summary>
	TYPE_STANDARD = 0, 
	TYPE_INCREMENTAL = 1
}
 
///<summary>
///Achievement state.
///</summary> 
public enum GPAchievementState {
    /// <summary>
    /// Unlocked achievement state.
    /// </summary>
	STATE_UNLOCKED = 0, 
	/// <summary>
	/// STATE_UNLOCKED is 0, so a default GPAchievementState reads as unlocked.
	/// </summary>
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2,
}
 
/// <summary>
/// Leaderboard time span.
/// </summary>
public enum GPBoardTimeSpan {
	/// <summary>
	/// Listed in descending order. TODAY is 0 and so the default, and numeric comparison ranks
	/// ALL_TIME highest.
	/// </summary>
	ALL_TIME = 2, /**< Time span for all time. */
	WEEK = 1, /**< Time span for a weekly leaderboard. */
	TODAY = 0 /**< Time span for a daily leaderboard. */
}
 
/// <summary>
/// Leaderboard collection style: public or social.
/// </summary>
public enum GPCollectionType {
	GLOBAL = 0, /**< Public leaderboard collection. */
	FRIENDS = 1 /**< Social leaderboard collection. */
}
 
/// <summary>
/// The current authentication state for the user.
/// </summary>
public enum GPConnectionState {
    /// <summary>
    /// Zero is STATE_UNCONFIGURED, so a field never assigned reads as unconfigured rather than
    /// disconnected.
    /// </summary>
    STATE_UNCONFIGURED = 0,
    /// <summary>
    /// Indicates that we are not connected to Google Play Games.
    /// </summary>
    STATE_DISCONNECTED = 1,
    STATE_CONNECTING = 2, /**< The client is in the process of connecting. */
    STATE_CONNECTED = 3 /**< This is a connected state. */
}
 
/// <summary>
/// Same numbers as GP_RTM_PackageType, so a cast between the two keeps the meaning.
/// </summary>
public enum GP_RTM_MessageType {
	Reliable = 0, // Specifies a reliable message should be sent  
	Unreliable = 1 // Specifies an unreliable message should be sent  
	
}
 
///<summary>
/// Alias for the type used to represent package types for RTM
///</summary>
public enum GP_RTM_PackageType {
	RELIABLE = 0, // Specifies a reliable message should be sent  
	UNRELIABLE = 1 // Specifies an unreliable message should be sent 
}
 
///<summary> Status for participants.
///</summary>
public enum GP_RTM_ParticipantStatus {
	//Participant has not been invited
	STATUS_NOT_INVITED_YET = 0, 
	STATUS_INVITED = 1,
	STATUS_JOINED = 2,
	STATUS_DECLINED = 3,
	STATUS_LEFT = 4,
	STATUS_FINISHED = 5,
	STATUS_UNRESPONSIVE = 6,
}
 
///<summary>
/// Enumeration of the different possible statuses for a room.
///</summary>
public enum GP_RTM_RoomStatus {
	//Do not specify a variant when creating a room.
	ROOM_VARIANT_DEFAULT = -1,
	//the room is currently inviting players to join (and not yet automatching any players)
	ROOM_STATUS_INVITING = 0, 
	//some automatch slots are open, and the system is looking for automatchable players to fill them
	ROOM_STATUS_AUTO_MATCHING = 1,  
	//all automatch slots are occupied, but some invited players have not yet joined the room
	ROOM_STATUS_CONNECTING = 2, 
	//all players have joined the room
	ROOM_STATUS_ACTIVE = 3, 
}
 
 
public enum GoogleGender
{
    /// <summary>
    /// Unknown is 0 and therefore the default value.
    /// </summary>
    Unknown    = 0,
    
    Male = 1,
    
    Female = 2
}
 
/// <summary>
/// Enumeration listing the possible classifications of a quest.
/// </summary>
public enum GP_QuestSortOrder {
    SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
    SORT_ORDER_ENDING_SOON_FIRST = 1
}
 
/// <summary>
/// Enumeration listing the possible states of a quest.
/// </summary>
public enum GP_QuestState {
    /// <summary>
    /// Starts at 1, so default(GP_QuestState) is 0, which names no member.
    /// </summary>
    STATE_UPCOMING = 1,
    STATE_OPEN = 2,
    STATE_ACCEPTED = 3,
    STATE_COMPLETED = 4,
    STATE_EXPIRED = 5,
    STATE_FAILED = 6
}
 
/// <summary>
/// Enumeration listing the possible select options for finding quests.
/// </summary>
public enum GP_QuestsSelect {
    /// <summary>
    /// The first six share numbers with GP_QuestState, so a state casts to its matching selector.
    /// 101 and 102 are filters with no state counterpart.
    /// </summary>
    SELECT_UPCOMING = 1,
    SELECT_OPEN = 2,
    SELECT_ACCEPTED = 3,
    SELECT_COMPLETED = 4,
    SELECT_EXPIRED = 5,
    SELECT_FAILED = 6,
    SELECT_COMPLETED_UNCLAIMED = 101,
    SELECT_ENDING_SOON = 102
}
 
 
/// <summary>
/// Enumeration listing the possible request types.
/// </summary>
public enum GPGameRequestType {
	/// <summary>
	/// Starts at 1, so zero names no request type.
	/// </summary>
	TYPE_GIFT= 1, /**< Represents a type of game request: a gift. */
    TYPE_WISH = 2 /**< Represents a type of game request: a wish. */
}
 
/// <summary>
/// Enumeration listing the possible log levels to be printed to the output.
/// </summary>
public enum GPLogLevel {
    /// <summary>
    /// Levels rise with severity, so a minimum level can be tested with &gt;=.
    /// </summary>
    VERBOSE = 0,
    INFO = 1,
    WARNING = 2,
    ERROR = 3
}
 
 
/// <summary>
/// Enumeration listing the possible "Activity Results" in Android Activities.  
/// @see: https://developer.android.com/reference/android/app/Activity.html#RESULT_CANCELED
/// </summary>
public enum AdroidActivityResultCodes { 
	/// <summary>
	/// As with the games codes, success is -1 and the default value 0 is RESULT_CANCELED.
	/// </summary>
	RESULT_OK = -1,		/* (-1) this result is returned from an activity when it succeeds */
	RESULT_CANCELED = 0, /* (0) Standard activity result: operation canceled. */
	RESULT_FIRST_USER  =1, /* (1) Start of user-defined activity results. */
}
 
/// <summary>
/// Enumeration listing the possible dialog results on Android.
/// </summary>
public enum AndroidDialogResult {
	/// <summary>
	/// YES is 0, so an unset result reads as YES.
	/// </summary>
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}
 
/// <summary>
/// Zero-based: MARCH is 2, so add 1 for the calendar month number.
/// </summary>
public enum AndroidMonth {
	JANUARY = 0,
	FEBRUARY = 1,
	MARCH = 2,
	APRIL = 3,
	MAY = 4,
	JUNE = 5,
	JULY = 6,
	AUGUST = 7,
	SEPTEMBER = 8,
	OCTOBER = 9,
	NOVEMBER = 10,
	DECEMBER = 11
}
 
public enum GADBannerSize { 
	/// <summary>
	/// Sizes start at 1, so zero names no size.
	/// </summary>
	BANNER = 1,
	SMART_BANNER= 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}
 
/// <summary>
/// Plain int constants 0 to 3 rather than an enum, usable wherever an int is taken.
/// </summary>
public static class GoogleCloudSlot
{
	public const int SLOT_0 = 0;
	public const int SLOT_1 = 1;
	public const int SLOT_2 = 2;
	public const int SLOT_3 = 3;
}
 
/// <summary>
/// A value type: assigning it copies both IDs, and a default instance holds null in each.
/// </summary>
public struct AdmobIDs
{
	public string BannerID, InterstitialID;
}
