/*
 * Defines the numeric message ids the client uses to tell apart login, lobby, room, card-game,
 * minigame, payment and social actions, all as compile-time uint constants in one class. The first
 * ids form a chain in which each id is the previous one plus one, so a whole run shifts together
 * when one link changes. Later groups restart from fixed numbers such as 90, 100, 140, 150, 160
 * and 170, and from 180 on every id is a literal. Gaps are left between groups, and as written no
 * two constants share a value. Because they are const, their values are copied into the code that
 * uses them at compile time, so changing one means recompiling that code.
 */
using UnityEngine;

/// <summary>
/// Every id lives in one uint range shared by all groups, so a new id must not reuse a value taken
/// by any other group, not just its own.
/// </summary>
public class MsgConstant  {
	/// <summary>
	/// This starts the chained run. Editing any value here, or inserting a line in the middle,
	/// renumbers every later constant up to MSG_SHOW_PLAYER_BAO_SAM (74), the last link before the
	/// fixed 90.
	/// </summary>
	public const uint MSG_LOGIN =0;
	public const uint MSG_REGISTER =MSG_LOGIN+1;
	public const uint MSG_FORGOTPASSWORD =MSG_REGISTER+1;
	public const uint MSG_LOGIN_FACEBOOK =MSG_FORGOTPASSWORD+1;
	public const uint MSG_LOGIN_GOOGLE =MSG_LOGIN_FACEBOOK+1;
	public const uint  MSG_GET_SERVER_LIST = MSG_LOGIN_GOOGLE + 1;
	public const uint MSG_LOGOUT =MSG_GET_SERVER_LIST+1;
	public const uint MSG_GAME_READY = MSG_LOGOUT + 1;
	public const uint MSG_PING_TAIXIU = MSG_GAME_READY + 1;
	/// <summary>
	/// This link adds 2 rather than 1, so 9 is left unassigned. MSG_PING_TAIXIU is 8 (0 for
	/// MSG_LOGIN, plus one per link), which puts MSG_HEADERMENU_BACK at 10 and the menu run at
	/// 10–14.
	/// </summary>
	public const uint MSG_HEADERMENU_BACK =MSG_PING_TAIXIU+2;
	public const uint MSG_HEADERMENU_RECHARGE =MSG_HEADERMENU_BACK+1;
	public const uint MSG_HEADERMENU_SETTING =MSG_HEADERMENU_RECHARGE+1;
	public const uint MSG_HEADERMENU_QUIT =MSG_HEADERMENU_SETTING+1;
	public const uint MSG_HEADERMENU_CHAT =MSG_HEADERMENU_QUIT+1;
	public const uint  MSG_UPDATAGAME = MSG_HEADERMENU_CHAT + 1;
	public const uint  MSG_ROTATE = MSG_UPDATAGAME + 1;
	public const uint  MSG_OPEN_COFFER = MSG_ROTATE + 1;
	public const uint  MSG_SHOW_COFFER = MSG_OPEN_COFFER + 1;
	public const uint  MSG_SEND_OPENTCOFFER = MSG_SHOW_COFFER + 1;
	public const uint  MSG_ADD_GAME = MSG_SEND_OPENTCOFFER + 1;
	public const uint  MSG_JOIN_GAME = MSG_ADD_GAME + 1;
	public const uint  MSG_SEND_REGISTRATION = MSG_JOIN_GAME+ 1;
	public const uint  MSG_SHOW_CODE = MSG_SEND_REGISTRATION + 1;
	public const uint  MSG_SHOWCARD_FINISH = MSG_SHOW_CODE + 1;
	public const uint  MSG_SHOWEFECT_FINISH = MSG_SHOWCARD_FINISH + 1;
	public const uint MSG_SHOWMONEY_EXCHANGE = MSG_SHOWEFECT_FINISH + 1;
	public const uint MSG_CLEAR_STATE = MSG_SHOWMONEY_EXCHANGE + 1;
	public const uint MSG_GET_LSTCODE = MSG_CLEAR_STATE + 1;
	public const uint MSG_SHOW_BAO_SAM = MSG_GET_LSTCODE + 1;
	public const uint MSG_JOINROOM = MSG_SHOW_BAO_SAM + 1;
	public const uint MSG_LEFTROOM = MSG_JOINROOM + 1;
	public const uint MSG_INITROOM = MSG_LEFTROOM + 1;
	public const uint MSG_ROOM_REMOVE = MSG_INITROOM + 1;
	public const uint MSG_QUICK_GAME = MSG_ROOM_REMOVE + 1;
	public const uint MSG_CREATE_ROOM = MSG_QUICK_GAME + 1;
	public const uint MSG_UPDATE_ROOM = MSG_CREATE_ROOM + 1;
	public const uint MSG_BOCCAI = MSG_UPDATE_ROOM + 1;
	public const uint  MSG_REFRESH_GAME = MSG_BOCCAI + 1;
	public const uint  MSG_UPDATE_GAME_STATE = MSG_REFRESH_GAME + 1;
	public const uint  MSG_SURE_MESSAGE = MSG_UPDATE_GAME_STATE+ 1;
	public const uint  MSG_CANCEL_MESSAGE = MSG_SURE_MESSAGE + 1;
	public const uint  MSG_SURE_DIALOG = MSG_CANCEL_MESSAGE + 1;
	public const uint  MSG_SURE_CONFIRM = MSG_SURE_DIALOG + 1;
	public const uint MSG_CANCEL_CONFIRM = MSG_SURE_CONFIRM + 1;
	public const uint  MSG_DISPLAY_INVITE = MSG_CANCEL_CONFIRM + 1;
	public const uint  MSG_GETDATA_INVITE = MSG_DISPLAY_INVITE + 1;
	public const uint  MSG_DISPLAY_INFOR = MSG_GETDATA_INVITE + 1;
	public const uint  MSG_GETDATA_INFOR = MSG_DISPLAY_INFOR + 1;
	public const uint  MSG_KICH_USER = MSG_GETDATA_INFOR + 1;
	public const uint  MSG_REUQEST_DISCARD = MSG_KICH_USER + 1;
	public const uint  MSG_READY = MSG_REUQEST_DISCARD + 1;
	public const uint  MSG_DRAW_CARD = MSG_READY + 1;
	public const uint  MSG_START = MSG_DRAW_CARD + 1;
	public const uint  MSG_STEAL_CARD = MSG_START + 1;
	public const uint  MSG_HABAI = MSG_STEAL_CARD + 1;
	public const uint  MSG_FULL_LAYING = MSG_HABAI + 1;
	public const uint MSG_SKIP = MSG_FULL_LAYING + 1;
	public const uint  MSG_ADD_PLAYER = MSG_SKIP + 1;
	public const uint  MSG_REMOVE_PLAYER = MSG_ADD_PLAYER + 1;
	public const uint  MSG_UPDATE_PLAYER = MSG_REMOVE_PLAYER + 1;
	public const uint MSG_EXTENSION_RESPONSE= MSG_UPDATE_PLAYER + 1;
	public const uint MSG_PROCESS_COMMAND= MSG_EXTENSION_RESPONSE + 1;
	public const uint MSG_TURN= MSG_PROCESS_COMMAND + 1;
	public const uint MSG_MESSAGE_WARNING= MSG_TURN + 1;
	public const uint MSG_RESPONSE_DISCARD= MSG_MESSAGE_WARNING + 1;
	public const uint MSG_RESTART_GAME= MSG_RESPONSE_DISCARD + 1;
	public const uint MSG_GETDATA_FINISH_GAME= MSG_RESTART_GAME + 1;
	public const uint MSG_DISPLAY_FINISH_GAME= MSG_GETDATA_FINISH_GAME + 1;
	public const uint MSG_UPDATE_MASTER = MSG_DISPLAY_FINISH_GAME + 1;
	public const uint  MSG_CARD_SELECT = MSG_UPDATE_MASTER + 1;
	public const uint  MSG_SHOW_BETTING_WHEN_RESUME = MSG_CARD_SELECT + 1;
	public const uint  MSG_SHOW_TRASH_WHEN_RESUME = MSG_SHOW_BETTING_WHEN_RESUME + 1;
	public const uint  MSG_SHOW_PLAYER_ONE_CARD = MSG_SHOW_TRASH_WHEN_RESUME + 1;
	/// <summary>
	/// This is the last link of the first chain, at 74; nothing takes 75–89 before MSG_LOAD_SCENCE
	/// restarts the count at 90.
	/// </summary>
	public const uint  MSG_SHOW_PLAYER_BAO_SAM = MSG_SHOW_PLAYER_ONE_CARD + 1;
	/// <summary>
	/// This fixed value breaks the chain, so changes above it never move it; MSG_CONNECT follows at
	/// 91.
	/// </summary>
	public const uint  MSG_LOAD_SCENCE = 90;
	public const uint MSG_CONNECT = MSG_LOAD_SCENCE+1;
	/// <summary>
	/// A second chain starts here at 100, independent of the first, and runs to
	/// MSG_CARD_TESTMODE_SELECT.
	/// </summary>
	public const uint MSG_BET = 100;
	public const uint MSG_CANCEL_BET = MSG_BET+1;
	public const uint MSG_CANCEL_SLOT = MSG_CANCEL_BET+1;
	/// <summary>
	/// Like MSG_HEADERMENU_BACK, this link steps by 2. MSG_CANCEL_SLOT is 102, so this is 104 and
	/// 103 stays free; every later link in this chain sits one higher than a plain +1 run would
	/// give.
	/// </summary>
	public const uint MSG_TIMESTART = MSG_CANCEL_SLOT+2;
	public const uint MSG_RE_BET = MSG_TIMESTART+1;
	public const uint MSG_PLAYER_BET = MSG_RE_BET+1;
	public const uint MSG_PLAYER_CANCEL_BET = MSG_PLAYER_BET+1;
	public const uint MSG_SET_STATE = MSG_PLAYER_CANCEL_BET+1;
	public const uint MSG_SET_CHIP = MSG_SET_STATE+1;
	public const uint MSG_CHIP_VALUES = MSG_SET_CHIP+1;
	public const uint MSG_PLAYER_CANCEL = MSG_CHIP_VALUES+1;
	public const uint MSG_DOUBLE_BET = MSG_PLAYER_CANCEL+1;
	public const uint MSG_FINISH_GAME = MSG_DOUBLE_BET+1;
	public const uint MSG_SET_RATIO = MSG_FINISH_GAME+1;
	public const uint MSG_REQUEST_BANKER = MSG_SET_RATIO+1;
	public const uint MSG_REQUEST_SIT = MSG_REQUEST_BANKER+1;
	public const uint MSG_REQUEST_UP = MSG_REQUEST_SIT+1;
	public const uint MSG_ADD_PLAYER_SIT = MSG_REQUEST_UP + 1;
	public const uint MSG_ADD_PLAYER_WAITTING = MSG_ADD_PLAYER_SIT + 1;
	public const uint MSG_REMOVE_PLAYER_WAITTING = MSG_ADD_PLAYER_WAITTING + 1;
	public const uint MSG_ADD_BANKER = MSG_REMOVE_PLAYER_WAITTING + 1;
	public const uint MSG_QUIT_ROOM = MSG_ADD_BANKER + 1;
	public const uint MSG_DISPLAY_RESULT_TOGGLE = MSG_QUIT_ROOM+1;
	public const uint MSG_SHOW_STATE = MSG_DISPLAY_RESULT_TOGGLE+1;
	public const uint MSG_GETINFOR_VIEWGAME = MSG_SHOW_STATE+1;
	public const uint MSG_DISPLAY_CREATEROOM = MSG_GETINFOR_VIEWGAME + 1;
	public const uint MSG_GETDATA_CREATEROOM = MSG_DISPLAY_CREATEROOM + 1;
	public const uint MSG_REMOVE_MASSTER = MSG_GETDATA_CREATEROOM + 1;
	public const uint MSG_BANKER_CANCEL = MSG_REMOVE_MASSTER + 1;
	public const uint MSG_CANCEL_TESTMODE = MSG_BANKER_CANCEL + 1;
	public const uint MSG_SEND_TESTMODE = MSG_CANCEL_TESTMODE + 1;
	public const uint MSG_SETTO_PLAYER = MSG_SEND_TESTMODE + 1;
	/// <summary>
	/// This ends the second chain at 133; 134–139 are unused before the history group starts at
	/// 140.
	/// </summary>
	public const uint MSG_CARD_TESTMODE_SELECT = MSG_SETTO_PLAYER + 1;
	/// <summary>
	/// Short chained groups follow, each pinned to its own start (140, 150, 160, 170). A change
	/// inside one cannot spill into the next as long as each stays under ten ids; they hold five,
	/// three, six and two.
	/// </summary>
	public const uint MSG_GET_HISTORY_SEARCH = 140;
	public const uint MSG_SHOW_HISTORY_SEARCH = MSG_GET_HISTORY_SEARCH+1;
	public const uint MSG_ADVANCED_SEARCH = MSG_SHOW_HISTORY_SEARCH+1;
	public const uint MSG_GETDATA_CODE = MSG_ADVANCED_SEARCH+1;
	public const uint MSG_SHOWDATA_CODE = MSG_GETDATA_CODE+1;
	public const uint MSG_GET_PLAYER_WAITTING_VIEW = 150;
	public const uint MSG_SHOW_PLAYER_WAITTING_VIEW = MSG_GET_PLAYER_WAITTING_VIEW+1;
	public const uint MSG_GET_CONFIG_CREATE_TABLE = MSG_SHOW_PLAYER_WAITTING_VIEW + 1;
	/// <summary>
	/// MSG_BY_PORT and MSG_REMOVE_BY_POT are 161 and 162, and this group ends at MSG_SHOW_TIME,
	/// 165.
	/// </summary>
	public const uint MSG_BANKER_ORDER_PORT = 160;
	public const uint MSG_BY_PORT = MSG_BANKER_ORDER_PORT+1;
	public const uint MSG_REMOVE_BY_POT = MSG_BY_PORT+1;
	public const uint MSG_GET_CODE = MSG_REMOVE_BY_POT+1;
	public const uint MSG_CHANGE_GAMEPLAY = MSG_GET_CODE+1;
	public const uint MSG_SHOW_TIME = MSG_CHANGE_GAMEPLAY+1;
	public const uint MSG_SEND_CHAT = 170;
	public const uint MSG_RECIVE_CHAT = MSG_SEND_CHAT+1;

