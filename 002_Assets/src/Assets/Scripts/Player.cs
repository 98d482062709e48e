/*
 * Controls a touch-driven player character: Initialize loads level rows and skill data and spawns
 * pointer and placement effects, then each Update snaps the character to the ground and dispatches
 * on the state held in _Stat._eState. Touch input turns camera rays into ground points, which
 * become _TargetPosition and lead either to a walk or, in place mode, to a tower placement request
 * once the character arrives. Kills add MP, skill gauge and experience, with level-ups taking a
 * row from _LevelTable, while skill point spending and active skill selection change the same stat
 * object. The smaller classes parse text data rows into level and passive skill records and write
 * their localized text to TextMesh labels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// CharacterController is required because Initialize fetches it and every walk step goes through
/// its Move.
/// </summary>
[RequireComponent (typeof (CharacterController))]

public class Player : MonoBehaviour
{
    public EffectManager _EffectMgr;
    
    public cPlayerStat _Stat;
    
    public AuraUpdater _AuraScript;
    
    public ActiveSkillBase _UsingSkill;
    
    public Transform _PickingPointer;
    
    public Collider _PickCollider;

    public CharacterController _Control;
    
    /// <summary>
    /// Filled by InitPlayerTable, one entry per table row; the entry for level L sits at index L-1,
    /// as SetPlayerLevel reads it.
    /// </summary>
    public List<PlayerLevelTable> _LevelTable = new List<PlayerLevelTable>();
    
    public static string s_LEVELUP_EFFECT = "Effect/LVUP_FX";
    public static float s_LEVELUP_EFFECT_DURATION = 4.5f;
    /// <summary>
    /// Seconds in the same state before IdleUpdate switches to the idle-wait animation.
    /// </summary>
    public static float s_IDLE_WAIT_INTERVAL = 5.0f;
    /// <summary>
    /// Ground snapping runs at most once per this many real-time seconds, not every frame.
    /// </summary>
    public static float s_HEIGHT_CHECK_INTERVAL = 0.1f;
    /// <summary>
    /// A single touch held longer than this many real-time seconds starts continuous move tracking
    /// instead of a tap move.
    /// </summary>
    public static float s_MOVESTART_CHECKTIME = 0.35f;
    /// <summary>
    /// Holy freeze is applied to nearby monsters at most once per this many game-time seconds.
    /// </summary>
    public static float s_HOLYFREEZECHECK_INTERVAL = 0.2f;
    
    /// <summary>
    /// Reset by ChangeState and when the idle-wait clip finishes; IdleUpdate compares it with
    /// Time.time.
    /// </summary>
    public float _LastIdleStateTime;
    
    /// <summary>
    /// End time of the idle-wait clip, with zero meaning no clip is timed yet.
    /// </summary>
    public float _EndTime;
    
    /// <summary>
    /// Current smoothed walk speed; it is kept between walks, so a new walk ramps up from whatever
    /// value was left.
    /// </summary>
    public float _MoveVal;
    
    public Vector3 _TargetPosition;
    
    public LayerMask _PlaceLayerMask;
    
    public LayerMask _GroundMask;
    
    public LayerMask _CollisionMask;
    
    public Animation _Ani;
    
    public Transform _Trans;
    
    public Transform _PlaceEffect;
    
    public Transform _PlaceDisableEffect;
    
    public AudioClip _Levelup;
    
    private string _LevelupPath;
    
    public AudioClip _PickPointer;
    
    private string _PickPointerPath;
    
    
    /// <summary>
    /// Real-time deadline used by GetHeightByWorldPosition to throttle its raycast.
    /// </summary>
    public float _NextHeightCheckTime;
    public float _NextHolyFreezeCheckTime;

    /// <summary>
    /// Zero means no pending single touch; otherwise the real time after which a held touch becomes
    /// a continuous move.
    /// </summary>
    public float _MoveStartTime;
	/// <summary>
	/// While true, InputUpdate returns true at once and ignores touches.
	/// </summary>
	public bool _IsHold = false;
    public void Start()
    {        
        // Each clip is registered under "Sound/" plus its asset name, and the same path is stored
        // for later PlayEffect calls.
        if (null != _Levelup )
        {
            _LevelupPath = "Sound/" + _Levelup.name;
            SoundManager.s_Inst.AddClip(_LevelupPath);
        }
        if (null != GameManager.s_Inst)
        {
            // The level-up effect is registered with the effect manager up front so
            // OnKilledMonster can play it by path.
            GameManager.s_Inst._EffectMgr.AddInstance(s_LEVELUP_EFFECT);
        }        
        if (null != _PickPointer)
        {
            _PickPointerPath = "Sound/" + _PickPointer.name;
            SoundManager.s_Inst.AddClip(_PickPointerPath);        
        }
		_IsHold = false;
    }
    
    /// <summary>
    /// Needs GameManager.s_Inst and its _Resource loaded, because the level table and skill list
    /// are read from there.
    /// </summary>
    public void Initialize( )
    {
        //==================================
        // Create Player Stat Object
        if (this._Stat == null)
        {
            // The stat object is created only if none exists and gets a back reference to this
            // player before skill data is loaded into it.
            this._Stat = new cPlayerStat();
            this._Stat.SetPlayerData(this);
        }
        cUtility.Assert(null != this._Stat);

        if (InitPlayerTable() == false)
        {
            cUtility.Error ("Player::Initialize - InitPlayerTable() Failed!");
        }
        
        // Prefab caching happens before InitSkillData so skill data is read with the prefabs
        // already in place.
        ActiveSkillBase.CachePrefabDatas();
        this._Stat.InitSkillData(GameManager.s_Inst._Resource._XMLSkillList);

        //==================================
        _Ani = this.animation;
        
        _Control = GetComponent<CharacterController>();
        cUtility.Assert(_Control);        
     
        // The pick pointer and both placement markers are spawned once here and then only moved
        // and shown or hidden.
        GameObject PointerInst = Instantiate (Resources.Load ("Effect/PickPointer")) as GameObject;
        cUtility.Assert(PointerInst);
                                
        GameObject PlaceEffectInst = Instantiate (Resources.Load ("Effect/PlantEffect")) as GameObject;
        cUtility.Assert(PlaceEffectInst);
        this._PlaceEffect = PlaceEffectInst.transform;
        cUtility.Assert(_PlaceEffect);
        // The valid and invalid placement markers start hidden until PlaceModeInputUpdate picks a
        // tile.
        cUtility.EnableRender(_PlaceEffect, false);
        
        GameObject PlaceDisableEffectInst = Instantiate (Resources.Load ("Effect/PlantDisableEffect")) as GameObject;
        cUtility.Assert(PlaceDisableEffectInst);
        this._PlaceDisableEffect = PlaceDisableEffectInst.transform;
        cUtility.Assert(_PlaceDisableEffect);
        cUtility.EnableRender(_PlaceDisableEffect, false);
        
        this._PickingPointer = PointerInst.transform;
        // A child object named PickingCollider must exist; its collider is kept in _PickCollider.
        Transform PickColliderTrans = transform.FindChild("PickingCollider");
        cUtility.Assert(PickColliderTrans);
        this._PickCollider = PickColliderTrans.collider;
        cUtility.Assert(_PickCollider);
        
        this._Trans = this.transform;
        
        // Shift binds tighter than OR, so each layer index becomes one bit; if Object were layer 8
        // and Tower layer 9, the mask would be 256 | 512 = 768.
        this._PlaceLayerMask = 1 << LayerMask.NameToLayer("Object") | 1 << LayerMask.NameToLayer("Tower");
        this._GroundMask = 1 << LayerMask.NameToLayer("Ground");
        this._CollisionMask = 1 << LayerMask.NameToLayer("Collision");
        
    }
    
    /// <summary>
    /// Level is 1-based, so Level 1 reads _LevelTable[0]; Level 0 or more than the row count throws
    /// from the list indexer.
    /// </summary>
    public void SetPlayerLevel(int Level, int CurExp, int CurSp)
    {
        cUtility.Assert(null != this._Stat);
        this._Stat.SetPlayerLevel(CurExp, _LevelTable[(Level-1)]);
        this._Stat._CurrSp = CurSp;        
    }
    
    /// <summary>
    /// Each passive level L reads entry L-1 of its skill list, and a level of zero or less clears
    /// that skill's level and rate.
    /// </summary>
    public void ApplyPlayerSkill(int Insite, int Might, int Haste, int HolyFreeze, int Meteor, int IceStone, int Shuffle)
    {
        if ( 0 < Insite )
        {
            this._Stat._InsiteLv = Insite;
            // Aura range is set before CreateAuraObject because that method sizes the aura from
            // _Stat._AuraRange.
            this._Stat._AuraRange = this._Stat._SkillInsiteList [(Insite - 1)].Range;

            this._AuraScript = CreateAuraObject(Insite);
        }
        else
        {   
            this._Stat._InsiteLv = 0;
            this._Stat._AuraRange = 0;
            
            if (null != this._AuraScript )
            {
                // Without Insite the aura object is destroyed and the reference cleared, so
                // SkillAuraLevelUp will create a new one later.
                Destroy( this._AuraScript.gameObject );
                this._AuraScript = null;
            }
        }     
        
        if ( 0 < Haste )
        {
            this._Stat._HasteLv = Haste; 
            this._Stat._HasteRate = this._Stat._SkillHasteList [(Haste - 1)].SpeedRate;
        }
        else
        {
            this._Stat._HasteLv = 0;
            this._Stat._HasteRate = 0;
        }
        
        if ( 0 < Might )
        {
            this._Stat._MightLv = Might; 
            this._Stat._MightRate = this._Stat._SkillMightList [(Might - 1)].AttackIncrease;
        }
        else
        {
            this._Stat._MightLv = 0;
            this._Stat._MightRate = 0;
        }
        
        if ( 0 < HolyFreeze )
        {
            this._Stat._HolyFreezeLv = HolyFreeze; 
            this._Stat._HolyFreezeRate = this._Stat._SkillHolyFreezeList [(HolyFreeze - 1)].HolyFreeze;
        }
        else
        {
            this._Stat._HolyFreezeLv = 0;
            this._Stat._HolyFreezeRate = 0;
        }
        
        //for active skill        
        this._Stat._MeteorLv = Meteor;
        this._Stat._IceStoneLv = IceStone;
        this._Stat._ShuffleLv = Shuffle;
        
    }
    
    public void ShowPlayer ( bool bShow )
    {
        cUtility.EnableRender(this._Trans, bShow);
    }
    
    public void Update ()
    {
        // While the scenario manager reports event mode the player does not move, animate or apply
        // holy freeze.
        if ( null != GameManager.s_Inst._ScenarioMgr )
            Update(GameManager.s_Inst._ScenarioMgr._IsEventMode);
        else
            Update(false);
    }
    
    public void Update (bool IsActiveScenarioEvent)
    {
        if (IsActiveScenarioEvent)
            return;
                
        Vector3 retPos = Vector3.zero;
        // Places the character on the ground hit found below it; the throttle makes this a no-op
        // on most frames.
        if (GetHeightByWorldPosition( this._Trans.position, out retPos, true) )
            this._Trans.position = retPos;
        
        switch ( this._Stat._eState )
        {
            case ePlayerState.Idle:         IdleUpdate();               break;
            case ePlayerState.Moveing:      MoveUpdate();               break;
            case ePlayerState.Placeing:     PlaceingUpdate();           break;
            // Both place mode states share one update, which itself tells the picked state from
            // the unpicked one.
            case ePlayerState.PlaceMode:
            case ePlayerState.PlaceModePicked: PlaceModeUpdate();       break;
            case ePlayerState.Upgrade:      UpgradeUpdate();            break;
            case ePlayerState.ActiveSkill:  ActiveSkillUseUpdate();     break;
        }

        // Runs after the state update and in every state, so the holy freeze aura works while
        // walking or using skills.
        UpdateCheckHolyFreeze();
    }

    public void OnDestroy()
    {
    }
    
    /// <summary>
    /// Returns false when the touch was taken by an active skill, by a pending or accepted move, or
    /// by a touch that has just begun; returns true when held, when there is not exactly one touch,
    /// or when the picked point is rejected.
    /// </summary>
    public bool InputUpdate()
    {
        // on active skill, skip input update
        if ( this._Stat._eState == ePlayerState.ActiveSkill )
        {
            this._UsingSkill.WaitInputUpdate();
            return false;
        }
        if ( this._IsHold)
		{
			return true;
		}

        int TouchCnt = cUtility.GetTouchCnt();
        if ( 1 != TouchCnt )
        {
            // Any count other than one touch cancels a pending tap, so a two-finger gesture never
            // turns into a move.
            this._MoveStartTime = 0.0f;
            
            return true;
        }

        Vector2 TouchPos = cUtility.GetTouchPos(0);
        TouchPhase Phase = cUtility.GetTouchPhase(0);
        
        // Example: a touch begins at 10.0 s, setting 10.35; a move phase at 10.2 s returns false,
        // but from 10.5 s every non-ended frame re-picks the target so the character follows the
        // finger.
        if ( Phase != TouchPhase.Ended && this._MoveStartTime != 0.0f && this._MoveStartTime < Time.realtimeSinceStartup)
        {            
            return InputUpdateMoveCheck(Phase, TouchPos);
        }        
        
        if ( Phase == TouchPhase.Began )
        {
            _MoveStartTime = Time.realtimeSinceStartup + s_MOVESTART_CHECKTIME;
        }
        else if ( Phase == TouchPhase.Ended && this._MoveStartTime != 0.0f)
        {
            this._MoveStartTime = 0.0f;
            return InputUpdateMoveCheck(Phase, TouchPos);
        }
        
        return false;
    }
    
    /// <summary>
    /// Sets the target from the touch and enters Moveing; the pointer sound plays only on release,
    /// so a held drag stays silent.
    /// </summary>
    public bool InputUpdateMoveCheck(TouchPhase Phase, Vector2 ScrPos)
    {
        Ray CameraRay = Camera.mainCamera.ScreenPointToRay( new Vector3(ScrPos.x, ScrPos.y, 0.0f) );
        
        Vector3 retWorldPos = Vector3.zero;
        // A rejected pick returns true and leaves the current target and state unchanged.
        if ( GetWorldPosByWorldRay(CameraRay, out retWorldPos) == false)
            return true;
        
        this._TargetPosition = retWorldPos;
        this._PickingPointer.position = this._TargetPosition;
        cUtility.EnableRender(this._PickingPointer, true);
        if ( Phase == TouchPhase.Ended )
            SoundManager.s_Inst.PlayEffect(_TargetPosition, _PickPointerPath);
        
        ChangeState(ePlayerState.Moveing );
        
        return false;
    }
    
    /// <summary>
    /// Only the release of a single touch picks a tile, and the ground point is snapped to the grid
    /// before the placement check.
    /// </summary>
    public void PlaceModeInputUpdate()
    {
        int TouchCnt = cUtility.GetTouchCnt();
        if ( 1 != TouchCnt )
            return;

        Vector2 TouchPos = cUtility.GetTouchPos(0);
        TouchPhase Phase = cUtility.GetTouchPhase(0);
        
        Ray CameraRay = Camera.mainCamera.ScreenPointToRay( new Vector3(TouchPos.x, TouchPos.y, 0.0f) );
        
        // on only touch end is this, update.
        if ( Phase != TouchPhase.Ended)
            return;
        Vector3 WorldPos;
        if (! GetWorldPosByWorldRay(CameraRay, out WorldPos) )
            return;
              
        Vector3 GridPos = cUtility.GetGridPosition(WorldPos );
        
        // object is on the picked tile, can not place tower on that tile.
        if ( ! CheckTowerPlaceAble(GridPos) )
        {            
            // An occupied tile shows the disabled marker and falls back to PlaceMode, so the
            // character does not walk there.
            this._PlaceDisableEffect.position = GridPos;
            cUtility.EnableRender(_PlaceDisableEffect, true);
            
            cUtility.EnableRender(_PlaceEffect, false);
            ChangeState (ePlayerState.PlaceMode );
            
        }
        else
        {
            // A free tile becomes the walk target, and PlaceModeUpdate asks for placement once the
            // character arrives.
            this._TargetPosition = GridPos;
            this._PlaceEffect.position = GridPos;            
            cUtility.EnableRender(_PlaceEffect, true);
            cUtility.EnableRender(_PlaceDisableEffect, false);
            ChangeState (ePlayerState.PlaceModePicked );
        }
    }
    
    public void ChangeState (ePlayerState eState )
    {
        // Leaving Moveing sets the target to the current position, so a later move update has no
        // leftover distance to walk.
        if ( this._Stat._eState == ePlayerState.Moveing && eState != ePlayerState.Moveing)
        {
            this._TargetPosition = _Trans.position;
        }
        
        this._Stat._eState = eState;
        // Every state change restarts the idle timer, which delays the idle-wait animation by
        // s_IDLE_WAIT_INTERVAL.
        this._LastIdleStateTime = Time.time;
    }
    
    public void OnKilledMonster ( int GiveExp, int GiveMp, int GiveSG )
    {
        // MP and skill gauge are added before the max level check, so they are still gained at max
        // level.
        MPAdd ( GiveMp );
        SGAdd ( GiveSG );
        
        // max Level is zero.
        if ( 0 == this._Stat._NextLevelExp )
            return;
        
        this._Stat._CurrExp += GiveExp;
        
        // level up        
        if ( this._Stat._NextLevelExp <= this._Stat._CurrExp )
        {
            // Example: 90 exp with 100 needed plus 25 gained gives 115, and 15 carries into the
            // new level; at most one level-up happens per call.
            int RemainExp = this._Stat._CurrExp - this._Stat._NextLevelExp;
            
            // Indexed by _PlayerLevel, while SetPlayerLevel uses Level-1 for level Level, so this
            // reads the row after the one for a level equal to _PlayerLevel.
            this._Stat.LevelupPlayer( RemainExp, _LevelTable[ this._Stat._PlayerLevel] );
            
            // Player data is saved right after each level-up, before the sound and effect play.
            GameManager.s_Inst.SavePlayerData();
            
            SoundManager.s_Inst.PlayEffect(this._Trans.position, _LevelupPath);
            GameManager.s_Inst._EffectMgr.Play( this._Trans.position, Quaternion.Euler(new Vector3(0, 180, 0)) ,
                                                            s_LEVELUP_EFFECT, s_LEVELUP_EFFECT_DURATION );
        }            
    }
    
    /// <summary>
    /// Checks run in order: a skill point must be left, any aura other than Insite needs Insite
    /// first, and the stat must accept the level-up; a failure at any step spends no point.
    /// </summary>
    public bool SkillAuraLevelUp(eSkillType Ty)
    {
        //no skill point
        if (0 >= this._Stat._CurrSp )
            return false;
        
        // no insite, can not use other aura skill
        if (eSkillType.Insite != Ty && 0 >= this._Stat._InsiteLv )
            return false;
        
        // already max level
        if (this._Stat.SetSkillLevelUp(Ty) == false)
            return false;
        
        // Insite is the only aura that changes range, so only it creates the aura or rescales the
        // existing one.
        if ( Ty == eSkillType.Insite && 0 < this._Stat._InsiteLv)
        {
            if (null == this._AuraScript)
            {
                CreateAuraObject (this._Stat._InsiteLv);
            }
            else
            {
                // only insite skill is aura range.
                this._AuraScript.ResetScale ( this._Stat._AuraRange );
            }
        }
        
        // One point is spent per successful level-up.
        this._Stat._CurrSp--;
        
        return true;
    }
    
    /// <summary>
    /// Same as SkillAuraLevelUp without the Insite requirement or aura handling.
    /// </summary>
    public bool SkillActiveLevelUp(eSkillType Type)
    {
        // no skillpoint
        if (0 >= this._Stat._CurrSp)
            return false;
        
        // already max level
        if (this._Stat.SetSkillLevelUp(Type) == false)
            return false;
        
        this._Stat._CurrSp--;
        
        return true;
    }
    
    //=========================
    // Player state update functions
    private void IdleUpdate()
    {
        // Example: entering idle at 0 s, the wait clip starts after 5 s; with a 3 s clip _EndTime
        // becomes about 8 s, and once passed the timer resets so the plain idle plays for another
        // 5 s.
        if ( this._LastIdleStateTime + s_IDLE_WAIT_INTERVAL < Time.time )
        {
            _Ani.CrossFade(_Stat._PlayerIdle_Wait.name);
            
            if ( _EndTime == 0 )
            {                
                _EndTime = _Ani[_Stat._PlayerIdle_Wait.name].length + Time.time;
            }
            else if ( _EndTime < Time.time )
            {
                _EndTime = 0;
                this._LastIdleStateTime = Time.time;
            }
        }
        else
        {            
            _Ani.CrossFade(_Stat._PlayerIdle.name);
        }
    }
    
    private void MoveUpdate()
    {
        if (PlayerMoveToTarget())
        {
            // On arrival the pick pointer is hidden and the player goes idle, which also fixes the
            // target at the current position.
            cUtility.EnableRender(this._PickingPointer, false);
            ChangeState( ePlayerState.Idle );
        }
    }
    
    private void PlaceingUpdate()
    {
        
    }
    
    private void UpgradeUpdate()
    {
        
    }
    
    private void ActiveSkillUseUpdate()
    {
        this._UsingSkill.Update();
        
        if (null != this._UsingSkill)        
            this._Ani.CrossFade(this._UsingSkill._CurrAni.name);                 
    }
    
    //--------------------------
    // skill check
    void UpdateCheckHolyFreeze ()
    {
        if (0 >= this._Stat._HolyFreezeLv)
            return;
        
        // The next check time is only moved forward when the check runs, so a missing monster
        // manager lets it retry on the next frame.
        if (this._NextHolyFreezeCheckTime < Time.time && null != GameManager.s_Inst._MonsterMgr )
        {
            this._NextHolyFreezeCheckTime = Time.time + s_HOLYFREEZECHECK_INTERVAL;
            
            List<MonsterAI> RangedMobList;
            // Every monster the manager returns within the aura range gets the current holy freeze
            // rate again on each 0.2 s check.
            GameManager.s_Inst._MonsterMgr.GetMonstersByRange (this._Trans.position, this._Stat._AuraRange, out RangedMobList);
            foreach ( MonsterAI Mob in RangedMobList )
            {
                Mob.SetHolyFreezeByPlayer (_Stat._HolyFreezeRate);
            }
        }
    }
    
    //=========================
    // Placemode state
    private void PlaceModeUpdate()
    {   
        // Until a tile is picked the player stands and plays idle animations.
        if ( this._Stat._eState != ePlayerState.PlaceModePicked )
        {
            IdleUpdate();
            return;
        }
        
        // Arrival calls PlaceTowerRequest without changing state here, so this repeats on each
        // frame the player stays within 0.5 units.
        if (PlayerMoveToTarget())
        {
            GamePlayUIManager.s_Inst.PlaceTowerRequest();
        }
    }
    
    //=========================
    // if player move to target finish, return true.
    // else return false;
    private bool PlayerMoveToTarget()
    {
        // Example: speed 0, target speed 4, smoothing 10 and a 0.02 s frame give a blend factor of
        // 0.2, so _MoveVal becomes 0.8 and the step is 0.016 units.
        this._MoveVal = Mathf.Lerp( this._MoveVal, _Stat._MoveSpeed, _Stat._SpeedSmoothing * Time.deltaTime);
        
        Vector3 Direction = this._TargetPosition - _Trans.position;
        // Only horizontal distance is walked; height comes from the ground snapping in Update.
        Direction.y = 0;
        Vector3 Remain = Direction;
        Direction.Normalize();
        Vector3 DeltaPos =  Direction * this._MoveVal * Time.deltaTime;

        // The step is clipped to the remaining distance so the character stops on the target.
        if ( DeltaPos.magnitude > Remain.magnitude )
            DeltaPos = Remain;

        this._Control.Move(DeltaPos);
                
        _Trans.rotation = Quaternion.LookRotation( Direction );
        
        // Walk animation speed follows the controller's actual speed, capped at 1, so a blocked
        // character barely animates.
        this._Ani[this._Stat._PlayerMoveing.name].speed = Mathf.Clamp (this._Control.velocity.magnitude, 0, 1);
        this._Ani.CrossFade( this._Stat._PlayerMoveing.name );        
        
        Vector3 Diff = this._TargetPosition - this._Trans.position;
        // Arrival uses the full 3D distance, height included, against a 0.5 unit radius.
        if ( Diff.magnitude <= 0.5f )
            return true;
            
        return false;
    }
    
    private void MPAdd (int Mp)
    {
        _Stat._CurrMp += Mp;
        // MP is capped at _MaxMp after adding.
        if ( this._Stat._MaxMp < this._Stat._CurrMp )
            this._Stat._CurrMp = this._Stat._MaxMp;
    }
    
    private void SGAdd (int SG)
    {
        _Stat._CurrSG += SG;
        // The skill gauge is capped at _CurrMaxSG after adding.
        if ( this._Stat._CurrMaxSG < this._Stat._CurrSG )
            this._Stat._CurrSG = this._Stat._CurrMaxSG;
    }
    
    private bool InitPlayerTable()
    {
        PlayerTable Table = GameManager.s_Inst._Resource._XMLPlayerTable;
        
        int ListCnt = Table.GetSize();
        for ( int i = 0; i < ListCnt; ++i )
        {
            PlayerTableDataSetEntity TableData = Table.Get(i);
            
            PlayerLevelTable NewTable = new PlayerLevelTable();
            if ( false == NewTable.Initialize( TableData) )
            {
                cUtility.Error("Player::InitPlayerTable - NewTable.Initialize() Failed!");
                // A failed row empties the whole table so no partial table is kept.
                _LevelTable.Clear();
                
                return false;
            }
            
            // The last row read is marked as the max level.
            if ( i >= ListCnt-1 )
            {
                NewTable._IsMaxLevel = true;
            }
            
            _LevelTable.Add(NewTable);
        }
        
        return true;
    }
    
    private AuraUpdater CreateAuraObject (int InsiteLv)
    {
        GameObject AuraInstance = (Instantiate (Resources.Load ("Effect/Skill_Oora_01")) as GameObject);
        cUtility.Assert(AuraInstance);
        
        // Sets _AuraScript directly as well as returning it, so callers may ignore the return
        // value.
        this._AuraScript = AuraInstance.GetComponent<AuraUpdater>();
        cUtility.Assert(this._AuraScript);
        this._AuraScript.Initialize( this, this._Stat._AuraRange);
        
        return this._AuraScript;
    }
    /// <summary>
    /// Casts 100 units down from 50 above the given point against the ground mask, so ground up to
    /// 50 below or above is found; returns false when throttled or nothing is hit.
    /// </summary>
    public bool GetHeightByWorldPosition(Vector3 PlayerPos, out Vector3 retPos, bool bCheckByTimer)
    {
        retPos = Vector3.zero;
        
        if ( bCheckByTimer )
        {
            // Uses real time, so the throttle keeps running when the game time scale changes.
            if ( this._NextHeightCheckTime < Time.realtimeSinceStartup)
                this._NextHeightCheckTime = Time.realtimeSinceStartup + s_HEIGHT_CHECK_INTERVAL;
            else
                return false;
        }
        
        Vector3 UpOffset = PlayerPos;
        UpOffset.y += 50.0f;
        
        RaycastHit hitData;        
        if (! Physics.Raycast( UpOffset, Vector3.down, out hitData, 100.0f, _GroundMask))
            return false;
        
        retPos = hitData.point;
        return true;
    }
    
    public bool SetActiveSkillUse(eSkillType Type)
    {        
        switch (Type)
        {
            case eSkillType.Meteor:
                // Level L reads entry L-1, so a level of zero gives index -1 and the lookup
                // throws.
                SkillMeteorData MeteorData = _Stat._SkillMeteorList[(_Stat._MeteorLv-1)];
                // Not enough skill gauge returns false without changing state or the skill in use;
                // the gauge is not taken here.
                if ( MeteorData.SkillGageReq > _Stat._CurrSG ) return false;
                _UsingSkill = new ActiveSkillMeteor (this);
                _UsingSkill.Initialize (MeteorData);
            break;
            
            case eSkillType.IceStone:
                SkillIceStoneData IceStoneData = _Stat._SkillIceStoneList[(_Stat._IceStoneLv-1)];
                if ( IceStoneData.SkillGageReq > _Stat._CurrSG ) return false;
                _UsingSkill = new ActiveSkillIceStone (this);
                _UsingSkill.Initialize (IceStoneData);
            break;
            
            case eSkillType.Shuffle:
                SkillShuffleData ShuffleData = _Stat._SkillShuffleList[(_Stat._ShuffleLv-1)];
                if ( ShuffleData.SkillGageReq > _Stat._CurrSG ) return false;
                _UsingSkill = new ActiveSkillShuffle (this);
                _UsingSkill.Initialize (ShuffleData);
            break;
            
            default:
                cUtility.Assert (false);
            break;
        }
        
        // Sets the state directly, not through ChangeState, so the idle timer and target are left
        // as they were.
        this._Stat._eState = ePlayerState.ActiveSkill;
            
        return true;
    }
    
    public void SetDisableActiveSkillUse()
    {
        // Only leaves the skill state if it is current, so calling this in another state changes
        // nothing.
        if (this._Stat._eState == ePlayerState.ActiveSkill)
        {
            this._Stat._eState = ePlayerState.Idle;
            this._UsingSkill = null;
        }
    }
    
    // !! This is Touch
    public bool GetWorldPosByWorldRay(Ray WorldRay, out Vector3 retPickPos)
    {
        retPickPos = Vector3.zero;
        // Any collider on the Collision layer within 100 units of the ray rejects the pick,
        // whether it lies before or behind the ground.
        if ( Physics.Raycast (WorldRay, 100.0f, _CollisionMask) )
            return false;
        
        RaycastHit hit;
        // The pick point is the first ground hit within 100 units.
        if (! Physics.Raycast (WorldRay, out hit, 100.0f, _GroundMask))
        {
            return false;
        }
        
        retPickPos = hit.point;
        return true;
    }
    
    // check for tower place & move
    public bool CheckTowerPlaceAble( Vector3 Pos )
    {
        // Casts straight down from 10 units above the position for 50 units, so objects or towers
        // from 10 above to 40 below the tile block placement.
        Vector3 DownDir = Vector3.zero;
        DownDir.y = -1;
        
        Vector3 CheckPos = Pos;
        CheckPos.y += 10;
        
        if ( Physics.Raycast(CheckPos, DownDir, 50.0f, this._PlaceLayerMask ) )
            return false;
        
        return true;
    }
    
    // tower mp callback
    public void TowerSold ( int Mp )
    {
        // MP from a sold tower goes through MPAdd, so it is capped at the maximum too.
        this.MPAdd (Mp);
    }
}

/// <summary>
/// One row of the level table, with numbers read as double text and truncated to int.
/// </summary>
public class PlayerLevelTable
{
    public int _Level;
    public int _NextExp;
    public int _MaxMP;
    public int _AddSp;
    public bool _IsMaxLevel;
    
    public bool Initialize (PlayerTableDataSetEntity Data)
    {
        // double.Parse uses the current culture here and throws on text it cannot read; "7.9"
        // becomes 7.
        _Level = (int)(double.Parse(Data.cLevel));
        _NextExp = (int)(double.Parse(Data.cExp));
        _MaxMP = (int)(double.Parse(Data.cMaxMP));
        _AddSp = (int)(double.Parse(Data.cAddSP));
        _IsMaxLevel = false;

        return true;
    }
}

public class SkillHelper
{
    public static eLanguage _CurrLanguageType = eLanguage.English;

    /// <summary>
    /// Both outputs start empty, so a language with no case below returns empty name and
    /// description.
    /// </summary>
    public static void GetSkillDescAndName ( out string Desc, out string Name, SkillListDataSetEntity Data )
    {
        Desc = string.Empty;
        Name = string.Empty;

        switch(SkillHelper._CurrLanguageType)
        {
        case eLanguage.English:
            Desc = Data.cDescE;
            Name = Data.cNameE;
        break;
        case eLanguage.Korea:
            Desc = Data.cDescK;
            Name = Data.cNameK;
        break;
        case eLanguage.Chana:
            Desc = Data.cDescC;
            Name = Data.cNameC;
        break;
        case eLanguage.Japan:
            Desc = Data.cDescJ;
            Name = Data.cNameJ;
        break;
        case eLanguage.Spain:
            Desc = Data.cDescS;
            Name = Data.cNameS;
        break;
        }
    }
}

/// <summary>
/// Passive Insite skill data for one level, built from a data row and able to fill UI labels.
/// </summary>
public class SkillInsiteData
{
    public string Descript;
    public string Name;
    public int SkillPointReq;
    public float Range;
    public bool IsMaxSkill;

    public SkillInsiteData (SkillListDataSetEntity Data)
    {
        SkillHelper.GetSkillDescAndName (out Descript, out Name, Data);
        SkillPointReq = (int)(double.Parse(Data.cSkillPointRequire));
        // The invariant culture makes a dot decimal like "1.5" parse the same on any device
        // locale.
        Range = (float)(double.Parse(Data.cAddAuraRange, CultureInfo.InvariantCulture));
        // The flag is truncated first, so "0.5" counts as not max.
        IsMaxSkill = (int)(double.Parse(Data.cIsMaxSkill)) != 0 ? true : false;
    }

    public void SetSkillString(TextMesh pName, TextMesh pAura, TextMesh pType)
    {
        // Passing null for description and SP leaves those labels unchanged.
        SetSkillString(pName, pAura, pType, null, null);
    }

    public void SetSkillString(TextMesh pName, TextMesh pAura, TextMesh pType, TextMesh pDesc, TextMesh pReqSP)
    {
        if ( null != pName )
        {
            pName.text = this.Name;
        }        
        if ( null != pDesc )
        {
            pDesc.text = this.Descript;
        }
        if ( null != pAura )
        {
            pAura.text = SkillUI.s_AURARANGE_STRING + this.Range.ToString();
        }
        if ( null != pType )
        {
            pType.text = SkillUI.s_PASSIVE_STRING;
        }
        if ( null != pReqSP )
        {
            pReqSP.text = SkillUI.s_STRING_SP + this.SkillPointReq.ToString();
        } 
    }
}

public class SkillHasteData
{
    public string Descript;
    public string Name;
    public int SkillPointReq;
    public float SpeedRate;

    public bool IsMaxSkill;

    public SkillHasteData (SkillListDataSetEntity Data)
    {
        SkillHelper.GetSkillDescAndName (out Descript, out Name, Data);
        SkillPointReq = (int)(double.Parse(Data.cSkillPointRequire));
        SpeedRate = (float)(double.Parse(Data.cAddAttSpeedRate, CultureInfo.InvariantCulture));

        IsMaxSkill = (int)(double.Parse(Data.cIsMaxSkill)) != 0 ? true : false;
    }

    public void SetSkillString(TextMesh pName, TextMesh pAura, TextMesh pType)
    {
        SetSkillString(pName, pAura, pType, null, null);
    }

    public void SetSkillString(TextMesh pName, TextMesh pAura, TextMesh pType, TextMesh pDesc, TextMesh pReqSP)
    {
        if ( null != pName )
        {
            pName.text = this.Name;
        }        
        if ( null != pDesc )
        {
            pDesc.text = this.Descript;
        }
        if ( null != pAura )
        {
            // Shown as the change from 100 percent: a rate of 1.25 gives 125 - 100 = "25%", with
            // rounding absorbing float error.
            pAura.text = SkillUI.s_ATTRATE_STRING + ((int)Mathf.Round(this.SpeedRate * 100) - 100).ToString() + "%";
        }
        if ( null != pType )
        {
            pType.text = SkillUI.s_PASSIVE_STRING;
        }
        if ( null != pReqSP )
        {
            pReqSP.text = SkillUI.s_STRING_SP + this.SkillPointReq.ToString();
        } 
    }

}

public class SkillMightData
{
    public string Descript;
    public string Name;
    public int SkillPointReq;
    public float AttackIncrease;

    public bool IsMaxSkill;

    public SkillMightData (SkillListDataSetEntity Data)
    {
        SkillHelper.GetSkillDescAndName (out Descript, out Name, Data);
        SkillPointReq = (int)(double.Parse(Data.cSkillPointRequire));
        AttackIncrease = (float)(double.Parse(Data.cAddAttRate, CultureInfo.InvariantCulture));
        
        IsMaxSkill = (int)(double.Parse(Data.cIsMaxSkill)) != 0 ? true : false;
    }

    public void SetSkillString(TextMesh pName, TextMesh pAura, TextMesh pType)
    {
        SetSkillString(pName, pAura, pType, null, null);
    }

    public void SetSkillString(TextMesh pName, TextMesh pAura, TextMesh pType, TextMesh pDesc, TextMesh pReqSP)
    {
        if ( null != pName )
        {
            pName.text = this.Name;
        }        
        if ( null != pDesc )
        {
            pDesc.text = this.Descript;
        }
        if ( null != pAura )
        {
            // A factor of 1.1 becomes 110 after rounding, shown as "+10%".
            pAura.text = SkillUI.s_ATT_STRING + "+" + ((int)Mathf.Round(this.AttackIncrease * 100) - 100).ToString() + "%";
        }
        if ( null != pType )
        {
            pType.text = SkillUI.s_PASSIVE_STRING;
        }
        if ( null != pReqSP )
        {
            pReqSP.text = SkillUI.s_STRING_SP + this.SkillPointReq.ToString();
        } 
    }
}

public class SkillHolyFreezeData
{
    public string Descript;
    public string Name;
    public int SkillPointReq;
    public float HolyFreeze;

    public bool IsMaxSkill;

    public SkillHolyFreezeData (SkillListDataSetEntity Data)
    {
        SkillHelper.GetSkillDescAndName (out Descript, out Name, Data);
        SkillPointReq = (int)(double.Parse(Data.cSkillPointRequire));
        HolyFreeze = (float)(double.Parse(Data.cHolyFreeze, CultureInfo.InvariantCulture));
        
        IsMaxSkill = (int)(double.Parse(Data.cIsMaxSkill)) != 0 ? true : false;
    }

    public void SetSkillString(TextMesh pName, TextMesh pAura, TextMesh pType)
    {
        SetSkillString(pName, pAura, pType, null, null);
    }

    public void SetSkillString(TextMesh pName, TextMesh pAura, TextMesh pType, TextMesh pDesc, TextMesh pReqSP)
    {
        if ( null != pName )
        {
            pName.text = this.Name;
        }        
        if ( null != pDesc )
        {
            pDesc.text = this.Descript;
        }
        if ( null != pAura )
        {
            // The freeze value is printed as stored, with no scaling, followed by "%".
            pAura.text = SkillUI.s_FREEZERATE_STRING + this.HolyFreeze.ToString() + "%";
        }
        if ( null != pType )
        {
            pType.text = SkillUI.s_PASSIVE_STRING;
        }
        if ( null != pReqSP )
        {
            pReqSP.text = SkillUI.s_STRING_SP + this.SkillPointReq.ToString();
        } 
    }

}
