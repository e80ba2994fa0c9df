/*
 * Collects compile-time constants for the ad and analytics layer: Java-style class names for the
 * Android side, one string id per ad placement, and event protocols. Each protocol is an int id
 * followed by the string keys of its parameters. Because these are const, their values are copied
 * into every caller at compile time, so changing one requires rebuilding the callers. Key strings
 * recur across protocols, so a key identifies a field only together with its protocol id.
 */
namespace ZALBEDOR
{
    /// <summary>
    /// Holds nothing but const members, so it is always read through the type name and needs no
    /// instance.
    /// </summary>
    public class ZALBEDORConst
    {
        //------------------------------------------------------------------------
        // 相关类名  
        //------------------------------------------------------------------------
        public const string package_ADRewardManager = "com.machbird.reward.RewardManager";
        /// <summary>
        /// These names are plain strings that the compiler cannot check against the native classes,
        /// so a mistyped package or class name shows up only at run time, where the string is used.
        /// </summary>
        public const string package_ADReward = "org.saturn.stark.openapi.RewardVideoAd";
        public const string package_ADInterstitialManager = "com.machbird.interstitial.InterstitialManager";
        public const string package_ADInterstitial = "org.saturn.stark.openapi.InterstitialWrapperAd";
        public const string package_BannerManager = "com.machbird.banner.BannerAdManager";
        public const string package_ADNativeManager = "com.machbird.banner.NativeAdManager";
        public const string package_ZALBEDORConfig = "com.machbird.LibConfig";
        public const string package_ZALBEDORAnalyticsUtil = "com.machbird.AnalyticsUtil";
        /// <summary>
        /// The listener names pair with the ad classes above: this one with the rewarded video
        /// class, the next with the interstitial wrapper class.
        /// </summary>
        public const string package_ADRewardCallback = "org.saturn.stark.openapi.RewardVideoEventListener";
        public const string package_ADIntersitialCallback = "org.saturn.stark.openapi.InterstitialWrapperEventListener";
        public const string package_ZALBEDOR_JUtil = "com.machbird.Utils";


		// 为每个广告位置定义一个唯一的字符串id
        public const string reward_dead_unit_id = "M-GameV1-DeadResult-Reward-0001"; // 超时自动出弹框+carbar
        /// <summary>
        /// Placement ids share one shape: hyphen-joined segments ending in "Reward" or "Inter",
        /// then a four-digit sequence number that no other id in either list repeats.
        /// </summary>
        public const string reward_revive_unit_id = "M-GameV1-RevivePage-Reward-0002"; // 复活
        public const string reward_collection_unit_id = "M-GameV1-PropCollection-Reward-0003"; // 道具收集
        public const string reward_breakThrFail_unit_id = "M-GameV1-BreakThrFail-Reward-0007"; // 通关失败
        public const string reward_level_success_result_unit_id = "M-GameV1-Level-SuccessResult-Reward-0008"; // 通关胜利结算页升3倍激励

        /// <summary>
        /// Interstitial placements keep the same shape, and their sequence numbers stay distinct
        /// from the reward ones.
        /// </summary>
        public const string interstitial_lose_unit_id = "M-GameV1-GameFail-Inter-0004"; // 通关失败
        public const string interstitial_level_unit_id = "M-GameV1-BreakThrough-Inter-0005"; // 通关
        public const string interstitial_shop_back_unit_id = "M-GameV1-Level-SuccessResult-Inter-0009"; // 商城返回

		//------------------------------------------------------------------------
        // 相关协议id  1-不要使用已有的协议号 2-协议号的范围是int范围
        //-----------------------------------------------------------------------
        public const int XALEX_CLICK = 67262581;
        /// <summary>
        /// Each key's suffix matches the type word in its constant name. STRING keys end in "_s",
        /// INT keys in "_l", and the lone BOOL and DOUBLE keys in "_b" and "_d"; for example,
        /// XALEX_CLICK_POSITION_X_INT is "position_x_l".
        /// </summary>
        public const string XALEX_CLICK_NAME_STRING = "name_s";
        public const string XALEX_CLICK_CATEGORY_STRING = "category_s";
        public const string XALEX_CLICK_TYPE_STRING = "type_s";
        public const string XALEX_CLICK_STYLE_STRING = "style_s";
        public const string XALEX_CLICK_ANIMATION_STRING = "animation_s";
        public const string XALEX_CLICK_PACKAGE_STRING = "package_s";
        public const string XALEX_CLICK_POSITION_STRING = "position_s";
        public const string XALEX_CLICK_POSITION_X_INT = "position_x_l";
        public const string XALEX_CLICK_POSITION_Y_INT = "position_y_l";
        public const string XALEX_CLICK_TEXT_STRING = "text_s";
        public const string XALEX_CLICK_URL_STRING = "url_s";
        public const string XALEX_CLICK_CONTAINER_STRING = "container_s";
        public const string XALEX_CLICK_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_CLICK_TO_DESTINATION_STRING = "to_destination_s";
        public const string XALEX_CLICK_RESULT_CODE_STRING = "result_code_s";
        public const string XALEX_CLICK_FLAG_STRING = "flag_s";
        public const string XALEX_CLICK_ID_STRING = "id_s";			// 对某个组件的定义字符串编号
        public const string	XALEX_CLICK_INPUT_LANGUAGE_STRING = "input_language_s";
        public const string	XALEX_CLICK_SELECTION_POSITION_INT = "selection_position_l";
        /// <summary>
        /// The same "from_page_s" string appears again in the search protocol, where it belongs to
        /// a different protocol id.
        /// </summary>
        public const string XALEX_CLICK_FROM_PAGE_STRING = "from_page_s";