	//EDIT PROFILE
	public const uint MSG_GET_PAYMENT_LIST = 180;
	/// <summary>
	/// From here every id is a plain literal, so removing or reordering a line changes no other
	/// value; each heading's range is picked by hand.
	/// </summary>
	public const uint MSG_SET_PAYMENT_LIST = 181;
	public const uint MSG_GET_CARD_LIST = 182;
	public const uint MSG_SET_CARD_LIST = 183;
	public const uint MSG_GET_IAP_LIST = 184;
	public const uint MSG_SET_IAP_LIST = 185;
	public const uint MSG_GET_SMS_LIST = 186;
	public const uint MSG_SET_SMS_LIST = 187;
	public const uint MSG_RECHARGE_CARD = 188;
	public const uint MSG_SELECT_TYPE_CARD = 189;
	public const uint MSG_GET_TYPE_CARD = 190;
	public const uint MSG_SET_TYPE_CARD = 191;
	public const uint MSG_SET_CHICKEN = 192;
	//MSG
	public const uint MSG_GET_ON_MESSAGE = 200;
	public const uint MSG_SET_ON_MESSAGE = 201;
	public const uint MSG_SEND_MESSGAE = 202;
	public const uint MSG_RESULT_SEND_MESSAGE = 203;
	public const uint MSG_GET_DETAIL_MESSAGE = 204;
	public const uint MSG_SET_DETAIL_MESSAGE = 205;
	public const uint MSG_GET_OUT_MESSAGE = 206;
	public const uint MSG_SET_OUT_MESSAGE = 207;

