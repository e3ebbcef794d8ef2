/*
 * Drives one fighter in a battle scene, either the local player (vo.isSelf) or another player. The
 * first vo assignment loads the hero model and sets up the rigidbody, collider, physics layer and
 * HP bars. Every vo assignment then turns player state, weapon, fire, reload, HP and blink data
 * into sound, animation and visuals. Each LateUpdate moves the fighter, aims, reports house and
 * grass state, and times out the muzzle flash and the other-HP bar. Grass and house ids set by
 * FighterTrigger feed checkOtherInHouseOrInGrass, whose isShowRole shows, fades or hides the
 * model, and disposeItem resets everything so the next vo assignment runs setup again.
 */
using System;
using UnityEngine;

public class FighterItem : MonoBehaviour
{
    public AudioSource m_audio_source;

    public GameObject m_show_layer;
    public GameObject m_showwithdir_layer;
    public GameObject m_hero_layer;
    public GameObject m_dir_hero_layer;

    public GameObject m_go_yingzi;

    public GameObject m_hit_fly_layer;

    public GameObject m_follow_layer;
    public EasyFontTextMesh m_txt_name;
    /// <summary>
    /// Set inside the setAvatar load callback, so it stays null until the hero model arrives; the
    /// vo setter skips fire and reload while it is null.
    /// </summary>
    AnimControl anim_control;

    public GameObject m_fire_effect;
    bool m_is_true_fire;

    HeroItem hero_item;
    Rigidbody m_rigid_body;
    FbxController fbx_control;
    public GameObject m_go_jls;
    public CapsuleCollider m_go_collider;
    BattleWinMediator m_battle_win_control;
    public Unity2DSpriteSlider m_other_hp_slider;
    /// <summary>
    /// Real time of the last other-HP update; 0 means no hide is pending.
    /// </summary>
    float last_set_other_hp_tick = 0;
    public Unity2DSpriteSlider m_hp_slider;

    bool m_is_first_setvo = true;
    float m_otherhpValue = 1;
    float m_hpValue = 1;
    FighterVO mvo;
    FighterItem aimFighter;
    /// <summary>
    /// Position the fighter is drawn at; for other fighters it eases toward vo.role_pos_3d each
    /// frame.
    /// </summary>
    Vector3 m_client_calc_pos = Vector3.zero;
    /// <summary>
    /// Starts at -1 so the first state assigned normally passes the equality check in
    /// lastPlayerState.
    /// </summary>
    int mlastPlayerState = -1;
    string lastEffectSound = String.Empty;
    int mLastWeaponId = -1;
    /// <summary>
    /// Half-alpha tint for faded models; show is the opaque tint.
    /// </summary>
    Color hide = new Color(1, 1, 1, 0.5f);
    Color show = new Color(1, 1, 1, 1);

    public void setControl(BattleWinMediator control)
    {
        m_battle_win_control = control;
    }

