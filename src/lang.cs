/*
 * Resolves string keys to display text, with optional placeholder substitution. Each constant in
 * Lang is a key whose value is spelled the same as its identifier, so callers can pass
 * Lang.some_key instead of a literal. Get looks a key up first in StaticDataModel.mLangDic, then
 * in the small built-in mDic, and as a last resort returns the key itself. The static constructor
 * fills mDic before the first Get call runs, so the built-in fallback is always in place for
 * lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lang
{

    //通用
    public const string not_open = "not_open";
    public const string quit_tip = "quit_tip";
    public const string notwork_err_tip = "notwork_err_tip";
    public const string unknown_err = "unknown_err";
    public const string notwork_err_tip_btn = "notwork_err_tip_btn";
    public const string m_loadcsv_file_fail = "m_loadcsv_file_fail";
    public const string time_xiaoshi = "time_xiaoshi";
    public const string time_fen = "time_fen";
    public const string time_miao = "time_miao";
    public const string txt_day_last = "txt_day_last";
    public const string txt_hour_last = "txt_hour_last";
    public const string txt_min_last = "txt_min_last";
    public const string city_tip = "city_tip";
    public const string txt_btn_ok = "txt_btn_ok";
    public const string txt_btn_cancel = "txt_btn_cancel";
    public const string txt_loss_connect = "txt_loss_connect";
    public const string txt_reconnect = "txt_reconnect";
    public const string login_tab_pwd = "login_tab_pwd";
    public const string login_tab_smg = "login_tab_smg";
    public const string mm_login_onsid_err = "mm_login_onsid_err";
    public const string zan_only_once_tip = "zan_only_once_tip";
    public const string copy_qq_succ_tip = "copy_qq_succ_tip";
    public const string error_none_tip = "error_none_tip";
    public const string nick_none_tip = "nick_none_tip";
    public const string email_format_err_tip = "email_format_err_tip";
    public const string pwd_none_tip = "pwd_none_tip";
    public const string m_get_code_tip = "m_get_code_tip";
    public const string m_get_code_succ_tip = "m_get_code_succ_tip";
    public const string m_get_code_less_time_tip = "m_get_code_less_time_tip";
    public const string pwd_format_err_tip = "pwd_format_err_tip";
    public const string m_get_code_none_tip = "m_get_code_none_tip";
    public const string pwd_rpwd_err_tip = "pwd_rpwd_err_tip";
    //重置
    public const string m_reset_pwd_succ = "m_reset_pwd_succ";
    //等级
    public const string txt_lv_tip = "txt_lv_tip";
    //相册
    public const string m_del_pic_tip = "m_del_pic_tip"; 
    public const string m_upload_img_fail = "m_upload_img_fail";
    //鲜花
    public const string m_f_pop_tab_sendto = "m_f_pop_tab_sendto";
    public const string m_f_pop_tab_sendfrom = "m_f_pop_tab_sendfrom";
    public const string m_flower_pop_self_tab = "m_flower_pop_self_tab";
    public const string m_season_count_tip = "m_season_count_tip";
    //排名
    public const string flower_less_tip = "flower_less_tip";
    public const string m_txt_rank_tip = "m_txt_rank_tip";
    //个人信息
    public const string m_social_info_tip = "m_social_info_tip";
    public const string m_social_photo_tip = "m_social_photo_tip";
    public const string m_social_season_tip = "m_social_season_tip";
    //捏脸
    public const string m_change_tab_head = "m_change_tab_head";
    public const string m_change_tab_kuang = "m_change_tab_kuang";
	public const string m_change_tab_meili = "m_change_tab_meili";
    public const string m_change_head_tab_sys = "m_change_head_tab_sys";
    public const string m_change_head_tab_diy = "m_change_head_tab_diy";
	public const string m_change_tab_meili_rank_list = "m_change_tab_meili_rank_list";
	public const string m_change_tab_meili_flower_list = "m_change_tab_meili_flower_list";
    //魅力
    public const string get_tip = "get_tip";
    public const string no_get_tip = "no_get_tip";
    public const string player_cancel_follow_succ = "player_cancel_follow_succ";
    public const string player_follow_succ = "player_follow_succ";
    public const string copy_id_succ_tip = "copy_id_succ_tip";
    public const string rmb_less_tip = "rmb_less_tip"; 
    public const string m_change_nick_cost_tip = "m_change_nick_cost_tip"; 
    public const string m_nick_change_tip = "m_nick_change_tip"; 
    public const string pwd_change_succ = "pwd_change_succ";
    public const string txt_has_ice_num = "txt_has_ice_num";
    public const string acc_not_bind_tip = "acc_not_bind_tip";
    public const string m_flower_send_succ = "m_flower_send_succ"; //鲜花送出成功
    public const string m_flower_send_tip = "m_flower_send_tip";
    public const string m_is_self_meili_tip = "m_is_self_meili_tip";
    public const string m_flower_send_num_reach = "m_flower_send_num_reach";
    public const string m_flower_send_num_less = "m_flower_send_num_less";
  
    public const string m_clear_img_succ = "m_clear_img_succ";
    public const string m_clear_img_err = "m_clear_img_err";

    public const string m_multi_del_tip = "m_multi_del_tip";
    public const string m_del_sure_tip = "m_del_sure_tip";

    public const string role_state_lx = "role_state_lx";
    public const string role_state_zx = "role_state_zx";
    public const string role_state_gz = "role_state_gz";
    public const string friend_eated_times = "friend_eated_times";
    public const string no_role = "no_role";
    //列表
    public const string follow_tip = "follow_tip";
    public const string fans_tip = "fans_tip";  
    public const string enemy_tip = "enemy_tip";
    public const string hufen_tip = "hufen_tip";
    public const string pingbi_tip = "pingbi_tip";
    public const string rank_lv_tip = "rank_lv_tip";

    public const string rank_win_tip = "rank_win_tip"; 
    public const string rank_kill_tip = "rank_kill_tip";
    public const string rank_mei_li_tip = "rank_mei_li_tip";
    public const string rank_fans_tip = "rank_fans_tip";
    public const string rank_flower_tip = "rank_flower_tip";
    public const string rank_duan_wei_tip = "rank_duan_wei_tip"; 
    public const string rank_zan_all_tip = "rank_zan_all_tip"; 
    public const string rank_zan_month_tip = "rank_zan_month_tip";
    public const string rank_zan_day_tip = "rank_zan_day_tip";
    public const string rank_zan_week_tip = "rank_zan_week_tip";
    //商店
    public const string store_free_tip = "store_free_tip"; 
    public const string store_dj_tip = "store_dj_tip"; 
    public const string store_role_tip = "store_role_tip";
    public const string store_magicbox_tip = "store_magicbox_tip";
    public const string buy_succ_tip = "buy_succ_tip";
    public const string txt_day_forever = "txt_day_forever";
    public const string txt_day = "txt_day";
    public const string txt_day_already_forever = "txt_day_already_forever";
    public const string txt_day_already_have = "txt_day_already_have";
    public const string store_buy_role_rmb_tip = "store_buy_role_rmb_tip";
    public const string go_buy_pay_tip = "go_buy_pay_tip"; 
    public const string store_buy_role_coin_tip = "store_buy_role_coin_tip"; 
    public const string coin_less_tip = "coin_less_tip"; 
    public const string my_uri_less = "my_uri_less"; 
    public const string copy_succ_tip = "copy_succ_tip";
    public const string m_app_auditing_tip = "m_app_auditing_tip";
    public const string m_share_err_tip = "m_share_err_tip";
   
    public const string m_share_err_tip_none = "m_share_err_tip_none"; 
    public const string stroe_sub_tab_own = "stroe_sub_tab_own";
    public const string stroe_sub_tab_all = "stroe_sub_tab_all";

    ///////////////////////和本地平台交互的接口日志
    public const string err_save_codepic_fail = "err_save_codepic_fail";
    public const string err_save_codepic_suss = "err_save_codepic_suss"; 

    public const string get_pieces_tip = "get_pieces_tip";

    //聊天
    public const string m_sys_tip = "m_sys_tip"; 
    public const string tip_zt = "tip_zt"; 
    public const string tip_qt = "tip_qt"; 
    public const string chat_tab_world_tip = "chat_tab_world_tip"; 
    public const string chat_tab_sys_tip = "chat_tab_sys_tip"; 
    public const string chat_tab_horn_tip = "chat_tab_horn_tip"; 
    public const string chat_tab_pm_tip = "chat_tab_pm_tip"; 
    public const string chat_sys_not_support_tip = "chat_sys_not_support_tip"; 
    public const string chat_none_msg_tip = "chat_none_msg_tip"; 
    public const string chat_none_msg_length_tip = "chat_none_msg_length_tip"; 
    public const string chat_msg_length_tip = "chat_msg_length_tip"; 

    public const string m_msg_send_less_time_tip = "m_msg_send_less_time_tip"; 
    public const string m_chat_horn_cost = "m_chat_horn_cost"; 
	public const string m_send_to_no_playerId = "m_send_to_no_playerId";

    public const string chat_expression_err = "chat_expression_err"; 
    //战斗
    public const string battle_player_full_tip = "battle_player_full_tip"; 
    public const string battle_wait_time_not_start_tip = "battle_wait_time_not_start_tip"; 
	public const string battle_quit_tip = "battle_quit_tip";
	public const string http_args_err_tip = "http_args_err_tip";
	public const string http_www_err_tip = "http_www_err_tip";
    //邮件
    public const string m_get_succ_tip = "m_get_succ_tip";//领取成功
    public const string mail_is_not_get_tip = "mail_is_not_get_tip";//附件未领取，确认删除？
    //活动
    public const string m_reward_coin_tip = "m_reward_coin_tip";//金币奖励
    public const string m_reward_zuans_tip = "m_reward_zuans_tip";//钻石奖励
    public const string m_shuo_ming_tip = "m_shuo_ming_tip";//说明
    /// <summary>
    /// Keys whose text holds placeholders like the {0} noted here need the Get overload that takes
    /// args. The single-argument Get would return the braces as written.
    /// </summary>
    public const string m_day_tip = "m_day_tip"; //第{0}次签到
    public const string m_month_reward_tip = "m_month_reward_tip"; //本月已经签到
    public const string m_txt_quanqin = "m_txt_quanqin"; //全勤
    public const string m_state_ylq_tip = "m_state_ylq_tip";//已领取
    public const string m_state_lq_tip = "m_state_lq_tip";//未领取
    public const string m_ljqd_title_tip_2 = "m_ljqd_title_tip_2";  
    public const string m_ljqd_title_tip_1 = "m_ljqd_title_tip_1"; 

    public const string m_chest_self_unlock_tip = "m_chest_self_unlock_tip"; 
    public const string m_chest_other_unlock_tip = "m_chest_other_unlock_tip"; 
    
    public const string m_chest_cost_open_tip = "m_chest_cost_open_tip"; 
    public const string m_chest_lock_tip = "m_chest_lock_tip"; //宝箱锁定
    public const string m_chest_open_tip = "m_chest_open_tip"; //开启
    public const string m_chest_unlock_succ_tip = "m_chest_unlock_succ_tip";  
    public const string m_battle_chest_tip = "m_battle_chest_tip";
    public const string m_battle_consumables_tip = "m_battle_consumables_tip"; 
    public const string m_battle_wait_tip = "m_battle_wait_tip";
    public const string m_battle_wait_cooldown_tip = "m_battle_wait_cooldown_tip"; 

	public const string m_battle_applyerr_tip = "m_battle_applyerr_tip"; 
	public const string m_battle_applyerr_ok_tip = "m_battle_applyerr_ok_tip"; 
	public const string m_battle_applyerr_cancel_tip = "m_battle_applyerr_cancel_tip"; 


    //装备
    public const string m_equip_lv_tip = "m_equip_lv_tip";


    public const string m_battle_over_rank_first = "m_battle_over_rank_first";
    public const string m_battle_over_rank_other = "m_battle_over_rank_other";


    public const string m_aid_tip = "m_aid_tip";

    /// <summary>
    /// This is the built-in fallback table, read only when the loaded table lacks a key. It is
    /// public and mutable, so entries added to it from elsewhere also become fallbacks for every
    /// Get call.
    /// </summary>
    public static Dictionary<string, string> mDic;

    static Lang()
    {
        // Dictionary.Add throws on a duplicate key. A repeated key here would make the type
        // initializer fail, and every later call to Get would then throw
        // TypeInitializationException instead of returning text.
        Dictionary<string, string> mTempDic = new Dictionary<string, string>();
        // Only five keys have built-in text: the quit prompt, the network error message with its
        // retry button, and the OK and Cancel labels. These dialogs therefore still show readable
        // text when the loaded table is missing or lacks them. All other keys depend entirely on
        // the loaded table.
        mTempDic.Add(quit_tip, "真的要退出游戏么");
        mTempDic.Add(notwork_err_tip, "网络异常，连接服务器失败，请重新连接");
        mTempDic.Add(notwork_err_tip_btn, "重试");


        mTempDic.Add(txt_btn_ok, "确定");
        mTempDic.Add(txt_btn_cancel, "取消");
        // The dictionary is filled in a local variable and published only after every Add
        // succeeds, so mDic is never seen partly filled.
        mDic = mTempDic;
    }



    /// <summary>
    /// This overload does no formatting, so any {0}-style placeholders in the found text are
    /// returned literally. It is the overload chosen when a caller passes only a key.
    /// </summary>
    public static string Get(string key)
    {
        // The loaded table takes priority. If both tables hold txt_btn_ok, the loaded text wins
        // and the built-in text is used only when the loaded table has no such key.
        if (StaticDataModel.mLangDic.ContainsKey(key))
        {
            return StaticDataModel.mLangDic[key];
        }
        else if (mDic.ContainsKey(key))
        {
            return mDic[key];
        }
        else
        {
            // An unknown key comes back as-is instead of null or an exception, so the UI always
            // gets a non-null string. For example, Get("no_role") with no entry in either table
            // yields "no_role".
            return key;
        }
    }

    /// <summary>
    /// This overload uses the same lookup order as Get(key), but passes the found text through
    /// string.Format with args. Extra arguments beyond the text's placeholders are ignored.
    /// </summary>
    public static string Get(string key, params object[] args)
    {
        if (StaticDataModel.mLangDic.ContainsKey(key))
        {
            string str = StaticDataModel.mLangDic[key];
            // string.Format throws FormatException when the text uses a placeholder index at or
            // beyond args.Length, or has unbalanced braces. For example, text "{0}/{1}" with one
            // argument throws instead of returning. If the loaded text for m_day_tip reads like
            // its note, Get(Lang.m_day_tip, 3) puts 3 where {0} was.
            str = string.Format(str, args);
            return str;
        }
        else if (mDic.ContainsKey(key))
        {
            string str = mDic[key];
            // The five built-in texts contain no braces, so formatting returns them unchanged and
            // the args go unused. An entry added to mDic elsewhere with placeholders would be
            // formatted normally.
            str = string.Format(str, args);
            return str;
        }
        else
        {
            // The args are dropped here. An unknown key is returned as its raw name, unformatted,
            // which matches the single-argument overload's fallback.
            return key;
        }
    }
}