	//AVATAR
	public const uint MSG_PICK_IMG_ALBUM = 210;
	public const uint MSG_PICK_IMG_CAMERA = 211;
	/// <summary>
	/// This id is 213, straight after 211, which leaves 212 unassigned between the image-pick and
	/// avatar ids.
	/// </summary>
	public const uint MSG_LOAD_AVATAR = 213;
	public const uint MSG_SET_AVATAR = 214;
	public const uint MSG_AVATAR_CHOSE = 215;
	//SECURITY
	public const uint MSG_CHANGE_PASS = 216;
	public const uint MSG_CHANGE_INFO = 217;

	//EVENT
	public const uint MSG_GET_EVENT = 220;
	public const uint MSG_SET_EVENT = 221;
	public const uint MSG_GET_DETAIL_EVENT = 222;
	public const uint MSG_SET_DETAIL_EVENT = 223;

	public const uint MSG_SET_RUNNING_MESSAGE = 224;
	public const uint MSG_SET_HIEN_EF = 225;



	//REFERRAL
	public const uint MSG_INVITE_FACEBOOK= 230;
	public const uint MSG_SHARE_FACEBOOK= 231;
	public const uint MSG_INVITE_SMS= 232;
	public const uint MSG_INVITE_EMAIL= 233;
	public const uint MSG_GET_INVITE_CODE= 234;
	public const uint MSG_SET_INVITE_CODE = 235;
	public const uint MSG_CONFIRM_INVITE_CODE = 236;
	/// <summary>
	/// Referral ids run 230–238, and the friend group resumes at 240, leaving 239 free.
	/// </summary>
	public const uint  MSG_GET_INVITE_CONTENT =237;
	public const uint  MSG_LIKE_FACEBOOK =238;