    /// <summary>
    /// Setting another fighter's HP also stamps the time, and setOtherHpHide hides the bar 2
    /// seconds after the last update.
    /// </summary>
    public float m_other_hp_percent
    {
        set
        {
            m_otherhpValue = value;
            last_set_other_hp_tick = Time.realtimeSinceStartup;
            m_other_hp_slider.slider_value = m_otherhpValue;
            m_other_hp_slider.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs every LateUpdate. Example: set at t=10.0, still visible at 11.9, hidden at 12.1 with
    /// the timer cleared.
    /// </summary>
    void setOtherHpHide()
    {
        if (last_set_other_hp_tick == 0)
        {
            return;
        }
        if (Time.realtimeSinceStartup - last_set_other_hp_tick > 2.0f)
        {
            m_other_hp_slider.gameObject.SetActive(false);
            last_set_other_hp_tick = 0;
        }
    }

    public float hp_value
    {
        set
        {
            // Equal values are skipped so the slider is only touched on change.
            if (m_hpValue == value)
            {
                return;
            }
            m_hpValue = value;
            m_hp_slider.slider_value = m_hpValue;
        }
    }

    /// <summary>
    /// Keeps the cached position and the transform in step for teleports such as blinks, spawn and
    /// edge clamping.
    /// </summary>
    public void setClientPos(Vector3 pos)
    {
        m_client_calc_pos = pos;
        transform.position = m_client_calc_pos;
    }

    public Vector3 client_calc_pos
    {
        get
        {
            return m_client_calc_pos;
        }
    }

    public FighterVO vo
    {
        get
        {
            return mvo;
        }
        set
        {
            mvo = value;
            // First assignment only. The local fighter's collider is solid while other fighters'
            // colliders are triggers, and the local fighter goes on the Ignore Raycast layer so
            // raycasts pass through it.
            if (m_is_first_setvo)
            {
                setAvatar();
                initPos();
                anim_control.init(mvo.isSelf, m_dir_hero_layer.transform);
                m_go_collider.isTrigger = !mvo.isSelf;
                m_is_first_setvo = false;
                m_hp_slider.gameObject.SetActive(mvo.isSelf);
                m_other_hp_slider.gameObject.SetActive(false);

                if (mvo.isSelf)
                {
                    mvo.face_To = new Vector2(0, 1);
                    transform.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                }
                else
                {
                    transform.gameObject.layer = LayerMask.NameToLayer("Default");
                }
            }

            // Runs on every assignment. The state and weapon setters act only on changes, while
            // fire and reload act on one-shot flags in the vo and clear them.
            lastPlayerState = mvo.playerState;
            lastWeaponId = mvo.weapon_use_id;
            if (anim_control != null)
            {
                fire();
                reload();
            }

            // A hp_percent of -1 leaves the other-HP bar untouched.
            if (!mvo.isSelf && mvo.hp_percent != -1)
            {
                m_other_hp_percent = mvo.hp_percent;
            }

            // A blink snaps the fighter to its new role_pos_3d.
            if (mvo.is_blink)
            {
                setBlinkItem(vo.role_pos_3d);
            }
        }
    }

    /// <summary>
    /// Reads client_calc_pos before setClientPos overwrites it, so the effect runs from the old
    /// spot to the new one.
    /// </summary>
    public void setBlinkItem(Vector3 topos)
    {
        BlinkItem blinkitem = BlinkItemTools.Instance().getBlinkItemFromPoolById(false);
        blinkitem.fromPos = client_calc_pos;
        blinkitem.toPos = topos;
        blinkitem.isShow = true;

        setClientPos(topos);
    }

    int lastPlayerState
    {
        set
        {
            if (mlastPlayerState == value)
            {
                return;
            }
            // When the local fighter leaves state 1, it asks the mediator for a position check;
            // this happens before the field changes.
            if (mvo.isSelf
                && mlastPlayerState==1
                && value != 1
                && m_battle_win_control!=null)
            {
                m_battle_win_control.sendToGsSelfPosCalcCheck();
            }


            mlastPlayerState = value;
            // Only the local fighter plays state sounds, the jump sound in state 1 and the plane
            // sound in state 0; stopEffect silences each one when its state ends.
            if (mvo.isSelf)
            {
                if (mlastPlayerState == 1)
                {
                    playEffect(AudioManager.audio_effect_jump, false);
                }
                else
                {
                    stopEffect(AudioManager.audio_effect_jump);
                }
                if (mlastPlayerState == 0)
                {
                    playEffect(AudioManager.audio_effect_plane, false);
                }
                else
                {
                    stopEffect(AudioManager.audio_effect_plane);
                }
            }

            // State 0 hides the model outright.
            if (mlastPlayerState == 0)
            {
                isShowRole = -1;
            }

            // State 1 hides m_go_yingzi, snaps to role_pos_3d and shows m_go_jls; every other
            // state turns m_go_yingzi on and m_go_jls off.
            if (mlastPlayerState != 1)
            {
                m_go_yingzi.SetActive(true);
                m_go_jls.SetActive(false);
            }
            else
            {
                m_go_yingzi.SetActive(false);
                setClientPos(mvo.role_pos_3d);
                m_go_jls.SetActive(true);
            }
        }
    }

    /// <summary>
    /// A step sound never starts while another sound is playing, and the plane sound is the only
    /// one played looped. lastEffectSound records what stopEffect is allowed to stop.
    /// </summary>
    public void playEffect(string effcetsound, bool notinterrupt = true)
    {
        if (m_audio_source.isPlaying
            && effcetsound == AudioManager.audio_effect_step)
        {
            return;
        }

        lastEffectSound = effcetsound;
        bool bloop = lastEffectSound == AudioManager.audio_effect_plane;

        Common.audio.PlaySoundWithAudioSource(m_audio_source, Common.res.getBattleEffectById(lastEffectSound),bloop, notinterrupt);
    }

    /// <summary>
    /// Stops only if name was the last sound started, so ending a state does not cut off a later
    /// sound such as a shot.
    /// </summary>
    void stopEffect(string name)
    {
        if (lastEffectSound == name)
        {
            Common.audio.StopSound(m_audio_source);
        }
    }

    void initPos()
    {
        if (mvo == null)
        {
            return;
        }
        setClientPos(mvo.role_pos_3d);
    }

    /// <summary>
    /// The local fighter loads a Self_-prefixed model and gets a Rigidbody with infinite drag and
    /// frozen rotation, so physics forces do not set it drifting or spinning.
    /// </summary>
    void setAvatar()
    {
        if (mvo == null)
        {
            return;
        }

        string fileName = mvo.avatarId.ToString();
        if (mvo.isSelf)
        {
            fileName = "Self_" + fileName;
            m_rigid_body = gameObject.AddComponent<Rigidbody>();
            m_rigid_body.angularDrag = float.PositiveInfinity;
            m_rigid_body.drag = float.PositiveInfinity;
            m_rigid_body.freezeRotation = true;
        }

        // Clears the previous model before the asynchronous load adds the new one.
        MyTools.DestroyChildren(m_hero_layer);
        // The callback parents the model under m_hero_layer, resets its local transform, caches
        // its components and collects the renderers used for grass fading.
        Common.res.GetHero(fileName, (UnityEngine.Object asset) =>
        {
            GameObject hero_go = asset as GameObject;
            hero_item = hero_go.GetComponent<HeroItem>();
            hero_go.transform.parent = m_hero_layer.transform;
            hero_go.transform.localPosition = Vector3.zero;
            hero_go.transform.localRotation = Quaternion.identity;
            hero_go.transform.localScale = Vector3.one;
            anim_control = hero_go.GetComponent<AnimControl>();
            fbx_control = hero_item.GetComponent<FbxController>();
            var static_avatar_vo = StaticDataModel.getStaticAvatarVO(mvo.avatarId);
            anim_control.avatarId = static_avatar_vo.modelId;
            if (vo.isSelf)
            {
                // The local fighter loads all its guns up front, so setGun later only toggles
                // them.
                selfpreLoadGun();
            }
            renders_need_hide_in_grass = m_hero_layer.GetComponentsInChildren<Renderer>();
        });

        m_txt_name.Text = mvo.nick;
    }

    public int lastWeaponId
    {
        get
        {
            return mLastWeaponId;
        }
        set
        {
            // Does nothing until the model has loaded, and mLastWeaponId keeps its old value, so
            // the weapon is applied on a later vo assignment.
            if (hero_item == null)
            {
                return;
            }
            if (anim_control == null)
            {
                return;
            }
            // The animation receives the id even when the gun itself is unchanged.
            anim_control.weaponId = value;
            if (mLastWeaponId == value)
            {
                return;
            }
            mLastWeaponId = value;

            // Other fighters load a missing gun on demand; the local fighter's guns were
            // preloaded.
            Transform gunTransform = setGun(mLastWeaponId, !mvo.isSelf);
            if (gunTransform != null)
            {
                gunTransform.gameObject.SetActive(true);
            }

            // The renderer list is refreshed because a gun model may have been added.
            renders_need_hide_in_grass = m_hero_layer.GetComponentsInChildren<Renderer>();
        }
    }

    /// <summary>
    /// Hides all four gun layers, then returns the layer for gunId 2, 3, 5 or 6 for the caller to
    /// show; any other id returns null and leaves no gun visible. When needCheckGetWeapom is set
    /// and the layer is empty, it starts loading Self_Weapon_N or Weapon_N into it; for example, id
    /// 3 for another fighter loads Weapon_3.
    /// </summary>
    Transform setGun(int gunId, bool needCheckGetWeapom)
    {
        string gun_path = string.Empty;
        Transform gun_layer_parent = null;
        bool hasGunChild=false;

        hero_item.m_m4_layer.SetActive(false);
        hero_item.m_shot_layer.SetActive(false);
        hero_item.m_jjq_layer.SetActive(false);
        hero_item.m_shouqiang_layer.SetActive(false);

        if (gunId == 2)
        {
            gun_layer_parent = hero_item.m_m4_layer.transform;
        }
        else if (gunId == 3)
        {
            gun_layer_parent = hero_item.m_shot_layer.transform;
        }
        else if (gunId == 5)
        {
            gun_layer_parent = hero_item.m_jjq_layer.transform;
        }
        else if (gunId == 6)
        {
            gun_layer_parent = hero_item.m_shouqiang_layer.transform;
        }

        if (needCheckGetWeapom)
        {
            if(gun_layer_parent !=null)
            {
                hasGunChild = gun_layer_parent.childCount > 0 ? true : false;
            }
    
            if (!hasGunChild && gun_layer_parent != null)
            {
                if (mvo.isSelf)
                {
                    gun_path = "Self_Weapon_" + gunId + "";
                }
                else
                {
                    gun_path = gun_path + "Weapon_" + gunId + "";
                }

                Common.res.GetWeapon(gun_path, (UnityEngine.Object asset) =>
                {
                    GameObject m_weapon = asset as GameObject;
                    m_weapon.transform.parent = gun_layer_parent;
                    m_weapon.transform.localPosition = Vector3.zero;
                    m_weapon.transform.localRotation = Quaternion.identity;
                    m_weapon.transform.localScale = Vector3.one;
                });
            }
        }

        return gun_layer_parent;
    }

    /// <summary>
    /// Loops over ids 2, 3, 5 and 6, skipping 4, so each gun layer gets its model loaded once.
    /// </summary>
    void selfpreLoadGun()
    {
        hero_item.m_m4_layer.SetActive(false);
        hero_item.m_shot_layer.SetActive(false);
        hero_item.m_jjq_layer.SetActive(false);
        hero_item.m_shouqiang_layer.SetActive(false);

        for (int i=2;i<7;i++)
        {
            if(i==4)
            {
                continue;
            }
            setGun(i, true);
        }
    }

    /// <summary>
    /// Acts once per isfireOut flag: it plays the sound named by the weapon id, turns other
    /// fighters toward face_To, runs the fire animation, clears the flag, then spawns one bullet
    /// per entry in bulletShortList.
    /// </summary>
    public void fire()
    {
        if (mvo == null || mvo.isfireOut == 0)
        {
            return;
        }
        playEffect(mvo.weapon_use_id.ToString(), true);
        if (!mvo.isSelf)
        {
            anim_control.aimTo(mvo.face_To);
        }
        anim_control.fire();

        mvo.isfireOut = 0;

        int c = mvo.bulletShortList.Count;
        if (c > 0)
        {
            for (int i = 0; i < c; i++)
            {
                Vector3 vec = mvo.bulletShortList[i];
                bool needfirShort = false;
                // Only one bullet gets the muzzle flash: index 0 when there is a single bullet,
                // otherwise index 3. Example: 5 directions flash at index 3, while 2 or 3
                // directions get no flash.
                if (i == 0 && c == 1)
                {
                    needfirShort = true;
                }
                else if (i == 3 && c != 1)
                {
                    needfirShort = true;
                }
                bornBulletItem(vec, needfirShort);
            }
            mvo.bulletShortList.Clear();
        }
    }

    /// <summary>
    /// Only the local fighter records the target id (-1 for none) and starts the aim animation; for
    /// other fighters only aimFighter changes.
    /// </summary>
    public void setAimFighter(FighterItem target)
    {
        aimFighter = target;
        if (mvo.isSelf)
        {
            if (target == null)
            {
                mvo.aimTargetFighterId = -1;
            }
            else
            {
                mvo.aimTargetFighterId = target.vo.fighterId;
            }
            anim_control.aim();
        }
    }

    public void reload()
    {
        // loadingState works as a one-shot flag like isfireOut, and clearing it keeps the same
        // reload from replaying on the next vo assignment.
        if (mvo == null || mvo.loadingState == 0)
        {
            return;
        }
        mvo.loadingState = 0;
        playEffect(AudioManager.audio_effect_reload);
        anim_control.reload(mvo.cur_weapon_used.reloadTime);
    }

    /// <summary>
    /// Weapon ids up to 1 fire no bullets. The bullet starts at the hero's x and z at the raycast
    /// height, pushed 0.7 along dir; hero at (10, 0, 5) with dir (1, 0, 0) launches at (10.7,
    /// height, 5).
    /// </summary>
    void bornBulletItem(Vector3 dir, bool needfirShort)
    {
        if (mLastWeaponId <= 1)
        {
            return;
        }
        BulletItem bulletitem = BulletItemTools.Instance().getBulletItemFromPoolById(false);
        bulletitem.dir = dir;
        bulletitem.bulletRange = mvo.cur_weapon_used.range;

        Vector3 launchPos = new Vector3(hero_item.transform.position.x, Common.m_battle_raycast_height, hero_item.transform.position.z) + dir * 0.7f;
        bulletitem.lastPos = launchPos;
        Quaternion quat = MyTools.VecToQuaternionY(dir);
        bulletitem.transform.rotation = quat;
        if (needfirShort)
        {
            fireShot(launchPos, quat);
        }
    }

    /// <summary>
    /// The flash is shown here and switched off by LateUpdate once more than 0.01 seconds of real
    /// time have passed.
    /// </summary>
    public void fireShot(Vector3 bpos, Quaternion quat)
    {
        if (mLastWeaponId <= 1)
        {
            return;
        }
        mShotEffect = true;
        shot_tick = Time.realtimeSinceStartup;
        m_fire_effect.transform.position = bpos;
        m_fire_effect.transform.rotation = quat;
        m_fire_effect.SetActive(true);
    }

    bool mShotEffect = false;
    float shot_tick = 0;
    /// <summary>
    /// Set from outside through isJoystickMove; it decides whether the local fighter plays its move
    /// animation.
    /// </summary>
    bool mIsJoystickMove;

    /// <summary>
    /// Updates position and leg animation each frame. The local fighter counts as moving when the
    /// joystick says so; other fighters count as moving while more than 0.1 units from role_pos_3d
    /// on the ground plane.
    /// </summary>
    void tweenMove()
    {
        if (mvo == null)
        {
            return;
        }
        bool moveperformed = false;
        if (mvo.isSelf)
        {
            moveperformed = mIsJoystickMove;
        }
        else
        {
            float distance = calcDistance();
            moveperformed = distance > 0.1f;
        }

        bool bjls = mvo.playerState == FighterVO.e_player_state_jumping;
        anim_control.frameUpdate(moveperformed, mvo.move_To, bjls);
        int legState = anim_control.legState;
        if (mvo.isSelf)
        {
            // The step sound plays on walk, run and squat-run leg states; playEffect keeps it from
            // restarting over a playing sound.
            if (legState == leg_state_walk || legState == leg_state_run || legState == leg_state_squat_run)
            {
                playEffect(AudioManager.audio_effect_step, false);
            }

            Vector3 nextPos = transform.position;
            // While jumping, y closes 5*deltaTime of its gap to role_pos_3d each frame, and travel
            // along m_client_speeddir is scaled by 8.
            if (bjls)
            {
                nextPos.y += (mvo.role_pos_3d.y - transform.position.y)* Time.deltaTime*5;
                nextPos += mvo.m_client_speeddir * Time.deltaTime*8;
            }
            else
            {

                // Outside a jump, both branches pin y to 0.
                if (mvo.playerState == FighterVO.e_player_state_plane && mvo.role_pos_3d.y != nextPos.y)
                {
                    nextPos.y = 0;
                }
                else if (nextPos.y != 0)
                {
                    nextPos.y = 0;
                }

                // Walking scales m_client_speeddir by 3, and every other leg state scales it by
                // 5.5.
                if (legState == leg_state_walk)
                {
                    nextPos += mvo.m_client_speeddir * Time.deltaTime*3;
                }
                else
                {
                    nextPos += mvo.m_client_speeddir * Time.deltaTime*5.5f;
                }
            }

            // MovePosition lets the physics step resolve collisions for the local fighter, and the
            // cached position is read back from the transform.
            m_rigid_body.MovePosition(nextPos);
            m_client_calc_pos = transform.position;

        }
        else
        {
            // Other fighters ease toward role_pos_3d by a fraction of the gap each frame: at 60
            // fps smooth is about 0.117, so a 10-unit gap shrinks by about 1.17 units.
            float smooth = Time.smoothDeltaTime * 7;

            if (bjls)
            {
                m_client_calc_pos.y += (mvo.role_pos_3d.y - m_client_calc_pos.y) * Time.smoothDeltaTime * 5;
            }
            else
            {

                // Outside a jump, y is 0, except in the plane state, where it copies role_pos_3d
                // directly.
                if (mvo.playerState != FighterVO.e_player_state_plane)
                {
                    m_client_calc_pos.y = 0;
                }
                else
                {
                    m_client_calc_pos.y = mvo.role_pos_3d.y;
                }
            }
                
            m_client_calc_pos.x += (mvo.role_pos_3d.x - m_client_calc_pos.x) * smooth;
            m_client_calc_pos.z += (mvo.role_pos_3d.z - m_client_calc_pos.z) * smooth;
            transform.position = m_client_calc_pos;
        }
        checkOutSide();
    }

    /// <summary>
    /// Applies only to the local fighter on the ground. Reaching ±half_room on x or z pulls it back
    /// to 3 units inside and asks the mediator for a position check; for example, with half_room
    /// 50, x 51 becomes 47.
    /// </summary>
    void checkOutSide()
    {
        if (mvo.isSelf && mvo.playerState == FighterVO.e_player_state_ground && m_battle_win_control != null)
        {
            Vector3 curpos = m_client_calc_pos;
            bool needsync = false;
            if (curpos.x >= m_battle_win_control.half_room)
            {
                curpos.x = (m_battle_win_control.half_room - 3);
                needsync = true;
            }
            if (curpos.x <= -m_battle_win_control.half_room)
            {
                curpos.x = -(m_battle_win_control.half_room - 3);
                needsync = true;
            }
            if (curpos.z >= m_battle_win_control.half_room)
            {
                curpos.z = (m_battle_win_control.half_room - 3);
                needsync = true;
            }
            if (curpos.z <= -m_battle_win_control.half_room)
            {
                curpos.z = -(m_battle_win_control.half_room - 3);
                needsync = true;
            }
            if(needsync)
            {
                setClientPos(curpos);
                m_battle_win_control.sendToGsSelfPosCalcCheck();
            }
        }
    }

    /// <summary>
    /// Movement runs before aiming, so aim directions use this frame's positions.
    /// </summary>
    void LateUpdate()
    {
        tweenMove();
        aimToUpdate();
        checkAround();

        if (mShotEffect && Time.realtimeSinceStartup - shot_tick > 0.01f)
        {
            m_fire_effect.SetActive(false);
            mShotEffect = false;
        }
        setOtherHpHide();
    }

    /// <summary>
    /// Acts only while the animation reports firing. It aims at the target's drawn position, or at
    /// face_To when there is no live target, and the local fighter writes the aim back into
    /// face_To.
    /// </summary>
    void aimToUpdate()
    {
        if (anim_control.checkIsFire())
        {
            if (aimFighter != null && aimFighter.vo != null)
            {
                Vector3 dir = aimFighter.client_calc_pos - client_calc_pos;
                Vector2 face_dir = new Vector2(dir.x, dir.z);
                anim_control.aimTo(face_dir);
                if (mvo.isSelf)
                {
                    mvo.face_To = face_dir;
                }
            }
            else
            {
                anim_control.aimTo(mvo.face_To);
            }
        }
    }

    public bool isJoystickMove
    {
        get
        {
            return mIsJoystickMove;
        }

        set
        {
            mIsJoystickMove = value;
        }
    }

    /// <summary>
    /// Distance on the ground plane only; y differences are ignored.
    /// </summary>
    float calcDistance()
    {
        float distance = 0f;
        float tempX = m_client_calc_pos.x - mvo.role_pos_3d.x;
        float tempZ = m_client_calc_pos.z - mvo.role_pos_3d.z;
        distance = Mathf.Sqrt(tempX * tempX + tempZ * tempZ);
        return distance;
    }

    int mIsInGrassId = -1;
    /// <summary>
    /// -1 means not in grass. Only the local fighter fades its own renderers here; how other
    /// fighters look in grass is decided in checkOtherInHouseOrInGrass.
    /// </summary>
    public int is_in_grass_Id
    {
        get
        {
            return mIsInGrassId;
        }
        set
        {
            if (mIsInGrassId == value)
            {
                return;
            }
            mIsInGrassId = value;
            if (mvo == null)
            {
                return;
            }
            if (mvo.isSelf)
            {
                bool ishide = mIsInGrassId != -1;
                Color cur_matrial_color = ishide ? hide : show;
                if (renders_need_hide_in_grass != null)
                {
                    for (int i = 0; i < renders_need_hide_in_grass.Length; i++)
                    {
                        renders_need_hide_in_grass[i].material.SetColor("_Color", cur_matrial_color);
                    }
                }
            }
        }
    }

    int mHouseInstanceId = -1;
    /// <summary>
    /// -1 means outside every house. For the local fighter, entering a house turns fog on through
    /// the mediator and leaving turns it off.
    /// </summary>
    public int houseHashInstanceId
    {
        get
        {
            return mHouseInstanceId;
        }
        set
        {
            if (mHouseInstanceId == value)
            {
                return;
            }
            mHouseInstanceId = value;
            if (mHouseInstanceId == -1)
            {
                if (mvo != null && mvo.isSelf && m_battle_win_control != null)
                {
                    m_battle_win_control.setFog(false);
                }
            }
            else
            {
                if (mvo != null && mvo.isSelf && m_battle_win_control != null)
                {
                    m_battle_win_control.setFog(true);
                }
            }
        }
    }
    /// <summary>
    /// Every frame, the local fighter hands its house and grass ids to the mediator.
    /// </summary>
    void checkAround()
    {
        if (mvo == null)
        {
            return;
        }
        if (mvo.isSelf)
        {
            m_battle_win_control.selfHouseInfoStateAndGrassChange(mHouseInstanceId, mIsInGrassId);
        }
    }

    /// <summary>
    /// Sets how this fighter looks from the local fighter's view: 1 shown, 0 faded, -1 hidden, and
    /// state 0 always hides it. Example: a local fighter in grass 3 sees a fighter in grass 3
    /// faded, one in grass 5 hidden and one outside grass shown. From inside a house, only fighters
    /// in the same house are shown.
    /// </summary>
    public void checkOtherInHouseOrInGrass(int selfHouseId, int selfGrassId)
    {
        if (mlastPlayerState == 0)
        {
            isShowRole = -1;
            return;
        }

        if(selfHouseId==-1)
        {
            if(mHouseInstanceId!=-1)
            {
                isShowRole = -1;
                return;
            }

            //if-else进入前提:我没进房子
            if (selfGrassId != -1)//我在草从里
            {
                if (mIsInGrassId==-1)
                {
                    isShowRole = 1;
                }
                else if(mIsInGrassId==selfGrassId)
                {
                    isShowRole = 0;
                }
                else
                {
                    isShowRole = -1;
                }
            }
            else//我没在草丛里
            {
                if (mIsInGrassId != -1)
                {
                    isShowRole = -1;
                }
                else
                {
                    isShowRole = 1;
                }
            }
        }
        else
        {
            if (mHouseInstanceId == selfHouseId)
            {
                isShowRole = 1;
            }
            else
            {
                isShowRole = -1;
            }
        }
    }

    /// <summary>
    /// -2 matches no branch, so assigning it only resets the cache and makes the next real value
    /// apply again.
    /// </summary>
    int mIsShowRole = -2;
    Renderer[] renders_need_hide_in_grass;
    public const int leg_state_idle = 0;
    public const int leg_state_run = 1;
    public const int leg_state_walk = 2;
    public const int leg_state_squat = 3;
    public const int leg_state_squat_run = 4;

    /// <summary>
    /// Repeated values are skipped. Values 1 and 0 enable the model, its sub layer and both show
    /// layers at full or half alpha, while -1 disables them and restores full alpha.
    /// </summary>
    public int isShowRole
    {
        set
        {
            if (mIsShowRole == value)
            {
                return;
            }
            mIsShowRole = value;
            if (mIsShowRole == 1)
            {
                if (renders_need_hide_in_grass != null)
                {
                    for (int i = 0; i < renders_need_hide_in_grass.Length; i++)
                    {
                        renders_need_hide_in_grass[i].material.SetColor("_Color", show);
                    }
                }
                hero_item.m_hero_layer.gameObject.SetActive(true);
                hero_item.m_sub_layer.gameObject.SetActive(true);
                m_show_layer.gameObject.SetActive(true);
                m_showwithdir_layer.gameObject.SetActive(true);
            }
            else if (mIsShowRole == 0)
            {
                if (renders_need_hide_in_grass != null)
                {
                    for (int i = 0; i < renders_need_hide_in_grass.Length; i++)
                    {
                        renders_need_hide_in_grass[i].material.SetColor("_Color", hide);
                    }
                }
                hero_item.m_hero_layer.gameObject.SetActive(true);
                hero_item.m_sub_layer.gameObject.SetActive(true);
                m_show_layer.gameObject.SetActive(true);
                m_showwithdir_layer.gameObject.SetActive(true);
            }
            else if (mIsShowRole == -1)
            {
                if (renders_need_hide_in_grass != null)
                {
                    for (int i = 0; i < renders_need_hide_in_grass.Length; i++)
                    {
                        renders_need_hide_in_grass[i].material.SetColor("_Color", show);
                    }
                }
                hero_item.m_hero_layer.gameObject.SetActive(false);
                hero_item.m_sub_layer.gameObject.SetActive(false);
                m_show_layer.gameObject.SetActive(false);
                m_showwithdir_layer.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The grass and house setters run while mvo and the mediator are still set, so a local fighter
    /// restores its colors and turns fog off before they are cleared. With m_is_first_setvo back to
    /// true, the next vo assignment reruns the full setup.
    /// </summary>
    public void disposeItem()
    {
        mLastWeaponId = -1;
        is_in_grass_Id = -1;
        isShowRole = -2;
        houseHashInstanceId = -1;
        m_otherhpValue = 1;
        last_set_other_hp_tick = 0;
        mvo = null;
        m_is_first_setvo = true;
        hero_item = null;
        MyTools.DestroyChildren(m_hero_layer);
        m_client_calc_pos = Vector3.zero;
        mIsJoystickMove = false;
        m_txt_name.Text = String.Empty;
        m_battle_win_control = null;
        lastEffectSound = String.Empty;
    }

}
