/*
 * Reads five XML tables from Unity's Resources folder into C# objects with XmlSerializer, then
 * exposes their rows and columns by row index. Each `*Data` class is the `<Data>` root and holds a
 * list of `*DataSetEntity` rows read from `<Fields><DataSet .../></Fields>`. Every column is an
 * XML attribute kept as a string, so callers parse numbers themselves. Each loader class fetches
 * its TextAsset in Load, deserializes it into `_Data`, and serves getters that all index
 * `_Data.Data`. Load must therefore succeed before GetSize or any getter is called, or they throw
 * NullReferenceException.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

#region DataEntity


#region GameDataDataSetEntity

/// <summary>
/// Root of the GameData table, matched to the `&lt;Data&gt;` element. Because Data is an array
/// property, the serializer builds the complete array of rows and hands it to the setter once.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Data")]
public class GameDataData
{    
    /// <summary>
    /// Starts as an empty list, so reading Data before any assignment yields an empty array rather
    /// than null.
    /// </summary>
    private List<GameDataDataSetEntity> _Row = new List<GameDataDataSetEntity>();
    
    /// <summary>
    /// Rows are taken only from `&lt;DataSet&gt;` children of a `&lt;Fields&gt;` element under the
    /// root, for example `&lt;Data&gt;&lt;Fields&gt;&lt;DataSet
    /// Version="..."/&gt;&lt;/Fields&gt;&lt;/Data&gt;`; elements with other names are skipped.
    /// </summary>
    [XmlArray("Fields"), XmlArrayItem("DataSet")]
    public GameDataDataSetEntity[] Data
    {
        get {
            // ToArray makes a new array on every read. Replacing a slot in the returned array does
            // not touch `_Row`, but the row objects themselves are shared, so setting a property
            // on one changes the loaded table.
            return _Row.ToArray();
        }
        set {
            // Copies the incoming array into a fresh list, so later changes to the caller's array
            // do not reach `_Row`. A null value makes the List constructor throw
            // ArgumentNullException.
            _Row = new List<GameDataDataSetEntity>(value);
        }
    }
}

/// <summary>
/// One row of the GameData table. As an array item, its element name comes from
/// XmlArrayItem("DataSet"), not from this root attribute. Each property maps to the same-named
/// attribute, and an attribute absent in the XML leaves its property null.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class GameDataDataSetEntity
{
    private string _Version;
    private string _StartLevel;
    private string _StartExp;
    private string _ImmuneWave;
    private string _Speedwave;
    private string _BossWave;
    private string _NormalWaveBGM;
    private string _ImmuneWaveSound;
    private string _SpeedWaveSound;
    private string _BossWaveSound;
    
    [XmlAttribute("Version")]
    public string cVersion
    {
        get {
            return _Version;
        }
        set {
            _Version = value;
        }
    }

    [XmlAttribute("StartLevel")]
    public string cStartLevel
    {
        get {
            return _StartLevel;
        }
        set {
            _StartLevel = value;
        }
    }

    [XmlAttribute("StartExp")]
    public string cStartExp
    {
        get {
            return _StartExp;
        }
        set {
            _StartExp = value;
        }
    }

    [XmlAttribute("ImmuneWave")]
    public string cImmuneWave
    {
        get {
            return _ImmuneWave;
        }
        set {
            _ImmuneWave = value;
        }
    }

    /// <summary>
    /// XML attribute names are case-sensitive, so the data file must spell this column "Speedwave"
    /// with a lowercase w, unlike the "SpeedWaveSound" column.
    /// </summary>
    [XmlAttribute("Speedwave")]
    public string cSpeedwave
    {
        get {
            return _Speedwave;
        }
        set {
            _Speedwave = value;
        }
    }

    [XmlAttribute("BossWave")]
    public string cBossWave
    {
        get {
            return _BossWave;
        }
        set {
            _BossWave = value;
        }
    }

    [XmlAttribute("NormalWaveBGM")]
    public string cNormalWaveBGM
    {
        get {
            return _NormalWaveBGM;
        }
        set {
            _NormalWaveBGM = value;
        }
    }

    [XmlAttribute("ImmuneWaveSound")]
    public string cImmuneWaveSound
    {
        get {
            return _ImmuneWaveSound;
        }
        set {
            _ImmuneWaveSound = value;
        }
    }

    [XmlAttribute("SpeedWaveSound")]
    public string cSpeedWaveSound
    {
        get {
            return _SpeedWaveSound;
        }
        set {
            _SpeedWaveSound = value;
        }
    }

    [XmlAttribute("BossWaveSound")]
    public string cBossWaveSound
    {
        get {
            return _BossWaveSound;
        }
        set {
            _BossWaveSound = value;
        }
    }
}

#endregion


#region MonsterListDataSetEntity

/// <summary>
/// Root of the MonsterList table. It has the same
/// `&lt;Data&gt;&lt;Fields&gt;&lt;DataSet/&gt;&lt;/Fields&gt;&lt;/Data&gt;` layout as GameDataData,
/// with the same copy-on-read and copy-on-write array behaviour.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Data")]
public class MonsterListData
{    
    private List<MonsterListDataSetEntity> _Row = new List<MonsterListDataSetEntity>();
    
    [XmlArray("Fields"), XmlArrayItem("DataSet")]
    public MonsterListDataSetEntity[] Data
    {
        get {
            return _Row.ToArray();
        }
        set {
            _Row = new List<MonsterListDataSetEntity>(value);
        }
    }
}

/// <summary>
/// One monster row with 30 string attributes. Attributes are matched by name, not position, so the
/// column order in the XML file does not matter.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class MonsterListDataSetEntity
{
    private string _ID;
    private string _NameE;
    private string _NameK;
    private string _NameC;
    private string _NameJ;
    private string _NameS;
    private string _HP;
    private string _Speed;
    private string _ElecResist;
    private string _FireResist;
    private string _IceResist;
    private string _WindResist;
    private string _MP;
    private string _Exp;
    private string _SkillGage;
    private string _Att;
    private string _Type;
    private string _Scale;
    /// <summary>
    /// Red, green and blue arrive as three separate strings; turning them into a colour is left to
    /// the caller.
    /// </summary>
    private string _ColorR;
    private string _ColorG;
    private string _ColorB;
    private string _Prefab;
    private string _AttackTargetNode;
    private string _HpHeightOffset;
    private string _MoveAni;
    private string _DeadAni;
    private string _DeadSound;
    private string _DamagedSound;
    private string _Effect;
    private string _EffectScale;
    
    [XmlAttribute("ID")]
    public string cID
    {
        get {
            return _ID;
        }
        set {
            _ID = value;
        }
    }

    [XmlAttribute("NameE")]
    public string cNameE
    {
        get {
            return _NameE;
        }
        set {
            _NameE = value;
        }
    }

    [XmlAttribute("NameK")]
    public string cNameK
    {
        get {
            return _NameK;
        }
        set {
            _NameK = value;
        }
    }

    [XmlAttribute("NameC")]
    public string cNameC
    {
        get {
            return _NameC;
        }
        set {
            _NameC = value;
        }
    }

    [XmlAttribute("NameJ")]
    public string cNameJ
    {
        get {
            return _NameJ;
        }
        set {
            _NameJ = value;
        }
    }

    [XmlAttribute("NameS")]
    public string cNameS
    {
        get {
            return _NameS;
        }
        set {
            _NameS = value;
        }
    }

    [XmlAttribute("HP")]
    public string cHP
    {
        get {
            return _HP;
        }
        set {
            _HP = value;
        }
    }

    [XmlAttribute("Speed")]
    public string cSpeed
    {
        get {
            return _Speed;
        }
        set {
            _Speed = value;
        }
    }

    [XmlAttribute("ElecResist")]
    public string cElecResist
    {
        get {
            return _ElecResist;
        }
        set {
            _ElecResist = value;
        }
    }

    [XmlAttribute("FireResist")]
    public string cFireResist
    {
        get {
            return _FireResist;
        }
        set {
            _FireResist = value;
        }
    }

    [XmlAttribute("IceResist")]
    public string cIceResist
    {
        get {
            return _IceResist;
        }
        set {
            _IceResist = value;
        }
    }

    [XmlAttribute("WindResist")]
    public string cWindResist
    {
        get {
            return _WindResist;
        }
        set {
            _WindResist = value;
        }
    }

    [XmlAttribute("MP")]
    public string cMP
    {
        get {
            return _MP;
        }
        set {
            _MP = value;
        }
    }

    [XmlAttribute("Exp")]
    public string cExp
    {
        get {
            return _Exp;
        }
        set {
            _Exp = value;
        }
    }

    [XmlAttribute("SkillGage")]
    public string cSkillGage
    {
        get {
            return _SkillGage;
        }
        set {
            _SkillGage = value;
        }
    }

    [XmlAttribute("Att")]
    public string cAtt
    {
        get {
            return _Att;
        }
        set {
            _Att = value;
        }
    }

    [XmlAttribute("Type")]
    public string cType
    {
        get {
            return _Type;
        }
        set {
            _Type = value;
        }
    }

    [XmlAttribute("Scale")]
    public string cScale
    {
        get {
            return _Scale;
        }
        set {
            _Scale = value;
        }
    }

    [XmlAttribute("ColorR")]
    public string cColorR
    {
        get {
            return _ColorR;
        }
        set {
            _ColorR = value;
        }
    }

    [XmlAttribute("ColorG")]
    public string cColorG
    {
        get {
            return _ColorG;
        }
        set {
            _ColorG = value;
        }
    }

    [XmlAttribute("ColorB")]
    public string cColorB
    {
        get {
            return _ColorB;
        }
        set {
            _ColorB = value;
        }
    }

    [XmlAttribute("Prefab")]
    public string cPrefab
    {
        get {
            return _Prefab;
        }
        set {
            _Prefab = value;
        }
    }

    [XmlAttribute("AttackTargetNode")]
    public string cAttackTargetNode
    {
        get {
            return _AttackTargetNode;
        }
        set {
            _AttackTargetNode = value;
        }
    }

    [XmlAttribute("HpHeightOffset")]
    public string cHpHeightOffset
    {
        get {
            return _HpHeightOffset;
        }
        set {
            _HpHeightOffset = value;
        }
    }

    [XmlAttribute("MoveAni")]
    public string cMoveAni
    {
        get {
            return _MoveAni;
        }
        set {
            _MoveAni = value;
        }
    }

    [XmlAttribute("DeadAni")]
    public string cDeadAni
    {
        get {
            return _DeadAni;
        }
        set {
            _DeadAni = value;
        }
    }

    [XmlAttribute("DeadSound")]
    public string cDeadSound
    {
        get {
            return _DeadSound;
        }
        set {
            _DeadSound = value;
        }
    }

    [XmlAttribute("DamagedSound")]
    public string cDamagedSound
    {
        get {
            return _DamagedSound;
        }
        set {
            _DamagedSound = value;
        }
    }

    [XmlAttribute("Effect")]
    public string cEffect
    {
        get {
            return _Effect;
        }
        set {
            _Effect = value;
        }
    }

    [XmlAttribute("EffectScale")]
    public string cEffectScale
    {
        get {
            return _EffectScale;
        }
        set {
            _EffectScale = value;
        }
    }
}

#endregion


#region PlayerTableDataSetEntity

/// <summary>
/// Root of the PlayerTable table, with the same layout and array copying as the other `*Data`
/// roots.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Data")]
public class PlayerTableData
{    
    private List<PlayerTableDataSetEntity> _Row = new List<PlayerTableDataSetEntity>();
    
    [XmlArray("Fields"), XmlArrayItem("DataSet")]
    public PlayerTableDataSetEntity[] Data
    {
        get {
            return _Row.ToArray();
        }
        set {
            _Row = new List<PlayerTableDataSetEntity>(value);
        }
    }
}

/// <summary>
/// One PlayerTable row with four string columns, each read from the same-named attribute of
/// `&lt;DataSet&gt;`.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class PlayerTableDataSetEntity
{
    private string _Level;
    private string _Exp;
    private string _MaxMP;
    private string _AddSP;
    
    [XmlAttribute("Level")]
    public string cLevel
    {
        get {
            return _Level;
        }
        set {
            _Level = value;
        }
    }

    [XmlAttribute("Exp")]
    public string cExp
    {
        get {
            return _Exp;
        }
        set {
            _Exp = value;
        }
    }

    [XmlAttribute("MaxMP")]
    public string cMaxMP
    {
        get {
            return _MaxMP;
        }
        set {
            _MaxMP = value;
        }
    }

    [XmlAttribute("AddSP")]
    public string cAddSP
    {
        get {
            return _AddSP;
        }
        set {
            _AddSP = value;
        }
    }
}

#endregion


#region ScenarioLoaderDataSetEntity

/// <summary>
/// Root of a scenario table. ScenarioLoader reuses this one type for whichever XML file it is told
/// to load.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Data")]
public class ScenarioLoaderData
{    
    private List<ScenarioLoaderDataSetEntity> _Row = new List<ScenarioLoaderDataSetEntity>();
    
    [XmlArray("Fields"), XmlArrayItem("DataSet")]
    public ScenarioLoaderDataSetEntity[] Data
    {
        get {
            return _Row.ToArray();
        }
        set {
            _Row = new List<ScenarioLoaderDataSetEntity>(value);
        }
    }
}

/// <summary>
/// Nine generic columns, Val0 to Val8. GetLineToStringArray returns them in that order, and an
/// attribute missing from a row gives a null entry.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class ScenarioLoaderDataSetEntity
{
    private string _Val0;
    private string _Val1;
    private string _Val2;
    private string _Val3;
    private string _Val4;
    private string _Val5;
    private string _Val6;
    private string _Val7;
    private string _Val8;
    
    [XmlAttribute("Val0")]
    public string cVal0
    {
        get {
            return _Val0;
        }
        set {
            _Val0 = value;
        }
    }

    [XmlAttribute("Val1")]
    public string cVal1
    {
        get {
            return _Val1;
        }
        set {
            _Val1 = value;
        }
    }

    [XmlAttribute("Val2")]
    public string cVal2
    {
        get {
            return _Val2;
        }
        set {
            _Val2 = value;
        }
    }

    [XmlAttribute("Val3")]
    public string cVal3
    {
        get {
            return _Val3;
        }
        set {
            _Val3 = value;
        }
    }

    [XmlAttribute("Val4")]
    public string cVal4
    {
        get {
            return _Val4;
        }
        set {
            _Val4 = value;
        }
    }

    [XmlAttribute("Val5")]
    public string cVal5
    {
        get {
            return _Val5;
        }
        set {
            _Val5 = value;
        }
    }

    [XmlAttribute("Val6")]
    public string cVal6
    {
        get {
            return _Val6;
        }
        set {
            _Val6 = value;
        }
    }

    [XmlAttribute("Val7")]
    public string cVal7
    {
        get {
            return _Val7;
        }
        set {
            _Val7 = value;
        }
    }

    [XmlAttribute("Val8")]
    public string cVal8
    {
        get {
            return _Val8;
        }
        set {
            _Val8 = value;
        }
    }
}

#endregion


#region SkillListDataSetEntity

/// <summary>
/// Root of the SkillList table, with the same layout and array copying as the other `*Data` roots.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Data")]
public class SkillListData
{    
    private List<SkillListDataSetEntity> _Row = new List<SkillListDataSetEntity>();
    
    [XmlArray("Fields"), XmlArrayItem("DataSet")]
    public SkillListDataSetEntity[] Data
    {
        get {
            return _Row.ToArray();
        }
        set {
            _Row = new List<SkillListDataSetEntity>(value);
        }
    }
}

/// <summary>
/// One skill row with 21 string attributes. The name columns are declared NameK first, but they
/// bind by attribute name, so file order is irrelevant.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class SkillListDataSetEntity
{
    private string _Type;
    private string _NameK;
    private string _NameE;
    private string _NameC;
    private string _NameJ;
    private string _NameS;
    private string _IsMaxSkill;
    private string _AddAuraRange;
    private string _AddAttRate;
    private string _AddAttSpeedRate;
    private string _HolyFreeze;
    private string _SkillPointRequire;
    private string _SkillRange;
    private string _SkillAttack;
    private string _SkillGage;
    private string _HoldTime;
    private string _DescE;
    private string _DescK;
    private string _DescC;
    private string _DescJ;
    private string _DescS;
    
    [XmlAttribute("Type")]
    public string cType
    {
        get {
            return _Type;
        }
        set {
            _Type = value;
        }
    }

    [XmlAttribute("NameK")]
    public string cNameK
    {
        get {
            return _NameK;
        }
        set {
            _NameK = value;
        }
    }

    [XmlAttribute("NameE")]
    public string cNameE
    {
        get {
            return _NameE;
        }
        set {
            _NameE = value;
        }
    }

    [XmlAttribute("NameC")]
    public string cNameC
    {
        get {
            return _NameC;
        }
        set {
            _NameC = value;
        }
    }

    [XmlAttribute("NameJ")]
    public string cNameJ
    {
        get {
            return _NameJ;
        }
        set {
            _NameJ = value;
        }
    }

    [XmlAttribute("NameS")]
    public string cNameS
    {
        get {
            return _NameS;
        }
        set {
            _NameS = value;
        }
    }

    [XmlAttribute("IsMaxSkill")]
    public string cIsMaxSkill
    {
        get {
            return _IsMaxSkill;
        }
        set {
            _IsMaxSkill = value;
        }
    }

    [XmlAttribute("AddAuraRange")]
    public string cAddAuraRange
    {
        get {
            return _AddAuraRange;
        }
        set {
            _AddAuraRange = value;
        }
    }

    [XmlAttribute("AddAttRate")]
    public string cAddAttRate
    {
        get {
            return _AddAttRate;
        }
        set {
            _AddAttRate = value;
        }
    }

    [XmlAttribute("AddAttSpeedRate")]
    public string cAddAttSpeedRate
    {
        get {
            return _AddAttSpeedRate;
        }
        set {
            _AddAttSpeedRate = value;
        }
    }

    [XmlAttribute("HolyFreeze")]
    public string cHolyFreeze
    {
        get {
            return _HolyFreeze;
        }
        set {
            _HolyFreeze = value;
        }
    }

    [XmlAttribute("SkillPointRequire")]
    public string cSkillPointRequire
    {
        get {
            return _SkillPointRequire;
        }
        set {
            _SkillPointRequire = value;
        }
    }

    [XmlAttribute("SkillRange")]
    public string cSkillRange
    {
        get {
            return _SkillRange;
        }
        set {
            _SkillRange = value;
        }
    }

    [XmlAttribute("SkillAttack")]
    public string cSkillAttack
    {
        get {
            return _SkillAttack;
        }
        set {
            _SkillAttack = value;
        }
    }

    [XmlAttribute("SkillGage")]
    public string cSkillGage
    {
        get {
            return _SkillGage;
        }
        set {
            _SkillGage = value;
        }
    }

    [XmlAttribute("HoldTime")]
    public string cHoldTime
    {
        get {
            return _HoldTime;
        }
        set {
            _HoldTime = value;
        }
    }

    [XmlAttribute("DescE")]
    public string cDescE
    {
        get {
            return _DescE;
        }
        set {
            _DescE = value;
        }
    }

    [XmlAttribute("DescK")]
    public string cDescK
    {
        get {
            return _DescK;
        }
        set {
            _DescK = value;
        }
    }

    [XmlAttribute("DescC")]
    public string cDescC
    {
        get {
            return _DescC;
        }
        set {
            _DescC = value;
        }
    }

    [XmlAttribute("DescJ")]
    public string cDescJ
    {
        get {
            return _DescJ;
        }
        set {
            _DescJ = value;
        }
    }

    [XmlAttribute("DescS")]
    public string cDescS
    {
        get {
            return _DescS;
        }
        set {
            _DescS = value;
        }
    }
}

#endregion
#endregion

#region EntityManager


#region GameDataManager

/// <summary>
/// Loader for the GameData table. `_XMLData` is public, so a caller may assign a TextAsset before
/// Load to bypass the Resources lookup. `_Data` stays null until a Load succeeds.
/// </summary>
public class GameData
{
    public TextAsset      _XMLData;
    public GameDataData    _Data;

    public void Load()
    {        
        // Resources is queried only while no asset is cached. Later Load calls reuse the cached
        // asset and simply deserialize it again.
        if(null == _XMLData)
        {
            // The path is relative to a Resources folder and has no file extension. The `as` cast
            // yields null, instead of throwing, if the loaded asset is not a TextAsset.
            _XMLData = Resources.Load("XML/GameData") as TextAsset;
        }

        if(null == _XMLData)
        {
            // Logs and returns without touching `_Data`. After a first-call failure `_Data` stays
            // null, and every getter would throw.
            Debug.LogError("Resources.Load(XML/GameData) XML Load Failed!!");
            return;
        }

        string data = _XMLData.text; 
        // Deserialize throws InvalidOperationException if the text is not well-formed XML or its
        // root element is not `<Data>`.
        XmlSerializer serializer = new XmlSerializer(typeof(GameDataData));        
        StringReader stringReader = new StringReader(data);

        // Replaces the whole table, so references taken from an earlier GetArray still point at
        // the old rows.
        _Data = serializer.Deserialize (stringReader) as GameDataData;
    }

    /// <summary>
    /// Row count. It reads Data, which copies the row array each time it is called.
    /// </summary>
    public int GetSize() {
        return _Data.Data.Length; 
    }

    /// <summary>
    /// Returns a new array on each call, but the row objects inside it are shared with the loaded
    /// table.
    /// </summary>
    public GameDataDataSetEntity[] GetArray()
    {
        return _Data.Data;
    }

    /// <summary>
    /// Idx is zero-based; a value below 0 or at least GetSize() throws IndexOutOfRangeException.
    /// </summary>
    public GameDataDataSetEntity Get(int Idx)
    {
        return _Data.Data[Idx];
    }
    
    /// <summary>
    /// Like every per-column getter below, this copies the whole row array before reading one
    /// field. Looping over 100 rows for 10 columns therefore makes 1000 array copies; fetching rows
    /// through GetArray once avoids this.
    /// </summary>
    public string GetVersion(int Idx)
    {
        return _Data.Data[Idx].cVersion;
    }
    
    public string GetStartLevel(int Idx)
    {
        return _Data.Data[Idx].cStartLevel;
    }
    
    public string GetStartExp(int Idx)
    {
        return _Data.Data[Idx].cStartExp;
    }
    
    public string GetImmuneWave(int Idx)
    {
        return _Data.Data[Idx].cImmuneWave;
    }
    
    public string GetSpeedwave(int Idx)
    {
        // Returns the lowercase-w "Speedwave" attribute.
        return _Data.Data[Idx].cSpeedwave;
    }
    
    public string GetBossWave(int Idx)
    {
        return _Data.Data[Idx].cBossWave;
    }
    
    public string GetNormalWaveBGM(int Idx)
    {
        return _Data.Data[Idx].cNormalWaveBGM;
    }
    
    public string GetImmuneWaveSound(int Idx)
    {
        return _Data.Data[Idx].cImmuneWaveSound;
    }
    
    public string GetSpeedWaveSound(int Idx)
    {
        return _Data.Data[Idx].cSpeedWaveSound;
    }
    
    public string GetBossWaveSound(int Idx)
    {
        return _Data.Data[Idx].cBossWaveSound;
    }

}

#endregion


#region MonsterListManager

/// <summary>
/// Loader for the MonsterList table. It follows the same Load-then-index contract as GameData:
/// `_Data` is null until a Load succeeds.
/// </summary>
public class MonsterList
{
    public TextAsset      _XMLData;
    public MonsterListData    _Data;

    /// <summary>
    /// Fetches "XML/MonsterList" only when no asset is cached. On failure it logs an error and
    /// leaves `_Data` as it was.
    /// </summary>
    public void Load()
    {        
        if(null == _XMLData)
        {
            _XMLData = Resources.Load("XML/MonsterList") as TextAsset;
        }

        if(null == _XMLData)
        {
            Debug.LogError("Resources.Load(XML/MonsterList) XML Load Failed!!");
            return;
        }

        string data = _XMLData.text; 
        XmlSerializer serializer = new XmlSerializer(typeof(MonsterListData));        
        StringReader stringReader = new StringReader(data);

        // A malformed file or a root other than `<Data>` makes Deserialize throw. In that case the
        // previous `_Data` is kept.
        _Data = serializer.Deserialize (stringReader) as MonsterListData;
    }

    /// <summary>
    /// Row count. Every getter here copies the row array once per call, so cache GetArray() when
    /// reading many fields.
    /// </summary>
    public int GetSize() {
        return _Data.Data.Length; 
    }

    public MonsterListDataSetEntity[] GetArray()
    {
        return _Data.Data;
    }

    /// <summary>
    /// Zero-based row access; an out-of-range Idx throws IndexOutOfRangeException.
    /// </summary>
    public MonsterListDataSetEntity Get(int Idx)
    {
        return _Data.Data[Idx];
    }
    
    public string GetID(int Idx)
    {
        return _Data.Data[Idx].cID;
    }
    
    public string GetNameE(int Idx)
    {
        return _Data.Data[Idx].cNameE;
    }
    
    public string GetNameK(int Idx)
    {
        return _Data.Data[Idx].cNameK;
    }
    
    public string GetNameC(int Idx)
    {
        return _Data.Data[Idx].cNameC;
    }
    
    public string GetNameJ(int Idx)
    {
        return _Data.Data[Idx].cNameJ;
    }
    
    public string GetNameS(int Idx)
    {
        return _Data.Data[Idx].cNameS;
    }
    
    public string GetHP(int Idx)
    {
        return _Data.Data[Idx].cHP;
    }
    
    public string GetSpeed(int Idx)
    {
        return _Data.Data[Idx].cSpeed;
    }
    
    public string GetElecResist(int Idx)
    {
        return _Data.Data[Idx].cElecResist;
    }
    
    public string GetFireResist(int Idx)
    {
        return _Data.Data[Idx].cFireResist;
    }
    
    public string GetIceResist(int Idx)
    {
        return _Data.Data[Idx].cIceResist;
    }
    
    public string GetWindResist(int Idx)
    {
        return _Data.Data[Idx].cWindResist;
    }
    
    public string GetMP(int Idx)
    {
        return _Data.Data[Idx].cMP;
    }
    
    public string GetExp(int Idx)
    {
        return _Data.Data[Idx].cExp;
    }
    
    public string GetSkillGage(int Idx)
    {
        return _Data.Data[Idx].cSkillGage;
    }
    
    public string GetAtt(int Idx)
    {
        return _Data.Data[Idx].cAtt;
    }
    
    /// <summary>
    /// An overload, not a replacement, of object.GetType(). Calling GetType() with no argument on a
    /// MonsterList still returns its System.Type; only GetType(int) reads the Type column.
    /// </summary>
    public string GetType(int Idx)
    {
        return _Data.Data[Idx].cType;
    }
    
    public string GetScale(int Idx)
    {
        return _Data.Data[Idx].cScale;
    }
    
    public string GetColorR(int Idx)
    {
        return _Data.Data[Idx].cColorR;
    }
    
    public string GetColorG(int Idx)
    {
        return _Data.Data[Idx].cColorG;
    }
    
    public string GetColorB(int Idx)
    {
        return _Data.Data[Idx].cColorB;
    }
    
    public string GetPrefab(int Idx)
    {
        return _Data.Data[Idx].cPrefab;
    }
    
    public string GetAttackTargetNode(int Idx)
    {
        return _Data.Data[Idx].cAttackTargetNode;
    }
    
    public string GetHpHeightOffset(int Idx)
    {
        return _Data.Data[Idx].cHpHeightOffset;
    }
    
    public string GetMoveAni(int Idx)
    {
        return _Data.Data[Idx].cMoveAni;
    }
    
    public string GetDeadAni(int Idx)
    {
        return _Data.Data[Idx].cDeadAni;
    }
    
    public string GetDeadSound(int Idx)
    {
        return _Data.Data[Idx].cDeadSound;
    }
    
    public string GetDamagedSound(int Idx)
    {
        return _Data.Data[Idx].cDamagedSound;
    }
    
    public string GetEffect(int Idx)
    {
        return _Data.Data[Idx].cEffect;
    }
    
    public string GetEffectScale(int Idx)
    {
        return _Data.Data[Idx].cEffectScale;
    }

}

#endregion


#region PlayerTableManager

/// <summary>
/// Loader for the PlayerTable table. It follows the same Load-then-index contract as GameData:
/// `_Data` is null until a Load succeeds.
/// </summary>
public class PlayerTable
{
    public TextAsset      _XMLData;
    public PlayerTableData    _Data;

    /// <summary>
    /// Fetches "XML/PlayerTable" only when no asset is cached. On failure it logs an error and
    /// leaves `_Data` unchanged.
    /// </summary>
    public void Load()
    {        
        if(null == _XMLData)
        {
            _XMLData = Resources.Load("XML/PlayerTable") as TextAsset;
        }

        if(null == _XMLData)
        {
            Debug.LogError("Resources.Load(XML/PlayerTable) XML Load Failed!!");
            return;
        }

        string data = _XMLData.text; 
        XmlSerializer serializer = new XmlSerializer(typeof(PlayerTableData));        
        StringReader stringReader = new StringReader(data);

        _Data = serializer.Deserialize (stringReader) as PlayerTableData;
    }

    public int GetSize() {
        return _Data.Data.Length; 
    }

    public PlayerTableDataSetEntity[] GetArray()
    {
        return _Data.Data;
    }

    /// <summary>
    /// Zero-based row access; an out-of-range Idx throws IndexOutOfRangeException.
    /// </summary>
    public PlayerTableDataSetEntity Get(int Idx)
    {
        return _Data.Data[Idx];
    }
    
    /// <summary>
    /// Level is returned as stored text; callers must parse it before comparing numerically.
    /// </summary>
    public string GetLevel(int Idx)
    {
        return _Data.Data[Idx].cLevel;
    }
    
    public string GetExp(int Idx)
    {
        return _Data.Data[Idx].cExp;
    }
    
    public string GetMaxMP(int Idx)
    {
        return _Data.Data[Idx].cMaxMP;
    }
    
    public string GetAddSP(int Idx)
    {
        return _Data.Data[Idx].cAddSP;
    }

}

#endregion


#region ScenarioLoaderManager

/// <summary>
/// Loads any scenario XML by name into the shared ScenarioLoaderData shape, so one instance can be
/// pointed at different files in turn.
/// </summary>
public class ScenarioLoader
{
	public TextAsset      _XMLData;
	public ScenarioLoaderData    _Data;
	
	/// <summary>
	/// FileName is appended to "XML/", so "Stage1" loads the Resources asset "XML/Stage1".
	/// </summary>
	public void Load(string FileName)
	{        
		// Reloads whenever the requested name differs from the cached asset's name. An asset's
		// name has no folder part, so a FileName with a subfolder never matches and is fetched
		// again on every call.
		if(null == _XMLData || FileName != _XMLData.name)
		{
			// If this lookup fails, `_XMLData` becomes null, and the next call will try Resources
			// again even for the same name.
			_XMLData = Resources.Load("XML/" + FileName) as TextAsset;
		}
		
		if(null == _XMLData)
		{
			// Logs at normal level rather than as an error. `_Data` is not cleared, so after a
			// failed switch the getters keep returning rows from the previously loaded file.
			Debug.Log("Resources.Load(XML/" + FileName + ") XML Load Failed!!");
			return;
		}
		
		string data = _XMLData.text; 
		XmlSerializer serializer = new XmlSerializer(typeof(ScenarioLoaderData));        
		StringReader stringReader = new StringReader(data);
		
		// Replaces the table only when deserialization succeeds; a thrown exception leaves the old
		// rows in place.
		_Data = serializer.Deserialize (stringReader) as ScenarioLoaderData;
	}
	
	/// <summary>
	/// Row count of the most recently loaded scenario file.
	/// </summary>
	public int GetSize() {
		return _Data.Data.Length; 
	}
	
	/// <summary>
	/// Fills retStr with a new list of exactly nine entries, Val0 through Val8 in order; missing
	/// attributes become null entries. Each Add re-reads Data, so one call copies the row array
	/// nine times.
	/// </summary>
	public void GetLineToStringArray(int Idx , out List<string> retStr)
	{
		retStr = null;
		retStr = new List<string>();
		
		retStr.Add(_Data.Data[Idx].cVal0);
		retStr.Add(_Data.Data[Idx].cVal1);
		retStr.Add(_Data.Data[Idx].cVal2);
		retStr.Add(_Data.Data[Idx].cVal3);
		retStr.Add(_Data.Data[Idx].cVal4);
		retStr.Add(_Data.Data[Idx].cVal5);
		retStr.Add(_Data.Data[Idx].cVal6);
		retStr.Add(_Data.Data[Idx].cVal7);
		retStr.Add(_Data.Data[Idx].cVal8);
		
		
	}
}

#endregion


#region SkillListManager

/// <summary>
/// Loader for the SkillList table. It follows the same Load-then-index contract as GameData:
/// `_Data` is null until a Load succeeds.
/// </summary>
public class SkillList
{
    public TextAsset      _XMLData;
    public SkillListData    _Data;

    public void Load()
    {        
        if(null == _XMLData)
        {
            // Uses a direct cast rather than `as`. A missing asset still gives null and reaches
            // the error below, but an asset of another type throws InvalidCastException.
            _XMLData = (TextAsset)Resources.Load("XML/SkillList");
        }

        if(null == _XMLData)
        {
            Debug.LogError("Resources.Load(XML/SkillList) XML Load Failed!!");
            return;
        }

        string data = _XMLData.text; 
        XmlSerializer serializer = new XmlSerializer(typeof(SkillListData));        
        StringReader stringReader = new StringReader(data);

        // Deserialize throws for malformed text or a root other than `<Data>`, and `_Data` then
        // keeps its previous value.
        _Data = serializer.Deserialize (stringReader) as SkillListData;
    }

    /// <summary>
    /// Row count. Like every getter here, it copies the row array on each call.
    /// </summary>
    public int GetSize() {
        return _Data.Data.Length; 
    }

    public SkillListDataSetEntity[] GetArray()
    {
        return _Data.Data;
    }

    /// <summary>
    /// Zero-based row access; an out-of-range Idx throws IndexOutOfRangeException.
    /// </summary>
    public SkillListDataSetEntity Get(int Idx)
    {
        return _Data.Data[Idx];
    }
    
    /// <summary>
    /// An overload beside object.GetType(), not a replacement; the parameterless call still returns
    /// the System.Type.
    /// </summary>
    public string GetType(int Idx)
    {
        return _Data.Data[Idx].cType;
    }
    
    public string GetNameK(int Idx)
    {
        return _Data.Data[Idx].cNameK;
    }
    
    public string GetNameE(int Idx)
    {
        return _Data.Data[Idx].cNameE;
    }
    
    public string GetNameC(int Idx)
    {
        return _Data.Data[Idx].cNameC;
    }
    
    public string GetNameJ(int Idx)
    {
        return _Data.Data[Idx].cNameJ;
    }
    
    public string GetNameS(int Idx)
    {
        return _Data.Data[Idx].cNameS;
    }
    
    /// <summary>
    /// Returned as raw attribute text; how it maps to a boolean is decided by the caller's parsing.
    /// </summary>
    public string GetIsMaxSkill(int Idx)
    {
        return _Data.Data[Idx].cIsMaxSkill;
    }
    
    public string GetAddAuraRange(int Idx)
    {
        return _Data.Data[Idx].cAddAuraRange;
    }
    
    public string GetAddAttRate(int Idx)
    {
        return _Data.Data[Idx].cAddAttRate;
    }
    
    public string GetAddAttSpeedRate(int Idx)
    {
        return _Data.Data[Idx].cAddAttSpeedRate;
    }
    
    public string GetHolyFreeze(int Idx)
    {
        return _Data.Data[Idx].cHolyFreeze;
    }
    
    public string GetSkillPointRequire(int Idx)
    {
        return _Data.Data[Idx].cSkillPointRequire;
    }
    
    public string GetSkillRange(int Idx)
    {
        return _Data.Data[Idx].cSkillRange;
    }
    
    public string GetSkillAttack(int Idx)
    {
        return _Data.Data[Idx].cSkillAttack;
    }
    
    public string GetSkillGage(int Idx)
    {
        return _Data.Data[Idx].cSkillGage;
    }
    
    public string GetHoldTime(int Idx)
    {
        return _Data.Data[Idx].cHoldTime;
    }
    
    public string GetDescE(int Idx)
    {
        return _Data.Data[Idx].cDescE;
    }
    
    public string GetDescK(int Idx)
    {
        return _Data.Data[Idx].cDescK;
    }
    
    public string GetDescC(int Idx)
    {
        return _Data.Data[Idx].cDescC;
    }
    
    public string GetDescJ(int Idx)
    {
        return _Data.Data[Idx].cDescJ;
    }
    
    public string GetDescS(int Idx)
    {
        return _Data.Data[Idx].cDescS;
    }

}

#endregion

#endregion