        /// <summary>
        /// Search shares "from_source_s", "position_s" and "type_s" with the click protocol; only
        /// the preceding int id tells the two field sets apart.
        /// </summary>
        public const int XALEX_SEARCH = 67262837;
        public const string XALEX_SEARCH_QUERY_STRING = "query_s";
        public const string XALEX_SEARCH_TRIGGER_STRING = "trigger_s";
        public const string XALEX_SEARCH_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_SEARCH_SEARCH_ENGINE_STRING = "search_engine_s";
        public const string XALEX_SEARCH_TAB_STRING = "tab_s";
        public const string XALEX_SEARCH_FROM_PAGE_STRING = "from_page_s";
        public const string XALEX_SEARCH_POSITION_STRING = "position_s";
        public const string XALEX_SEARCH_INNER_SEARCH_ENGINE_STRING = "inner_search_engine_s";
        public const string XALEX_SEARCH_TYPE_STRING = "type_s";

        /// <summary>
        /// A state change is described by a name and a pair of from and to state strings.
        /// </summary>
        public const int XALEX_SET_STATE = 67248245;
        public const string XALEX_SET_STATE_NAME_STRING = "name_s";
        public const string XALEX_SET_STATE_FROM_STATE_STRING = "from_state_s";
        public const string XALEX_SET_STATE_TO_STATE_STRING = "to_state_s";

        public const int XALEX_CHECK = 67243125;
        public const string XALEX_CHECK_NAME_STRING = "name_s";
        public const string XALEX_CHECK_FROM_SOURCE_STRING = "from_source_s";
        /// <summary>
        /// This is the only BOOL key in this class, hence the "_b" suffix.
        /// </summary>
        public const string XALEX_CHECK_CHECKED_BOOL = "checked_b";

        /// <summary>
        /// List edits carry five string keys and no numeric ones.
        /// </summary>
        public const int XALEX_LIST_EDIT = 67243381;
        public const string XALEX_LIST_EDIT_LIST_TYPE_STRING = "list_type_s";
        public const string XALEX_LIST_EDIT_ACTION_STRING = "action_s";
        public const string XALEX_LIST_EDIT_ELEMENT_STRING = "element_s";
        public const string XALEX_LIST_EDIT_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_LIST_EDIT_MODE_STRING = "mode_s";

        /// <summary>
        /// Share events use only string keys, and "url_s" and "text_s" repeat key strings from the
        /// click protocol.
        /// </summary>
        public const int XALEX_SHARE = 67241845;
        public const string XALEX_SHARE_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_SHARE_TO_DESTINATION_STRING = "to_destination_s";
        public const string XALEX_SHARE_URL_STRING = "url_s";
        public const string XALEX_SHARE_FILE_TYPE_STRING = "file_type_s";
        public const string XALEX_SHARE_TEXT_STRING = "text_s";
        public const string XALEX_SHARE_SOURCE_ID_STRING = "source_id_s";
        public const string XALEX_SHARE_TYPE_STRING = "type_s";

        /// <summary>
        /// Move events give each end position twice, as a string key and as separate x and y INT
        /// keys, e.g. "from_position_s" beside "from_position_x_l" and "from_position_y_l".
        /// </summary>
        public const int XALEX_MOVE = 67241077;
        public const string XALEX_MOVE_NAME_STRING = "name_s";
        public const string XALEX_MOVE_CATEGORY_STRING = "category_s";
        public const string XALEX_MOVE_TYPE_STRING = "type_s";
        public const string XALEX_MOVE_CONTAINER_STRING = "container_s";
        public const string XALEX_MOVE_PACKAGE_STRING = "package_s";
        public const string XALEX_MOVE_FROM_POSITION_STRING = "from_position_s";
        public const string XALEX_MOVE_TO_POSITION_STRING = "to_position_s";
        public const string XALEX_MOVE_FROM_POSITION_X_INT = "from_position_x_l";
        public const string XALEX_MOVE_FROM_POSITION_Y_INT = "from_position_y_l";
        public const string XALEX_MOVE_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_MOVE_TO_DESTINATION_STRING = "to_destination_s";
        public const string XALEX_MOVE_TO_POSITION_X_INT = "to_position_x_l";
        public const string XALEX_MOVE_TO_POSITION_Y_INT = "to_position_y_l";
        public const string XALEX_MOVE_RESULT_CODE_STRING = "result_code_s";

