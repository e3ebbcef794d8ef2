/*
 * Runs the battle screen's heads-up display and client-side battle loop. It reacts to server
 * notifications listed in _noticeList: it decodes frame, move, plane and safe-area packets, and
 * keeps pooled FighterItem and BattleEquipItem views in step with them. Every frame, Update turns
 * touch and keyboard input into move, fire and pickup requests sent through BattleModel. It also
 * advances the reload, aid and blink cooldown bars, the safe-area tween and the countdowns, and
 * watches for a lost server link. Most control paths go through the single self FighterItem and
 * first pass checkSelfCanControl. OnShow starts a session and OnHide tears down its pools,
 * controller and state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GalleNo;
using Game.FrameWork.Interfaces;

public class BattleWinMediator : GWindow, INoticeResponder {

    /// <summary>
    /// One slot per equipment index; onMyFightInfoChange writes each parsed equip into
    /// equip_sprites[pvo.idx], so the list must have an entry for every idx the server can send.
    /// </summary>
    public List<AmmoItem> equip_sprites = new List<AmmoItem>();

    /// <summary>
    /// Created once by startGame and destroyed in OnHide; many methods check it for null because
    /// notifications can arrive before a session starts.
    /// </summary>
    private BattleController m_battle_controller;
    public OpenChestItem m_chest_open_cool;
    public GameObject m_btn_attack;
    public UISprite m_s_attack_icon;
    public UILabel m_txt_attack_name;
    public GameObject m_btn_blink;
    public UISprite m_bar_blink;
    public GameObject m_btn_jump;
    public GameObject m_btn_upload;
    public UISprite m_bar_upload;
    public GameObject m_btn_change_weapon;
    public UISprite m_s_change_weapon;
    public UILabel m_txt_change_weapon;
    public GameObject m_rotation_effect;
    public GameObject m_btn_hp;
    public UISprite m_bar_hp;
    public GameObject m_btn_back;
    /// <summary>
    /// Default only; startGame overwrites it with the model's room_half_width.
    /// </summary>
    public float half_room = 150;
    public GameObject circle_go;

    public GameObject m_go_waitlayer;
    public UILabel m_txt_waittime;

    public GameObject m_go_onplanelayer;
    public UILabel m_txt_onplanenum;

    public GameObject m_go_ammolayer;
    private BattleModel mBattleModel;
    public UILabel m_txt_ammo;
    /// <summary>
    /// Set by addFighterItem (or test) when the created fighter id equals selfFighterId, and
    /// cleared in OnHide; most input paths return early while it or its vo is null.
    /// </summary>
    private FighterItem m_self_playeritem;//只记录我自己的单位,大量需要操作到我身上状态变更时，需要用这个单位

    public AirGas m_go_suodu_zhong;
    public GameObject m_go_suodu_wait;
    public UILabel m_txt_safearea_time;

    public GameObject m_gas_layer;

    public GameObject m_battle_role_layer;

    public UILabel m_left_role_num;

    public UILabel m_txt_kill_num;
    public UILabel m_txt_aidnum;

    public GameObject m_go_equip_tip;
    /// <summary>
    /// Starts true so the show_equip_tip = false in Awake counts as a change and actually hides the
    /// tip.
    /// </summary>
    private bool mshow_equp_tip = true;
    public KoutouTip m_koutou_tip;

    public GameObject m_attr_layer;


    public BigMap m_big_map;
    public GameObject m_touch_layer;
    public MoveController m_move_controller;
    /// <summary>
    /// -1 means unknown, so the first aid count from the server always counts as a change in
    /// onMyFightInfoChange.
    /// </summary>
    private short mMyAidNum = -1;
    /// <summary>
    /// Aid cooldown in seconds as last sent by the server; setHpCoolDown measures it from
    /// fight_hp_tick.
    /// </summary>
    private short aidCD;

    //gs同步角色信息
    public Dictionary<short, FighterItem> playerInViewDics = new Dictionary<short, FighterItem>();
    /// <summary>
    /// Every FighterItem created for this session, keyed by fighter id, whether or not it is
    /// currently visible.
    /// </summary>
    public Dictionary<short, FighterItem> playerDics = new Dictionary<short, FighterItem>();

    //装备池
    private Queue<BattleEquipItem> mBattleEquipItemQueue = new Queue<BattleEquipItem>();
    private int total_battle_equip_count = 0;

    //摇杆区域
    private Vector3 joystickAxis = Vector3.up;
    /// <summary>
    /// Rotates screen-space joystick input by -45 degrees about z so it matches the map's
    /// orientation before it is sent as movement.
    /// </summary>
    private Vector3 euler_joy = new Vector3(0, 0, -45);

    private float  needset = 0;
    private bool isJoystickMove = false;

    //各类消息广播
    private IList<string> _noticeList = new string[] {
        //战斗相关消息
       RemoteNotification.FighterFrameUpdate,//战斗中角色更新信息
       BattleNote.UDP_MOVE_RECEIVE,//移动同步
       
        
       //UDP返回消息
       BattleNote.MV_UPD_RECEIVE_ENTER_ROOM,//进房间
       BattleNote.MV_BATTLE_START_TO_JUMP_PUSH,//战斗开始，可以跳伞     
       BattleNote.MV_SNAKE_WATHER_NUM_PUSH, //除他们外4米内有n个玩家
       BattleNote.UDP_MY_AMMO_RECEIVE,//同步自己子弹
       RemoteNotification.MyFightInfoChange,//自己角色信息发生变化
       RemoteNotification.BattleInfoUpdate,//整个战斗胜利游戏更新

       //新产生
       RemoteNotification.AirDropUpdate,

       BattleNote.MV_SAFE_AREA_WARNING_PUSH,//安全区缩小警告
       BattleNote.UDP_SAFE_AREA_WARNING_PUSH,//实时同步安全区
       BattleNote.MV_START_WATTING_BATTLE_PUSH,//游戏开始，开始地图战斗池
       BattleNote.MV_NEW_PLAYERS_JOIN_IN_PUSH,//战斗中产生了新角色，移动数据先缓存，然后收到这个协议开启移动
       BattleNote.MV_ROOM_APPLY_INFO_BACK_PUSH,//开始发送战斗池信息，开始游戏. (分包重试)([4,1]+SC_RoomApplyInfo)
       BattleNote.MV_CANCEL_BATTLE_BACK,//取消战斗
       BattleNote.MV_PLAYER_MATCH_QUIT_PUSH,//战斗中角色退出
       BattleNote.UDP_PLANE_MOVE_RECEIVE,
       BattleNote.VV_BACK_TO_MAINUI_FORM_BATTLE,

       BattleNote.MV_PLAYER_DEAD_SUCC,//玩家死亡

       //自己血量更新
       BattleNote.MV_UPD_RECEIVE_SELF_HP,

       BattleNote.MV_BATTLE_NEED_GO_TO_MAIN_WIN_ERR,//战斗服更新没更新，回main,重登陆
       BattleNote.MV_ROOM_HAS_END,

       BattleNote.BATTLE_SERVER_NO_CONENTION,
       BattleNote.UDP_PING_PONG_RECEIVE,
       BattleNote.UDP_BLINK_CD_RECEIVE,
    };
    #region 安全区信息赋值
    /// <summary>
    /// A radius of -1 means no circle is known yet; checkInGas treats that as not in gas.
    /// </summary>
    private Vector3 m_cur_safearea = Vector3.zero;
    private float m_cur_safearea_r = -1f;

    /// <summary>
    /// Next (target) circle shown on the big map while waiting for the shrink to start.
    /// </summary>
    private Vector3 m_next_safearea = Vector3.zero;
    private float m_next_safearea_r = -1f;

    /// <summary>
    /// Latest circle received over UDP; safeAreaTween eases the current circle toward it.
    /// </summary>
    private Vector3 m_udpcur_safearea = Vector3.zero;
    private float m_udpcur_safearea_r = -1f;

    #endregion

    private float next_wait_totaltime = 90f;
    private float cur_wait_totaltime = 180f;


    /// <summary>
    /// The -1 sentinels make the first real value always pass the no-change check in each property
    /// setter and reach the labels.
    /// </summary>
    int m_my_kill_role_num = -1;
    int m_battleleft_role_num = -1;
    short m_curWeaponId = -1;

    /// <summary>
    /// Pickup radius for weapons, aid and equipment in checkGetItemFromAround, also passed to the
    /// chest cooldown widget.
    /// </summary>
    float check_item_range = 1.5f;
    /// <summary>
    /// Chests (type 3) must be within this distance; airdrops (type 4) use check_wizi_range
    /// instead.
    /// </summary>
    float check_chest_range = 1.5f;
    float check_wizi_range = 2;

    Vector3 r_change_weapon = new Vector3(0, 0, 360);
    /// <summary>
    /// Last plane position from onUdpPlaneUpdate; Update shows it on the big map while the player
    /// is on the plane.
    /// </summary>
    Vector3 airpos = Vector3.zero;
    /// <summary>
    /// Resolves the model and binds all button handlers before any notification or Update can use
    /// them.
    /// </summary>
    private void Awake()
    {
        show_equip_tip = false;
        mBattleModel = Common.facade.RetrieveModel("BattleModel") as BattleModel;
        m_big_map.clearDuInfo();
        m_big_map.setAwakeByParent();

        UIEventListener.Get(m_btn_attack).onPress = onAttackPress;
        UIEventListener.Get(m_btn_jump).onClick = onJumpClick;
        UIEventListener.Get(m_btn_upload).onClick = onUploadClick;
        UIEventListener.Get(m_btn_change_weapon).onClick = onPickWeaponClick;
        UIEventListener.Get(m_btn_back).onClick = onQuitBack;
        UIEventListener.Get(m_btn_hp).onClick = onHpBack;
        UIEventListener.Get(m_btn_blink).onClick = onBlinkBack;

    }

    /// <summary>
    /// Only asks the server; the blink position is computed and sent later, when the blink cooldown
    /// reply arrives in onBlinkCdReceive.
    /// </summary>
    private void onBlinkBack(GameObject go)
    {
        if (!checkSelfCanControl())
        {
            return;
        }

        // needSetBlink stays true while the blink cooldown bar is still running.
        if (needSetBlink)
        {
            return;
        }
        mBattleModel.DoUdpBlinkAsk();


    }

    /// <summary>
    /// Moves the player up to 4 units along the current move direction, or the facing direction
    /// when standing still, and stops 0.5 short of a blocking object of that name. Example: a hit
    /// at distance 3 gives 2.5. The result is applied locally and then sent as a forced move.
    /// </summary>
    private void calcBlinkPos()
    {
        Vector3 ray_origin = m_self_playeritem.client_calc_pos;
        Vector3 ray_dir = Vector3.zero;
        //calc方向
        ray_dir.x = m_self_playeritem.vo.move_To.x;
        ray_dir.z = m_self_playeritem.vo.move_To.y;
        // A zero move vector means no joystick input, so the facing direction is used to keep the
        // blink from landing in place.
        if (ray_dir.x == 0 && ray_dir.z == 0)
        {
            ray_dir.x = m_self_playeritem.vo.face_To.x;
            ray_dir.z = m_self_playeritem.vo.face_To.y;
        }


        //计算障碍物目标点
        RaycastHit hit;
        float ran_dis = 4;
        // Only a hit on an object with this exact transform name shortens the blink; other
        // colliders in the way are ignored.
        if (Physics.Raycast(ray_origin, ray_dir, out hit, ran_dis) && hit.transform.name == "weiqiang")
        {
            ran_dis = hit.distance - 0.5f;
        }
        //计算结果
        Vector3 result = ray_origin + ray_dir * ran_dis;
        //播放音效
        Common.audio.PlayAudioEffectSound(Common.res.getBattleEffectById(AudioManager.audio_effect_blink));

        m_self_playeritem.setBlinkItem(result);
        mBattleModel.DOUdpMovePosAsk(result, true);
    }

    /// <summary>
    /// Setter only; it toggles visibility by scale rather than SetActive and skips work when the
    /// value is unchanged.
    /// </summary>
    public bool show_equip_tip
    {
        set
        {
            if (mshow_equp_tip == value)
            {
                return;
            }
            mshow_equp_tip = value;
            if (mshow_equp_tip)
            {
                m_go_equip_tip.transform.localScale = Vector3.one;
            }
            else
            {
                m_go_equip_tip.transform.localScale = Vector3.zero;
            }
        }
    }


    /// <summary>
    /// The setter always refreshes the label, even when the value is unchanged.
    /// </summary>
    public short myAidNum
    {
        get
        {
            return mMyAidNum;
        }
        set
        {
            mMyAidNum = value;
            m_txt_aidnum.text = mMyAidNum.ToString();
        }
    }

    /// <summary>
    /// The request is sent only when at least one aid is held; the cooldown is not checked here.
    /// </summary>
    private void onHpBack(GameObject go)
    {
        if(mMyAidNum>0)
            mBattleModel.useUdpHpAsk();
    }

    private void onQuitBack(GameObject go)
    {
        Alert.ShowAlert(quitCallBack, Lang.Get("battle_quit_tip"), false,false, true);
    }

    /// <summary>
    /// The alert callback passes 1 for confirm; any other value leaves the battle running.
    /// </summary>
    private void quitCallBack(int isOk)
    {
        if (isOk == 1)
        {
            mBattleModel.DoCancelBattleAsk();
        }
    }
    //武器
    private void onPickWeaponClick(GameObject go)
    {
        pickweapon();
    }

    /// <summary>
    /// Requests pickup of the weapon found nearby by checkGetItemFromAround; nothing is sent while
    /// mChangeWeapon is null.
    /// </summary>
    private void pickweapon()
    {
        if (!checkSelfCanControl())
        {
            return;
        }

        if (mChangeWeapon != null)
        {
            //捡起新枪
            mBattleModel.DoUdpPickWeaponAsk(new List<short>() { mChangeWeapon.itemId });
        }
    }

    /// <summary>
    /// False while the self item or its vo is missing, or while the player is still on the plane;
    /// jumping and ground states allow control.
    /// </summary>
    private bool checkSelfCanControl()
    {
        if (m_self_playeritem == null)
        {
            return false;
        }
        if (m_self_playeritem.vo == null)
        {
            return false;
        }
        FighterVO svo = m_self_playeritem.vo;
        if (svo.playerState == (int)ERoleState.onplane)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Manual reload is refused while already reloading or when the clip is already full (current
    /// count at or above mMaxAmmoCount).
    /// </summary>
    private void onUploadClick(GameObject go)
    {
        if (!checkSelfCanControl())
        {
            return;
        }
        if (isReloading)
        {
            return;
        }
        if (mCurReloadCount >= mMaxAmmoCount)
        {
            return;
        }
        sendReloadToGs();

    }
    //跳伞相关
    private void onJumpClick(GameObject go)
    {
        mBattleModel.DoFighterJumpAsk();
    }
    #region 角色池相关
    /// <summary>
    /// Creates one hidden FighterItem per fighter the model knows, then preloads animation clips
    /// for the self avatar only when a self fighter exists.
    /// </summary>
    private void preLoadAddAllRole()
    {
        playerDics.Clear();
        int avatarId = -1;
        foreach (FighterVO vo in mBattleModel.fighterDic.Values)
        {
            addFighterItem(vo.fighterId);
            if (vo.isSelf)
            {
                avatarId = vo.avatarId;
            }
        }
        if (avatarId != -1)
        {
            Common.res.preLoadAnimClips(avatarId);
        }

    }
    /// <summary>
    /// 从池子取，激活
    /// </summary>
    /// <param name="fighterid"></param>
    /// <returns></returns>
    private FighterItem getPlayerItemFromPool(short fighterid)
    {
        FighterItem player;
        bool isIn = playerDics.TryGetValue(fighterid, out player);
        if (isIn)
        {
            playerInViewDics[fighterid] = player;
        }
        return player;
    }
    /// <summary>
    /// 还会池子，取消激活
    /// </summary>
    /// <param name="fighterid"></param>
    private void putBackToPlayerPool(short fighterid)
    {
        FighterItem player;
        bool isIn = playerInViewDics.TryGetValue(fighterid, out player);
        if (isIn)
        {
            if (fighterid == mBattleModel.selfFighterId)
            {
                if (Common.ui.mBattleCamera.transform.parent == player.transform)
                {
                    Common.ui.mBattleCamera.clearPosBackToRoot(false);
                }
            }


            player.disposeItem();
            player.gameObject.SetActive(false);
            playerInViewDics.Remove(fighterid);
        }
    }
    #endregion

    #region 装备池相关 BattleEquipItem 
    /// <summary>
    /// 拿装备
    /// </summary>
    /// <returns></returns>
    public BattleEquipItem getBattleEquipItemFromPool(bool isPre)
    {
        int pCount = mBattleEquipItemQueue.Count;
        if (pCount == 0)
        {
            int preCount = 1;
            if (total_battle_equip_count == 0)
            {
                preCount = 10;
            }
            total_battle_equip_count += preCount;
            for (int i = 0; i < preCount; i++)
            {//producefighter
                // Needs m_battle_controller, so this must run after startGame has created it.
                GameObject go = Common.res.AddChildLocalBattle(m_battle_controller.m_battle_item_layer, "UI/Battle/BattleEquipItem");
                BattleEquipItem equipItem = go.GetComponent<BattleEquipItem>();
                equipItem.transform.localScale = Vector3.one;
                equipItem.transform.localRotation = Quaternion.identity;
                equipItem.transform.localPosition = Vector3.zero;
                equipItem.isTureInview = false;
                mBattleEquipItemQueue.Enqueue(equipItem);
            }

        }

        if (isPre)
        {
            return null;
        }

        BattleEquipItem eFg = mBattleEquipItemQueue.Dequeue();

        eFg.isTureInview = true;

        return eFg;
    }

    /// <summary>
    /// 装备归还
    /// </summary>
    /// <param name="equipItem"></param>
    /// <param name="itemId"></param>
    public void putBattleEquipItemBackPool(BattleEquipItem equipItem, short itemId)
    {
        equipItem.disposeItem();
        mBattleEquipItemQueue.Enqueue(equipItem);
    }
    #endregion
    #region 开火逻辑
    /// <summary>
    /// Time of the last shot sent; compared with the weapon's rateTime to limit the fire rate.
    /// </summary>
    float lastFireTick = 0f;
    /// <summary>
    /// 按钮类
    /// </summary>
    PressData onPressData = new PressData();
    bool on_attack_press = false;
    /// <summary>
    /// 开火控制
    /// </summary>
    /// <param name="go"></param>
    /// <param name="state"></param>
    private void onAttackPress(GameObject go, bool state)
    {
        if (!checkSelfCanControl())
        {
            return;
        }
        if (state != on_attack_press)
        {
            //上次是true，切换成false
            if (!state)
            {
                last_attack_press_time = Time.realtimeSinceStartup;
            }
        }

        on_attack_press =state;

    }

    /// <summary>
    /// Runs every frame. Aiming happens before the fire-rate and reload checks, so the aim marker
    /// keeps tracking even on frames that cannot fire. Each shot sends the bullet data built by
    /// autoShot, plays the local fire, takes one round for any weapon other than id 1, and starts a
    /// reload once the clip reaches zero.
    /// </summary>
    private void updateFire()
    {
        if (!checkSelfCanControl())
        {
            return;
        }
        float fireTick = Time.realtimeSinceStartup;
        float endTick = 0f;
        if (checkAttackPress())
        {
            FighterItem sItem = autoAimTarget();//找最近目标，距离小于开镜距离，
            short sendShotId = -1;
            if (sItem != null)
            {
                sendShotId = sItem.vo.fighterId;
            }
            //在cd时间内不执行
            if (Time.realtimeSinceStartup - lastFireTick <= m_self_playeritem.vo.cur_weapon_used.rateTime)
            {
                return;
            }
            //换弹相关
            if (isReloading)
            {
                return;
            }
            //计算实际开火方向点 --用uclient射线计算法，
            Vector3 f_to = autoShot(sItem);
            lastFireTick = Time.realtimeSinceStartup;

            //发射子弹


            FighterVO vo = m_self_playeritem.vo;
            vo.isfireOut = 1;
            mBattleModel.DoUdpFireAsk(vo, f_to);

            m_self_playeritem.fire();
            if (m_curWeaponId != 1)
            {
                mCurReloadCount--;
            }
            setAmmoText();
            checkNeedReload();
        }
    }

    /// <summary>
    /// The tick is stamped before setReloadCoolDown so the bar starts full and isReloading becomes
    /// true at once; loadingState 1 marks reloading for the server.
    /// </summary>
    private void sendReloadToGs()
    {
        fighter_reload_tick = Time.realtimeSinceStartup;
        setReloadCoolDown();
        FighterVO svo = m_self_playeritem.vo;
        svo.loadingState = 1;
        //0=不开始换弹，1=换弹中
        mBattleModel.DoUdpShootActAsk(1);
        m_self_playeritem.vo = svo;
    }
    #endregion

    #region 头部 UI 监听通知方式
    /// <summary>
    /// 监听通知接口的方法
    /// </summary>
    /// <returns></returns>
    public IList<string> NotificationList()
    {
        return _noticeList;
    }
    /// <summary>
    /// 监听通知接口的方法
    /// </summary>
    /// <param name="note"></param>
    public void NotifyHandler(INotification note)
    {


        switch (note.Type)
        {
            case RemoteNotification.FighterFrameUpdate:
                onFighterFrameUpdate(note.Body as RemoteMessageVO);
                break;
            case BattleNote.UDP_PING_PONG_RECEIVE:
                last_ping_tick = Time.realtimeSinceStartup;
                break;
            case BattleNote.MV_UPD_RECEIVE_ENTER_ROOM:
                last_ping_tick = Time.realtimeSinceStartup;
                onUdpEnterRoom();
                break;
            case BattleNote.UDP_MOVE_RECEIVE:
                last_ping_tick = Time.realtimeSinceStartup;
                onUdpMoveReceive(note.Body as GBinaryReader);
                break;
            case BattleNote.MV_BATTLE_START_TO_JUMP_PUSH:
                onBattleStartToJump(note.Body);
                break;
            case BattleNote.MV_SNAKE_WATHER_NUM_PUSH:
                onSnakeWatchNumPush();
                break;
            case BattleNote.UDP_MY_AMMO_RECEIVE:
                last_ping_tick = Time.realtimeSinceStartup;
                onUdpAmmoReceive(note.Body as GBinaryReader);
                break;
            case RemoteNotification.MyFightInfoChange:
                onMyFightInfoChange(note.Body as RemoteMessageVO);
                break;

            //进攻圈倒计时推送
            case BattleNote.MV_SAFE_AREA_WARNING_PUSH:
                onSafeAreaWarning();
                break;
            //自身的xz
            case BattleNote.UDP_SAFE_AREA_WARNING_PUSH:
                last_ping_tick = Time.realtimeSinceStartup;
                onUdpSafePush(note.Body as GBinaryReader);
                break;

            case BattleNote.MV_START_WATTING_BATTLE_PUSH:
                onWattingBattlePush();
                break;
            case BattleNote.MV_NEW_PLAYERS_JOIN_IN_PUSH:
                onNewUserInPush(note.Body as List<short>);
                break;
            case BattleNote.MV_ROOM_APPLY_INFO_BACK_PUSH:
                onRoomApplyInfoBack();
                break;
            case BattleNote.MV_CANCEL_BATTLE_BACK:
                onCancelSucc();
                break;
            case BattleNote.MV_PLAYER_MATCH_QUIT_PUSH:
                onPlayerMatchQuitPush(note.Body as List<long>);
                break;
            case BattleNote.UDP_PLANE_MOVE_RECEIVE:
                last_ping_tick = Time.realtimeSinceStartup;
                onUdpPlaneUpdate(note.Body as GBinaryReader);
                break;
            case BattleNote.VV_BACK_TO_MAINUI_FORM_BATTLE:
                onCancelSucc();
                break;
            case BattleNote.MV_PLAYER_DEAD_SUCC:
                onPlayerDeadSucc(note.Body as Hashtable);
                break;
            case BattleNote.MV_UPD_RECEIVE_SELF_HP:
                last_ping_tick = Time.realtimeSinceStartup;
                onUdpReceiveSelfUp(note.Body as GBinaryReader);
                break;
            case RemoteNotification.BattleInfoUpdate:
                onBattleInfoUpdate(note.Body as RemoteMessageVO);
                break;
            case BattleNote.MV_BATTLE_NEED_GO_TO_MAIN_WIN_ERR:
            case BattleNote.MV_ROOM_HAS_END:
                mainuierr();
                break;

           
            case BattleNote.BATTLE_SERVER_NO_CONENTION:
                needRelogin();
                break;

            case RemoteNotification.AirDropUpdate:
                last_ping_tick = Time.realtimeSinceStartup;
                onAirDropUpdate(note.Body as RemoteMessageVO);
                break;

            case BattleNote.UDP_BLINK_CD_RECEIVE:
                onBlinkCdReceive(note.Body as GBinaryReader);
                break;


        }
    }

    /// <summary>
    /// The server's blink reply carries the cooldown in seconds; only then is the blink applied and
    /// its position sent.
    /// </summary>
    private void onBlinkCdReceive(GBinaryReader reader)
    {
        blinkCd = reader.ReadShort();
        fight_blink_tick = Time.realtimeSinceStartup;
        setBlinkCoolDown();
        calcBlinkPos();
    }

    /// <summary>
    /// Time of the last message that proves the link is alive; 0 means none yet, which disables the
    /// timeout.
    /// </summary>
    private float last_ping_tick=0;
    private float ping_send_tick = 0;
    private bool isSelfDie = false;
    private bool isTipConention = false;
    /// <summary>
    /// Sends a ping when none has been sent yet or the last one is over 2 s old. It raises the
    /// lost-link handler once when no alive message has arrived for over 5 s. The flag is cleared
    /// as soon as messages resume, so a later outage is reported again. Nothing runs after the
    /// player has died.
    /// </summary>
    private void checkLastReceiveTimeOut()
    {
        if (isSelfDie)
        {
            return;
        }


        //2秒ping一次，5秒没收到返回认为服务器链接断开
        if (Time.realtimeSinceStartup - ping_send_tick > 2f &&ping_send_tick!=0 || ping_send_tick==0)
        {
            DoPingAsk();
            ping_send_tick = Time.realtimeSinceStartup;
        }

        if (Time.realtimeSinceStartup - last_ping_tick > 5f && last_ping_tick!=0)
        {
            //退出回main
            if (!isTipConention)
            {
                isTipConention = true;
                Common.battleServer.onNoConention();
            }
        }
        else
        {
            isTipConention = false;
        }
    }

    /// <summary>
    /// Resends the UDP enter-room request every 5 s until the model sees a reply; -1 means it was
    /// never sent.
    /// </summary>
    private void checkUdpEnterRoomOutTime()
    {
        if (!mBattleModel.udpBack && Time.realtimeSinceStartup - mBattleModel.sendUDPEnterRoom > 5f && mBattleModel.sendUDPEnterRoom != -1)
        {
            mBattleModel.DoEnterRoomUdpAsk();
        }
    }
    private void DoPingAsk()
    {
        mBattleModel.DoPingAsk();
    }

    /// <summary>
    /// The sound plays only when the server marks the update as a new warning; the map markers
    /// refresh on every successful update.
    /// </summary>
    private void onAirDropUpdate(RemoteMessageVO data)
    {
        if (data.ErrorCode == 0)
        {
            GS2CAirDropUpdate datas = data.MsgData as GS2CAirDropUpdate;
            m_koutou_tip.showNewTip = datas.isNewWaring==1;
            if (m_koutou_tip.showNewTip)
            {
                Common.audio.PlayAudioEffectSound(Common.res.getBattleEffectById(AudioManager.audio_effect_airdrop));
            }
            m_big_map.updateKoutou(datas.airDropList);
        }
    }

    private void mainuierr()
    {
        onCancelSucc();
    }

    /// <summary>
    /// Both shorts are read before the null checks so the reader is fully consumed. Example: left
    /// 30 of total 120 gives hp_value 0.25.
    /// </summary>
    private void onUdpReceiveSelfUp(GBinaryReader reader)
    {
        short left = reader.ReadShort();
        short total = reader.ReadShort();
        if (m_self_playeritem == null)
        {
            return;
        }
        if (m_self_playeritem.vo == null)
        {
            return;
        }
        m_self_playeritem.hp_value = (left * 1f) / total;
    }

    /// <summary>
    /// Setting isSelfDie stops the ping and timeout checks, so the over popup is not replaced by a
    /// lost-link prompt.
    /// </summary>
    private void onPlayerDeadSucc(Hashtable table)
    {
        if (table != null)
        {
            isSelfDie = true;
            Common.ui.mBattleCamera.clearPosBackToRoot(false);
            Common.ui.OpenPopUpWindow("UI/Battle/BattleOverPop", table,true);
              
        }
    }

    /// <summary>
    /// Matches each quitting role database id against vo.roleId and frees that fighter's view and
    /// model entry. The break right after removal leaves the foreach before the modified playerDics
    /// enumeration could be advanced again.
    /// </summary>
    private void onPlayerMatchQuitPush(List<long> removeIds)
    {
        for (int i = 0; i < removeIds.Count; i++)
        {
            long roleDbid = removeIds[i];
            foreach (FighterItem item in playerDics.Values)
            {
                FighterVO vo = item.vo;
                if (vo == null)
                {
                    continue;
                }
                short fighterId = vo.fighterId;
                if (vo.roleId == roleDbid)
                {

                    putBackToPlayerPool(fighterId);
                    playerDics.Remove(fighterId);
                    mBattleModel.removeRoleFromDic(fighterId);
                    break;
                }
            }
        }
    }

    private void needRelogin()
    {
        Confirm.ShowConfirm(onReConnect, Lang.Get("txt_loss_connect"), Lang.Get("txt_reconnect"));
    }
    bool is_need_relogin = false;
    /// <summary>
    /// The flag makes onCancelSucc go to the loading window instead of the main window; OnHide
    /// resets it.
    /// </summary>
    private void onReConnect()
    {
        is_need_relogin = true;
        onCancelSucc();
    }

    private void onCancelSucc()
    {


        Common.ui.mBattleCamera.clearPosBackToRoot(true);
        if (!is_need_relogin)
        {
            Common.ui.SwitchWin("UI/Main/MainUIWin");
        }
        else
        {
            Common.is_in_battle_win = false;
            Common.ui.SwitchWin("UI/Battle/SwitchSceneLoading", true);
        }
        
    }

    /// <summary>
    /// Type 0 and 2 record the next circle; type 0 also starts the wait countdown and shows the
    /// waiting marker. Type 1 makes the announced circle current at once, shows the shrinking
    /// marker, restarts the countdown, alerts and redraws the gas layer. need_tween_safe is turned
    /// off for type 0 and 2 so the tween does not move the circle during the announcement.
    /// </summary>
    private void onSafeAreaWarning()
    {
        bool isWaitNextArea = false;

        if (mBattleModel.nextSafeAreaVO.type == 0 || mBattleModel.nextSafeAreaVO.type == 2)
        {
            //距离每次变化倒计时

            m_next_safearea.x = mBattleModel.nextSafeAreaVO.target.x;
            m_next_safearea.z = mBattleModel.nextSafeAreaVO.target.z;
            m_next_safearea_r = mBattleModel.nextSafeAreaVO.r;
            need_tween_safe = false;
            if (mBattleModel.nextSafeAreaVO.type == 0)
            {
                isWaitNextArea = true;
                need_check_nextcircle = true;
                m_go_suodu_wait.SetActive(true);
                m_go_suodu_zhong.isShow = false;
                next_waittick = Time.realtimeSinceStartup;
                setAreaNextTime();
            }
        }
        if (mBattleModel.nextSafeAreaVO.type == 1)
        {
            //安全区缩小变化倒计时
            m_go_suodu_wait.SetActive(false);
            m_go_suodu_zhong.isShow = true;
            m_cur_safearea_r = mBattleModel.nextSafeAreaVO.r;
            m_cur_safearea.x = mBattleModel.nextSafeAreaVO.target.x;
            m_cur_safearea.z = mBattleModel.nextSafeAreaVO.target.z;
            need_check_nextcircle = true;
            next_waittick = Time.realtimeSinceStartup;
            setAreaNextTime();
            Common.audio.PlayAudioEffectSound(Common.res.getBattleEffectById(AudioManager.audio_effect_alert));
            setBattleDuLayer();

        }
        m_big_map.setUIDu(isWaitNextArea, m_cur_safearea, m_next_safearea,m_cur_safearea_r, m_next_safearea_r);

    }

    /// <summary>
    /// 小地图缩小动画
    /// </summary>
    private void safeAreaTween()
    {

        // Each frame closes 10% of the gap to the UDP circle, so the speed depends on frame rate.
        // Example: a radius of 100 toward 80 gives 98, then 96.2.
        if (need_tween_safe)
        {
            m_cur_safearea.x += (m_udpcur_safearea.x - m_cur_safearea.x) * 0.1f;
            m_cur_safearea.z += (m_udpcur_safearea.z - m_cur_safearea.z) * 0.1f;
            m_cur_safearea_r += (m_udpcur_safearea_r - m_cur_safearea_r) * 0.1f;
            m_big_map.setUIDu(false, m_cur_safearea, m_next_safearea, m_cur_safearea_r, m_next_safearea_r);
            setBattleDuLayer();
        }
    }

    /// <summary>
    /// Center and radius come as shorts in hundredths. Example: 12345 becomes 123.45. The tween
    /// then eases toward this circle.
    /// </summary>
    private void onUdpSafePush(GBinaryReader reader)
    {
        m_udpcur_safearea.x = reader.ReadShort()*0.01f;
        m_udpcur_safearea.z = reader.ReadShort()*0.01f;
        m_udpcur_safearea_r = reader.ReadShort()*0.01f;
        need_tween_safe = true;
    }

    /// <summary>
    /// Places the gas overlay at the current center at height 30 and scales it to the diameter.
    /// Example: radius 40 gives scale 80. Diameters of 0.5 or less collapse to 0 so a vanishing
    /// circle disappears; z is fixed at 100.
    /// </summary>
    private void setBattleDuLayer()
    {
        if (m_battle_controller != null)
        {
            m_battle_controller.need_draw_dulayer = true;
            Vector3 scale = Vector3.zero;
            Vector3 pos = Vector3.zero;
            pos.x = m_cur_safearea.x;
            pos.y = 30;
            pos.z = m_cur_safearea.z;

            m_battle_controller.m_du_layer.transform.localPosition = pos;
            float r = m_cur_safearea_r * 2f;
            if (r <= 0.5f)
            {
                r = 0;
            }
            scale.x = r;
            scale.y = r;
            scale.z = 100;

            m_battle_controller.m_du_layer.transform.localScale = scale;
        }
    }

    bool need_check_nextcircle = false;
    int last_next_time = 0;
    //整体与多处展示的倒计时
    private void setAreaNextTime()
    {

        if (need_check_nextcircle)
        {
            int dis = Mathf.CeilToInt(mBattleModel.nextSafeAreaVO.waitingTime - (Time.realtimeSinceStartup - next_waittick));
            if (dis <= 0)
            {
                need_check_nextcircle = false;
                last_next_time = 0;
            }
            else
            {
                if (last_next_time != dis)
                {
                    last_next_time = dis;
                    m_txt_safearea_time.text = MyTools.TimeOverFormat(last_next_time);
                }
            }
        }
    }

    /// <summary>
    /// Only the current player count is applied, through left_role_num, which skips unchanged
    /// values.
    /// </summary>
    private void onBattleInfoUpdate(RemoteMessageVO data)
    {
        GS2CBattleInfoUpdate datas = data.MsgData as GS2CBattleInfoUpdate;


        if (data.ErrorCode == 0)
        {
            left_role_num = datas.currentPlayer;


        }
    }
    #region 排名

    /// <summary>
    /// Setter-only properties that update their labels only on change.
    /// </summary>
    public int my_kill_role_num
    {
        set
        {
            if (m_my_kill_role_num == value)
            {
                return;
            }
            m_my_kill_role_num = value;
            m_txt_kill_num.text = m_my_kill_role_num.ToString();
        }
    }
    public int left_role_num
    {
        set
        {

            if (m_battleleft_role_num == value)
            {
                return;
            }
            m_battleleft_role_num = value;
            m_left_role_num.text = m_battleleft_role_num + "/" + mBattleModel.playerMaxNum;
        }
    }
    #endregion
    /// <summary>
    /// 自己生命值，可以进行控制的信息
    /// </summary>
    /// <param name="data"></param>
    private void onMyFightInfoChange(RemoteMessageVO data)
    {
        GS2CMyFightInfoChange datas = data.MsgData as GS2CMyFightInfoChange;
        if (data.ErrorCode == 0 && m_self_playeritem != null)
        {

           
            float ammo_add = 1;

            FighterVO svo = m_self_playeritem.vo;
            List<string> attrs = new List<string>();
            string attack_name = string.Empty;
            //角色身上的装备更新
            for (int i = 0; i < datas.EquipList.Count; i++)
            {
                PlayeItemVO pvo;
                if (i < svo.equips.Count)
                {
                    pvo = svo.equips[i];
                }
                else
                {
                    pvo = new PlayeItemVO();
                    svo.equips.Add(pvo);
                }

                short ipvo = datas.EquipList[i];
                //数据更新了
                if (pvo.baseId != ipvo)
                {
                    pvo = PlayeItemVO.ParseEquip(pvo, ipvo, i);
                    if (pvo.baseId != -1)
                    {
                        attrs.Add(pvo.local_equip.name);
                    }
                   
                }
                
                //界面更新
                equip_sprites[pvo.idx].vo = pvo;
                // Capacity multiplier is eValue + 1. Example: eValue 0.5 and clipCapacity 30 give
                // ceil(45) = 45 rounds. With several such equips the last one in the list wins.
                if (pvo.baseId != -1 && pvo.local_equip.type == EquipStaticVO.mequip_type_kuo_rong_dan_jia)
                {
                    ammo_add = pvo.local_equip.eValue + 1;
                }
            }
            svo.setPlayerShotRange();
            m_self_playeritem.vo = svo;
            //子弹容量改变
            if (curWeaponId != datas.currentWeapon || last_ammo_add != ammo_add)
            {
                last_ammo_add = ammo_add;
                mMaxAmmoCount = Mathf.CeilToInt(StaticDataModel.getWeaponById(datas.currentWeapon).clipCapacity * ammo_add);
            }
            //武器更新
            if (curWeaponId != datas.currentWeapon)
            {
                string weapon_name = StaticDataModel.getWeaponById(datas.currentWeapon).name;
                m_txt_attack_name.text = weapon_name;
                if (datas.currentWeapon != 1)
                {
                    attack_name = weapon_name;
                }
                // A weapon switch hides the swap button until checkGetItemFromAround finds a
                // weapon again.
                checkWeapon = false;
            }
            curWeaponId = datas.currentWeapon;

            if (myAidNum != datas.aidNum)
            {
                // The pickup tip is shown only when the aid count rises, not when it falls after
                // use.
                if (datas.aidNum>0&&datas.aidNum > myAidNum)
                {
                    attrs.Add(Lang.Get("m_aid_tip"));
                }
                myAidNum = datas.aidNum;
            }
          
            // The cooldown is restarted from now with the new value; setHpCoolDown shows 0 when
            // aidCD is 0.
            aidCD = datas.aidCD;//cd可能为0，也可能改变了
            fight_hp_tick = Time.realtimeSinceStartup;
            setHpCoolDown();


            my_kill_role_num = datas.myKillNum;

            setAmmoText();

            if (attrs.Count > 0)
            {
                m_self_playeritem.playEffect(AudioManager.audio_effect_itempickup, true);
            }
            

            for (int i = 0; i < attrs.Count; i++)
            {
                string s = attrs[i];
                addAttrItem(s);
            }
            if(attack_name!= string.Empty)
            {
                addAttrItem(attack_name);
            }
            attack_name = string.Empty;
        }
    }


    /// <summary>
    /// Stacks each floating text 25 units above the last. Example: a curCount of 3 gives y = 75.
    /// </summary>
    private void addAttrItem(string attr)
    {
        AttributeAddItem item = AttributeAddItemTools.Instance().getAttrItemFromPoolById(m_attr_layer);
        Vector3 pos = Vector3.zero;
        pos.y = AttributeAddItemTools.Instance().curCount * 25;
        item.transform.localPosition = pos;
        item.gameObject.SetActive(true);
        item.string_attr = attr;
    }

    //武器
    public short curWeaponId
    {
        get
        {
            return m_curWeaponId;
        }
        // On a real change it shows the reload button only for controllable states and weapons
        // other than id 1, plays the pickup sound, swaps the icon to "weapon_" plus the id and
        // refills the clip.
        set
        {
            if (m_curWeaponId == value)
            {
                return;
            }
            m_curWeaponId = value;

            //如果不能控制，一定没有外边的两个按钮，所以后边不影响
            if (!checkSelfCanControl())
            {
                m_btn_upload.gameObject.SetActive(false);
            }
            else
            {
                m_btn_upload.gameObject.SetActive(m_curWeaponId != 1);
            }
            if (m_curWeaponId != 1)
            {
                m_self_playeritem.playEffect(AudioManager.audio_effect_gunpickup, true);
            }

            m_s_attack_icon.spriteName = "weapon_" + m_curWeaponId;
            m_s_attack_icon.MakePixelPerfect();
            setCurReloadCount();
        }
    }

    /// <summary>
    /// 初始换弹颗数量
    /// </summary>
    private void setCurReloadCount()
    {
        if (!checkSelfCanControl())
        {
            return;
        }
        if (m_curWeaponId == 1)
        {
            mCurReloadCount = 0;
        }
        else
        {
            mCurReloadCount = mMaxAmmoCount;
            m_bar_upload.fillAmount = 0;
            setAmmoText();
        }
    }


    private void setAmmoText()
    {
        m_txt_ammo.text = mCurReloadCount + "/" + mMaxAmmoCount;
    }

    float last_check_pick_up_tick = 0f;//间隔是0.1;
    /// <summary>
    /// At most every 0.1 s (a zero tick forces a check), and never while jumping. It finds the
    /// nearest weapon, collects aid, and for each equipment slot keeps only the highest-level item
    /// nearby that beats the worn level. Lower items raise the equip tip instead. Aid and better
    /// equipment ids are sent in one pickup request; the nearest weapon goes to changeWeapon.
    /// </summary>
    private void checkGetItemFromAround()
    {
        if (!checkSelfCanControl())
        {
            return;
        }
        if (last_check_pick_up_tick == 0 || Time.realtimeSinceStartup - last_check_pick_up_tick > 0.1f)
        {
            FighterVO svo = m_self_playeritem.vo;
            if (svo.playerState == (int)ERoleState.dumping)
            {
                return;
            }
            last_check_pick_up_tick = Time.realtimeSinceStartup;
            List<short> add_pickId = new List<short>();
            List<int> sortEquip = new List<int>();
            float check_distance = check_item_range;

            BattleItemVO pickupWeapon = null;
            List<short> pickaidId = new List<short>();
            // sortEquip holds the worn level per slot (-1 for empty) and add_pickId the chosen
            // item per slot (-1 for none); both are indexed by equip type minus 1.
            for (int i = 0; i < svo.equips.Count; i++)
            {
                PlayeItemVO evo = svo.equips[i];
                if (evo.baseId == -1)
                {
                    sortEquip.Add(-1);
                }
                else
                {
                    sortEquip.Add(evo.local_equip.lv);

                }
                add_pickId.Add(-1);
            }

            bool need_show_tip = false;

            for (int i = 0, max = battleEquipItemList.Count; i < max; i++)
            {
                BattleEquipItem citem = battleEquipItemList[i];
                BattleItemVO civo = citem.vo;
                if (civo.type == 3)//宝箱延迟
                {
                    continue;
                }
                if (civo.type == 4)//空投延迟
                {
                    continue;
                }

                // Items within 8 units are flagged for display even when they are outside pickup
                // range.
                Vector3 center = civo.pos - m_self_playeritem.client_calc_pos;
                float _dist = center.magnitude;
                citem.isShowInClinet = _dist < 8f;

                if (_dist > check_item_range)
                {
                    continue;
                }

                //pickup icon reduce show set

                if (civo.type == 0)
                {
                    // check_distance starts at the pickup range and shrinks, so the nearest weapon
                    // wins.
                    if (_dist < check_distance)
                    {
                        pickupWeapon = civo;
                        check_distance = _dist;
                    }

                }
                else if (civo.type == 1)
                {
                    if (_dist <= check_item_range)
                    {
                        pickaidId.Add(civo.itemId);
                    }
                }
                else if (civo.type == 2)
                {
                    if (_dist <= check_item_range)
                    {
                        // Assumes equipment types start at 1 and that svo.equips has a slot for
                        // each type, since sortEquip has one entry per worn slot.
                        int dtype = civo.local_equip.type - 1;
                        int lastLv = sortEquip[dtype];
                        if (lastLv < civo.local_equip.lv)
                        {
                            //本次的装备大于上次存储的装备
                            lastLv = civo.local_equip.lv;
                            sortEquip[dtype] = lastLv;
                            add_pickId[dtype] = civo.itemId;
                        }
                        else
                        {
                            //隐藏这次去捡
                            need_show_tip = true;
                        }
                    }
                }
            }

            show_equip_tip = need_show_tip;



            List<short> sentList = new List<short>();
            //赋值检测
            for (int i = 0; i < add_pickId.Count; i++)
            {

                short pickId = add_pickId[i];
                if (pickId >= 0)
                {
                    sentList.Add(pickId);
                }
            }

            for (int i = 0; i < pickaidId.Count; i++)
            {
                short pickId = pickaidId[i];
                if (pickId >= 0)
                {
                    sentList.Add(pickId);
                }
            }

            changeWeapon = pickupWeapon;
            //发送捡起装备请求
            if (sentList.Count > 0)
            {

                mBattleModel.DoUdpPickWeaponAsk(sentList);

            }

        }

    }

    float last_chest_pick_up_tick = 0;
    /// <summary>
    /// Like the item scan, but only for chests (type 3, within 1.5) and airdrops (type 4, within
    /// 2). The nearest one is handed to the chest cooldown widget with pickChestWhenCoolDown as its
    /// callback.
    /// </summary>
    private void checkGetChestFromAround()
    {

        if (!checkSelfCanControl())
        {
            return;
        }

        if (last_chest_pick_up_tick == 0 || Time.realtimeSinceStartup - last_chest_pick_up_tick > 0.1f)
        {
            FighterVO svo = m_self_playeritem.vo;
            if (svo.playerState == (int)ERoleState.dumping)
            {
                return;
            }
            last_chest_pick_up_tick = Time.realtimeSinceStartup;

            // Starts at the larger airdrop range so a chest at its full 1.5 range can still be
            // chosen.
            float check_distance = check_wizi_range;

            BattleEquipItem pickupChest = null;

            for (int i = 0, max = battleEquipItemList.Count; i < max; i++)
            {
                BattleEquipItem citem = battleEquipItemList[i];
                BattleItemVO civo = citem.vo;

                if (civo.type == 1)//角色是不能附近获得宝箱的
                {
                    continue;
                }
                if (civo.type == 0)
                {
                    continue;
                }
                if (civo.type == 2)
                {
                    continue;
                }
                Vector3 center = civo.pos - m_self_playeritem.client_calc_pos;
                float _dist = center.magnitude;
                citem.isShowInClinet = _dist < 8f;

                //大于
                if (civo.type == 3 && _dist > check_chest_range)
                {
                    continue;
                }

                //大于
                if (civo.type == 4 && _dist > check_wizi_range)
                {
                    continue;
                }

                //pickup icon reduce show set
                if (civo.type == 3 || civo.type == 4)
                {
                    //替换成最小的距离
                    if (_dist < check_distance)
                    {
                        pickupChest = citem;
                        check_distance = _dist;
                    }
                }
            }

            if (pickupChest != null)
            {

                m_chest_open_cool.setCallBack(pickChestWhenCoolDown, pickupChest.vo, check_item_range, m_self_playeritem);
            }

        }
    }

    /// <summary>
    /// pick up chest when cool down
    /// </summary>
    /// <param name="chestId"></param>
    private void pickChestWhenCoolDown(short chestId)
    {

        mBattleModel.DoUdpOpenChestAsk(chestId);
    }


    /// <summary>
    /// 射线包裹计算，用于食物判定
    /// </summary>
    /// <returns></returns>
    public bool checkRoundCast(Vector3 origin_3, Vector3 direction, float distance, float mindistance)
    {
        bool b = false;
        RaycastHit hit;

        if (Physics.Raycast(origin_3, direction, out hit, distance, ~0))//打到物体
        {

            if (hit.distance > mindistance)
            {
                b = false;
            }
            else
            {
                b = true;
            }

        }
        return b;
    }


    private BattleItemVO mChangeWeapon=null;

    /// <summary>
    /// When the player holds weapon id 1, a found weapon is picked up at once. Otherwise the swap
    /// button shows the found weapon's name and icon. Passing null hides the button.
    /// </summary>
    public BattleItemVO changeWeapon
    {
        set
        {
            if (mChangeWeapon == value)
            {
                return;
            }
            mChangeWeapon = value;

            if (mChangeWeapon != null)
            {
                if (mChangeWeapon.itemId >= 0 && m_self_playeritem.vo.weapon_use_id == 1)
                {
                    //捡起新枪
                    pickweapon();
                }
                else
                {
                    checkWeapon = mChangeWeapon.itemId >= 0;
                    if (mCheckWeapon)
                    {
                        WeaponStaticVO wvo = StaticDataModel.getWeaponById(mChangeWeapon.local_weapon.id);
                        m_txt_change_weapon.text = wvo.name;
                        m_s_change_weapon.spriteName = "weapon_" + wvo.id;
                    }

                }
            }
            else
            {
                checkWeapon = false;
            }
        }
    }

    bool mCheckWeapon = false;
    /// <summary>
    /// Hiding the swap button also resets the rotation effect so it starts from rest when shown
    /// again.
    /// </summary>
    public bool checkWeapon
    {
        set
        {
            if (mCheckWeapon == value)
            {
                return;
            }
            mCheckWeapon = value;
            m_btn_change_weapon.SetActive(mCheckWeapon);
            if (!mCheckWeapon)
            {
                m_rotation_effect.transform.localRotation = Quaternion.identity;
            }
        }
    }


    #endregion
    #region 服务器反馈方式
    #region UDP
    private void onUdpAmmoReceive(GBinaryReader reader)
    {
        //[7,101](byte) currentlipCount(bytes) loadingState
        byte currentlipCount = reader.ReadByte();
        short loadingState = reader.ReadShort();
    }
    #endregion
    /// <summary>
    /// 附近存在人数
    /// </summary>
    private void onSnakeWatchNumPush()
    {
        //[4,80](byte)snake_num

    }
    private bool is_over_start_jump = false;
    /// <summary>
    /// 可以跳伞
    /// </summary>
    /// <param name="data"></param>
    private void onBattleStartToJump(object data)
    {
        Hashtable obj = data as Hashtable;


        string s = obj["onPlaneNum"].ToString();
        m_txt_onplanenum.text = s;
        //[4,1]+SC_TestFlight
        //得到方向并设置
        Vector2 plane_dir = Vector2.zero;
        plane_dir.x = float.Parse(obj["planeDirX"].ToString()) * 0.01f;
        plane_dir.y = float.Parse(obj["planeDirY"].ToString()) * 0.01f;
        m_big_map.updatePlaneDir(plane_dir);
        Quaternion qat = MyTools.VecToQuaternionY_2D(plane_dir);
        m_battle_controller.airplaneToQuat = qat;

        is_over_start_jump = true;
     
        mBattleModel.clearSafeArea();

        setRoleState((int)ERoleState.onplane);

        // [20,0](int)[0]lastDelay(倒计时毫秒数)  [1]planeDirX(归一化后x量)  [2]planeDirY(归一化后y量)  [3]planeX(x量) [4]planeZ(z量)[5]onPlaneNum (飞机上的玩家数量,保留1位小数后显示)
    }

    /// <summary>
    /// 飞机的位置更新
    /// </summary>
    /// <param name="reader"></param>
    private void onUdpPlaneUpdate(GBinaryReader reader)
    {
        string s = reader.ReadByte().ToString();
        m_txt_onplanenum.text = s;
        float index_x = float.Parse(reader.ReadShort().ToString())* 0.01f;
        float index_z = float.Parse(reader.ReadShort().ToString()) * 0.01f;
        airpos.x = index_x;
        airpos.y = mBattleModel.plane_y;
        airpos.z = index_z;

        if (!is_over_start_jump)
        {
            return;
        }
        m_battle_controller.setAirplaneToPos(airpos, false);
    }



    /// <summary>
    /// 当战斗中角色状态改变引发的服务器广播
    /// </summary>
    /// <param name="data"></param>
    private void onFighterFrameUpdate(RemoteMessageVO data)
    {
        last_ping_tick = Time.realtimeSinceStartup;
        if (data.ErrorCode == 0)
        {
            GBinaryReader reader = data.reader;
            updateInViewFighters(reader);
            updateOutViewFighters(reader);
            updateDieFighters(reader);
            updateInViewItems(reader);
            updateOutViewItems(reader);

        }
    }


    /// <summary>
    /// 更新装备
    /// </summary>
    /// <param name="reader"></param>
    private void updateOutViewItems(GBinaryReader reader)
    {
        //aoi出视野
        int outitemCount = reader.ReadShort();
        for (int i = 0; i < outitemCount; i++)
        {
            short itemId = reader.ReadShort();


            for (int j = 0, max = battleEquipItemList.Count; j < max; j++)
            {
                BattleEquipItem equipItem = battleEquipItemList[j];
                if (itemId == equipItem.vo.itemId)
                {
                    putBattleEquipItemBackPool(equipItem, itemId);

                    battleEquipItemList.RemoveAt(j);
                    break;
                }

            }
        }
    }
    /// <summary>
    /// Equipment views currently shown; the pickup scans walk this list.
    /// </summary>
    private List<BattleEquipItem> battleEquipItemList = new List<BattleEquipItem>();
    /// <summary>
    /// 更新装备
    /// </summary>
    /// <param name="reader"></param>
    private void updateInViewItems(GBinaryReader reader)
    {

        int initemCount = reader.ReadShort();
        for (int i = 0; i < initemCount; i++)
        {
            BattleItemVO vo = BattleItemVO.Parse(reader);
            BattleEquipItem item = null;
            for (int j = 0; j < battleEquipItemList.Count; j++)
            {
                BattleEquipItem equipItem = battleEquipItemList[j];
                if (vo.itemId == equipItem.vo.itemId)
                {
                    item = equipItem;
                    break;
                }


            }
            if (item == null)
            {
                item = getBattleEquipItemFromPool(false);
                battleEquipItemList.Add(item);


            }
            item.vo = vo;
        }
    }
    /// <summary>
    /// 有新玩家出现
    /// </summary>
    /// <param name="list"></param>
    private void onNewUserInPush(List<short> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            short fighterId = list[i];
            //检查池子控制出池
            bool containd = playerDics.ContainsKey(fighterId);
            if (!containd)
            {
                addFighterItem(fighterId);
            }
        }
    }

    /// <summary>
    /// Items start inactive and are shown only when a frame update reports them in view.
    /// </summary>
    private void addFighterItem(short fighterId)
    {
        GameObject bFg = Common.res.AddChildLocalBattle(m_battle_controller.m_role_layer, "UI/Battle/FighterItem");
        FighterItem item = bFg.GetComponent<FighterItem>();
        item.transform.gameObject.SetActive(false);
        if (fighterId == mBattleModel.selfFighterId)
        {
            m_self_playeritem = item;
            item.name = "FighterItem_Self_" + fighterId;

        }
        else
        {
            item.name = "FighterItem_" + fighterId;
        }
        playerDics[fighterId] = item;
    }
    /// <summary>
    /// gs广播角色状态改变
    /// </summary>
    /// <param name="reader"></param>
    private void updateInViewFighters(GBinaryReader reader)
    {
        //aoi------------------------
        int countshow = reader.ReadShort();
        for (int i = 0; i < countshow; i++)
        {
            short fighterId = reader.ReadShort();
            bool containd = playerInViewDics.ContainsKey(fighterId);
            FighterVO vo;
            FighterItem fg = null;
            if (containd)
            {
                fg = playerInViewDics[fighterId];
                vo = fg.vo;

            }
            else
            {

                fg = getPlayerItemFromPool(fighterId);
                if (fg != null)
                {
                    fg.gameObject.SetActive(true);
                    fg.setControl(this);
                    vo = mBattleModel.fighterDic[fighterId];
                }
                else
                {
                    vo = null;
                    FastMoveDecoder.playerParse(vo, reader, fighterId);
                    continue;
                }

                playerInViewDics[fighterId] = fg;
            }
            vo = FastMoveDecoder.playerParse(vo, reader, fighterId);
            if (vo.fighterId == mBattleModel.selfFighterId)
            {
                setRoleState(vo.playerState);
            }
            fg.vo = vo;

        }
    }

    /// <summary>
    /// gs广播角色状态改变，超过视野范围
    /// </summary>
    /// <param name="reader"></param>
    private void updateOutViewFighters(GBinaryReader reader)
    {
        int countlost = reader.ReadShort();
        for (int j = 0; j < countlost; j++)
        {
            short fighterId = reader.ReadShort();

            putBackToPlayerPool(fighterId);
        }
    }
    /// <summary>
    /// gs广播角色状态改变，角色死亡
    /// </summary>
    /// <param name="reader"></param>
    private void updateDieFighters(GBinaryReader reader)
    {
        int countdie = reader.ReadShort();
        for (int j = 0; j < countdie; j++)
        {
            short fighterId = reader.ReadShort();

            putBackToPlayerPool(fighterId);
        }
    }
    private void onUdpEnterRoom()
    {
        NGUIDebug.Log("++++++++++++++++++mBattleModel.udpBack++++++++++++++++++++++");
    }

    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="reader"></param>
    private void onUdpMoveReceive(GBinaryReader reader)
    {
        int msgId = reader.ReadInt32();
        parseMove(reader, msgId);
    }

    int lastmsgId = -1;
    /// <summary>
    /// 移动预处理
    /// </summary>
    /// <param name="reader"></param>
    private void parseMove(GBinaryReader reader, int msgId)
    {
        int playerMoveCount = reader.ReadShort();
        for (int i = 0; i < playerMoveCount; i++)
        {
            short fighterId = reader.ReadShort();

            bool containd = playerInViewDics.ContainsKey(fighterId);

            if (lastmsgId > msgId && lastmsgId != -1)
            {
                FastMoveDecoder.playerMoveParse(null, reader);
                continue;
            }
            if (!containd)
            {
                FastMoveDecoder.playerMoveParse(null, reader);
                continue;
            }

            lastmsgId = msgId;

            FighterItem fighter = playerInViewDics[fighterId];
            FighterVO rpvo = mBattleModel.fighterDic[fighterId];
            FastMoveDecoder.playerMoveParse(rpvo, reader);
            if (!rpvo.isSelf)
            {
                if (rpvo.isfireOut == 1)
                {
                    if (playerInViewDics.ContainsKey(rpvo.aimTargetFighterId))
                    {
                        fighter.setAimFighter(playerInViewDics[rpvo.aimTargetFighterId]);
                    }
                    else
                    {
                        fighter.setAimFighter(null);
                    }
                }
            }

            if (rpvo.isSelf)
            {
                if (rpvo.playerState == (int)ERoleState.onplane || rpvo.playerState == (int)ERoleState.dumping)
                {
                   
                    if (rpvo.role_pos_3d.y < 50)
                    {

                        m_battle_controller.need_show_quad = false;
                    }
                    else
                    {

                        m_battle_controller.need_show_quad = true;
                    }
                }

            }



            //播放动作
            fighter.vo = rpvo;
            flyHit(fighter);
        }
    }
    Vector3 offset_hit = Vector3.zero;
    /// <summary>
    /// Spawns one floating number per nonzero hit with a random offset (x in -0.2 to 0.2, z in 0 to
    /// 1), then clears the list so each hit is shown only once.
    /// </summary>
    private void flyHit(FighterItem player)
    {
        FighterVO vvo = player.vo;
        int hitcount = vvo.hitHps.Count;
        if (hitcount > 0)
        {
            for (int i = 0; i < hitcount; i++)
            {
                int hitHp = vvo.hitHps[i];
                if (hitHp != 0)
                {
                    HitFlyItem hit = HitFlyTools.Instance().getHitFlyItemFromPool(false);
                    hit.transform.parent = player.m_hit_fly_layer.transform;
                    hit.transform.localScale = Vector3.one;
                    hit.transform.localRotation = Quaternion.identity;
                    offset_hit.x = Random.Range(-0.2f, 0.2f);
                    offset_hit.z = Random.Range(0f, 1f);
                    hit.lastPos = offset_hit;
                    hit.hitHp = hitHp;
                    hit.isTrueInView = true;
                }
            }
            vvo.hitHps.Clear();
        }
    }
    float lastSendTime = 0;

    /// <summary>
    /// 服务于joystickUpdate，缓冲量在mBattleModel.playerMovePos内部
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="isLast"></param>
    void sendPos(Vector3 pos, bool isLast=false)
    {
        if (Time.realtimeSinceStartup - lastSendTime >= 0.02f || lastSendTime == 0 || isLast)
        {
            mBattleModel.DOUdpMovePosAsk(pos);
            lastSendTime = Time.realtimeSinceStartup;
        }
    }

    float last_send_pos_to_safe = 0;
    /// <summary>
    /// 服务于Update
    /// </summary>
    void checkPos()
    {
        if (m_self_playeritem == null)
        {
            return;
        }
        if (m_self_playeritem.vo == null)
        {
            return;
        }
        if (Time.realtimeSinceStartup - lastSendTime >= 1f || lastSendTime == 0)
        {
            mBattleModel.DOUdpMovePosAsk(m_self_playeritem.client_calc_pos);
            lastSendTime = Time.realtimeSinceStartup;
        }
    }

    #endregion


    #region  战斗流程
    /// <summary>
    /// startGame must run first because creating fighter and equipment views needs the battle
    /// controller's layers; the equipment pool is then prefilled.
    /// </summary>
    private void onBeginPlaySucc()
    {

        startGame();
        playerDics.Clear();
        playerInViewDics.Clear();
        preLoadAddAllRole();

        getBattleEquipItemFromPool(true);
    }

    private void preload()
    {
        BulletItemTools.Instance().getBulletItemFromPoolById(true);
        HitFlyTools.Instance().getHitFlyItemFromPool(true);
        GetBattleItemTools.Instance().preBattleItemFromPool();
        BlinkItemTools.Instance().getBlinkItemFromPoolById(true);
        m_big_map.updateKouTouPre();
        Common.res.preLoadAudio();
    }
    /// <summary>
    /// Battle test mode starts locally with test fighters; otherwise it asks the server to enter
    /// the room and waits for the start push.
    /// </summary>
    public override void OnShow(object data = null)
    {

        Common.is_in_battle_win = true;
        //关闭全部弹出框
        Common.ui.CloseAllPopUpWin();
        Application.targetFrameRate = 60;
        if (Common.res.isBattleTest)
        {
            onBeginPlaySucc();
            test();
        }
        else
        {
            //005.2 UDP连接服务器发送“进入房间”消息（进入房间的时候，是ok的，）
            mBattleModel.DoEnterRoomAsk();
        }


        preload();
    }

    /// <summary>
    /// Undoes a session: closes dialogs, the link and pools, destroys the controller, resets fog,
    /// safe area, touch and counters, and restores a 40 fps cap.
    /// </summary>
    public override void OnHide()
    {

        Common.m_sceneTools.callUnloadScene();

        Common.ui.CloseSysPopupWin("UI/Common/Confirm");
        Common.ui.ClosePopUpWinByName("UI/Common/Alert");
        Common.ui.mBattleCamera.clearPosBackToRoot(true);
        StopCoroutine("setFogEnable");
        Common.is_in_battle_win = false;
        is_need_relogin = false;
        show_equip_tip = false;
        isFirstTimeFog = true;
        Common.battleServer.DOCloseLinkBattleServer();

        playerInViewDics.Clear();
        playerDics.Clear();

        GetBattleItemTools.Instance().clearDic();
        BulletItemTools.Instance().clearQueue();
        AttributeAddItemTools.Instance().clearQueue();
        Common.res.clearBattleAudio();
        mBattleEquipItemQueue.Clear();

        total_battle_equip_count = 0;
        battleEquipItemList.Clear();
        BlinkItemTools.Instance().clearQueue();
        m_big_map.clearKoutou();

        HitFlyTools.Instance().clearFlyTools();
        if (m_battle_controller != null)
        {
            MyTools.Destroy(m_battle_controller.gameObject);
        }

        Common.audio.StopPlayAudioEffectSound();
        m_chest_open_cool.clearInfo();
        m_koutou_tip.clearInfo();
        m_go_suodu_zhong.disposeItem();
        mBattleModel.clearSafeArea();
        m_big_map.clearDuInfo();
        Application.targetFrameRate = 40;


        clearMoveController();
        m_self_playeritem = null;
        clearInfo();
        Common.res.unloadAnimClips();
        Resources.UnloadUnusedAssets();
    }


    private void onRoomApplyInfoBack()
    {
        setBattleWinState();


    }

    #region 角色状态
    ERoleState last_state = ERoleState.none;
    private bool needSetPlanePos = false;
    /// <summary>
    /// Ignored until the controller exists and only acts on a change. It hides every action button
    /// and then re-enables them by state: on the plane only jump, on the ground attack, blink, aid
    /// and reload (not for weapon 1), and while jumping none. Entering the plane also stops firing
    /// and hides the joystick without a final move.
    /// </summary>
    private void setRoleState(int state)
    {
        if (m_battle_controller == null)
        {
            return;
        }
        if ((int)last_state != state)
        {
            last_state = (ERoleState)state;
            m_big_map.updateSmallbyState(last_state);
            m_btn_jump.SetActive(last_state == ERoleState.onplane);
            m_btn_attack.SetActive(false);
            m_btn_blink.SetActive(false);
            m_btn_upload.SetActive(false);
            m_btn_hp.SetActive(false);
            m_btn_change_weapon.SetActive(false);
            m_go_onplanelayer.SetActive(last_state == ERoleState.onplane);
            m_battle_role_layer.SetActive(last_state != ERoleState.onplane);
            m_battle_controller.setRoleState(last_state);
            if (last_state == ERoleState.onplane)
            {
                needSetPlanePos = true;
                on_attack_press = false;
                hideTouch(false);
            }
            else
            {
                needSetPlanePos = false;

                //设置摄像机距离
                if (m_self_playeritem != null)
                {
                    Common.ui.mBattleCamera.setTargetTran(m_self_playeritem.transform);
                }

                if (last_state != ERoleState.dumping)//非跳伞
                {
                    m_btn_blink.SetActive(true);
                    m_btn_attack.SetActive(true);
                    m_btn_hp.SetActive(true);
                    m_btn_upload.SetActive(m_curWeaponId != 1);
                }
            }

        }
    }

    //只是做ui的改变
    private void setBattleWinState()
    {
        circle_go.SetActive(false);
        m_go_waitlayer.SetActive(false);
        m_go_ammolayer.SetActive(true);
        if (mBattleModel.roomState == 0 || mBattleModel.roomState == 1 || mBattleModel.roomState == 2)
        {
            m_go_waitlayer.SetActive(true);
            m_left_role_num.text = mBattleModel.playerWaitNum + "/" + mBattleModel.playerMaxNum;

            if (mBattleModel.roomState == 0)
            {
                m_txt_waittime.text = Lang.Get("m_battle_wait_tip");
            }
            else if (mBattleModel.roomState == 1)
            {
                m_txt_waittime.text = Lang.Get("m_battle_wait_cooldown_tip", mBattleModel.fighterStartTime);
            }
            else
            {
                m_txt_waittime.text = Lang.Get("m_battle_wait_cooldown_tip", mBattleModel.fighterStartTime);
            }
        }
        else if (mBattleModel.roomState == 3)
        {
            circle_go.SetActive(true);

        }
        setTime();



    }
    //等待战斗倒计时
    private float next_waittick = 0f;
    private float cur_waittick = 0f;
    private bool need_tween_safe = false;
    private void onWattingBattlePush()
    {

        onBeginPlaySucc();

    }

    /// <summary>
    /// States 0 and 3 stop the countdown. Otherwise the remaining seconds are floored. Example: 10
    /// s start time with 3.4 s elapsed shows 6. The text changes only when the number does, and the
    /// layer hides once it goes negative.
    /// </summary>
    private void setTime()
    {
        if (mBattleModel.roomState == 0 || mBattleModel.roomState == 3)
        {
            isUpdateLeftTime = false;
            if (mBattleModel.roomState == 3)
            {
                m_txt_waittime.text = string.Empty;
                m_go_waitlayer.SetActive(false);
            }
            return;
        }
        else
        {
            wait_left_time = Mathf.FloorToInt(mBattleModel.fighterStartTime - (Time.realtimeSinceStartup - mBattleModel.m_fighter_start_tick));
            if (wait_left_time >= 0)
            {
                isUpdateLeftTime = true;
                if (wait_left_time - lastsetwaitlefttime != 0)
                {
                    m_txt_waittime.text = Lang.Get("m_battle_wait_cooldown_tip", wait_left_time);
                    lastsetwaitlefttime = wait_left_time;
                }
            }
            else
            {
                isUpdateLeftTime = false;
                m_txt_waittime.text = string.Empty;
                m_go_waitlayer.SetActive(false);
            }
        }
    }

    int wait_left_time = 0;
    int lastsetwaitlefttime = 0;
    bool isUpdateLeftTime = false;

    /// <summary>
    /// Resets per-session ticks and flags so timeouts, message ordering, pickups and jump gating
    /// start fresh.
    /// </summary>
    private void clearInfo()
    {
        isSelfDie = false;
        lastmsgId = -1;
        last_ping_tick = 0f;
        is_over_start_jump = false;
        last_chest_pick_up_tick = 0f;
        last_check_pick_up_tick = 0f;
        mCheckWeapon = false;
        next_waittick = 0f;
        cur_waittick = 0f;
        joystickAxis = Vector3.up;
       
    }

    private void startGame()
    {
        clearInfo();
        if (m_battle_controller == null)
        {
            GameObject bController = Common.res.AddChildLocalBattle(Common.ui.mBattleRoot, "UI/Battle/BattleController");
            m_battle_controller = bController.GetComponent<BattleController>();
        }

        half_room = mBattleModel.room_half_width;
    }

    #endregion
    #region frameupdate and drawline


    /// <summary>
    /// Input is polled first, then cooldowns, timers and map position, then movement and firing.
    /// isJoystickMove is cleared at the end, so movement is sent only on frames where controlTouch
    /// saw the touch move.
    /// </summary>
    void Update()
    {
        joystickUpdate();
        checkLastReceiveTimeOut();
        checkUdpEnterRoomOutTime();
        if (isReloading)
        {
            setReloadCoolDown();
        }
        if (needSetHpAid)
        {
            setHpCoolDown();
        }

        if (needSetBlink)
        {
            setBlinkCoolDown();
        }

        if (need_check_nextcircle)
        {
            setAreaNextTime();
        }
        if (need_tween_safe)
        {
            safeAreaTween();
        }
        checkInGas();
        if (needSetPlanePos)
        {
            m_big_map.updatePos(airpos, true);
        }
        else if (m_self_playeritem != null && m_self_playeritem.vo!=null&& m_self_playeritem.vo.playerState != (int)ERoleState.unknow)
        {
            m_big_map.updatePos(m_self_playeritem.client_calc_pos, false);
        }


        if (isUpdateLeftTime)
        {
            setTime();
        }
        keyboardContorl();
        onMoveTouch();

        updateFire();
        isJoystickMove = false;
        checkPos();
    }

    private void onMoveTouch()
    {
        if (!isJoystickMove)
        {
            return;
        }
        if (!checkSelfCanControl())
        {
            return;
        }
        // The move vector is normalized, so move_To and face_To have length 1, which calcBlinkPos
        // relies on.
        Vector2 jv = Vector2.one;
        jv.x = joystickAxis.x;
        jv.y = joystickAxis.y;
        jv.Normalize();
        FighterVO vo = m_self_playeritem.vo;
        mBattleModel.playerMovePos(vo, jv);
        sendPos(m_self_playeritem.client_calc_pos);

        vo.move_To = jv;
        vo.face_To = vo.move_To;
        if (Common.res.isBattleTest)
        {
            vo.role_pos_3d = m_self_playeritem.client_calc_pos;
        }
    }


    float last_attack_press_time = 0f;
    /// <summary>
    /// True while pressed, and for 0.3 s after the last release or Q key frame.
    /// </summary>
    private bool checkAttackPress()
    {
        if (on_attack_press)
        {
            return true;
        }
        if (last_attack_press_time!=0 && Time.realtimeSinceStartup - last_attack_press_time < 0.3f)
        {
            return true;
        }
        return false;
    
    }
    private void keyboardContorl()
    {
        if (!checkSelfCanControl())
        {
            return;
        }
        //发射监听
        if (Input.GetKey(KeyCode.Q))
        {
            last_attack_press_time= Time.realtimeSinceStartup;
        }
        else if (Input.GetKeyUp(KeyCode.Q))
        {
            last_attack_press_time = Time.realtimeSinceStartup;
        }


        //闪烁
        if (Input.GetKeyUp(KeyCode.W))
        {
            mBattleModel.DoUdpBlinkAsk();
        }
    }
    #endregion
    #region 行为处理 fight logic
    /// <summary>
    /// 找自己可见视野内的最近目标
    /// </summary>
    /// <returns></returns>
    FighterItem autoAimTarget()
    {
        FighterItem target = null;
        minDist = float.MaxValue;

        if (!checkSelfCanControl())
        {
            return null;
        }

        FighterVO evo = m_self_playeritem.vo;

        if (evo.cur_weapon_used==null)
        {
            return null;
        }

        foreach (FighterItem item in playerInViewDics.Values)
        {
            FighterVO ivo = item.vo;
            if (ivo.isSelf)
            {
                continue;
            }

            if (item.is_in_grass_Id != -1 && item.is_in_grass_Id != m_self_playeritem.is_in_grass_Id)
            {
                continue;
            }
            //相同的室内空间才能看见，house hash 如果没有室内，是-1
            if (item.houseHashInstanceId != m_self_playeritem.houseHashInstanceId)
            {
                continue;
            }
            float dis = Vector3.Distance(item.client_calc_pos, m_self_playeritem.client_calc_pos);
            if (dis < minDist)
            {
                minDist = dis;
                target = item;
            }
          
        }
        if (minDist > evo.cur_weapon_used.range)
        {
            target = null;
        }
        if (target != null)
        {
            m_self_playeritem.setAimFighter(target);
        }
        else
        {
            m_self_playeritem.setAimFighter(null);
        }
        return target;
    }

    float minDist = float.MaxValue;

    List<Vector3> testList = new List<Vector3>() ;

    private bool isFirstTimeFog = true;
    /// <summary>
    /// 子弹发射方向，规避了对自己的碰撞
    /// </summary>
    /// <returns></returns>
    Vector3 autoShot(FighterItem target)
    {
        Vector3 f_to = Vector3.zero;
        if (!checkSelfCanControl())
        {
            return f_to;
        }
        FighterVO svo = m_self_playeritem.vo;
       
        if (svo.cur_weapon_used == null)
        {
            return f_to;
        }
       
        if (target != null)
        {
            f_to = target.client_calc_pos - m_self_playeritem.client_calc_pos;
        }
        else
        {
            f_to = new Vector3(svo.face_To.x, 0, svo.face_To.y);
        }
        //子弹数据
        svo.bulletSendTOGSFighterIdList.Clear();
        svo.bulletShortList.Clear();

        testList.Clear();

        float step = 0;
        if (svo.cur_weapon_used.subBullet > 1)
        {
            step = svo.player_shot_angle * 2 / (svo.cur_weapon_used.subBullet - 1);
        }

        for (int i = 0; i < svo.cur_weapon_used.subBullet; i++)
        {
            Vector3 ranv3 = Vector3.zero;
            if (svo.cur_weapon_used.subBullet > 1)
            {
                ranv3 = MyTools.V3RotateAround(f_to, Vector3.up, -svo.player_shot_angle + step * i);
            }
            else
            {
                ranv3 = rangeDir(f_to, svo, svo.player_shot_angle);
            }
            short shotfighterId = -1;
            // f_to here is the vector to the target, so a target within 0.5 units counts as hit
            // without a raycast.
            if (target != null && f_to.magnitude <= 0.5f)
            {
                shotfighterId = target.vo.fighterId;
            }
            if (shotfighterId == -1)
            {
                shotfighterId = checkCastFighter(m_self_playeritem.client_calc_pos, ranv3, svo.cur_weapon_used.range);
            }

            // Flattened after the raycast; the stored direction is not renormalized after y is
            // zeroed.
            ranv3.Normalize();
            ranv3.y = 0;

            svo.bulletShortList.Add(ranv3);
            svo.bulletSendTOGSFighterIdList.Add(shotfighterId);
            testList.Add(ranv3);

        }

        return f_to;
    }




    /// <summary>
    /// 根据正前方方向和置信度info，算出偏移后的方向点
    /// </summary>
    /// <param name="player"></param>
    /// <param name="info"></param>
    Vector3 rangeDir(Vector3 f_to, FighterVO selfvo, float off_angle)
    {
        float ranAng = UnityEngine.Random.Range(-off_angle, off_angle);
        Vector3 result = MyTools.V3RotateAround(f_to, Vector3.up, ranAng);
        result.Normalize();
        return (result);
    }

    /// <summary>
    /// 射线碰撞计算
    /// </summary>
    /// <param name="npv3"></param>
    /// <param name="point_a"></param>
    /// <returns></returns>
    public short checkCastFighter(Vector3 origin_3, Vector3 direction, float distance)
    {


        short sendfighterId = -1;
        origin_3.y = Common.m_battle_raycast_height;
        RaycastHit hit;

        if (Physics.Raycast(origin_3, direction, out hit, distance))//打到物体
        {

            FighterItem player = hit.collider.transform.gameObject.GetComponent<FighterItem>();
            if (player != null && player.vo != null)
            {
                sendfighterId = player.vo.fighterId;
            }
        }
        return sendfighterId;
    }
    #endregion

    #endregion


    /// <summary>
    /// Editor-only: draws the last shot directions at height 0.8, each as long as the weapon range.
    /// </summary>
    void OnDrawGizmos()
    {

        if (m_self_playeritem != null && m_self_playeritem.vo != null)
        {
            for (int i = 0; i < testList.Count; i++)
            {


                Vector3 beginPoint = m_self_playeritem.transform.position;
                beginPoint.y = 0.8f;
                Vector3 endPoint = beginPoint + testList[i] * (float)m_self_playeritem.vo.cur_weapon_used.range;
                endPoint.y = 0.8f;
                Gizmos.DrawLine(beginPoint, endPoint);
            }

        }


    }

    #region 压力测试

    /// <summary>
    /// Activates the views for fighter ids 1 and 2 without server data and sets the self state when
    /// one of them is the player.
    /// </summary>
    private void test()
    {
        for (int i = 1; i < 3; i++)
        {

            short fighterId = (short)i;
            bool containd = playerInViewDics.ContainsKey(fighterId);
            FighterVO vo;
            FighterItem fg = null;
            if (containd)
            {
                fg = playerInViewDics[fighterId];
                vo = fg.vo;

            }
            else
            {
                fg = getPlayerItemFromPool(fighterId);
                if (fg != null)
                {
                    vo = mBattleModel.fighterDic[fighterId];
                }
                else
                {
                    vo = null;
                    continue;
                }

                playerInViewDics[fighterId] = fg;
            }

            fg.vo = vo;

            if (vo.fighterId == mBattleModel.selfFighterId)
            {
                m_self_playeritem = fg;
                setRoleState(vo.playerState);
            }

            if (!containd)
            {
                fg.gameObject.SetActive(true);
            }
        }
    
    }

    #endregion

    private bool last_in_gas = true;
    /// <summary>
    /// Being at or beyond the current radius counts as in the gas and shows the overlay; no known
    /// circle (-1) hides it. Scale changes only on a transition.
    /// </summary>
    private void checkInGas()
    {
        if (m_self_playeritem == null)
        {
            return;
        }
        if (m_self_playeritem.vo == null)
        {
            return;
        }
        if (m_cur_safearea_r == -1f)
        {
            if (last_in_gas)
            {
                //y out
                m_gas_layer.transform.localScale = Vector3.zero;
            }
            last_in_gas = false;
            return;
        }

        float to_i_dis = Vector3.Distance(m_cur_safearea, m_self_playeritem.client_calc_pos);

        if (to_i_dis >= m_cur_safearea_r)
        {
            //y in
            if (!last_in_gas)
            {
                m_gas_layer.transform.localScale = Vector3.one;
            }
            last_in_gas = true;
        }
        else
        {
            if (last_in_gas)
            {
                //y out
                m_gas_layer.transform.localScale = Vector3.zero;
            }
            last_in_gas = false;
        }
    }

    int mMaxAmmoCount = 0;//最大值
    int mCurReloadCount = 0;//剩余
    float last_ammo_add = -1;

    #region 换弹
    /// <summary>
    /// Weapon id 1 never reloads; otherwise a reload request goes out once the clip is at zero or
    /// below.
    /// </summary>
    public bool checkNeedReload()
    {
        if (m_curWeaponId == 1)//非枪械
        {
            return false;
        }
        bool rtn = mCurReloadCount <= 0;
        if (rtn)
        {
            sendReloadToGs();
        }

        return rtn;
    }
    bool isReloading = false;
    float fighter_reload_tick = 0f;
    /// <summary>
    /// Shows the remaining fraction. Example: reloadTime 2 with 0.5 s elapsed gives 0.75. On
    /// completion it re-enables the button and refills the clip.
    /// </summary>
    private void setReloadCoolDown()
    {
        if (!checkSelfCanControl())
        {
            return;
        }

        FighterVO svo = m_self_playeritem.vo;
        float needCoolValue = svo.cur_weapon_used.reloadTime - (Time.realtimeSinceStartup - fighter_reload_tick);

        if (needCoolValue > 0)
        {
            m_btn_upload.GetComponent<UIButton>().isEnabled = false;
            isReloading = true;
            m_bar_upload.fillAmount = needCoolValue / svo.cur_weapon_used.reloadTime;
        }
        else
        {
            m_btn_upload.GetComponent<UIButton>().isEnabled = true;
            isReloading = false;
            m_bar_upload.fillAmount = 0f;
            setCurReloadCount();
            
        }

    }
    #endregion
    #region 回血
    /// <summary>
    /// 血量cd时间
    /// </summary>
    float fight_hp_tick = 0;

    bool needSetHpAid = false;
    /// <summary>
    /// 战斗广播，计算cd
    /// </summary>
    private void setHpCoolDown()
    {
        if (!checkSelfCanControl())
        {
            return;
        }

        float needCoolValue = aidCD - (Time.realtimeSinceStartup - fight_hp_tick);
        if (needCoolValue > 0)
        {
            needSetHpAid = true;
            m_bar_hp.fillAmount = needCoolValue / 6f;
        }
        else
        {
            m_bar_hp.fillAmount = 0f;
            needSetHpAid = false;
        }
        setHpBtnState();
    }
    /// <summary>
    /// 根据aid数量与cd时间，set战斗中的btn按钮
    /// </summary>
    private void setHpBtnState()
    {
        bool enable = true;
 
        if (mMyAidNum <= 0)
        {
            enable = false;
        }
        else if (needSetHpAid)
        {
            enable = false;
        }

    }
    #endregion
    #region 闪烁
    float fight_blink_tick = 0;

    bool needSetBlink = false;
    int blinkCd = 0;

    /// <summary>
    /// The fill fraction uses a fixed 8 s divisor while the cooldown is the server's blinkCd;
    /// needSetBlink keeps Update calling this and blocks the blink button until it ends.
    /// </summary>
    private void setBlinkCoolDown()
    {
        if (!checkSelfCanControl())
        {
            return;
        }

        float needCoolValue = blinkCd - (Time.realtimeSinceStartup - fight_blink_tick);
        if (needCoolValue > 0)
        {
            needSetBlink = true;
            m_bar_blink.fillAmount = needCoolValue / 8;
        }
        else
        {
            m_bar_blink.fillAmount = 0f;
            needSetBlink = false;
            setBlinkBtnState();
        }
    }
    private void setBlinkBtnState()
    {
        bool enable = !needSetBlink;
        m_btn_hp.GetComponent<UIButton>().isEnabled = enable;
    }
    #endregion
    /// <summary>
    /// 服务器同步方法
    /// </summary>
    public void sendToGsSelfPosCalcCheck()
    {
        if (m_self_playeritem != null && m_self_playeritem.vo != null)
        {
            mBattleModel.DOUdpMovePosAsk(m_self_playeritem.client_calc_pos);
        }
    }

    /// <summary>
    /// Lets each visible fighter recheck its visibility against the player's current house and
    /// grass ids.
    /// </summary>
    public void selfHouseInfoStateAndGrassChange(int selfHouseId, int selfGrassId)
    {
        if (m_self_playeritem == null)
        {
            return;
        }
        if (m_self_playeritem.vo == null)
        {
            return;
        }
        foreach (FighterItem item in playerInViewDics.Values)
        {
            item.checkOtherInHouseOrInGrass(selfHouseId, selfGrassId);
        }
    }

    public void setFog(bool isShow)
    {

        if (m_battle_controller != null)
        {
            if (isShow)
            {
                m_battle_controller.m_quad.color = fog_gray;
            }
            else
            {
                m_battle_controller.m_quad.color = Color.white;
            }
        }
    }
    Color fog_gray = new Color(150f / 255f, 135f / 255f, 135f / 255f);
    /// <summary>
    /// Waits until the end of the frame before enabling the projector; OnHide stops it by name.
    /// </summary>
    private IEnumerator setFogEnable()
    {
        yield return new WaitForEndOfFrame();
        m_battle_controller.m_fog_projector.GetComponent<FogProjector>().enabled = true;
    }


    #region 摇杆相关
    private int lastFingerTouchId = -1;
    private Vector3 lastCenterTouchPos = Vector3.zero;
    /// <summary>
    /// Resets touch tracking so the next touch starts a fresh joystick.
    /// </summary>
    private void clearMoveController()
    {
        isShowItem = false;
        lastCenterTouchPos = Vector3.zero;
        lastFingerTouchId = -1;
        lastTouchCount = 0;
    }

    /// <summary>
    /// Places the joystick base under the touch in UI space and centers its knob; movement is
    /// measured from this point.
    /// </summary>
    private void initTouch(Vector3 touchPos)
    {
        m_self_playeritem.isJoystickMove = true;
        last_chest_pick_up_tick = 0f;
        lastCenterTouchPos = touchPos;
        Vector3 toPos = m_touch_layer.transform.InverseTransformPoint(Common.ui.mCamera.ScreenToWorldPoint(touchPos));
        m_move_controller.transform.localPosition = toPos;
        isShowItem = true;
        m_move_controller.m_s_touch.transform.localPosition = Vector3.zero;

    }
    Vector3 hidetouch = new Vector3(2000, 2000);
    /// <summary>
    /// Parks the joystick off-screen, stops self movement and optionally sends the final position.
    /// It then runs both pickup scans right away, with the item throttle cleared, so stopping next
    /// to loot picks it up.
    /// </summary>
    private void hideTouch(bool needsend)
    {

        lastCenterTouchPos = Vector3.zero;
        if (m_move_controller != null)
        {
            m_move_controller.transform.localPosition = hidetouch;
            m_move_controller.m_s_touch.transform.localPosition = Vector3.zero;
        }
        isShowItem = false;
        if (m_self_playeritem != null && m_self_playeritem.vo != null)
        {
            m_self_playeritem.isJoystickMove = false;

            m_self_playeritem.vo.m_client_speeddir = Vector3.zero;
            if (needsend)
            {
                sendPos(m_self_playeritem.client_calc_pos, true);
            }
        }

        checkGetChestFromAround();

        last_check_pick_up_tick = 0;
        checkGetItemFromAround();
    }

    int lastTouchCount = 0;
    /// <summary>
    /// 摇杆刷新
    /// </summary>
    private void joystickUpdate()
    {
        if (!checkSelfCanControl())
        {
            return;
        }

        int fingerId = -1;

        if (lastFingerTouchId>=0 && lastTouchCount>0 && lastTouchCount == Input.touchCount)
        {
            fingerId = lastFingerTouchId;
            fingerCheckTouch(fingerId);
        }
        else
        {
            lastFingerTouchId = -1;
            for (int i = 0; i < Input.touchCount; i++)
            {
                //UI射线检测
                if (UICamera.Raycast(Input.GetTouch(i).position))
                {
                    continue;
                }
                fingerId = i;
                fingerCheckTouch(fingerId);
                if (lastFingerTouchId == -1)
                {
                    continue;
                }
                break;
            }
        }



    }
    bool isShowItem = false;
    /// <summary>
    /// Began places the joystick, Ended hides it and sends the stop, and Moved steers only while
    /// the joystick is shown.
    /// </summary>
    private void fingerCheckTouch( int fingerId)
    {

        lastTouchCount = Input.touchCount;
        if (fingerId >= 0 && Input.GetTouch(fingerId).phase == TouchPhase.Began)
        {
            initTouch(Input.GetTouch(fingerId).position);
            lastFingerTouchId = fingerId;
        }


        else if (fingerId >= 0 && Input.GetTouch(fingerId).phase == TouchPhase.Ended)
        {
            hideTouch(true);
            lastFingerTouchId = -1;
            lastTouchCount = 0;
        }

        else if (fingerId >= 0 && Input.GetTouch(fingerId).phase == TouchPhase.Moved )
        {

            if (isShowItem)
            {
                controlTouch(Input.GetTouch(fingerId).position);
                lastFingerTouchId = fingerId;
            }

        }
    }
    Vector3 lastSendDir = Vector3.zero;
    /// <summary>
    /// Skips unchanged positions. The knob is clamped to 80 units (squared 6400). Example: an
    /// offset of (120, 90) has length 150, direction (0.8, 0.6), and the knob sits at (64, 48). The
    /// direction is then rotated by euler_joy for onMoveTouch, and nearby items are checked.
    /// </summary>
    private void controlTouch(Vector3 touchPos)
    {
        if (!isShowItem)
        {
            return;
        }
        if (lastSendDir.x == touchPos.x && touchPos.y == lastSendDir.y)
        {
            return;
        }
        lastSendDir = touchPos;
        float moveOffX = touchPos.x - lastCenterTouchPos.x;
        float moveOffY = touchPos.y - lastCenterTouchPos.y;
        Vector3 s_touch = Vector3.zero;
        s_touch.x = moveOffX;
        s_touch.y = moveOffY;
        joystickAxis = s_touch.normalized;
        if (s_touch.sqrMagnitude > 6400f)
        {
            s_touch.x = 80f * joystickAxis.x;
            s_touch.y = 80f * joystickAxis.y;
        }
        m_move_controller.m_s_touch.transform.localPosition = s_touch;
        joystickAxis = Quaternion.Euler(euler_joy) * joystickAxis;
        joystickAxis.Normalize();
        isJoystickMove = true;
        checkGetItemFromAround();
    }
    #endregion
}
