/*
 * Waits until a given UI state is reached: a tower placement toggle is on, a tower upgrade window
 * is open for a tower type, the skill window is open or a skill is selected in it, or a given
 * active skill is in use. The UI type comes from the data as a number cast to eUI_TYPE. Run
 * dispatches on it to a private check that returns true once the state holds. Some checks also
 * drive input updates or clear a wrong selection, so they are meant to be polled every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CmdIsUIOpenChecker : BaseCommand
{
    public eUI_TYPE _UIType;

    public CmdIsUIOpenChecker() {}
    public override bool Init(int Index, List<string> ArrStr)
    {
        _RTTI = eCOMMAND_TYPE.IsUIOpen;
        _Index = Index;

        // The number is parsed as a double and then cast, so "3" and "3.0" give the same enum
        // value.
        _UIType = (eUI_TYPE)double.Parse(ArrStr[0], CultureInfo.InvariantCulture);

        return true;
    }
 
    public override bool Run() 
    {
        // Every case returns its check's result directly except SkillUI, which falls through to
        // return false while the window is closed.
        switch ( _UIType )
        {
            case eUI_TYPE.IcePlace:
                {
                    return CheckIcePlaceMode();
                }
            case eUI_TYPE.FirePlace:
                {
                    return CheckFirePlaceMode();
                }
            case eUI_TYPE.ElecPlace:
                {
                    return CheckElecPlaceMode();
                }
            case eUI_TYPE.WindPlace:
                {
                    return CheckWindPlaceMode();
                }
            case eUI_TYPE.IceUpgradeUI:
                {
                    return CheckUpgradeUI(eTowerType.Ice);
                }
            case eUI_TYPE.FireUpgradeUI:
                {
                    return CheckUpgradeUI(eTowerType.Fire);
                }
            case eUI_TYPE.ElecUpgradeUI:
                {
                    return CheckUpgradeUI(eTowerType.Electronic);
                }
            case eUI_TYPE.WindUpgradeUI:
                {
                    return CheckUpgradeUI(eTowerType.Wind);
                }
            case eUI_TYPE.SkillUI:
                {
                    if ( GamePlayUIManager.s_Inst._SkillScr.IsOpen )
                        return true;
                }
                break;
            case eUI_TYPE.SkillInsight:
                {
                    return CheckSkillIsSelected(eSkillType.Insite );
                }
            case eUI_TYPE.SkillMight:
                {
                    return CheckSkillIsSelected(eSkillType.Might );
                }
            case eUI_TYPE.SkillHaste:
                {
                    return CheckSkillIsSelected(eSkillType.Haste );
                }
            case eUI_TYPE.SkillHolyFreeze:
                {
                    return CheckSkillIsSelected(eSkillType.HolyFreeze );
                }
            case eUI_TYPE.SkillMeteor:
                {
                    return CheckSkillIsSelected(eSkillType.Meteor );
                }
            case eUI_TYPE.SkillIceStone:
                {
                    return CheckSkillIsSelected(eSkillType.IceStone );
                }
            case eUI_TYPE.SkillShuffle:
                {
                    return CheckSkillIsSelected(eSkillType.Shuffle );
                }
            case eUI_TYPE.UsingMeteor:
                {
                    return CheckActiveSkillUsing(eSkillType.Meteor);
                }
            case eUI_TYPE.UsingIceStone:
                {
                    return CheckActiveSkillUsing(eSkillType.IceStone);
                }
            case eUI_TYPE.UsingShuffle:
                {
                    return CheckActiveSkillUsing(eSkillType.Shuffle);
                }
            // An unknown type is logged and returns false, so the command keeps running without
            // completing.
            default:
                cUtility.Error("CmdIsUIOpenChecker::Run - Unknown UIType - ", _UIType.ToString() );
                break;
        }

        return false;
    }

    public override bool CheckStart() { return false; }

    private bool CheckIcePlaceMode()
    {
        // Each place-mode check casts the shared placement screen to TowerPlaceUI and reads one
        // element's toggle value.
        TowerPlaceUI tpUI = (TowerPlaceUI)GamePlayUIManager.s_Inst._TowerPlaceScr;
        if ( tpUI._tglIceIcon.val )
            return true;

        return false;
    }

    private bool CheckFirePlaceMode()
    {
        TowerPlaceUI tpUI = (TowerPlaceUI)GamePlayUIManager.s_Inst._TowerPlaceScr;
        if ( tpUI._tglFireIcon.val )
            return true;

        return false;
    }

    private bool CheckElecPlaceMode()
    {
        TowerPlaceUI tpUI = (TowerPlaceUI)GamePlayUIManager.s_Inst._TowerPlaceScr;
        if ( tpUI._tglElecIcon.val )
            return true;

        return false;
    }

    private bool CheckWindPlaceMode()
    {
        TowerPlaceUI tpUI = (TowerPlaceUI)GamePlayUIManager.s_Inst._TowerPlaceScr;
        if ( tpUI._tglWindIcon.val )
            return true;

        return false;
    }

    private bool CheckUpgradeUI(eTowerType Ty)
    {
        // Tower input is updated first, so a tower can be selected while the scenario waits.
        GameManager.s_Inst._TowerMgr.InputUpdate();
        TowerUpgradeUI uiScr = (TowerUpgradeUI)GamePlayUIManager.s_Inst._TowerUpgradeScr;
        // This needs a selected tower, an open window and a matching tower type. The null check
        // comes first because the type read goes through the selected tower.
        if ( null != uiScr._SelectedTower &&
             uiScr.IsOpen &&
             Ty == uiScr._SelectedTower._Base._RTTI )
             return true;

         return false;
    }

    private bool CheckSkillIsSelected(eSkillType Type)
    {
        SkillUI skScr = (SkillUI)GamePlayUIManager.s_Inst._SkillScr;
        if ( skScr.IsOpen &&
             Type == skScr._SelectedSkill )
            return true;

        // Any other state resets the selection to Error, so a wrong skill pick is cleared and has
        // to be made again.
        skScr._SelectedSkill = eSkillType.Error;

        return false;
    }

    private bool CheckActiveSkillUsing(eSkillType Type)
    {
        ActiveSkillBase sb = GameManager.s_Inst._PlayerScript._UsingSkill;
        // Completes only while the player is in the ActiveSkill state and has a skill of the given
        // type in use.
        if ( null != sb &&
             ePlayerState.ActiveSkill == GameManager.s_Inst._PlayerScript._Stat._eState &&
             Type == sb._RTTI )
            return true;

        return false;
    }
}
