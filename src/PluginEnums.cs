/// <summary>
/// Declares the option sets used by the mobile feature layer: yes/no flags, camera and image
/// choices, store purchase and licence results, social and push providers, advert banner sizes, and
/// game-service achievement, leaderboard, quest, room and match states. Only values are defined
/// here. Members without explicit numbers count up from zero in the order written, so reordering
/// them changes the values they are stored or compared as.
/// </summary>
public enum AN_Bool {
	Yes, No
}

public enum AN_CameraCaptureType {
	Thumbnail, FullSizePhoto
}

public enum AN_InAppType {
	Consumable, NonConsumable, Subscription
}

public enum AN_LicenseRequestResult {
	RESULT_LICENSED,
	RESULT_RETRY,
	RESULT_NOT_LICENSED,
	ERROR_CHECK_IN_PROGRESS,
	ERROR_INVALID_PACKAGE_NAME,
	ERROR_INVALID_PUBLIC_KEY,
	ERROR_MISSING_PERMISSION,
	ERROR_NON_MATCHING_UID,
	ERROR_NOT_MARKET_MANAGED,
	ERROR_UNKNOWN
}

public enum AN_PermissionState {
	/// <summary>
	/// The explicit values let a raw status number be cast straight to this enum: 0 is granted, -1
	/// denied.
	/// </summary>
	PERMISSION_GRANTED = 0,
	PERMISSION_DENIED = -1
}

public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE, ANNOTATION_BUBBLE, ANNOTATION_INLINE
}

public enum AN_PlusBtnSize {
	SIZE_SMALL, SIZE_MEDIUM, SIZE_TALL, SIZE_STANDARD
}

public enum AN_PushNotificationService {
	Google, OneSignal, Parse
}

public enum AN_SoomlaEventType {
	/// <summary>
	/// Numbering starts at 1, so a default-initialised field, which holds 0, matches none of these
	/// members.
	/// </summary>
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED = 2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4
}

public enum AN_SoomlaSocialProvider {
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4
}

public enum AdroidActivityResultCodes {
	/// <summary>
	/// OK is -1 and canceled is 0, so a zero result code casts to RESULT_CANCELED.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}

public enum AndroidCameraImageFormat {
	JPG, PNG
}

public enum AndroidDialogResult {
	YES, NO, RATED, REMIND, DECLINED, CLOSED
}

public enum FB_AppRequestState {
	Pending, Deleted
}

public enum FB_Gender {
	Male = 1,
	Female = 2
}

public enum FB_HttpMethod {
	GET, POST, DELETE
}

public enum FB_PermissionStatus {
	Granted, Declined
}

public enum FB_ProfileImageSize {
	large, normal, small, square
}

public enum FB_RequestActionType {
	Send, AskFor, Turn, Undefined
}

public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution {
	RESOLUTION_SUCCESS,
	RESOLUTION_FAILURE,
	RESOLUTION_INVALID_PRODUCT,
	RESOLUTION_CANCELLED
}

public enum GPAchievementState {
	STATE_UNLOCKED, STATE_REVEALED, STATE_HIDDEN
}

public enum GPAchievementType {
	TYPE_STANDARD, TYPE_INCREMENTAL
}

public enum GPBoardTimeSpan {
	/// <summary>
	/// Declared out of order, but the explicit numbers make TODAY 0 and ALL_TIME 2, so
	/// default(GPBoardTimeSpan) is TODAY.
	/// </summary>
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GPCollectionType {
	GLOBAL, FRIENDS
}

public enum GPConnectionState {
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}

public enum GPGameRequestType {
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}

public enum GPLogLevel {
	VERBOSE, INFO, WARNING, ERROR
}

public enum GP_AppStateStatusCodes {
	/// <summary>
	/// Codes are sparse: 8 to 13 have no member, and the write and key errors start at 2000, so
	/// these values can't serve as array indexes.
	/// </summary>
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

public enum GP_GamesActivityResultCodes {
	/// <summary>
	/// The first three match AdroidActivityResultCodes, and the game-specific results begin at
	/// 10001.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008
}

public enum GP_InvitationType {
	INVITATION_TYPE_REAL_TIME, INVITATION_TYPE_TURN_BASED
}

public enum GP_QuestSortOrder {
	SORT_ORDER_RECENTLY_UPDATED_FIRST, SORT_ORDER_ENDING_SOON_FIRST
}

public enum GP_QuestState {
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
}

/// <summary>
/// Holds the same two choices as GP_RTM_PackageType under different spellings, and a cast between
/// them keeps Reliable and RELIABLE both at 0.
/// </summary>
public enum GP_RTM_MessageType {
	Reliable, Unreliable
}

public enum GP_RTM_PackageType {
	RELIABLE, UNRELIABLE
}

public enum GP_RTM_ParticipantStatus {
	STATUS_NOT_INVITED_YET,
	STATUS_INVITED,
	STATUS_JOINED,
	STATUS_DECLINED,
	STATUS_LEFT,
	STATUS_FINISHED,
	STATUS_UNRESPONSIVE
}

public enum GP_RTM_RoomStatus {
	/// <summary>
	/// ROOM_VARIANT_DEFAULT sits at -1 so the real statuses keep 0 to 3.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3
}

public enum GP_TBM_MatchStatus {
	MATCH_STATUS_AUTO_MATCHING,
	MATCH_STATUS_ACTIVE,
	MATCH_STATUS_COMPLETE,
	MATCH_STATUS_EXPIRED,
	MATCH_STATUS_CANCELED
}

public enum GP_TBM_MatchTurnStatus {
	MATCH_TURN_STATUS_INVITED,
	MATCH_TURN_STATUS_MY_TURN,
	MATCH_TURN_STATUS_THEIR_TURN,
	MATCH_TURN_STATUS_COMPLETE
}

public enum GP_TBM_MatchesSortOrder {
	SORT_ORDER_MOST_RECENT_FIRST, SORT_ORDER_SOCIAL_AGGREGATION
}

public enum GoogleGender {
	Unknown, Male, Female
}

public enum GooglePurchaseState {
	PURCHASED, CANCELED, REFUNDED
}

public enum InstagramPostResult {
	RESULT_OK,
	NO_APPLICATION_INSTALLED,
	USER_CANCELLED,
	SYSTEM_VERSION_ERROR,
	INTERNAL_EXCEPTION
}

public enum ScreenPosition {
	/// <summary>
	/// The nine members run row by row, top to bottom and left to right, so the value divided by 3
	/// is the row and the remainder is the column: LowerRight is 8, giving row 2, column 2.
	/// </summary>
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
}
