/*
 * Relative request paths, written as service/action with no leading slash, for account,
 * verification code, photo wall, social, ranking and head icon or ring calls. Because these are
 * const, each value is copied into the code that uses it, so changing one needs that code rebuilt.
 */
using UnityEngine;

public class HttpAPINote
{
		/// <summary>
		/// Several names differ from their values, such as http_get_player_info_by_id_url holding
		/// getPlayerInfoByMmId, so search by value when matching a path to its constant.
		/// </summary>
		public const string http_get_random_nick_url = "account/getRandNickname";
		public const string http_register_by_devId_url = "account/registerByDevId";
		public const string http_register_by_phone_url = "account/registerByPhone";
		public const string http_login_by_phone_pwd_url = "account/loginByPhone";
		public const string http_login_by_phone_msg_url = "account/loginByVerifyCode";
		public const string http_login_by_devId_url = "account/loginByDevId";
		public const string http_login_with_proof_url = "account/loginByProof";
		public const string http_set_city_url = "account/setCity";
		public const string http_update_show_sex_url="account/updateShowSex";
		public const string http_update_show_area_url="account/updateShowArea";
		public const string http_get_player_info_url = "account/getPlayerInfo";
		public const string http_get_player_info_with_social_url = "account/getPlayerInfoWithSocial";
		public const string http_get_player_info_by_nickanme_url = "account/getPlayerInfoByNickanme";
		public const string http_get_player_info_by_id_url="account/getPlayerInfoByMmId";
		public const string http_check_telephone_ok_url="account/checkTelephoneOk";
		/// <summary>
		/// Listed among the account paths, but its value sits under phoneVerifyCode.
		/// </summary>
		public const string http_send_verify_code_url="phoneVerifyCode/sendVerifyCode";
		public const string http_set_bind_telephone_url="account/bindTelephone";
		public const string http_set_pwd_url="account/setPassword";

		public const string http_get_rank_photo_name_url="photoWall/getRandPhotoName";
		public const string http_upload_photo_wall_url="photoWall/uploadPhotoWall";
		public const string http_delete_photo_wall_url="photoWall/deletePhotoWall";
		public const string http_get_photo_wall_by_userid_passed_url="photoWall/getPhotoWallByUserIdPassed";


		/// <summary>
		/// The fans list is social/getBeFollowList and the mutual list
		/// social/getEachOtherFollowList; values such as social/cancelFllow are used exactly as
		/// written.
		/// </summary>
		public const string http_get_follow_list_url="social/getIFollowList";
		public const string http_get_fans_list_url="social/getBeFollowList";
		public const string http_get_each_other_url="social/getEachOtherFollowList";
		public const string http_set_follow_url="social/follow";
		public const string http_set_cancel_follow_url="social/cancelFllow";
		public const string http_set_thumb_up_url="social/thumbUp";
		public const string http_get_give_flower_list_url="social/giveFlowerList";
		
		/// <summary>
		/// All four rank paths use the social prefix; the give charm constant holds
		/// social/getCharmRank.
		/// </summary>
		public const string http_get_give_charm_rank_url="social/getCharmRank";
		public const string http_get_give_flower_rank_url="social/getGiveFlowerRank";
		public const string http_get_offer_charm_rank_url="social/getOfferCharmRank";
		public const string http_get_fans_rank_url="social/getFansRank";
		
		
		/// <summary>
		/// Icons and rings use separate prefixes, headIcon and headRing, for both listing and
		/// changing.
		/// </summary>
		public const string http_get_head_icon_list_by_id_url="headIcon/getHeadIconListByUserId";
		public const string http_get_head_ring_list_by_id_url="headRing/getHeadRingListByUserId";
	
		public const string http_set_change_head_icon_url="headIcon/changeHeadIcon";
		public const string http_set_change_head_ring_url="headRing/changeHeadRing";
	
	
}
