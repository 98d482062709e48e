/*
 * Declares the game's shared enums: scenario command kinds, difficulty, game and actor states,
 * popup, rank, scene, skill, tower and UI types. Most members take implicit numbers, so inserting
 * a member shifts the value of every later member that has no explicit number.
 */
using UnityEngine;

/// <summary>
/// Error is -1, so OnStartEvent is 0 and each following member counts up by one from there.
/// </summary>
public enum eCOMMAND_TYPE
{
	Error = -1,
	OnStartEvent,
	WaveCountEvent,
	WaveStartEvent,
	WaveStartAndMPEvent,
	WaveStartAndMobEvent,
	StageClearEvent,
	OnLevelupEvent,
	OnMpFullEvent,
    ForceCount,
    TouchWait,
    TowerExist,
    MonsterSelect,
    SkillLevel,
    IsUIOpen,
    IsSGUse,
    SetTalkShow,
    ShowPC,
    ChangePCFace,
    HidePC,
    LoadUI,
    DelUI,
    ObjectAdd,
    ObjectRemove,
    ObjectMove,
    ObjectRotate,
    SetName,
    SetText,
    ClearText,
    OpenUIAct,
    CloseAllUI,
    SetTimeScale,
    EndScenario,
    SetPlayerStat,
    SetEnableUI,
    SetPlayerSGFull,
    SetPlayerMpFull,
    SetWaveRemainTime,
    SleepToNextEvent,
    SetMobSelectMark,
    ObjectAnimation,
    CameraShake,
    PlayEffect,
    SetCameraVal,

}

public enum eDIFFICULTY
{
	Normal,
	Hard,
	Hell,
}

public enum eGameStatus
{
    WaitInit,
    WaitStart,
    WaitNext,
    RuningWave,
    WaveEnded,
    EndGame
}

public enum eLanguage
{
	English,
	Korea,
	Chana,
	Japan,
	Spain,
}

public enum eMonsterState
{
	Idle,
	Running,
	Deaded,
}

public enum ePOPUP_TYPE
{
	Error = -1,
	Continue,///< 다음
	RemoveContinue,///< 제거하기
	SaveAndQuitRemind,///< 저장하고 종료
	WarpRemind,
	RestoreBackup,///< 백업 데이터 적용
	MakeBackup,///< 백업.
	MakeBackup_InGame,///< 인게임 백업.
    ResetSkill,///< 스킬 초기화.
}

public enum ePlayerState
{
	Idle,
	Moveing,
	Placeing,
	PlaceMode,
	PlaceModePicked,
	Upgrade,
	ActiveSkill,
}

/// <summary>
/// Error takes 0, so S is 1 and D is 5.
/// </summary>
public enum eRANK
{
	Error = 0,
	S,
	A,
	B,
	C,
	D,
}

public enum eSCENETYPE
{
	Error = 0,
	Main,
	StageSelect,
	GamePlay,
}

/// <summary>
/// Has the same members in the same order as eSkillType, so a cast by value between the two maps
/// each name onto its namesake.
/// </summary>
public enum eSKILL_TYPE
{
    Error = -1,

    Insite,
    Might,
    Haste,
    HolyFreeze,
    Meteor,
    IceStone,
    Shuffle,
}

public enum eSkillSequence 
{
    Error = -1,

    WaitInput,///< 입력 대기.
    Casting,///< 캐스팅.
    Damaged,///< 미래 데미지 계산 중.
    Ended,///< 미래 데이터 초과시 종료. 이까지.
}

public enum eSkillType
{
    Error = -1,

    Insite,
    Might,
    Haste,
    HolyFreeze,
    Meteor,
    IceStone,
    Shuffle,
}

public enum eTowerState 
{
    Idle,
    Attack,
}

public enum eTowerType
{
    Error = -1,

    Electronic,
    Wind,
    Fire,
    Ice,

    /// <summary>
    /// Earth to Water are pinned at 10 to 13, while Electronic to Ice take 0 to 3 implicitly.
    /// </summary>
    Earth = 10,
    Storm = 11,
    Volcano = 12,
    Water = 13,
}

/// <summary>
/// Values do not follow declaration order: place UIs are 0 to 3, SkillUI is 5, upgrade UIs are 40
/// to 43, skill popups 50 to 56 and the Using members 64 to 66.
/// </summary>
public enum eUI_TYPE
{
    Error = -1,
    /// 타워 lv0일때 배치 UI
    IcePlace,
    FirePlace,
    ElecPlace,
    WindPlace,
    /// 타워 강화 UI
    IceUpgradeUI = 40,
    FireUpgradeUI = 41,
    ElecUpgradeUI = 42,
    WindUpgradeUI = 43,

    /// 스킬 팝업 UI
    SkillUI = 5,
    /// 스킬 각종 팝업.
    SkillInsight = 50,
    SkillMight = 51,
    SkillHaste = 52,
    SkillHolyFreeze = 53,
    SkillMeteor = 54,
    SkillIceStone = 55,
    SkillShuffle = 56,

    /// 유도탄 스킬.
    UsingMeteor = 64,
    UsingIceStone = 65,
    UsingShuffle = 66,
}