	//FRIEND
	public const uint MSG_SEND_REQUEST_FRIEND = 240;
	public const uint MSG_GET_LIST_REQUEST_FRIEND = 241;
	public const uint MSG_GET_LIST_FRIEND = 242;
	public const uint MSG_SET_LIST_REQUEST_FRIEND=243;
	public const uint MSG_SET_LIST_FRIEND=244;
	public const uint MSG_CONFIRM_REQUEST_FRIEND=245;
	public const uint MSG_RESULT_CONFIRM_REQUEST_FRIEND=246;


	//HELP
	public const uint  MSG_GET_HELP = 247;
	public const uint  MSG_SET_HELP = 248;

	//NAPXU
	public const uint MSG_SELECT_SERVER = 250;
	public const uint MSG_GET_LIST_MOBILE_CARD = 251;
	public const uint MSG_SET_LIST_MOBILE_CARD = 252;
	public const uint MSG_GET_MOBILE_CARD = 253;
	public const uint MSG_SET_MOBILE_CARD = 254;

	public const uint MSG_GET_LIST_ITEM_EXCHANGE = 255;
	public const uint MSG_SET_LIST_ITEM_EXCHANGE = 256;
	public const uint MSG_GET_EXCHANGE_HISTORY = 257;
	public const uint MSG_SET_EXCHANGE_HISTORY = 258;

