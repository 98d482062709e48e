/*
 * Reads the tower table from an XML text asset into TowerListDataSetEntity rows and returns each
 * column by row index. TowerList.Load fetches the asset, passes its text to an XmlSerializer built
 * for TowerListData, and keeps the result in _Data. Every other TowerList method reads _Data.Data,
 * so Load must succeed before any of them is called. Each row maps one XML element's attributes
 * onto string properties, so nothing here parses a value into a number, color or bool, and callers
 * do the conversion. An attribute missing from an element leaves its property null.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
/////////////////////////////////////////////////////////////////////////////////////////////////
    #region XmlSerializer Generator
	[System.Xml.Serialization.XmlRoot("DataSet")]
    public class TowerListDataSetEntity
    {
		/// <summary>
		/// These are the backing stores for the properties below, one per XML attribute, and all
		/// start null. XmlSerializer reaches them only through the public properties, because it
		/// does not serialize private fields.
		/// </summary>
		private string _Type;
		private string _NameK;
		private string _NameE;
		private string _NameC;
		private string _NameJ;
		private string _NameS;
		private string _Level;
		private string _Freeze;
		private string _HolyFreeze;
		private string _NonAttributeAtk;
		private string _ElecAtk;
		private string _FireAtk;
		private string _IceAtk;
		private string _WindAtk;
		private string _MPCost;
		private string _ChangeTowerRace;
		private string _RequireKill;
		private string _Warp;
		private string _DamageRange;
		private string _Range;
		private string _FireRate;
		private string _BulletSpeed;
		private string _Alpha;
		private string _ColorR;
		private string _ColorG;
		private string _ColorB;
		private string _Charge;
		private string _ChargeDelay;
		private string _MultiTarget;
		private string _PrefabName;
		private string _Effect;
		private string _ScaleX;
		private string _ScaleY;
		private string _ScaleZ;
		private string _Yoffset;
		private string _PrefabBullet;
		private string _BulletScaleX;
		private string _BulletScaleY;
		private string _BulletScaleZ;
		private string _BulletPosY;
		private string _IdleAni;
		private string _AttackAni;
		private string _AttackAniSpeed;
		private string _UpgradeSound;
		private string _StartUpSound;
		private string _SellSound;
		private string _IdleWaitSound;
		private string _AttackSound;
		private string _BulletStartSound;
		private string _BulletRunningSound;
		private string _BulletAttackSound;
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create each row before it
        /// sets the attributes. Without it, building the serializer for the table type throws
        /// InvalidOperationException.
        /// </summary>
        public TowerListDataSetEntity() {
		}

		/// <summary>
		/// The XML must use the attribute name given here, not the property name: a DataSet element
		/// with a Type attribute fills cType with that text. Changing this string changes the file
		/// format, while renaming only the C# property does not.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Type")]
        public string cType {
            get { return this._Type; }
            set { this._Type = value; }
        }
		
		/// <summary>
		/// NameK through NameS are five separate text columns read the same way. Nothing in this
		/// file chooses between them, so the caller decides which one to use.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("NameK")]
        public string cNameK {
            get { return this._NameK; }
            set { this._NameK = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("NameE")]
        public string cNameE {
            get { return this._NameE; }
            set { this._NameE = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("NameC")]
        public string cNameC {
            get { return this._NameC; }
            set { this._NameC = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("NameJ")]
        public string cNameJ {
            get { return this._NameJ; }
            set { this._NameJ = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("NameS")]
        public string cNameS {
            get { return this._NameS; }
            set { this._NameS = value; }
        }
		
		/// <summary>
		/// Level arrives as text, so a row with Level written as 2 yields the string "2", and
		/// callers must parse it themselves.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Level")]
        public string cLevel {
            get { return this._Level; }
            set { this._Level = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Freeze")]
        public string cFreeze {
            get { return this._Freeze; }
            set { this._Freeze = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("HolyFreeze")]
        public string cHolyFreeze {
            get { return this._HolyFreeze; }
            set { this._HolyFreeze = value; }
        }
		
		/// <summary>
		/// NonAttributeAtk and the four attack columns that follow are stored separately as strings
		/// with no default. An element that omits FireAtk, for example, gives null rather than "0".
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("NonAttributeAtk")]
        public string cNonAttributeAtk {
            get { return this._NonAttributeAtk; }
            set { this._NonAttributeAtk = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ElecAtk")]
        public string cElecAtk {
            get { return this._ElecAtk; }
            set { this._ElecAtk = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("FireAtk")]
        public string cFireAtk {
            get { return this._FireAtk; }
            set { this._FireAtk = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("IceAtk")]
        public string cIceAtk {
            get { return this._IceAtk; }
            set { this._IceAtk = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("WindAtk")]
        public string cWindAtk {
            get { return this._WindAtk; }
            set { this._WindAtk = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("MPCost")]
        public string cMPCost {
            get { return this._MPCost; }
            set { this._MPCost = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ChangeTowerRace")]
        public string cChangeTowerRace {
            get { return this._ChangeTowerRace; }
            set { this._ChangeTowerRace = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("RequireKill")]
        public string cRequireKill {
            get { return this._RequireKill; }
            set { this._RequireKill = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Warp")]
        public string cWarp {
            get { return this._Warp; }
            set { this._Warp = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("DamageRange")]
        public string cDamageRange {
            get { return this._DamageRange; }
            set { this._DamageRange = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Range")]
        public string cRange {
            get { return this._Range; }
            set { this._Range = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("FireRate")]
        public string cFireRate {
            get { return this._FireRate; }
            set { this._FireRate = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("BulletSpeed")]
        public string cBulletSpeed {
            get { return this._BulletSpeed; }
            set { this._BulletSpeed = value; }
        }
		
		/// <summary>
		/// Alpha and the three color channels are kept as unparsed text, and no range is enforced
		/// here, so whatever the XML holds is returned unchanged.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Alpha")]
        public string cAlpha {
            get { return this._Alpha; }
            set { this._Alpha = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ColorR")]
        public string cColorR {
            get { return this._ColorR; }
            set { this._ColorR = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ColorG")]
        public string cColorG {
            get { return this._ColorG; }
            set { this._ColorG = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ColorB")]
        public string cColorB {
            get { return this._ColorB; }
            set { this._ColorB = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Charge")]
        public string cCharge {
            get { return this._Charge; }
            set { this._Charge = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ChargeDelay")]
        public string cChargeDelay {
            get { return this._ChargeDelay; }
            set { this._ChargeDelay = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("MultiTarget")]
        public string cMultiTarget {
            get { return this._MultiTarget; }
            set { this._MultiTarget = value; }
        }
		
		/// <summary>
		/// PrefabName and the other asset-name columns are plain strings, and nothing here checks
		/// that a matching asset exists.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("PrefabName")]
        public string cPrefabName {
            get { return this._PrefabName; }
            set { this._PrefabName = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Effect")]
        public string cEffect {
            get { return this._Effect; }
            set { this._Effect = value; }
        }
		
		/// <summary>
		/// ScaleX, ScaleY and ScaleZ are three independent strings. Combining them into a vector is
		/// left to the caller, and a missing one comes back null.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("ScaleX")]
        public string cScaleX {
            get { return this._ScaleX; }
            set { this._ScaleX = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ScaleY")]
        public string cScaleY {
            get { return this._ScaleY; }
            set { this._ScaleY = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("ScaleZ")]
        public string cScaleZ {
            get { return this._ScaleZ; }
            set { this._ScaleZ = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("Yoffset")]
        public string cYoffset {
            get { return this._Yoffset; }
            set { this._Yoffset = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("PrefabBullet")]
        public string cPrefabBullet {
            get { return this._PrefabBullet; }
            set { this._PrefabBullet = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("BulletScaleX")]
        public string cBulletScaleX {
            get { return this._BulletScaleX; }
            set { this._BulletScaleX = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("BulletScaleY")]
        public string cBulletScaleY {
            get { return this._BulletScaleY; }
            set { this._BulletScaleY = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("BulletScaleZ")]
        public string cBulletScaleZ {
            get { return this._BulletScaleZ; }
            set { this._BulletScaleZ = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("BulletPosY")]
        public string cBulletPosY {
            get { return this._BulletPosY; }
            set { this._BulletPosY = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("IdleAni")]
        public string cIdleAni {
            get { return this._IdleAni; }
            set { this._IdleAni = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("AttackAni")]
        public string cAttackAni {
            get { return this._AttackAni; }
            set { this._AttackAni = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("AttackAniSpeed")]
        public string cAttackAniSpeed {
            get { return this._AttackAniSpeed; }
            set { this._AttackAniSpeed = value; }
        }
		
		/// <summary>
		/// The sound columns are stored like every other attribute. An empty attribute value gives
		/// an empty string, while an absent attribute gives null, so callers may need to handle the
		/// two cases differently.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("UpgradeSound")]
        public string cUpgradeSound {
            get { return this._UpgradeSound; }
            set { this._UpgradeSound = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("StartUpSound")]
        public string cStartUpSound {
            get { return this._StartUpSound; }
            set { this._StartUpSound = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("SellSound")]
        public string cSellSound {
            get { return this._SellSound; }
            set { this._SellSound = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("IdleWaitSound")]
        public string cIdleWaitSound {
            get { return this._IdleWaitSound; }
            set { this._IdleWaitSound = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("AttackSound")]
        public string cAttackSound {
            get { return this._AttackSound; }
            set { this._AttackSound = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("BulletStartSound")]
        public string cBulletStartSound {
            get { return this._BulletStartSound; }
            set { this._BulletStartSound = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("BulletRunningSound")]
        public string cBulletRunningSound {
            get { return this._BulletRunningSound; }
            set { this._BulletRunningSound = value; }
        }
		
		[System.Xml.Serialization.XmlAttribute("BulletAttackSound")]
        public string cBulletAttackSound {
            get { return this._BulletAttackSound; }
            set { this._BulletAttackSound = value; }
        }
	}
	#endregion
/// <summary>
/// Holds the loaded tower table and exposes it by row index. It is a plain class, not a component,
/// so its owner creates it, optionally assigns _XMLData, and calls Load before using any getter.
/// </summary>
public class TowerList
{
    /// <summary>
    /// If a caller assigns a TextAsset here before calling Load, that asset is used and the
    /// Resources lookup is skipped.
    /// </summary>
    public TextAsset _XMLData = null;
    /// <summary>
    /// Stays null until Load deserializes successfully. The getters below dereference it without
    /// checking, so calling one before a successful Load throws NullReferenceException.
    /// </summary>
    public TowerListData _Data = null;
	
    /// <summary>
    /// Resolves the asset, then replaces _Data with a freshly deserialized table. Calling Load
    /// again rereads the same asset and swaps in new row objects, so rows held from an earlier load
    /// keep their old values.
    /// </summary>
    public void  Load() {
        if(null == _XMLData) {
            // Resources.Load takes a path under a Resources folder without the file extension. The
            // as cast yields null when nothing is found or the asset is not a TextAsset, and the
            // next check catches that case.
            _XMLData = Resources.Load("XML/TowerList") as TextAsset;
        }
		
        // On failure it logs and returns without touching _Data, so after a failed first load
        // _Data stays null and every getter below throws.
        if(null == _XMLData) {
            Debug.LogError("Resources.Load(XML/TowerList) XML Load Failed!!"); 
            return;
        }

        string XMLdata          = _XMLData.text;	
        // The serializer is built for TowerListData, so the XML root and layout must match that
        // type. Malformed text or a different root element makes Deserialize throw
        // InvalidOperationException instead of returning null.
        XmlSerializer FromXML   = new XmlSerializer(typeof(TowerListData));
        StringReader Reader     = new StringReader(XMLdata);
		
        // Deserialize returns object, and the as cast only narrows it to the table type.
        _Data                   = FromXML.Deserialize(Reader) as TowerListData;
    } 

	/// <summary>
	/// Returns the number of rows. With three DataSet rows it returns 3, so valid indices for the
	/// getters below run from 0 to 2.
	/// </summary>
	public int GetSize()
	{
		return _Data.Data.Length;
	}

	/// <summary>
	/// Returns the whole row array in load order, for callers that iterate rather than index.
	/// </summary>
	public TowerListDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	/// <summary>
	/// There is no bounds check: an Idx below 0, or at or beyond GetSize, throws
	/// IndexOutOfRangeException. Every column getter below follows the same rule.
	/// </summary>
	public TowerListDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}
	
	/// <summary>
	/// Because this takes an int, it overloads rather than hides the parameterless object.GetType.
	/// Calling GetType() with no argument still returns the System.Type of this TowerList.
	/// </summary>
	public string GetType( int Idx )
	{
		return _Data.Data[Idx].cType;
	}

	/// <summary>
	/// Each column getter reads one property of row Idx. If that row's element omits the attribute,
	/// the result is null, not an empty string.
	/// </summary>
	public string GetNameK( int Idx )
	{
		return _Data.Data[Idx].cNameK;
	}

	public string GetNameE( int Idx )
	{
		return _Data.Data[Idx].cNameE;
	}

	public string GetNameC( int Idx )
	{
		return _Data.Data[Idx].cNameC;
	}

	public string GetNameJ( int Idx )
	{
		return _Data.Data[Idx].cNameJ;
	}

	public string GetNameS( int Idx )
	{
		return _Data.Data[Idx].cNameS;
	}

	public string GetLevel( int Idx )
	{
		return _Data.Data[Idx].cLevel;
	}

	public string GetFreeze( int Idx )
	{
		return _Data.Data[Idx].cFreeze;
	}

	public string GetHolyFreeze( int Idx )
	{
		return _Data.Data[Idx].cHolyFreeze;
	}

	public string GetNonAttributeAtk( int Idx )
	{
		return _Data.Data[Idx].cNonAttributeAtk;
	}

	public string GetElecAtk( int Idx )
	{
		return _Data.Data[Idx].cElecAtk;
	}

	public string GetFireAtk( int Idx )
	{
		return _Data.Data[Idx].cFireAtk;
	}

	public string GetIceAtk( int Idx )
	{
		return _Data.Data[Idx].cIceAtk;
	}

	public string GetWindAtk( int Idx )
	{
		return _Data.Data[Idx].cWindAtk;
	}

	public string GetMPCost( int Idx )
	{
		return _Data.Data[Idx].cMPCost;
	}

	public string GetChangeTowerRace( int Idx )
	{
		return _Data.Data[Idx].cChangeTowerRace;
	}

	public string GetRequireKill( int Idx )
	{
		return _Data.Data[Idx].cRequireKill;
	}

	public string GetWarp( int Idx )
	{
		return _Data.Data[Idx].cWarp;
	}

	public string GetDamageRange( int Idx )
	{
		return _Data.Data[Idx].cDamageRange;
	}

	public string GetRange( int Idx )
	{
		return _Data.Data[Idx].cRange;
	}

	public string GetFireRate( int Idx )
	{
		return _Data.Data[Idx].cFireRate;
	}

	public string GetBulletSpeed( int Idx )
	{
		return _Data.Data[Idx].cBulletSpeed;
	}

	public string GetAlpha( int Idx )
	{
		return _Data.Data[Idx].cAlpha;
	}

	public string GetColorR( int Idx )
	{
		return _Data.Data[Idx].cColorR;
	}

	public string GetColorG( int Idx )
	{
		return _Data.Data[Idx].cColorG;
	}

	public string GetColorB( int Idx )
	{
		return _Data.Data[Idx].cColorB;
	}

	/// <summary>
	/// Charge and ChargeDelay are read independently, and nothing here links or validates them.
	/// </summary>
	public string GetCharge( int Idx )
	{
		return _Data.Data[Idx].cCharge;
	}

	public string GetChargeDelay( int Idx )
	{
		return _Data.Data[Idx].cChargeDelay;
	}

	public string GetMultiTarget( int Idx )
	{
		return _Data.Data[Idx].cMultiTarget;
	}

	public string GetPrefabName( int Idx )
	{
		return _Data.Data[Idx].cPrefabName;
	}

	public string GetEffect( int Idx )
	{
		return _Data.Data[Idx].cEffect;
	}

	public string GetScaleX( int Idx )
	{
		return _Data.Data[Idx].cScaleX;
	}

	public string GetScaleY( int Idx )
	{
		return _Data.Data[Idx].cScaleY;
	}

	public string GetScaleZ( int Idx )
	{
		return _Data.Data[Idx].cScaleZ;
	}

	public string GetYoffset( int Idx )
	{
		return _Data.Data[Idx].cYoffset;
	}

	public string GetPrefabBullet( int Idx )
	{
		return _Data.Data[Idx].cPrefabBullet;
	}

	public string GetBulletScaleX( int Idx )
	{
		return _Data.Data[Idx].cBulletScaleX;
	}

	public string GetBulletScaleY( int Idx )
	{
		return _Data.Data[Idx].cBulletScaleY;
	}

	public string GetBulletScaleZ( int Idx )
	{
		return _Data.Data[Idx].cBulletScaleZ;
	}

	public string GetBulletPosY( int Idx )
	{
		return _Data.Data[Idx].cBulletPosY;
	}

	public string GetIdleAni( int Idx )
	{
		return _Data.Data[Idx].cIdleAni;
	}

	public string GetAttackAni( int Idx )
	{
		return _Data.Data[Idx].cAttackAni;
	}

	public string GetAttackAniSpeed( int Idx )
	{
		return _Data.Data[Idx].cAttackAniSpeed;
	}

	public string GetUpgradeSound( int Idx )
	{
		return _Data.Data[Idx].cUpgradeSound;
	}

	public string GetStartUpSound( int Idx )
	{
		return _Data.Data[Idx].cStartUpSound;
	}

	public string GetSellSound( int Idx )
	{
		return _Data.Data[Idx].cSellSound;
	}

	public string GetIdleWaitSound( int Idx )
	{
		return _Data.Data[Idx].cIdleWaitSound;
	}

	public string GetAttackSound( int Idx )
	{
		return _Data.Data[Idx].cAttackSound;
	}

	public string GetBulletStartSound( int Idx )
	{
		return _Data.Data[Idx].cBulletStartSound;
	}

	public string GetBulletRunningSound( int Idx )
	{
		return _Data.Data[Idx].cBulletRunningSound;
	}

	/// <summary>
	/// Like every getter here, this evaluates _Data.Data and indexes it on each call. A caller
	/// reading many columns of one row can call Get once and read the row's properties instead.
	/// </summary>
	public string GetBulletAttackSound( int Idx )
	{
		return _Data.Data[Idx].cBulletAttackSound;
	}

}
