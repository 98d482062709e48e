/*
 * Per-level data for three skills, each built from one skill table row. The numeric columns are
 * parsed through double and then truncated or narrowed. The name and description come from
 * SkillHelper. Each SetSkillString fills whichever TextMesh labels it is given with a prefix
 * string from SkillUI plus the value, and skips any null label. The shorter overloads forward to
 * the longer ones with the description and SP labels as null, so those two fields stay unset.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// One level of Meteor: SP cost, range, attack, gauge cost and whether this is the last level.
/// </summary>
public class SkillMeteorData
{
    public string Descript;
    public string Name;
    public int SkillPointReq;
    public float SkillRange;
    public float SkillAttack;
    public int SkillGageReq;
    public bool IsMaxSkill;

    public SkillMeteorData(SkillListDataSetEntity Data)
    {
        SkillHelper.GetSkillDescAndName(out Descript, out Name, Data);

        // Integer columns go through double and are truncated toward zero. For example, "3.7"
        // gives 3.
        SkillPointReq = (int)double.Parse(Data.cSkillPointRequire);
        // Range and attack are parsed with the invariant culture, so '.' is read as the decimal
        // separator whatever the device locale.
        SkillRange = (float)double.Parse(Data.cSkillRange, CultureInfo.InvariantCulture);
        SkillAttack = (float)double.Parse(Data.cSkillAttack, CultureInfo.InvariantCulture);
        SkillGageReq = (int)double.Parse(Data.cSkillGage);
        // Any nonzero value marks the last level. SetSkillLevelUp in cPlayerStat stops before a
        // level flagged this way.
        IsMaxSkill = ((int)double.Parse(Data.cIsMaxSkill) == 0) ? false : true;
    }

    /// <summary>
    /// Fills every label except the description and SP-cost ones.
    /// </summary>
    public void SetSkillString(TextMesh pName,
                                TextMesh pAttack,
                                TextMesh pRange,
                                TextMesh pGage,
                                TextMesh pType)
    {
        SetSkillString(pName, pAttack, pRange, pGage, pType, null, null);
        return;
    }
    /// <summary>
    /// Each label is optional. A null argument leaves that label untouched, so callers pass null
    /// for the fields they don't show.
    /// </summary>
    public void SetSkillString(TextMesh pName,
                                TextMesh pAttack,
                                TextMesh pRange,
                                TextMesh pGage,
                                TextMesh pType,
                                TextMesh pDesc,
                                TextMesh pReqSP)
    {
        if( null != pName )
        {
            pName.text = Name;
        }
        if( null != pDesc )
        {
            pDesc.text = Descript;
        }
        if (null != pAttack)
        {
            pAttack.text = SkillUI.s_ATT_STRING + SkillAttack.ToString();
        }
        if (null != pRange)
        {
            pRange.text = SkillUI.s_RANGE_STRING + SkillRange.ToString();
        }
        if (null != pGage)
        {
            pGage.text = SkillUI.s_REQSG_STRING + SkillGageReq.ToString();
        }
        if (null != pType)
        {
            // The type label always shows the active-skill string; no other type is set in this
            // method.
            pType.text = SkillUI.s_ACTIVE_STRING;
        }

        if( null != pReqSP )
        {
            pReqSP.text = SkillUI.s_STRING_SP + SkillPointReq.ToString();
        }
        return;
    }

}


/// <summary>
/// One level of Ice Stone. Same columns as Meteor, plus a freeze display that comes from class-wide
/// constants rather than the row.
/// </summary>
public class SkillIceStoneData
{
    public string Descript;
    public string Name;
    public int SkillPointReq;
    public float SkillRange;
    public float SkillAttack;
    public int SkillGageReq;
    public bool IsMaxSkill;

    public SkillIceStoneData(SkillListDataSetEntity Data)
    {
        SkillHelper.GetSkillDescAndName(out Descript, out Name, Data);

        SkillPointReq = (int)double.Parse(Data.cSkillPointRequire);
        SkillRange = (float)double.Parse(Data.cSkillRange, CultureInfo.InvariantCulture);
        SkillAttack = (float)double.Parse(Data.cSkillAttack, CultureInfo.InvariantCulture);
        SkillGageReq = (int)double.Parse(Data.cSkillGage);
        IsMaxSkill = ((int)double.Parse(Data.cIsMaxSkill) == 0) ? false : true;
    }

    /// <summary>
    /// These are shared by every level and are not read from the table. s_FREEZERATE is shown as a
    /// percentage in SetSkillString.
    /// </summary>
    public static float s_FREEZERATE = 1.5f;
    public static float s_FREEZETIME = 8f;

    public void SetSkillString(TextMesh pName,
                                TextMesh pAttack,
                                TextMesh pRange,
                                TextMesh pGage,
                                TextMesh pFreeze,
                                TextMesh pType)
    {
        SetSkillString(pName, pAttack, pRange, pGage, pFreeze, pType, null, null);
    }
    public void SetSkillString(TextMesh pName,
                                TextMesh pAttack,
                                TextMesh pRange,
                                TextMesh pGage,
                                TextMesh pFreeze,
                                TextMesh pType,
                                TextMesh pDesc,
                                TextMesh pReqSP)
    {
        if( null != pName )
        {
            pName.text = Name;
        }
        if( null != pDesc )
        {
            pDesc.text = Descript;
        }
        if (null != pAttack)
        {
            pAttack.text = SkillUI.s_ATT_STRING + SkillAttack.ToString();
        }
        if (null != pRange)
        {
            pRange.text = SkillUI.s_RANGE_STRING + SkillRange.ToString();
        }
        if (null != pGage)
        {
            pGage.text = SkillUI.s_REQSG_STRING + SkillGageReq.ToString();
        }
        if (null != pFreeze)
        {
            // The rate is scaled by 100 for display: 1.5 becomes "150" after the prefix.
            pFreeze.text = SkillUI.s_FREEZERATE_STRING + (s_FREEZERATE * 100f).ToString();
        }
        if( null != pType )
        {
            pType.text = SkillUI.s_ACTIVE_STRING;
        }
        if( null != pReqSP )
        {
            pReqSP.text = SkillUI.s_STRING_SP + SkillPointReq.ToString() ;
        }
    }
}


/// <summary>
/// One level of Shuffle. It has no range. HoldTime is read from the row and shown as the duration.
/// </summary>
public class SkillShuffleData
{
    public string Descript;
    public string Name;
    public int SkillPointReq;
    public float SkillAttack;
    public int SkillGageReq;
    public float HoldTime;
    public bool IsMaxSkill;

    public SkillShuffleData(SkillListDataSetEntity Data)
    {
        SkillHelper.GetSkillDescAndName(out Descript, out Name, Data);

        SkillPointReq = (int)double.Parse(Data.cSkillPointRequire);
        SkillAttack = (float)double.Parse(Data.cSkillAttack, CultureInfo.InvariantCulture);
        SkillGageReq = (int)double.Parse(Data.cSkillGage);
        // HoldTime uses the invariant culture like attack, so "2.5" reads as 2.5 on any locale.
        HoldTime = (float)double.Parse(Data.cHoldTime, CultureInfo.InvariantCulture);
        IsMaxSkill = ((int)double.Parse(Data.cIsMaxSkill) == 0) ? false : true;
    }

    /// <summary>
    /// The parameter order here differs from the other skills, with no range and with duration
    /// before type. Callers must match this signature.
    /// </summary>
    public void SetSkillString( TextMesh pName,
                                TextMesh pAttack,
                                TextMesh pGage,
                                TextMesh pDuration,
                                TextMesh pType)
    {
        SetSkillString(pName, pAttack, pGage, pDuration, pType, null, null);
        return;
    }
    public void SetSkillString( TextMesh pName,
                                TextMesh pAttack,
                                TextMesh pGage,
                                TextMesh pDuration,
                                TextMesh pType,
                                TextMesh pDesc,
                                TextMesh pReqSP)
    {
        if( null != pName )
        {
            pName.text = Name;
        }
        if( null != pDesc )
        {
            pDesc.text = Descript;
        }
        if (null != pAttack)
        {
            pAttack.text = SkillUI.s_ATT_STRING + SkillAttack.ToString();
        }
        if (null != pGage)
        {
            pGage.text = SkillUI.s_REQSG_STRING + SkillGageReq.ToString();
        }
        if (null != pDuration)
        {
            pDuration.text = SkillUI.s_DURATION_STRING + HoldTime.ToString();
        }
        if (null != pType)
        {
            pType.text = SkillUI.s_ACTIVE_STRING;
        }
        if( null != pReqSP )
        {
            pReqSP.text = SkillUI.s_STRING_SP + SkillPointReq.ToString() ;
        }
    }
}