	public const uint MSG_SELECT_TYPE_MOBILE = 259;

	/// <summary>
	/// Unlike most GET/SET pairs here, SET takes the lower number (260) and GET the higher (261);
	/// MSG_SET_DS_DAILY and MSG_GET_DS_DAILY (354, 355) follow the same reversed order.
	/// </summary>
	public const uint MSG_SET_LIST_BANNER = 260;
	public const uint MSG_GET_LIST_BANNER = 261;
	public const uint MSG_GET_CODE_ACTIVE_EMAIL = 262;

	public const uint MSG_GET_TEMPLE_SMS = 263;
	public const uint MSG_SET_TEMPLE_SMS = 264;


	public const uint MSG_UPDATE_PLAYER_BOX = 265;

	public const uint MSG_UPDATE_PLAYER_OUT_GAME = 266;

	public const uint MSG_EMAIL_ACTIVED = 267;
	public const uint MSG_SMS_ACTIVED = 268;
	public const uint MSG_ADD_AVATAR = 269;

	// MINIGAME
	public const uint MSG_SHOW_NUMBER_MESSAGE = 270;
	// TAIXIU
	public const uint MSG_SHOWTIME_MINIGAME_TAIXIU = 271;
	/// <summary>
	/// This is declared out of numeric order: 278 sits between 271 and 272. Together with
	/// MSG_SHOW_NUMBER_MESSAGE at 270, the TaiXiu group fills 270–279 without a gap.
	/// </summary>
	public const uint MSG_CHANGE_STATE = 278;
	public const uint MSG_GET_CLIKBUTTON = 272;
	public const uint  MSG_OPEN_MINIGAME_TAIXIU = 273;
	public const uint MSG_FINISH_TAIXIU = 274;
	public const uint MSG_TAIXIU_BET = 275;
	public const uint MSG_SET_CHIP_TAIXIU = 276;
	public const uint MSG_BET_TAIXIU = 277;
	public const uint MSG_SHOWTOP_TAIXIU = 279;
	//MINIPOKER
	public const uint MSG_CREATE_MINIPOKER_ROOM = 280;
	public const uint  MSG_UPDATEGAME_MINIPOKER = 281;
	public const uint  MSG_START_MINIPOKER = 282;
	public const uint  MSG_ROTATE_MINIPOKER = 283;
	public const uint MSG_FINISH_MINIPOKER = 284;
	public const uint  MSG_SHOWJAR_MINIPOKER = 285;
	public const uint MSG_SHOW_MINIGAME = 286;
	public const uint  MSG_UPDATEJAR_MINIPOKER = 287;
	public const uint  MSG_SHOWTOP_MINIPOKER = 288;
	/// <summary>
	/// At 289 this closes the 280–289 range, so the next group starts at 290 with no free slot
	/// between them.
	/// </summary>
	public const uint MSG_GET_TABLE = 289;
	//MINI-VONGQUAY
	public const uint MSG_CREATE_VONGQUAY_ROOM = 290;
	public const uint  MSG_UPDATEDATA_VONGQUAY = 291;
	public const uint MSG_START_VONGQUAY = 292;
	public const uint MSG_FINISH_VONGQUAY = 293;
	public const uint  MSG_UPDATEFREE_VONGQUAY= 294;
	public const uint MSG_UPDATE_USER_AWARDS_VONGQUAY = 295;
	public const uint  MSG_SHOWFREE_MINIGAME_VONGQUAY= 296;
	public const uint  MSG_SHOWTIMEFREE_MINIGAME_VONGQUAY = 297;
	public const uint  MSG_SHOW_VONGQUAY = 298;
	/// <summary>
	/// This ends 290–299; the XO SO group continues at 300.
	/// </summary>
	public const uint  MSG_SHOW_LIST_TABLE = 299;