        /// <summary>
        /// Show has two INT keys, "duration_l" and "interval_l"; all its other keys are strings.
        /// </summary>
        public const int XALEX_SHOW = 67240565;
        public const string XALEX_SHOW_NAME_STRING = "name_s";
        public const string XALEX_SHOW_STYLE_STRING = "style_s";
        public const string XALEX_SHOW_ANIMATION_STRING = "animation_s";
        public const string XALEX_SHOW_CONTAINER_STRING = "container_s";
        public const string XALEX_SHOW_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_SHOW_DURATION_INT = "duration_l";
        public const string XALEX_SHOW_INTERVAL_INT = "interval_l";
        public const string XALEX_SHOW_FLAG_STRING = "flag_s";
        public const string XALEX_SHOW_TEXT_STRING = "text_s";
        public const string XALEX_SHOW_TYPE_STRING = "type_s";

        /// <summary>
        /// Download mixes types: "file_size_l", "take_l" and "retry_num_l" are INT keys, and
        /// "download_speed_d" is the only DOUBLE key in this class.
        /// </summary>
        public const int XALEX_DOWNLOAD = 67240821;
        public const string XALEX_DOWNLOAD_ID_STRING = "id_s";
        public const string XALEX_DOWNLOAD_ACTION_STRING = "action_s";
        public const string XALEX_DOWNLOAD_LINK_ADDRESS_STRING = "link_address_s";
        public const string XALEX_DOWNLOAD_FILE_TYPE_STRING = "file_type_s";
        public const string XALEX_DOWNLOAD_FILE_SIZE_INT = "file_size_l";
        public const string XALEX_DOWNLOAD_REF_URL_STRING = "ref_url_s";
        public const string XALEX_DOWNLOAD_DOWNLOAD_LOCATION_STRING = "download_location_s";
        public const string XALEX_DOWNLOAD_TAKE_INT = "take_l";
        public const string XALEX_DOWNLOAD_RESULT_CODE_STRING = "result_code_s";
        public const string XALEX_DOWNLOAD_RESULT_INFO_STRING = "result_info_s";
        public const string XALEX_DOWNLOAD_TEXT_STRING = "text_s";
        public const string XALEX_DOWNLOAD_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_DOWNLOAD_NAME_STRING = "name_s";
        public const string XALEX_DOWNLOAD_DOWNLOAD_SPEED_DOUBLE = "download_speed_d";
        public const string XALEX_DOWNLOAD_RETRY_NUM_INT = "retry_num_l";

        /// <summary>
        /// Hide carries one INT key, "path_count_l"; the rest are strings.
        /// </summary>
        public const int XALEX_HIDE = 67247733;
        public const string XALEX_HIDE_NAME_STRING = "name_s";
        public const string XALEX_HIDE_TRIGGER_STRING = "trigger_s";
        public const string XALEX_HIDE_REASON_STRING = "reason_s";
        public const string XALEX_HIDE_FLAG_STRING = "flag_s";
        public const string XALEX_HIDE_PATH_COUNT_INT = "path_count_l";

        /// <summary>
        /// Suggestion has just two keys, an input and a hotword.
        /// </summary>
        public const int XALEX_SUGGESTION = 67247221;
        public const string XALEX_SUGGESTION_INPUT_STRING = "input_s";
        public const string XALEX_SUGGESTION_HOTWORD_STRING = "hotword_s";

        /// <summary>
        /// Debug keys are all strings, and every one except "action_s" also appears in the click
        /// protocol.
        /// </summary>
        public const int XALEX_DEBUG = 67247477;
        public const string XALEX_DEBUG_NAME_STRING = "name_s";
        public const string XALEX_DEBUG_ACTION_STRING = "action_s";
        public const string XALEX_DEBUG_TYPE_STRING = "type_s";
        public const string XALEX_DEBUG_TEXT_STRING = "text_s";
        public const string XALEX_DEBUG_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_DEBUG_TO_DESTINATION_STRING = "to_destination_s";
        public const string XALEX_DEBUG_RESULT_CODE_STRING = "result_code_s";
        public const string XALEX_DEBUG_FLAG_STRING = "flag_s";

