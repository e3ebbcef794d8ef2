/*
 * Bridges game state and the Animator. Setters for legs, crouch, run, walk-back and speed only
 * touch the Animator when the value changes. The weapon setter swaps clips in through an
 * AnimatorOverrideController built from the avatar id. fire, aim and reload stamp real-time clocks
 * that checkIsFire and checkIsReload measure against. frameUpdate turns movement and fire state
 * into a leg state each frame, and eases the model transform given to init toward the aim or move
 * direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimControl : MonoBehaviour {

	/// <summary>
	/// These values go to the Animator's legState integer; frameUpdate also writes -2 while
	/// jumping.
	/// </summary>
	public const int leg_state_idle = 0;
	public const int leg_state_run = 1;
	public const int leg_state_walk = 2;
	public const int leg_state_squat = 3;
	public const int leg_state_squat_run = 4;
	
	private Animator ani;
	
	private Transform modelTrans;
	
	private bool mIsSelf = false;
	//0,站立idle 1,奔跑run
	private int mLegState = 0;
	private bool mDown;
	private bool mRun;
	private bool mIsWalkBack = false; //往后走
	private bool mReloading = false;
	private float last_reloading_time = 0f;
	private Transform fireTarget = null;
	private float last_fire_time = 0f;
	private bool mHasFireTarget = false;
	private int mWeaponId = -1;

	private List<string> originlist = new List<string>();
	private List<string> overridelist = new List<string>(); 

	private int mAvatarId = 10001;

	private float mAniSpeed = 1f;
	private float mReloadCD = 0.5f;
	void Awake(){
		
		ani = GetComponent<Animator>();
	}
	
	public int weaponId{
		set{

			if(ani == null)
				return;

			// Clips are only rebuilt on a real change. The paths use mAvatarId as it is now, so
			// avatarId must be set before weaponId; setting the avatar alone does not rebuild
			// anything.
			if(mWeaponId == value)
				return;

			mWeaponId = value;

			originlist.Clear();
			overridelist.Clear();
			changeAnimByRole(originlist, overridelist);
			setCurrentAnimation(originlist, overridelist);
		}
	}

	public void init(bool isSelf,Transform dirLayer){
		mIsSelf = isSelf;
		modelTrans = dirLayer;
	}
	
	public int legState{
		get{ return mLegState; }
		set{

			if(ani == null)
				return;

			if(mLegState == value)
				return;

			mLegState = value;
			ani.SetInteger("legState", mLegState);
		}
	}


	public int avatarId{
		set{
			mAvatarId = value;
		}
	}

	/// <summary>
	/// Fills two index-paired lists: base clip names and resource paths for the replacements. For
	/// example, avatar 10001 with weapon 2 maps quan_run to HeroFbm/10001/anim/10001@m4_run. Weapon
	/// 1 adds no reload override. Weapon 4 and unlisted ids add nothing, so the new controller
	/// overrides no clips.
	/// </summary>
	private void changeAnimByRole(List<string> originlist, List<string> overridelist){

		switch(mWeaponId){
		case 1:

			originlist.Add("quan_run");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@quan_run");
			
			originlist.Add("m4_idle_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@quan_idle_up");

			originlist.Add("m4_shoot_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@quan_shoot_up");
			
			break;
		case 2:// m4

			originlist.Add("quan_run");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@m4_run");

			originlist.Add("m4_idle_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@m4_idle_up");
			
			originlist.Add("m4_shoot_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@m4_shoot_up");
			
			originlist.Add("m4_reload_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@m4_reload_up");

			break;
		case 3://散弹枪

			originlist.Add("quan_run");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@shotgun_run");
			
			originlist.Add("m4_idle_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@shotgun_idle_up");

			originlist.Add("m4_shoot_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@shotgun_shoot_up");
			
			originlist.Add("m4_reload_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@shotgun_reload_up");

			break;
		case 4:

			break;
			
		case 5:


			originlist.Add("quan_run");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@ju_run");
			
			originlist.Add("m4_idle_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@ju_idle_up");

			originlist.Add("m4_shoot_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@ju_shoot_up");

			originlist.Add("m4_reload_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@ju_reload_up");
			
			
			break;
		case 6://手枪

			
			originlist.Add("quan_run");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@shouqiang_run");
			
			originlist.Add("m4_idle_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@shouqiang_idle_up");

			originlist.Add("m4_shoot_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@shouqiang_shoot_up");

			originlist.Add("m4_reload_up");
			overridelist.Add("HeroFbm/" + mAvatarId +"/anim/" + mAvatarId+"@shouqiang_reload_up");

			break;
		}
	}
	

	public void setCurrentAnimation(List<string> originClip , List<string> overrideClip) {

		if(ani == null)
			return;

		// If the current controller is already an override, its base is used instead. New
		// overrides then always stack on the base controller, never on a previous override.
		RuntimeAnimatorController rac = ani.runtimeAnimatorController;
		AnimatorOverrideController aoc = rac as AnimatorOverrideController;
		if (aoc != null){
			rac = aoc.runtimeAnimatorController;
		}
		
		AnimatorOverrideController overrideController = new AnimatorOverrideController();
		overrideController.runtimeAnimatorController = rac;
		// originClip and overrideClip must be the same length; entry i of one pairs with entry i
		// of the other.
		for(int i = 0; i < originClip.Count; i++) {
			overrideController[originClip[i]] = Common.res.getAnimClipByName(overrideClip[i]);
		}
		ani.runtimeAnimatorController = overrideController;
	}

	public bool down{
		get{ return mDown; }
		set{

			if(ani == null)
				return;

			if(mDown == value)
				return;

			mDown = value;
			ani.SetBool("is_down",mDown);

		}
	}

	public bool run{
		get{ return mRun; }
		set{

			if(ani == null)
				return;

			if(mRun == value)
				return;

			mRun = value;
			ani.SetBool("is_run",mRun);
		}
	}

	 
	private void setReloadTrigger(){

		if(ani == null)
			return;

		ani.SetTrigger("reload_trigger");

	}

	private void setFireTrigger(){
		if(ani == null)
			return;

		ani.SetTrigger("fire_trigger");
	}

	public float aniSpeed{
		set{

			if(mAniSpeed == value)
				return;

			mAniSpeed = value;
			ani.speed = mAniSpeed;
		}
	}

	public bool isWalkBack{
		set{

			
			if(mIsWalkBack == value)
				return;

			mIsWalkBack = value;
			ani.SetBool("walk_back",mIsWalkBack);
		}
	}

	public void reload(float reloadCD){
		setReloadTrigger();
		mReloadCD = reloadCD;
		last_reloading_time = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Returns false until the first reload, then true for mReloadCD seconds after it. For example,
	/// reload(0.5) at time 10.0 gives true until 10.5.
	/// </summary>
	public bool checkIsReload(){

		if(last_reloading_time == 0f)
			return false;

		if(Time.realtimeSinceStartup - last_reloading_time >= mReloadCD){
			return false;
		}
		return true;
	}

	Quaternion mTargetDir = Quaternion.identity;
	public Quaternion targetDir{
		set{
			mTargetDir = value;
		}
	}

	public void fire(){
		last_fire_time = Time.realtimeSinceStartup;
		setFireTrigger();
	}

	public void aim(){
		last_fire_time = Time.realtimeSinceStartup;
	}

	public void aimTo(Vector2 to){
		mTargetDir = MyTools.VecToQuaternionY_2D(to);
	}

	/// <summary>
	/// The fire window is 0.2 s for the local player and 1.1 s for others. aim() opens the window
	/// without setting the fire trigger.
	/// </summary>
	public bool checkIsFire(){
		float dis = 0.2f;
		
		if(!mIsSelf){
			
			dis = 1.1f;
		}
		
		if(last_fire_time == 0f || Time.realtimeSinceStartup - last_fire_time > dis){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Call this once per frame, after init has set modelTrans.
	/// </summary>
	public void frameUpdate(bool isMove, Vector2 move_to, bool isJump){

		bool fire = checkIsFire ();

		int legState = 0;

		if (isJump) {
			legState = -2;
		} else {
			//0,站立idle 1,奔跑run
			if (!isMove) {
				legState = leg_state_idle;
			}else{
				// Moving while firing makes the legs walk instead of run.
				if(fire){
					legState = leg_state_walk;
				}else{
					legState = leg_state_run;
				}
			}
		}

		this.legState = legState;


		// While firing, the model keeps facing the aim direction; otherwise it turns toward the
		// movement direction. A zero move vector keeps the last heading.
		if(!fire && isMove && move_to != Vector2.zero){
			mTargetDir = MyTools.VecToQuaternionY_2D(move_to);
		}

		// Each call covers 40% of the remaining angle, so the turn eases in over a few frames. The
		// speed of the turn depends on frame rate.
		Quaternion  target = Quaternion.Lerp (modelTrans.rotation, mTargetDir, .4f);
		modelTrans.rotation = target;
	}
}