	//MINIGAME_XO_SO
	public const uint MSG_SET_XOSO_TYPE = 300;
	public const uint MSG_BETTING_XOSO= 301;
	public const uint MSG_CURRENT_TYPE_XOSO= 302;
	public const uint MSG_BET_LIST_XOSO = 303;
	public const uint MSG_HISTORY_XOSO = 304;
	public const uint MSG_RESULT_XOSO = 305;
	public const uint MSG_BET_XOSO_SUCCESS = 306;
	public const uint MSG_SEND_CONVERT_MONEY= 307;
	public const uint MSG_GET_RATE = 308;
	public const uint MSG_SHOW_RATE = 309;
	//MaubinhOnlile
	public const uint MSG_SET_DEFAULT_CARDS_MAUBINH = 310;
	public const uint MSG_SEND_ORDER_CARDS_MAUBINH = 311;
	public const uint MSG_SWAP_CARD= 312;
	public const uint MSG_SHOW_BINHLUNG_MAUBINH= 313;
	public const uint MSG_SHOW_THANGTRANG_MAUBINH= 314;
	public const uint MSG_SHOW_CHI_MAUBINH= 315;
	public const uint MSG_PLAYER_FINISH_MAUBINH = 316;
	/// <summary>
	/// The card-game group ends at 317; 318 and 319 are unused before the transfer group at 320.
	/// </summary>
	public const uint MSG_UPDATE_MONEY= 317;
	//TRANSFER MONEY
	public const uint MSG_SHOW_FEE = 320;
	public const uint MSG_GET_FEE = 321;
	public const uint MSG_SEND_TRANSFER = 322;
	public const uint MSG_UPDATE_AFTER_TRANSFER= 323;
	public const uint MSG_UPDATE_AFTER_TRANSFER_TO_XU = 324;  

	//ADD
	public const uint MSG_SET_BET_BACAY = 325;

	//REGISTER WINPHONE
	public const uint MSG_REGISTER_WINPHONE=326;
	public const uint MSG_SHOW_LOADING_CHON_BAN = 327;
	public const uint MSG_CLOSE_LOADING_CHON_BAN = 328;