        /// <summary>
        /// These two protocol ids have no key constants defined in this class.
        /// </summary>
        public const int XALEX_PROFILER_IMAGE_PREDICTION = 67245941;
        public const int XALEX_PROFILER_IMAGE_PROFILE = 67245173;

        /// <summary>
        /// URL requests carry the requested URL, its referrer and a result code, all as strings.
        /// </summary>
        public const int XALEX_URL_REQUEST = 67244149;
        public const string XALEX_URL_REQUEST_URL_STRING = "url_s";
        public const string XALEX_URL_REQUEST_REFER_URL_STRING = "refer_url_s";
        public const string XALEX_URL_REQUEST_RESULT_CODE_STRING = "result_code_s";

        /// <summary>
        /// Operation gives positions both as strings and as x/y INT keys, as move does, and adds
        /// trigger and URL keys.
        /// </summary>
        public const int XALEX_OPERATION = 67244405;
        public const string XALEX_OPERATION_NAME_STRING = "name_s";
        public const string XALEX_OPERATION_CATEGORY_STRING = "category_s";
        public const string XALEX_OPERATION_TYPE_STRING = "type_s";
        public const string XALEX_OPERATION_CONTAINER_STRING = "container_s";
        public const string XALEX_OPERATION_ACTION_STRING = "action_s";
        public const string XALEX_OPERATION_PACKAGE_STRING = "package_s";
        public const string XALEX_OPERATION_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_OPERATION_TO_DESTINATION_STRING = "to_destination_s";
        public const string XALEX_OPERATION_FROM_POSITION_STRING = "from_position_s";
        public const string XALEX_OPERATION_TO_POSITION_STRING = "to_position_s";
        public const string XALEX_OPERATION_FROM_POSITION_X_INT = "from_position_x_l";
        public const string XALEX_OPERATION_FROM_POSITION_Y_INT = "from_position_y_l";
        public const string XALEX_OPERATION_TO_POSITION_X_INT = "to_position_x_l";
        public const string XALEX_OPERATION_TO_POSITION_Y_INT = "to_position_y_l";
        public const string XALEX_OPERATION_TRIGGER_STRING = "trigger_s";
        public const string XALEX_OPERATION_URL_STRING = "url_s";
        public const string XALEX_OPERATION_RESULT_CODE_STRING = "result_code_s";

        /// <summary>
        /// Select records the chosen entry's position as the INT key "index_l".
        /// </summary>
        public const int XALEX_SELECT = 67300725;
        public const string XALEX_SELECT_NAME_STRING = "name_s";
        public const string XALEX_SELECT_INDEX_INT = "index_l";
        public const string XALEX_SELECT_FROM_SOURCE_STRING = "from_source_s";
        public const string XALEX_SELECT_TRIGGER_STRING = "trigger_s";

        /// <summary>
        /// Count pairs an event name string with its INT count key.
        /// </summary>
        public const int XALEX_COUNT = 67297397;
        public const string XALEX_COUNT_EVENT_NAME_STRING = "event_name_s";
        public const string XALEX_COUNT_EVENT_COUNT_INT = "event_count_l";

        /// <summary>
        /// VIP and upload use the identical key strings "name_s" and "value_s", so their events
        /// differ only by protocol id.
        /// </summary>
        public const int XALEX_VIP = 67298165;
        public const string XALEX_VIP_NAME_STRING = "name_s";
        public const string XALEX_VIP_VALUE_STRING = "value_s";

        public const int XALEX_UPLOAD = 67304821;
        public const string XALEX_UPLOAD_NAME_STRING = "name_s";
        public const string XALEX_UPLOAD_VALUE_STRING = "value_s";

        /// <summary>
        /// Quest keys name account, app, server and quest fields; all are strings except the INT
        /// key "quest_index_l".
        /// </summary>
        public const int XGAME_QUEST = 84046965;

        public const string XGAME_QUEST_ACCOUNT_ID_STRING = "account_id_s";
        public const string XGAME_QUEST_APP_ID_STRING = "app_id_s";
        public const string XGAME_QUEST_ACCOUNT_LEVEL_STRING = "account_level_s";
        public const string XGAME_QUEST_SERVER_ID_STRING = "server_id_s";
        public const string XGAME_QUEST_QUEST_ID_STRING = "quest_id_s";
        public const string XGAME_QUEST_QUEST_STATUS_STRING = "quest_status_s";
        public const string XGAME_QUEST_QUEST_TYPE_STRING = "quest_type_s";
        public const string XGAME_QUEST_QUEST_INDEX_INT = "quest_index_l";
    }
}