	//POKER
	public const uint MSG_REQUIR_BUY_MONEY = 329;
	public const uint MSG_SEND_MIN_MAX_MONEY = 330;
	public const uint MSG_UPDATE_MONEY_POKER= 331;
	public const uint MSG_UPDATE_DEALER = 332;
	public const uint MSG_CHANGE_TURN_POKER = 333;
	public const uint MSG_CHANGE_STATE_POKER = 334;
	public const uint MSG_STATUS_POKER = 335;
	public const uint MSG_ENDTURN_POKER = 336;
	/// <summary>
	/// Poker ends at 337, and 338 is never assigned; the next literal in file order jumps to 360.
	/// </summary>
	public const uint MSG_VIEW_POKER = 337;

	//XITO
	public const uint MSG_SHOW_CARD_OPEN_XITO = 360;
	/// <summary>
	/// The XITO group (360–362) is written before the Phom group even though its numbers are
	/// higher; the Phom and transfer groups below it fill 339–359.
	/// </summary>
	public const uint MSG_BETTING_XITO=361;
	public const uint  MSG_USER_BET = 362;
	//GAME PHOM
	public const uint  MSG_PICK_CARD_REPONSE = 339;
	public const uint  MSG_PICK_CARD_REQUEST= 340;
	public const uint  MSG_TAKE_CARD_REQUEST= 341;
	public const uint  MSG_TAKE_CARD_REPONSE= 342;
	public const uint  MSG_SHOW_OFF_PHOM_REQUEST = 343;
	public const uint  MSG_SHOW_OFF_PHOM_REPONSE= 344;
	public const uint  MSG_SENT_CARD_PHOM_REQUEST= 345;
	public const uint  MSG_SENT_CARD_PHOM_REPONSE= 346;
	public const uint  MSG_AUTO_SHOW_OFF_PHOM= 347;
	public const uint  MSG_SUBMIT_FAIL_PHOM= 348;
	public const uint  MSG_U_PHOM_REQUEST= 349;
	public const uint  MSG_U_PHOM_REPONSE= 350;
	public const uint  MSG_SEND_ONCLICK= 351;
	public const uint  MSG_SETTURN= 352;
	public const uint MSG_CUT_MONEY = 353;
	public const uint MSG_SET_DS_DAILY = 354;
	public const uint MSG_GET_DS_DAILY = 355;

	//CHUYEN KHOAN
	public const uint  MSG_SHOW_CHUYENKHOAN = 356;
	public const uint  MSG_GET_LICHSU_CHUYEN_KHOAN = 357;
	public const uint  MSG_SHOW_DETAIL_MESSAGE = 358;
	public const uint  MSG_DELETE_MESSAGE = 359;
	/// <summary>
	/// This jumps from 359 past the XITO ids 360–362 to 370, leaving 363–369 unassigned.
	/// </summary>
	public const uint MSG_DOI_THE=370;

	/// <summary>
	/// TAYDUKY ids are 371 and 373–377, and TAMQUOC ids are 372 and 378–382. The two jar ids sit
	/// side by side before each group gets its own block of five.
	/// </summary>
	public const uint MSG_SHOW_JAR_TAYDUKY = 371;
	public const uint MSG_SHOW_JAR_TAMQUOC = 372;
	public const uint MSG_UPDATEJAR_TAYDUKY = 373;
	public const uint  MSG_ROTATE_TAYDUKY = 374;
	public const uint MSG_FINISH_GAME_TAYDUKY = 375;
	public const uint  MSG_RESET_GAME_TAYDUKY= 376;
	public const uint  MSG_SHOW_ITEM_INFO_TAYDUKY= 377;

	public const uint MSG_UPDATEJAR_TAMQUOC = 378;
	public const uint MSG_ROTATE_TAMQUOC = 379;
	public const uint MSG_FINISH_GAME_TAMQUOC = 380;
	public const uint  MSG_RESET_GAME_TAMQUOC= 381;
	/// <summary>
	/// At 382 this is the highest id in the class, so a new id taken above it cannot clash with any
	/// value here.
	/// </summary>
	public const uint  MSG_SHOW_ITEM_INFO_TAMQUOC= 382;
}
