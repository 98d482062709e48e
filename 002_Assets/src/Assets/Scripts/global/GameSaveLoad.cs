/*
 * Keeps the player's save data and per-stage clear records in memory and writes them as two UTF-8
 * XML files in the app's persistent data folder, with a second pair of files used as a backup.
 * Initialize sets the live file paths and creates empty data objects, LoadXML fills both objects
 * from disk, the Update and Set methods change them in memory, and SavePlayer or SaveGame write
 * the player or rank file after saving the version data. MakeBackup and RestoreBackup point the
 * shared path fields at the backup files and reset them before returning. Stage records span seven
 * episodes, eight stages and three difficulties.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Holds one instance of each data object plus the current file paths, so every method works on
/// shared state: the save and rank objects are replaced by LoadXML and written by CreateXML and
/// CreateRankXML, which read the path fields set by GetFileName. Callers must run Initialize first,
/// because the data objects and path fields are null until it has run, and any Update, Get or Save
/// call before that dereferences them.
/// </summary>
public class GameSaveLoad
{
    // Version마다 지원해줄 클래스를 부른다.
    // -> 같은 Version의 데이터를 저장하거나, Load해줄 때 사용된다배체로 한번 정한 Version데이터는 바뀌지 않는다.
    public SaveData_VER_1_1000 _SaveData;

    /// <summary>
    /// Per-stage best rank and clear time for every difficulty, plus the furthest cleared episode
    /// and stage; this object is written only to the rank file and is kept apart from the player
    /// data in _SaveData, so SaveGame and SavePlayer can persist the two halves independently.
    /// </summary>
    public SaveRankData_VER_1_1000 _SaveRankData;

    // 버전 정보를 가지고 있는다.
    public VersionData _Version;

    // 파일
    private string _FileName;

    /// <summary>
    /// Full path of the rank XML that CreateRankXML writes and LoadRankXML reads; like the save
    /// path it points at either the live or the backup file, depending on which pair the most
    /// recent GetFileName call selected.
    /// </summary>
    private string _RankFileName;
    /// <summary>
    /// Scratch buffer shared by the write and read paths: each CreateXML, CreateRankXML, LoadXML
    /// and LoadRankXML call overwrites it with the complete XML text it just produced or read, so
    /// its content only reflects the most recent file operation and should not be relied on between
    /// calls.
    /// </summary>
    private string _strData;

    /// <summary>
    /// Backup file names, used when GetFileName is called with isBackup set; they live in the same
    /// folder as the live files but under different names, so writing a backup leaves SaveData.xml
    /// and RankData.xml untouched.
    /// </summary>
    public static string s_BACKUP_FILENAME = "Backup.xml";
    /// <summary>
    /// Rank file of the backup pair; RestoreBackup reads it through LoadRankXML after GetFileName
    /// has switched the path fields to the backup names.
    /// </summary>
    public static string s_BACKUP_RANK_FILENAME = "BackupRank.xml";
    /// <summary>
    /// Names of the live files selected by Initialize and by every path reset; renaming them makes
    /// LoadXML look for the new names and report false when only files with the old names exist on
    /// disk.
    /// </summary>
    public static string s_SAVE_FILENAME = "SaveData.xml";
    /// <summary>
    /// Live rank file name; it and SaveData.xml are written by separate calls (SaveGame and
    /// SavePlayer), so on disk one of them can be newer than the other.
    /// </summary>
    public static string s_SAVE_RANK_FILENAME = "RankData.xml";

    /// <summary>
    /// Builds the two full paths for either the live or the backup pair and makes sure the
    /// persistent data folder exists first. The out values are only path strings; no file is
    /// created or opened here, so a later read can still find the file missing. For example, with
    /// isBackup true the two results end in /Backup.xml and /BackupRank.xml, and with false in
    /// /SaveData.xml and /RankData.xml.
    /// </summary>
    private void GetFileName(out string retSavePath, out string retRankPath, bool isBackup)
    {
        // Out parameters must be assigned on every path before the method returns; these empty
        // defaults are replaced at the end.
        retSavePath = string.Empty;
        retRankPath = string.Empty;

        string newRankFile;
        string newFile;
        // isBackup only chooses which pair of constant names is used; the folder is the same for
        // both pairs.
        if (isBackup)
        {
            // Backup pair: same folder as the live files, different file names.
            newRankFile = s_BACKUP_RANK_FILENAME;
            newFile = s_BACKUP_FILENAME;
        }
        else
        {
            // Live pair, selected by Initialize and selected again by MakeBackup and RestoreBackup
            // once they are done with the backup files.
            newRankFile = s_SAVE_RANK_FILENAME;
            newFile = s_SAVE_FILENAME;
        }
        // Application.persistentDataPath is Unity's per-app writable folder whose contents are
        // kept between runs, which is why both pairs of save files are placed there.
        string directory = Application.persistentDataPath;
        var di = new FileInfo(directory);
        // The folder is created when this check fails; Directory.CreateDirectory also creates any
        // missing parent folders and does nothing for a folder that is already present, so running
        // it more than once is harmless.
        if (!di.Exists)
        {
            Directory.CreateDirectory(directory);
        }

        // The result is the folder path, a forward slash, then the file name, for example
        // <folder>/SaveData.xml for the live save.
        retSavePath = directory + "/" + newFile;
        // The rank path is built from the same folder string, so the two files of a pair always
        // sit side by side.
        retRankPath = directory + "/" + newRankFile;
    }

    // 기본 버전을 찾는다.
    public bool Initialize( VersionData Ver )
    {
        // The version object is kept for SavePlayer, SaveGame and MakeBackup, which call its save
        // and backup methods before touching any XML file.
        _Version = Ver;

        // 불러올 파일 위치 확보
        GetFileName(out _FileName, out _RankFileName, false);

        // Fresh objects replace any data held before, so calling Initialize again discards both
        // loaded and unsaved progress until LoadXML runs; nothing is read from disk here.
        _SaveData = new SaveData_VER_1_1000();
        // The rank object starts empty too; until LoadXML replaces it, GetStageClearRank and the
        // rank checks work on whatever defaults this class constructor sets.
        _SaveRankData = new SaveRankData_VER_1_1000();

        // Always reports success; paths are only computed, so a missing or unreadable save is only
        // discovered later by LoadXML.
        return true;
    }

    // 클리어가 갱신되면
    public bool SaveGame(string LastVersion)
    {
        // 버전 Save
        if (false == _Version.SaveVersion())
        {
            // If the version data cannot be saved, the method stops here and the rank file on disk
            // is not touched.
            return false;
        }

        // 세이브 할  데이터만 리랭크 xml에 적고
        // 만언 클리어가 여경되었을때 한다.
        if (false == CreateRankXML())
        {
            // Reached only when CreateRankXML reports failure; the version data has already been
            // saved by this point.
            return false;
        }

        // Success means both the version data and the rank XML were written.
        return true;
    }

    /// <summary>
    /// Writes the player save: it updates the version data with LastVersion, saves that, then
    /// serializes _SaveData to the file in _FileName. It does not touch the rank file, so stage
    /// records need a separate SaveGame call. Because the target is whatever _FileName currently
    /// holds, RestoreBackup resets the paths to the live names before calling it, so restored data
    /// lands in the live file and not back in the backup.
    /// </summary>
    public bool SavePlayer(string LastVersion)
    {
        // 버전 정보 체크
        _Version.UpdateVersionData(LastVersion);

        // 버전 Save
        if (false == _Version.SaveVersion())
        {
            // Returning here skips CreateXML, so the player file stays as it was when the version
            // could not be stored.
            return false;
        }

        // 세이브 할  데이터만 세이브 xml에 적고
        // 만언 클리어가 여경되었을때 한다.
        if (false == CreateXML())
        {
            // Only reached when CreateXML reports failure; the updated version data has already
            // been saved.
            return false;
        }

        return true;
    }


    // Player 스킬 초기화
    public void ResetPlayerSkill()
    {
        // Every skill level is cleared to zero, and the points spent on them are given back
        // through the level formula below rather than by adding up the old skill levels; only
        // memory changes, so SavePlayer must run to keep the reset.
        _SaveData._Entity._SkillInsite = 0;
        _SaveData._Entity._SkillMight = 0;
        _SaveData._Entity._SkillHast = 0;
        _SaveData._Entity._SkillHolyFreeze = 0;
        _SaveData._Entity._SkillMeteor = 0;
        _SaveData._Entity._SkillIceStone = 0;
        _SaveData._Entity._SkillShuffle = 0;


        // Refunded points depend only on level: one point per level after the first. Level 1 gives
        // 0 and level 20 gives 19; nothing clamps the result, so a level of 0 would give -1.
        _SaveData._Entity._CurSp = _SaveData._Entity._Level - 1;

        // Bonus points by level band, tested from the highest threshold down so exactly one bonus
        // applies: 70 or more adds 3, 50 to 69 adds 2, 30 to 49 adds 1. For example, level 55
        // gives 54 + 2 = 56 points.
        if (70 <= _SaveData._Entity._Level)
        {
            // Level 70 gives 69 + 3 = 72; level 80 gives 79 + 3 = 82.
            _SaveData._Entity._CurSp += 3;
        }
        else if (50 <= _SaveData._Entity._Level)
        {
            // Level 69 lands here, not in the band above: 68 + 2 = 70.
            _SaveData._Entity._CurSp += 2;
        }
        else if (30 <= _SaveData._Entity._Level)
        {
            // Level 30 gives 29 + 1 = 30. Levels below 30 reach no branch and keep Level - 1, so
            // level 29 gets 28 while level 30 gets 30, a step of two.
            _SaveData._Entity._CurSp += 1;
        }
    }

    /// <summary>
    /// Copies the current in-memory state, not the live files, into the backup pair: it switches
    /// both path fields to the backup names, backs up the version data, then serializes _SaveData
    /// and _SaveRankData. The path fields are switched back to the live names on both the failure
    /// and the success path, so later SavePlayer and SaveGame calls keep writing to the live files.
    /// </summary>
    public bool MakeBackup()
    {
        // 백업 파일 위치 확보
        GetFileName(out _FileName, out _RankFileName, true);

        // 버전 정보 백업
        if (false == _Version.BackupVersion())
        {
            // On a failed version backup the paths are reset before leaving; otherwise the next
            // SavePlayer or SaveGame would write into the backup files instead of the live ones.
            GetFileName(out _FileName, out _RankFileName, false);
            // Neither XML backup is written in this case, so an older backup pair on disk stays as
            // it was.
            return false;
        }

        // Collects the result of both writes; the compound &= always evaluates its right side, so
        // the rank backup is still attempted even when the save backup reported failure.
        bool retBackup;

        // 세이브 할  데이터만 백업 세이브 xml에 적고
        retBackup = CreateXML();
        // 세이브 할  데이터만 Rank 백업 세이브 xml에 적고
        retBackup &= CreateRankXML();

        // 파일 위치 원복
        GetFileName(out _FileName, out _RankFileName, false);

        // True only if both the save and the rank backups reported success.
        return retBackup;
    }

    /// <summary>
    /// Rebuilds the live files from the backup: restores the version data through Res, loads both
    /// backup XML files into memory, then switches paths back and writes them as live files with
    /// SavePlayer and SaveGame, passing the restored version string. Any failed step returns false;
    /// a failed load leaves the in-memory data as far as LoadXML got.
    /// </summary>
    public bool RestoreBackup( ResourceData Res )
    {
        // version
        // 버전 복구
        if( false == Res._XMLVersion.RestoreVersion() )
        {
            // Nothing is loaded or written if the version data cannot be restored; the path fields
            // have not been changed yet at this point.
            return false;
        }

        // 백업 파일 위치 확보
        GetFileName(out _FileName, out _RankFileName, true);

        // 불려온다.
        if ( true == LoadXML() )
        {
            // 원래 파일 위치로 변경.
            GetFileName(out _FileName, out _RankFileName, false);

            // The version string passed on is the one just restored, so SavePlayer records it with
            // UpdateVersionData before writing the player file.
            if( false == SavePlayer(Res._XMLVersion._Ver._Version) )
            {
                // A failure here leaves the live rank file unwritten, while SavePlayer may already
                // have saved the version data.
                return false;
            }
            // SaveGame saves the version data again and writes the restored rank records to the
            // live rank file.
            if( false == SaveGame(Res._XMLVersion._Ver._Version) )
            {
                return false;
            }

            // Both live files now hold the data that was read from the backup pair.
            return true;
        }

        // 원래 파일 위치로 변경.
        GetFileName(out _FileName, out _RankFileName, false);

        // Reached when either backup file is missing; if only the rank backup was absent,
        // _SaveData already holds the backup's player data while _SaveRankData is unchanged.
        return false;
    }

    // Utf8 배열 성공적으로 문자열로 변환한다
    string UTF8ByteArrayToString( byte[] characters )
    {

        // A default UTF8Encoding replaces invalid byte sequences with U+FFFD instead of throwing,
        // so decoding the serializer's bytes does not fail on malformed input.
        UTF8Encoding encoding = new UTF8Encoding();
        return encoding.GetString( characters );
    }

    // 문자열 변환 Utf8 배열 성공적으로
    byte[] StringToUTF8ByteArray( string pXmlString )
    {
        // Turns the XML text back into bytes so XmlReader can read it from a MemoryStream;
        // GetBytes emits no byte order mark.
        UTF8Encoding encoding = new UTF8Encoding();
        return encoding.GetBytes( pXmlString );
    }

    // XML Serialization과 박싱 프로세스.
    public string SerializeObject( object pObject )
    {
        // The serializer writes into an in-memory buffer first, so the full XML text exists before
        // any file is opened.
        MemoryStream memoryStream = new MemoryStream();
        // The serializer is built for the current save format class, matching the object held in
        // _SaveData that CreateXML passes in.
        XmlSerializer xs = new XmlSerializer( typeof( SaveData_VER_1_1000 ) );
        // XmlTextWriter encodes everything it writes into the memory stream as UTF-8.
        XmlTextWriter xmlTextWriter = new XmlTextWriter( memoryStream, Encoding.UTF8 );
        // Writes the public fields and properties of the object as XML elements under a root named
        // after its class.
        xs.Serialize( xmlTextWriter, pObject );
        // BaseStream gives back the same MemoryStream that was handed to the writer above.
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        // ToArray copies every byte written regardless of the stream position, and those bytes are
        // decoded as UTF-8 into the string that CreateXML stores in _strData.
        return UTF8ByteArrayToString( memoryStream.ToArray() );
    }

    /// <summary>
    /// Same buffering steps as SerializeObject, but with a serializer for the current rank format
    /// class; CreateRankXML calls it with _SaveRankData.
    /// </summary>
    public string SerializeRankObject( object pObject )
    {
        MemoryStream memoryStream = new MemoryStream();
        // Built for the rank class so the rank XML root and fields match what
        // DeserializeRankObject expects for the current version.
        XmlSerializer xs = new XmlSerializer( typeof( SaveRankData_VER_1_1000 ) );
        XmlTextWriter xmlTextWriter = new XmlTextWriter( memoryStream, Encoding.UTF8 );
        xs.Serialize( xmlTextWriter, pObject );
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        // The returned string is the exact text CreateRankXML writes to disk.
        return UTF8ByteArrayToString( memoryStream.ToArray() );
    }

    // XML unboxing과 Deserialization 과정.
    public object DeserializeObject( string Version, string pXmlizedString )
    {
        // The serializer is chosen by comparing the version string with each known format version,
        // so a file can be read into the class of its own version; the caller casts the returned
        // object back.
        XmlSerializer xs = null;
        // String == in C# compares ordinally and is case-sensitive, so the version must match the
        // stored constant exactly.
        if (SaveCreate_Ver_10001.s_VERSIONSTR == Version)
        {
            xs = new XmlSerializer( typeof( SaveData_VER_1_0001 ) );
        }
        else if (SaveCreate_Ver_10002.s_VERSIONSTR == Version)
        {
            xs = new XmlSerializer( typeof( SaveData_VER_1_0002 ) );
        }
        else if (SaveCreate_Ver_11000.s_VERSIONSTR == Version)
        {
            // Current format, the one LoadXML() requests and the one SerializeObject writes.
            xs = new XmlSerializer( typeof( SaveData_VER_1_1000 ) );
        }
        else
        {
            cUtility.Assert( false );
        }

        // The text is re-encoded to UTF-8 bytes so the reader works on a byte stream and can read
        // the encoding named in the XML declaration.
        MemoryStream memoryStream = new MemoryStream( StringToUTF8ByteArray( pXmlizedString ) );
        XmlReaderSettings settings = new XmlReaderSettings();
        // With no XmlResolver the reader does not fetch external resources such as DTDs or
        // entities referenced from the file.
        settings.XmlResolver = null;
        XmlReader reader = XmlReader.Create( memoryStream, settings );
        // Returns an object of the type the chosen serializer was built for; a document whose root
        // or content does not fit that type makes Deserialize throw InvalidOperationException.
        return xs.Deserialize( reader );
    }

    /// <summary>
    /// Rank counterpart of DeserializeObject; only the two format versions named below have rank
    /// serializers, so a rank file tagged with the first save version is not read here.
    /// </summary>
    public object DeserializeRankObject( string Version, string pXmlizedString )
    {
        XmlSerializer xs = null;

        // Same exact, case-sensitive matching of the version string as in DeserializeObject.
        if (SaveCreate_Ver_10002.s_VERSIONSTR == Version)
        {
            xs = new XmlSerializer( typeof( SaveRankData_VER_1_0002 ) );
        }
        else if (SaveCreate_Ver_11000.s_VERSIONSTR == Version)
        {
            // Current rank format, matching what SerializeRankObject writes.
            xs = new XmlSerializer( typeof( SaveRankData_VER_1_1000 ) );
        }
        else
        {
            cUtility.Assert( false );
        }

        // The rank text goes through the same UTF-8 byte conversion as the save text.
        MemoryStream memoryStream = new MemoryStream( StringToUTF8ByteArray( pXmlizedString ) );
        XmlReaderSettings settings = new XmlReaderSettings();
        // External resources are not resolved while reading, as in DeserializeObject.
        settings.XmlResolver = null;
        XmlReader reader = XmlReader.Create( memoryStream, settings );
        // LoadRankXML narrows the result with as, which yields null for an unexpected type instead
        // of throwing.
        return xs.Deserialize( reader );
    }



    /// <summary>
    /// Serializes _SaveData and writes it to the path in _FileName, which is the live or the backup
    /// save file depending on the last GetFileName call. It reports true once the text is written;
    /// there is no try/catch, so an I/O or serialization error reaches the caller as an exception
    /// rather than as false.
    /// </summary>
    private bool CreateXML()
    {
        // The XML is built fully in memory before the file is opened, so a serialization error
        // stops here with the old file still intact.
        _strData = SerializeObject(_SaveData);


        StreamWriter Writer;
        // FileInfo only describes the path; the file is not opened until CreateText.
        FileInfo pFileInfo = new FileInfo(_FileName);
        // Both branches call CreateText, which creates the file or truncates an existing one, so
        // the file ends up holding only the new XML.
        if (!pFileInfo.Exists)
        {
            Writer = pFileInfo.CreateText();
        }
        else
        {
            Writer = pFileInfo.CreateText();
        }

        // The whole XML text is written in one call.
        Writer.Write(_strData);
        // Close flushes the writer and releases the file handle, so a later LoadXML can open the
        // same file.
        Writer.Close();

        return true;
    }

    /// <summary>
    /// Same write steps as CreateXML, applied to _SaveRankData and the path in _RankFileName.
    /// </summary>
    private bool CreateRankXML()
    {
        // Overwrites _strData, so after SaveGame the buffer holds rank XML rather than player XML.
        _strData = SerializeRankObject(_SaveRankData);


        StreamWriter Writer;
        // _RankFileName decides whether the live or the backup rank file is written.
        FileInfo pFileInfo = new FileInfo(_RankFileName);
        if (!pFileInfo.Exists)
        {
            // The whole rank file is replaced; records are not merged with what is on disk, so the
            // in-memory rank data must already have been loaded before saving or the stored
            // records are lost.
            Writer = pFileInfo.CreateText();
        }
        else
        {
            Writer = pFileInfo.CreateText();
        }

        // Writes the rank XML text built above in one call, then Close releases the file.
        Writer.Write(_strData);
        Writer.Close();

        return true;
    }

    // 파일을 Load한다.
    public bool LoadXML()
    {
        // UpdateData버전 이라
        object SaveData;
        // Only the current format version is requested here; the older versions handled by the
        // versioned overloads are not tried.
        if (false == LoadXML(SaveCreate_Ver_11000.s_VERSIONSTR, out SaveData))
        {
            // A missing save file stops the load before either data field changes.
            return false;
        }
        // _SaveData is replaced before the rank file is checked, so if the rank file turns out to
        // be missing, the player data is the new one while the rank data is still the old object.
        _SaveData = SaveData as SaveData_VER_1_1000;
        object RankData;
        // The rank file is read with the same version string as the save file.
        if (false == LoadRankXML(SaveCreate_Ver_11000.s_VERSIONSTR, out RankData))
        {
            return false;
        }
        // as produces null rather than an exception if the deserialized object is of another
        // class.
        _SaveRankData = RankData as SaveRankData_VER_1_1000;

        // True means both files existed and were read.
        return true;
    }

    /// <summary>
    /// Reads the whole save file at _FileName and deserializes it with the serializer for the given
    /// version; the result is returned as object so callers can cast it to that version's class. It
    /// returns false only when the file does not exist; XML errors propagate as exceptions from
    /// DeserializeObject.
    /// </summary>
    public bool LoadXML(string Version, out object retSaveData)
    {
        // The out value must be set on every path, including the early false return for a missing
        // file.
        retSaveData = null;
        FileInfo pFileInfo = new FileInfo(_FileName);
        // A missing file is reported as false, with retSaveData left null.
        if (!pFileInfo.Exists)
        {
            return false;
        }

        // File.OpenText reads the file as UTF-8 text; the whole content is kept in _strData for
        // deserializing.
        StreamReader Reader = File.OpenText(_FileName);
        _strData = Reader.ReadToEnd();
        // Closing the reader releases the file before deserializing, so a following write to the
        // same path is not blocked.
        Reader.Close();

        // Same version chain as DeserializeObject; each branch casts with as to its own class, so
        // retSaveData is null if the serializer returned something else.
        if (SaveCreate_Ver_10001.s_VERSIONSTR == Version)
        {
            retSaveData = DeserializeObject( Version, _strData) as SaveData_VER_1_0001;
        }

        else if (SaveCreate_Ver_10002.s_VERSIONSTR == Version)
        {
            retSaveData = DeserializeObject( Version, _strData) as SaveData_VER_1_0002;
        }

        else if (SaveCreate_Ver_11000.s_VERSIONSTR == Version)
        {
            // Current format, the only one LoadXML() asks for.
            retSaveData = DeserializeObject( Version, _strData) as SaveData_VER_1_1000;
        }
        else
        {
            // 버전 데이터 메치가 안된다.
            cUtility.Assert(true);
        }


        // True here only says the file existed and was read.
        return true;
    }

    /// <summary>
    /// Rank counterpart of the versioned LoadXML, reading _RankFileName; it returns false only when
    /// that file is missing and otherwise hands back the deserialized rank object for the caller to
    /// cast.
    /// </summary>
    public bool LoadRankXML(string Version, out object retSaveData)
    {
        retSaveData = null;
        // The existence check uses the rank path, independent of whether the save file was found.
        FileInfo pFileInfo = new FileInfo(_RankFileName);
        if (!pFileInfo.Exists)
        {
            // A missing rank file leaves retSaveData null and reports false.
            return false;
        }

        // _strData now holds rank XML text, replacing whatever the save read left there.
        StreamReader Reader = File.OpenText(_RankFileName);
        _strData = Reader.ReadToEnd();
        Reader.Close();

        // Only the two rank versions that DeserializeRankObject has serializers for are matched
        // here.
        if (SaveCreate_Ver_10002.s_VERSIONSTR == Version)
        {
            retSaveData = DeserializeRankObject(Version, _strData) as SaveRankData_VER_1_0002;
        }
        else if (SaveCreate_Ver_11000.s_VERSIONSTR == Version)
        {
            // Current rank format, as requested by LoadXML().
            retSaveData = DeserializeRankObject(Version, _strData) as SaveRankData_VER_1_1000;
        }
        else
        {
            // 버전 데이터 메치가 안된다.
            cUtility.Assert( true );
        }

        // True only states that the rank file existed and was read.
        return true;
    }

    /// <summary>
    /// Overwrites level, experience and unspent skill points in memory with the caller's values; no
    /// range checks or derived values are applied, and nothing is written to disk until SavePlayer
    /// runs.
    /// </summary>
    public void UpdateLevel( int PlayerLevel, int Exp, int CurSp )
    {
        // The level stored here is what ResetPlayerSkill later uses to compute refunded points.
        _SaveData._Entity._Level = PlayerLevel;
        _SaveData._Entity._CurExp = Exp;
        _SaveData._Entity._CurSp = CurSp;
    }

    /// <summary>
    /// Stores all seven skill levels at once; arguments are matched by name, so the assignment
    /// order below differing from the parameter order has no effect. Persisted only by SavePlayer.
    /// </summary>
    public void UpdateSkillData(int Insite, int Might, int Haste, int HolyFreeze, int Meteor, int IceStone, int Shuffle)
    {
        _SaveData._Entity._SkillHast = Haste;
        _SaveData._Entity._SkillInsite = Insite;
        _SaveData._Entity._SkillMight = Might;
        _SaveData._Entity._SkillHolyFreeze = HolyFreeze;
        _SaveData._Entity._SkillMeteor = Meteor;
        _SaveData._Entity._SkillIceStone = IceStone;
        _SaveData._Entity._SkillShuffle = Shuffle;
    }

    /// <summary>
    /// Records a clear in two parts: it first advances the furthest-cleared episode and stage
    /// markers, then hands rank and time to the table for the given difficulty. Only memory
    /// changes; SaveGame writes the rank file.
    /// </summary>
    public void UpdateStageClearData( eDIFFICULTY Difficulty, int Episode, int Stage, int ClearRank, float ClearTime )
    {
        // Save
        if (_SaveRankData._Entity._LastClearStage < Stage)
        {
            // A higher stage counts only inside the episode already recorded as furthest. With
            // episode 2 stage 5 stored, a clear of episode 2 stage 6 moves the stage to 6, while
            // episode 1 stage 8 changes nothing.
            if (_SaveRankData._Entity._LastClearEpisode == Episode)
            {
                _SaveRankData._Entity._LastClearStage = Stage;
            }
        }

        // A later episode resets the markers to the stage just cleared, even a lower one: episode
        // 2 stage 5 stored plus a clear of episode 3 stage 1 gives episode 3 stage 1. The stage
        // check above required the old episode to equal Episode, and this one requires it to be
        // smaller, so both blocks never run on the same call.
        if (_SaveRankData._Entity._LastClearEpisode < Episode)
        {
            _SaveRankData._Entity._LastClearStage = Stage;
            // The episode is written after the stage so both markers describe the same clear.
            _SaveRankData._Entity._LastClearEpisode = Episode;
        }

        // Every call reaches the rank table whether or not the markers moved, so replaying an
        // earlier stage can still improve its record.
        CheckDifficulty(Difficulty, Episode, Stage, ClearRank, ClearTime);
    }

    /// <summary>
    /// Remembers the last chosen episode, stage and difficulty in the player save; no range checks
    /// are done on them.
    /// </summary>
    public void UpdateSelectStageData(int Episode, int Stage, eDIFFICULTY eDiff)
    {
        _SaveData._Entity._LastSelectedEpisode = Episode;
        _SaveData._Entity._LastSelectedStage = Stage;
        // The difficulty is stored as its integer value, so reordering the enum would change what
        // existing saves mean.
        _SaveData._Entity._SelectedDifficulty = (int)eDiff;
    }

    /// <summary>
    /// Sets the tutorial flag in memory; it is only kept across runs once SavePlayer writes the
    /// file.
    /// </summary>
    public void SetTutorialClear()
    {
        _SaveData._Entity._IsTutorialClear = true;
    }

    /// <summary>
    /// Convenience overload for callers that only need ranks; the clear times are read into locals
    /// and discarded.
    /// </summary>
    public bool GetStageClearRank(int Episode, int Stage, out eRANK Normal, out eRANK Hard, out eRANK Hell)
    {
        float tempNormalTime;
        float tempHardTime;
        float tempHellTime;

        return GetStageClearRank(Episode, Stage, out Normal, out Hard, out Hell, out tempNormalTime, out tempHardTime, out tempHellTime);
    }

    /// <summary>
    /// Looks up the stored rank and clear time of one stage in all three difficulties at once, from
    /// fields named after the episode and stage. Stored ints are cast to eRANK without checks.
    /// Returns true only for episode 1 to 7 and stage 1 to 8, the same range the switch covers;
    /// outside it every rank stays eRANK.Error and every time 0.
    /// </summary>
    public bool GetStageClearRank(int Episode, int Stage, out eRANK Normal, out eRANK Hard, out eRANK Hell, out float NormalTime, out float HardTime, out float HellTime)
    {
        // Defaults that remain for out-of-range input, because the switch below assigns nothing
        // then.
        Normal = eRANK.Error;
        Hard = eRANK.Error;
        Hell = eRANK.Error;
        // A time of 0 accompanies each defaulted rank, so callers can tell nothing was read.
        NormalTime = 0f;
        HardTime = 0f;
        HellTime = 0f;

        // The outer switch picks the episode, the inner switch the stage; each case reads six
        // fields.
        switch (Episode)
        {
            // Episode 1: for example episode 1, stage 3 yields the _Stage1_3, _Hard_Stage1_3 and
            // _Hell_Stage1_3 rank and time fields.
            case 1:
                switch (Stage)
                {
                    // Normal fields carry no difficulty prefix, while Hard and Hell use _Hard_ and
                    // _Hell_ for the same stage.
                    case 1:
                        Normal = (eRANK)_SaveRankData._Entity._Stage1_1Rank;
                        NormalTime = _SaveRankData._Entity._Stage1_1ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage1_1Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage1_1ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage1_1Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage1_1ClearTime;
                        break;
                    // Stage 2 reads the _Stage1_2 group; every stage case follows this pattern
                    // with only the numbers changing.
                    case 2:
                        Normal = (eRANK)_SaveRankData._Entity._Stage1_2Rank;
                        NormalTime = _SaveRankData._Entity._Stage1_2ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage1_2Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage1_2ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage1_2Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage1_2ClearTime;
                        break;
                    case 3:
                        Normal = (eRANK)_SaveRankData._Entity._Stage1_3Rank;
                        NormalTime = _SaveRankData._Entity._Stage1_3ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage1_3Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage1_3ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage1_3Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage1_3ClearTime;
                        break;
                    case 4:
                        Normal = (eRANK)_SaveRankData._Entity._Stage1_4Rank;
                        NormalTime = _SaveRankData._Entity._Stage1_4ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage1_4Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage1_4ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage1_4Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage1_4ClearTime;
                        break;
                    case 5:
                        Normal = (eRANK)_SaveRankData._Entity._Stage1_5Rank;
                        NormalTime = _SaveRankData._Entity._Stage1_5ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage1_5Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage1_5ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage1_5Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage1_5ClearTime;
                        break;
                    case 6:
                        Normal = (eRANK)_SaveRankData._Entity._Stage1_6Rank;
                        NormalTime = _SaveRankData._Entity._Stage1_6ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage1_6Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage1_6ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage1_6Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage1_6ClearTime;
                        break;
                    case 7:
                        Normal = (eRANK)_SaveRankData._Entity._Stage1_7Rank;
                        NormalTime = _SaveRankData._Entity._Stage1_7ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage1_7Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage1_7ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage1_7Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage1_7ClearTime;
                        break;
                    // Stage 8 is the last case; a stage of 9 or 0 falls out of the inner switch
                    // and the defaults remain.
                    case 8:
                        Normal = (eRANK)_SaveRankData._Entity._Stage1_8Rank;
                        NormalTime = _SaveRankData._Entity._Stage1_8ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage1_8Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage1_8ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage1_8Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage1_8ClearTime;
                        break;
                }
                // Leaving the episode case without a match is not an error here; the final range
                // test reports it.
                break;

            // Episode 2, stages 1 to 8, read from the _Stage2_ field group of each difficulty.
            case 2:
                switch (Stage)
                {
                    // Episode 2 stage 1: if this stage was never cleared in a difficulty, that
                    // rank is whatever value the rank class starts with.
                    case 1:
                        Normal = (eRANK)_SaveRankData._Entity._Stage2_1Rank;
                        NormalTime = _SaveRankData._Entity._Stage2_1ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage2_1Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage2_1ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage2_1Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage2_1ClearTime;
                        break;
                    case 2:
                        Normal = (eRANK)_SaveRankData._Entity._Stage2_2Rank;
                        NormalTime = _SaveRankData._Entity._Stage2_2ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage2_2Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage2_2ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage2_2Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage2_2ClearTime;
                        break;
                    case 3:
                        Normal = (eRANK)_SaveRankData._Entity._Stage2_3Rank;
                        NormalTime = _SaveRankData._Entity._Stage2_3ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage2_3Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage2_3ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage2_3Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage2_3ClearTime;
                        break;
                    case 4:
                        Normal = (eRANK)_SaveRankData._Entity._Stage2_4Rank;
                        NormalTime = _SaveRankData._Entity._Stage2_4ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage2_4Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage2_4ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage2_4Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage2_4ClearTime;
                        break;
                    case 5:
                        Normal = (eRANK)_SaveRankData._Entity._Stage2_5Rank;
                        NormalTime = _SaveRankData._Entity._Stage2_5ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage2_5Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage2_5ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage2_5Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage2_5ClearTime;
                        break;
                    case 6:
                        Normal = (eRANK)_SaveRankData._Entity._Stage2_6Rank;
                        NormalTime = _SaveRankData._Entity._Stage2_6ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage2_6Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage2_6ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage2_6Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage2_6ClearTime;
                        break;
                    case 7:
                        Normal = (eRANK)_SaveRankData._Entity._Stage2_7Rank;
                        NormalTime = _SaveRankData._Entity._Stage2_7ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage2_7Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage2_7ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage2_7Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage2_7ClearTime;
                        break;
                    case 8:
                        Normal = (eRANK)_SaveRankData._Entity._Stage2_8Rank;
                        NormalTime = _SaveRankData._Entity._Stage2_8ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage2_8Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage2_8ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage2_8Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage2_8ClearTime;
                        break;
                }
                break;

            // Episode 3 uses the same six-field pattern with _Stage3_ names.
            case 3:
                switch (Stage)
                {
                    // Episode 3 stage 1 reads _Stage3_1 fields, not anything derived from episode
                    // 2's records.
                    case 1:
                        Normal = (eRANK)_SaveRankData._Entity._Stage3_1Rank;
                        NormalTime = _SaveRankData._Entity._Stage3_1ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage3_1Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage3_1ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage3_1Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage3_1ClearTime;
                        break;
                    case 2:
                        Normal = (eRANK)_SaveRankData._Entity._Stage3_2Rank;
                        NormalTime = _SaveRankData._Entity._Stage3_2ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage3_2Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage3_2ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage3_2Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage3_2ClearTime;
                        break;
                    case 3:
                        Normal = (eRANK)_SaveRankData._Entity._Stage3_3Rank;
                        NormalTime = _SaveRankData._Entity._Stage3_3ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage3_3Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage3_3ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage3_3Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage3_3ClearTime;
                        break;
                    case 4:
                        Normal = (eRANK)_SaveRankData._Entity._Stage3_4Rank;
                        NormalTime = _SaveRankData._Entity._Stage3_4ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage3_4Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage3_4ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage3_4Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage3_4ClearTime;
                        break;
                    case 5:
                        Normal = (eRANK)_SaveRankData._Entity._Stage3_5Rank;
                        NormalTime = _SaveRankData._Entity._Stage3_5ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage3_5Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage3_5ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage3_5Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage3_5ClearTime;
                        break;
                    case 6:
                        Normal = (eRANK)_SaveRankData._Entity._Stage3_6Rank;
                        NormalTime = _SaveRankData._Entity._Stage3_6ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage3_6Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage3_6ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage3_6Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage3_6ClearTime;
                        break;
                    case 7:
                        Normal = (eRANK)_SaveRankData._Entity._Stage3_7Rank;
                        NormalTime = _SaveRankData._Entity._Stage3_7ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage3_7Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage3_7ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage3_7Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage3_7ClearTime;
                        break;
                    case 8:
                        Normal = (eRANK)_SaveRankData._Entity._Stage3_8Rank;
                        NormalTime = _SaveRankData._Entity._Stage3_8ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage3_8Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage3_8ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage3_8Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage3_8ClearTime;
                        break;
                }
                break;

            // Episode 4 block; an unknown stage inside it leaves all six outputs at their
            // defaults.
            case 4:
                switch (Stage)
                {
                    case 1:
                        Normal = (eRANK)_SaveRankData._Entity._Stage4_1Rank;
                        NormalTime = _SaveRankData._Entity._Stage4_1ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage4_1Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage4_1ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage4_1Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage4_1ClearTime;
                        break;
                    case 2:
                        Normal = (eRANK)_SaveRankData._Entity._Stage4_2Rank;
                        NormalTime = _SaveRankData._Entity._Stage4_2ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage4_2Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage4_2ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage4_2Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage4_2ClearTime;
                        break;
                    case 3:
                        Normal = (eRANK)_SaveRankData._Entity._Stage4_3Rank;
                        NormalTime = _SaveRankData._Entity._Stage4_3ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage4_3Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage4_3ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage4_3Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage4_3ClearTime;
                        break;
                    // Episode 4 stage 4 reads the _Stage4_4 group in each difficulty.
                    case 4:
                        Normal = (eRANK)_SaveRankData._Entity._Stage4_4Rank;
                        NormalTime = _SaveRankData._Entity._Stage4_4ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage4_4Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage4_4ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage4_4Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage4_4ClearTime;
                        break;
                    case 5:
                        Normal = (eRANK)_SaveRankData._Entity._Stage4_5Rank;
                        NormalTime = _SaveRankData._Entity._Stage4_5ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage4_5Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage4_5ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage4_5Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage4_5ClearTime;
                        break;
                    case 6:
                        Normal = (eRANK)_SaveRankData._Entity._Stage4_6Rank;
                        NormalTime = _SaveRankData._Entity._Stage4_6ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage4_6Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage4_6ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage4_6Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage4_6ClearTime;
                        break;
                    case 7:
                        Normal = (eRANK)_SaveRankData._Entity._Stage4_7Rank;
                        NormalTime = _SaveRankData._Entity._Stage4_7ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage4_7Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage4_7ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage4_7Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage4_7ClearTime;
                        break;
                    case 8:
                        Normal = (eRANK)_SaveRankData._Entity._Stage4_8Rank;
                        NormalTime = _SaveRankData._Entity._Stage4_8ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage4_8Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage4_8ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage4_8Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage4_8ClearTime;
                        break;
                }
                break;
            // Episode 5 follows the same layout of eight stages.
            case 5:
                switch (Stage)
                {
                    case 1:
                        Normal = (eRANK)_SaveRankData._Entity._Stage5_1Rank;
                        NormalTime = _SaveRankData._Entity._Stage5_1ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage5_1Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage5_1ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage5_1Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage5_1ClearTime;
                        break;
                    case 2:
                        Normal = (eRANK)_SaveRankData._Entity._Stage5_2Rank;
                        NormalTime = _SaveRankData._Entity._Stage5_2ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage5_2Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage5_2ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage5_2Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage5_2ClearTime;
                        break;
                    case 3:
                        Normal = (eRANK)_SaveRankData._Entity._Stage5_3Rank;
                        NormalTime = _SaveRankData._Entity._Stage5_3ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage5_3Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage5_3ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage5_3Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage5_3ClearTime;
                        break;
                    case 4:
                        Normal = (eRANK)_SaveRankData._Entity._Stage5_4Rank;
                        NormalTime = _SaveRankData._Entity._Stage5_4ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage5_4Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage5_4ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage5_4Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage5_4ClearTime;
                        break;
                    // Episode 5 stage 5: Normal, Hard and Hell results come from three independent
                    // records.
                    case 5:
                        Normal = (eRANK)_SaveRankData._Entity._Stage5_5Rank;
                        NormalTime = _SaveRankData._Entity._Stage5_5ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage5_5Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage5_5ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage5_5Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage5_5ClearTime;
                        break;
                    case 6:
                        Normal = (eRANK)_SaveRankData._Entity._Stage5_6Rank;
                        NormalTime = _SaveRankData._Entity._Stage5_6ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage5_6Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage5_6ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage5_6Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage5_6ClearTime;
                        break;
                    case 7:
                        Normal = (eRANK)_SaveRankData._Entity._Stage5_7Rank;
                        NormalTime = _SaveRankData._Entity._Stage5_7ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage5_7Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage5_7ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage5_7Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage5_7ClearTime;
                        break;
                    case 8:
                        Normal = (eRANK)_SaveRankData._Entity._Stage5_8Rank;
                        NormalTime = _SaveRankData._Entity._Stage5_8ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage5_8Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage5_8ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage5_8Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage5_8ClearTime;
                        break;
                }
                break;
            // Episode 6 fields, the _Stage6_ group.
            case 6:
                switch (Stage)
                {
                    case 1:
                        Normal = (eRANK)_SaveRankData._Entity._Stage6_1Rank;
                        NormalTime = _SaveRankData._Entity._Stage6_1ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage6_1Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage6_1ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage6_1Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage6_1ClearTime;
                        break;
                    case 2:
                        Normal = (eRANK)_SaveRankData._Entity._Stage6_2Rank;
                        NormalTime = _SaveRankData._Entity._Stage6_2ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage6_2Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage6_2ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage6_2Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage6_2ClearTime;
                        break;
                    case 3:
                        Normal = (eRANK)_SaveRankData._Entity._Stage6_3Rank;
                        NormalTime = _SaveRankData._Entity._Stage6_3ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage6_3Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage6_3ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage6_3Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage6_3ClearTime;
                        break;
                    case 4:
                        Normal = (eRANK)_SaveRankData._Entity._Stage6_4Rank;
                        NormalTime = _SaveRankData._Entity._Stage6_4ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage6_4Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage6_4ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage6_4Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage6_4ClearTime;
                        break;
                    // Episode 6 stage 5 reads _Stage6_5 fields.
                    case 5:
                        Normal = (eRANK)_SaveRankData._Entity._Stage6_5Rank;
                        NormalTime = _SaveRankData._Entity._Stage6_5ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage6_5Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage6_5ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage6_5Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage6_5ClearTime;
                        break;
                    case 6:
                        Normal = (eRANK)_SaveRankData._Entity._Stage6_6Rank;
                        NormalTime = _SaveRankData._Entity._Stage6_6ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage6_6Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage6_6ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage6_6Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage6_6ClearTime;
                        break;
                    case 7:
                        Normal = (eRANK)_SaveRankData._Entity._Stage6_7Rank;
                        NormalTime = _SaveRankData._Entity._Stage6_7ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage6_7Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage6_7ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage6_7Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage6_7ClearTime;
                        break;
                    case 8:
                        Normal = (eRANK)_SaveRankData._Entity._Stage6_8Rank;
                        NormalTime = _SaveRankData._Entity._Stage6_8ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage6_8Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage6_8ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage6_8Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage6_8ClearTime;
                        break;
                }
                break;
            // Episode 7 is the last episode; an episode of 8 or 0 matches no case.
            case 7:
                switch (Stage)
                {
                    case 1:
                        Normal = (eRANK)_SaveRankData._Entity._Stage7_1Rank;
                        NormalTime = _SaveRankData._Entity._Stage7_1ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage7_1Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage7_1ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage7_1Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage7_1ClearTime;
                        break;
                    case 2:
                        Normal = (eRANK)_SaveRankData._Entity._Stage7_2Rank;
                        NormalTime = _SaveRankData._Entity._Stage7_2ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage7_2Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage7_2ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage7_2Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage7_2ClearTime;
                        break;
                    case 3:
                        Normal = (eRANK)_SaveRankData._Entity._Stage7_3Rank;
                        NormalTime = _SaveRankData._Entity._Stage7_3ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage7_3Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage7_3ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage7_3Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage7_3ClearTime;
                        break;
                    case 4:
                        Normal = (eRANK)_SaveRankData._Entity._Stage7_4Rank;
                        NormalTime = _SaveRankData._Entity._Stage7_4ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage7_4Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage7_4ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage7_4Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage7_4ClearTime;
                        break;
                    case 5:
                        Normal = (eRANK)_SaveRankData._Entity._Stage7_5Rank;
                        NormalTime = _SaveRankData._Entity._Stage7_5ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage7_5Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage7_5ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage7_5Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage7_5ClearTime;
                        break;
                    case 6:
                        Normal = (eRANK)_SaveRankData._Entity._Stage7_6Rank;
                        NormalTime = _SaveRankData._Entity._Stage7_6ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage7_6Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage7_6ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage7_6Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage7_6ClearTime;
                        break;
                    case 7:
                        Normal = (eRANK)_SaveRankData._Entity._Stage7_7Rank;
                        NormalTime = _SaveRankData._Entity._Stage7_7ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage7_7Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage7_7ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage7_7Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage7_7ClearTime;
                        break;
                    // Episode 7 stage 8 is the highest stage this table covers.
                    case 8:
                        Normal = (eRANK)_SaveRankData._Entity._Stage7_8Rank;
                        NormalTime = _SaveRankData._Entity._Stage7_8ClearTime;
                        Hard = (eRANK)_SaveRankData._Entity._Hard_Stage7_8Rank;
                        HardTime = _SaveRankData._Entity._Hard_Stage7_8ClearTime;
                        Hell = (eRANK)_SaveRankData._Entity._Hell_Stage7_8Rank;
                        HellTime = _SaveRankData._Entity._Hell_Stage7_8ClearTime;
                        break;
                }
                // After this break all cases end; the outputs already hold either the stored
                // values or the defaults.
                break;
        }


        // The range test repeats the switch bounds; extending the tables to a new episode or stage
        // needs both the cases and this condition changed, and the same for the three Check
        // tables.
        return (1 <= Episode && 7 >= Episode && 1 <= Stage && 8 >= Stage);
    }

    /// <summary>
    /// Stores the chosen language as its integer value in the save data and also sets it on the
    /// passed ResourceData, so both places hold the same language right away.
    /// </summary>
    public void UpdateLanguageData( ResourceData Parent, eLanguage Lang)
    {
        _SaveData._Entity._Language = (int)Lang;
        // Parent must not be null, since its field is written directly.
        Parent._eLanguage = Lang;
    }

    /// <summary>
    /// The mute flag is only held in memory until SavePlayer writes it.
    /// </summary>
    public void UpdateSoundData(bool IsMute)
    {
        _SaveData._Entity._IsMute = IsMute;
    }

    /// <summary>
    /// Merges one new clear into a stored record. A smaller rank number replaces the stored rank
    /// and time, an equal rank keeps the rank and takes the shorter time, and a larger number
    /// changes nothing. A stored eRANK.Error means no record, and any new rank replaces it.
    /// Example: stored 2 at 50.5s, new 2 at 42.0s gives 2 at 42.0s; new 3 at 30.0s keeps 2 at
    /// 50.5s.
    /// </summary>
    private void MarkHigherRank(out int retRank, int OldRank, int NewRank, out float retTime, float OldTime, float NewTime)
    {
        // The outputs start as the old values, which is what is kept when the new clear is not
        // better. Callers pass the same field as the out target and as OldRank; OldRank is a copy
        // taken at the call, so writing retRank first does not change the comparisons.
        retRank = OldRank;
        // The same holds for the time: OldTime is a copy, while retTime writes straight into the
        // stored field.
        retTime = OldTime;

        // The new rank wins when nothing is stored yet or it is numerically lower, and its time is
        // taken with it even if slower: stored 3 at 20s, new 2 at 60s gives 2 at 60s.
        if ((int)eRANK.Error == retRank || NewRank < retRank)
        {
            retRank = NewRank;
            retTime = NewTime;
        }
        else if (NewRank == OldRank)
        {
            // Strictly greater, so an equal time leaves the record as it was.
            if (OldTime > NewTime)
            {
                retTime = NewTime;
            }
        }
    }

    /// <summary>
    /// Routes a clear to the rank table of one difficulty; a difficulty value other than Normal,
    /// Hard or Hell matches no case and nothing is recorded.
    /// </summary>
    private void CheckDifficulty( eDIFFICULTY Difficulty, int Episode, int Stage, int ClearRank, float ClearTime )
    {
        // Each difficulty has its own set of fields, so a Hard clear never improves the Normal
        // record of the same stage.
        switch ( Difficulty )
        {
            // Normal records use the unprefixed _StageE_S fields.
            case eDIFFICULTY.Normal:
                {
                    CheckNormalEpisode( Episode, Stage, ClearRank, ClearTime );
                }
                break;
            // Hard records use the _Hard_ fields.
            case eDIFFICULTY.Hard:
                {
                    CheckHardEpisode( Episode, Stage, ClearRank, ClearTime );
                }
                break;
            // Hell records use the _Hell_ fields.
            case eDIFFICULTY.Hell:
                {
                    CheckHellEpisode( Episode, Stage, ClearRank, ClearTime );
                }
                break;
        }
    }

    /// <summary>
    /// Maps episode and stage to the pair of Normal rank and time fields and merges the new clear
    /// into them with MarkHigherRank. Input outside episodes 1 to 7 or stages 1 to 8 changes
    /// nothing and reports nothing.
    /// </summary>
    private void CheckNormalEpisode( int Episode, int Stage, int ClearRank, float ClearTime )
    {
        // The nesting mirrors GetStageClearRank, so a record written here is the one read back
        // there for the same episode and stage.
        switch ( Episode )
        {
            // Episode 1: each stage case passes the same field as both the out target and the old
            // value, so the stored record is updated in place.
            case 1:
                switch ( Stage )
                {
                    // Stage 1 of episode 1 in Normal: with eRANK.Error stored, any clear is taken
                    // as the first record, rank and time together.
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage1_1Rank, _SaveRankData._Entity._Stage1_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage1_1ClearTime, _SaveRankData._Entity._Stage1_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage1_2Rank, _SaveRankData._Entity._Stage1_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage1_2ClearTime, _SaveRankData._Entity._Stage1_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage1_3Rank, _SaveRankData._Entity._Stage1_3Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage1_3ClearTime, _SaveRankData._Entity._Stage1_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage1_4Rank, _SaveRankData._Entity._Stage1_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage1_4ClearTime, _SaveRankData._Entity._Stage1_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage1_5Rank, _SaveRankData._Entity._Stage1_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage1_5ClearTime, _SaveRankData._Entity._Stage1_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage1_6Rank, _SaveRankData._Entity._Stage1_6Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage1_6ClearTime, _SaveRankData._Entity._Stage1_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage1_7Rank, _SaveRankData._Entity._Stage1_7Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage1_7ClearTime, _SaveRankData._Entity._Stage1_7ClearTime, ClearTime);
                        }
                        break;
                    // Stage 8 closes episode 1; a stage outside 1 to 8 matches no case and the
                    // records stay as they were.
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage1_8Rank, _SaveRankData._Entity._Stage1_8Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage1_8ClearTime, _SaveRankData._Entity._Stage1_8ClearTime, ClearTime);
                        }
                        break;
                }
                // Only one MarkHigherRank call runs per clear, touching exactly two fields.
                break;

            // Episode 2 Normal records, the _Stage2_ fields.
            case 2:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage2_1Rank, _SaveRankData._Entity._Stage2_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage2_1ClearTime, _SaveRankData._Entity._Stage2_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage2_2Rank, _SaveRankData._Entity._Stage2_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage2_2ClearTime, _SaveRankData._Entity._Stage2_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage2_3Rank, _SaveRankData._Entity._Stage2_3Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage2_3ClearTime, _SaveRankData._Entity._Stage2_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage2_4Rank, _SaveRankData._Entity._Stage2_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage2_4ClearTime, _SaveRankData._Entity._Stage2_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage2_5Rank, _SaveRankData._Entity._Stage2_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage2_5ClearTime, _SaveRankData._Entity._Stage2_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            // Episode 2 stage 6: stored rank 2 at 40s and a clear of rank 2 at 35s
                            // leaves rank 2 and sets the time to 35s.
                            MarkHigherRank(out _SaveRankData._Entity._Stage2_6Rank, _SaveRankData._Entity._Stage2_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage2_6ClearTime, _SaveRankData._Entity._Stage2_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage2_7Rank, _SaveRankData._Entity._Stage2_7Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage2_7ClearTime, _SaveRankData._Entity._Stage2_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage2_8Rank, _SaveRankData._Entity._Stage2_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage2_8ClearTime, _SaveRankData._Entity._Stage2_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 3 Normal records; same merge rule for each of its eight stages.
            case 3:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage3_1Rank, _SaveRankData._Entity._Stage3_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage3_1ClearTime, _SaveRankData._Entity._Stage3_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage3_2Rank, _SaveRankData._Entity._Stage3_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage3_2ClearTime, _SaveRankData._Entity._Stage3_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage3_3Rank, _SaveRankData._Entity._Stage3_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage3_3ClearTime, _SaveRankData._Entity._Stage3_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage3_4Rank, _SaveRankData._Entity._Stage3_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage3_4ClearTime, _SaveRankData._Entity._Stage3_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage3_5Rank, _SaveRankData._Entity._Stage3_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage3_5ClearTime, _SaveRankData._Entity._Stage3_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage3_6Rank, _SaveRankData._Entity._Stage3_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage3_6ClearTime, _SaveRankData._Entity._Stage3_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage3_7Rank, _SaveRankData._Entity._Stage3_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage3_7ClearTime, _SaveRankData._Entity._Stage3_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage3_8Rank, _SaveRankData._Entity._Stage3_8Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage3_8ClearTime, _SaveRankData._Entity._Stage3_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 4 Normal records, _Stage4_ fields.
            case 4:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage4_1Rank, _SaveRankData._Entity._Stage4_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage4_1ClearTime, _SaveRankData._Entity._Stage4_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage4_2Rank, _SaveRankData._Entity._Stage4_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage4_2ClearTime, _SaveRankData._Entity._Stage4_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage4_3Rank, _SaveRankData._Entity._Stage4_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage4_3ClearTime, _SaveRankData._Entity._Stage4_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage4_4Rank, _SaveRankData._Entity._Stage4_4Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage4_4ClearTime, _SaveRankData._Entity._Stage4_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage4_5Rank, _SaveRankData._Entity._Stage4_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage4_5ClearTime, _SaveRankData._Entity._Stage4_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage4_6Rank, _SaveRankData._Entity._Stage4_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage4_6ClearTime, _SaveRankData._Entity._Stage4_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage4_7Rank, _SaveRankData._Entity._Stage4_7Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage4_7ClearTime, _SaveRankData._Entity._Stage4_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage4_8Rank, _SaveRankData._Entity._Stage4_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage4_8ClearTime, _SaveRankData._Entity._Stage4_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 5 Normal records; a slower clear at the same rank is ignored.
            case 5:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage5_1Rank, _SaveRankData._Entity._Stage5_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage5_1ClearTime, _SaveRankData._Entity._Stage5_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage5_2Rank, _SaveRankData._Entity._Stage5_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage5_2ClearTime, _SaveRankData._Entity._Stage5_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage5_3Rank, _SaveRankData._Entity._Stage5_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage5_3ClearTime, _SaveRankData._Entity._Stage5_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage5_4Rank, _SaveRankData._Entity._Stage5_4Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage5_4ClearTime, _SaveRankData._Entity._Stage5_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage5_5Rank, _SaveRankData._Entity._Stage5_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage5_5ClearTime, _SaveRankData._Entity._Stage5_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage5_6Rank, _SaveRankData._Entity._Stage5_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage5_6ClearTime, _SaveRankData._Entity._Stage5_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage5_7Rank, _SaveRankData._Entity._Stage5_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage5_7ClearTime, _SaveRankData._Entity._Stage5_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage5_8Rank, _SaveRankData._Entity._Stage5_8Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage5_8ClearTime, _SaveRankData._Entity._Stage5_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 6 Normal records, _Stage6_ fields.
            case 6:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage6_1Rank, _SaveRankData._Entity._Stage6_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage6_1ClearTime, _SaveRankData._Entity._Stage6_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage6_2Rank, _SaveRankData._Entity._Stage6_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage6_2ClearTime, _SaveRankData._Entity._Stage6_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage6_3Rank, _SaveRankData._Entity._Stage6_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage6_3ClearTime, _SaveRankData._Entity._Stage6_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage6_4Rank, _SaveRankData._Entity._Stage6_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Stage6_4ClearTime, _SaveRankData._Entity._Stage6_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage6_5Rank, _SaveRankData._Entity._Stage6_5Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage6_5ClearTime, _SaveRankData._Entity._Stage6_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage6_6Rank, _SaveRankData._Entity._Stage6_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage6_6ClearTime, _SaveRankData._Entity._Stage6_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage6_7Rank, _SaveRankData._Entity._Stage6_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage6_7ClearTime, _SaveRankData._Entity._Stage6_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage6_8Rank, _SaveRankData._Entity._Stage6_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage6_8ClearTime, _SaveRankData._Entity._Stage6_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 7 is the last; an eighth episode would need its own case here, in the Hard
            // and Hell tables and in GetStageClearRank.
            case 7:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage7_1Rank, _SaveRankData._Entity._Stage7_1Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage7_1ClearTime, _SaveRankData._Entity._Stage7_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage7_2Rank, _SaveRankData._Entity._Stage7_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage7_2ClearTime, _SaveRankData._Entity._Stage7_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage7_3Rank, _SaveRankData._Entity._Stage7_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage7_3ClearTime, _SaveRankData._Entity._Stage7_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage7_4Rank, _SaveRankData._Entity._Stage7_4Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage7_4ClearTime, _SaveRankData._Entity._Stage7_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage7_5Rank, _SaveRankData._Entity._Stage7_5Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage7_5ClearTime, _SaveRankData._Entity._Stage7_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage7_6Rank, _SaveRankData._Entity._Stage7_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage7_6ClearTime, _SaveRankData._Entity._Stage7_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage7_7Rank, _SaveRankData._Entity._Stage7_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage7_7ClearTime, _SaveRankData._Entity._Stage7_7ClearTime, ClearTime);
                        }
                        break;
                    // Stage 8 of episode 7 is the final Normal record in the table.
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Stage7_8Rank, _SaveRankData._Entity._Stage7_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Stage7_8ClearTime, _SaveRankData._Entity._Stage7_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Same routing as CheckNormalEpisode, into the _Hard_ fields; the Normal and Hell records of
    /// the stage are not touched.
    /// </summary>
    private void CheckHardEpisode( int Episode, int Stage, int ClearRank, float ClearTime )
    {
        // Episodes outside 1 to 7 match no case and the Hard records stay unchanged.
        switch ( Episode )
        {
            // Episode 1 Hard records, _Hard_Stage1_ fields.
            case 1:
                switch ( Stage )
                {
                    // Episode 1 stage 1 in Hard: stored rank 3 and a clear of rank 1 replaces both
                    // the rank and the time with the new values.
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage1_1Rank, _SaveRankData._Entity._Hard_Stage1_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage1_1ClearTime, _SaveRankData._Entity._Hard_Stage1_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage1_2Rank, _SaveRankData._Entity._Hard_Stage1_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage1_2ClearTime, _SaveRankData._Entity._Hard_Stage1_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage1_3Rank, _SaveRankData._Entity._Hard_Stage1_3Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage1_3ClearTime, _SaveRankData._Entity._Hard_Stage1_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage1_4Rank, _SaveRankData._Entity._Hard_Stage1_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage1_4ClearTime, _SaveRankData._Entity._Hard_Stage1_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage1_5Rank, _SaveRankData._Entity._Hard_Stage1_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage1_5ClearTime, _SaveRankData._Entity._Hard_Stage1_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage1_6Rank, _SaveRankData._Entity._Hard_Stage1_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage1_6ClearTime, _SaveRankData._Entity._Hard_Stage1_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage1_7Rank, _SaveRankData._Entity._Hard_Stage1_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage1_7ClearTime, _SaveRankData._Entity._Hard_Stage1_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage1_8Rank, _SaveRankData._Entity._Hard_Stage1_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage1_8ClearTime, _SaveRankData._Entity._Hard_Stage1_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 2 Hard records.
            case 2:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage2_1Rank, _SaveRankData._Entity._Hard_Stage2_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage2_1ClearTime, _SaveRankData._Entity._Hard_Stage2_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage2_2Rank, _SaveRankData._Entity._Hard_Stage2_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage2_2ClearTime, _SaveRankData._Entity._Hard_Stage2_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage2_3Rank, _SaveRankData._Entity._Hard_Stage2_3Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage2_3ClearTime, _SaveRankData._Entity._Hard_Stage2_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage2_4Rank, _SaveRankData._Entity._Hard_Stage2_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage2_4ClearTime, _SaveRankData._Entity._Hard_Stage2_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage2_5Rank, _SaveRankData._Entity._Hard_Stage2_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage2_5ClearTime, _SaveRankData._Entity._Hard_Stage2_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage2_6Rank, _SaveRankData._Entity._Hard_Stage2_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage2_6ClearTime, _SaveRankData._Entity._Hard_Stage2_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage2_7Rank, _SaveRankData._Entity._Hard_Stage2_7Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage2_7ClearTime, _SaveRankData._Entity._Hard_Stage2_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage2_8Rank, _SaveRankData._Entity._Hard_Stage2_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage2_8ClearTime, _SaveRankData._Entity._Hard_Stage2_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 3 Hard records, merged with the same better-rank-then-faster-time rule.
            case 3:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage3_1Rank, _SaveRankData._Entity._Hard_Stage3_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage3_1ClearTime, _SaveRankData._Entity._Hard_Stage3_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage3_2Rank, _SaveRankData._Entity._Hard_Stage3_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage3_2ClearTime, _SaveRankData._Entity._Hard_Stage3_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage3_3Rank, _SaveRankData._Entity._Hard_Stage3_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage3_3ClearTime, _SaveRankData._Entity._Hard_Stage3_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage3_4Rank, _SaveRankData._Entity._Hard_Stage3_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage3_4ClearTime, _SaveRankData._Entity._Hard_Stage3_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage3_5Rank, _SaveRankData._Entity._Hard_Stage3_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage3_5ClearTime, _SaveRankData._Entity._Hard_Stage3_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage3_6Rank, _SaveRankData._Entity._Hard_Stage3_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage3_6ClearTime, _SaveRankData._Entity._Hard_Stage3_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage3_7Rank, _SaveRankData._Entity._Hard_Stage3_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage3_7ClearTime, _SaveRankData._Entity._Hard_Stage3_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage3_8Rank, _SaveRankData._Entity._Hard_Stage3_8Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage3_8ClearTime, _SaveRankData._Entity._Hard_Stage3_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 4 Hard records, _Hard_Stage4_ fields.
            case 4:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage4_1Rank, _SaveRankData._Entity._Hard_Stage4_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage4_1ClearTime, _SaveRankData._Entity._Hard_Stage4_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage4_2Rank, _SaveRankData._Entity._Hard_Stage4_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage4_2ClearTime, _SaveRankData._Entity._Hard_Stage4_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage4_3Rank, _SaveRankData._Entity._Hard_Stage4_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage4_3ClearTime, _SaveRankData._Entity._Hard_Stage4_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage4_4Rank, _SaveRankData._Entity._Hard_Stage4_4Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage4_4ClearTime, _SaveRankData._Entity._Hard_Stage4_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage4_5Rank, _SaveRankData._Entity._Hard_Stage4_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage4_5ClearTime, _SaveRankData._Entity._Hard_Stage4_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage4_6Rank, _SaveRankData._Entity._Hard_Stage4_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage4_6ClearTime, _SaveRankData._Entity._Hard_Stage4_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage4_7Rank, _SaveRankData._Entity._Hard_Stage4_7Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage4_7ClearTime, _SaveRankData._Entity._Hard_Stage4_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage4_8Rank, _SaveRankData._Entity._Hard_Stage4_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage4_8ClearTime, _SaveRankData._Entity._Hard_Stage4_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 5 Hard records.
            case 5:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage5_1Rank, _SaveRankData._Entity._Hard_Stage5_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage5_1ClearTime, _SaveRankData._Entity._Hard_Stage5_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage5_2Rank, _SaveRankData._Entity._Hard_Stage5_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage5_2ClearTime, _SaveRankData._Entity._Hard_Stage5_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage5_3Rank, _SaveRankData._Entity._Hard_Stage5_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage5_3ClearTime, _SaveRankData._Entity._Hard_Stage5_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage5_4Rank, _SaveRankData._Entity._Hard_Stage5_4Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage5_4ClearTime, _SaveRankData._Entity._Hard_Stage5_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage5_5Rank, _SaveRankData._Entity._Hard_Stage5_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage5_5ClearTime, _SaveRankData._Entity._Hard_Stage5_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage5_6Rank, _SaveRankData._Entity._Hard_Stage5_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage5_6ClearTime, _SaveRankData._Entity._Hard_Stage5_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage5_7Rank, _SaveRankData._Entity._Hard_Stage5_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage5_7ClearTime, _SaveRankData._Entity._Hard_Stage5_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage5_8Rank, _SaveRankData._Entity._Hard_Stage5_8Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage5_8ClearTime, _SaveRankData._Entity._Hard_Stage5_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 6 Hard records, _Hard_Stage6_ fields.
            case 6:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage6_1Rank, _SaveRankData._Entity._Hard_Stage6_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage6_1ClearTime, _SaveRankData._Entity._Hard_Stage6_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage6_2Rank, _SaveRankData._Entity._Hard_Stage6_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage6_2ClearTime, _SaveRankData._Entity._Hard_Stage6_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage6_3Rank, _SaveRankData._Entity._Hard_Stage6_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage6_3ClearTime, _SaveRankData._Entity._Hard_Stage6_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage6_4Rank, _SaveRankData._Entity._Hard_Stage6_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage6_4ClearTime, _SaveRankData._Entity._Hard_Stage6_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage6_5Rank, _SaveRankData._Entity._Hard_Stage6_5Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage6_5ClearTime, _SaveRankData._Entity._Hard_Stage6_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage6_6Rank, _SaveRankData._Entity._Hard_Stage6_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage6_6ClearTime, _SaveRankData._Entity._Hard_Stage6_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage6_7Rank, _SaveRankData._Entity._Hard_Stage6_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage6_7ClearTime, _SaveRankData._Entity._Hard_Stage6_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage6_8Rank, _SaveRankData._Entity._Hard_Stage6_8Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage6_8ClearTime, _SaveRankData._Entity._Hard_Stage6_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 7 Hard records, the last episode of this table.
            case 7:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage7_1Rank, _SaveRankData._Entity._Hard_Stage7_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage7_1ClearTime, _SaveRankData._Entity._Hard_Stage7_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage7_2Rank, _SaveRankData._Entity._Hard_Stage7_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage7_2ClearTime, _SaveRankData._Entity._Hard_Stage7_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage7_3Rank, _SaveRankData._Entity._Hard_Stage7_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage7_3ClearTime, _SaveRankData._Entity._Hard_Stage7_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage7_4Rank, _SaveRankData._Entity._Hard_Stage7_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hard_Stage7_4ClearTime, _SaveRankData._Entity._Hard_Stage7_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage7_5Rank, _SaveRankData._Entity._Hard_Stage7_5Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage7_5ClearTime, _SaveRankData._Entity._Hard_Stage7_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage7_6Rank, _SaveRankData._Entity._Hard_Stage7_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage7_6ClearTime, _SaveRankData._Entity._Hard_Stage7_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage7_7Rank, _SaveRankData._Entity._Hard_Stage7_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage7_7ClearTime, _SaveRankData._Entity._Hard_Stage7_7ClearTime, ClearTime);
                        }
                        break;
                    // Stage 8 of episode 7 is the final Hard record; stage 9 would fall through
                    // unrecorded.
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hard_Stage7_8Rank, _SaveRankData._Entity._Hard_Stage7_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hard_Stage7_8ClearTime, _SaveRankData._Entity._Hard_Stage7_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Same routing as CheckNormalEpisode, into the _Hell_ fields; the Normal and Hard records of
    /// the stage are not touched.
    /// </summary>
    private void CheckHellEpisode( int Episode, int Stage, int ClearRank, float ClearTime )
    {
        // Episodes outside 1 to 7 match no case and the Hell records stay unchanged.
        switch ( Episode )
        {
            // Episode 1 Hell records, _Hell_Stage1_ fields.
            case 1:
                switch ( Stage )
                {
                    // Episode 1 stage 1 in Hell: a clear with a higher rank number than the stored
                    // one leaves rank and time unchanged.
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage1_1Rank, _SaveRankData._Entity._Hell_Stage1_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage1_1ClearTime, _SaveRankData._Entity._Hell_Stage1_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage1_2Rank, _SaveRankData._Entity._Hell_Stage1_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage1_2ClearTime, _SaveRankData._Entity._Hell_Stage1_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage1_3Rank, _SaveRankData._Entity._Hell_Stage1_3Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage1_3ClearTime, _SaveRankData._Entity._Hell_Stage1_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage1_4Rank, _SaveRankData._Entity._Hell_Stage1_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage1_4ClearTime, _SaveRankData._Entity._Hell_Stage1_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage1_5Rank, _SaveRankData._Entity._Hell_Stage1_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage1_5ClearTime, _SaveRankData._Entity._Hell_Stage1_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage1_6Rank, _SaveRankData._Entity._Hell_Stage1_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage1_6ClearTime, _SaveRankData._Entity._Hell_Stage1_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage1_7Rank, _SaveRankData._Entity._Hell_Stage1_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage1_7ClearTime, _SaveRankData._Entity._Hell_Stage1_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage1_8Rank, _SaveRankData._Entity._Hell_Stage1_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage1_8ClearTime, _SaveRankData._Entity._Hell_Stage1_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 2 Hell records.
            case 2:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage2_1Rank, _SaveRankData._Entity._Hell_Stage2_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage2_1ClearTime, _SaveRankData._Entity._Hell_Stage2_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage2_2Rank, _SaveRankData._Entity._Hell_Stage2_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage2_2ClearTime, _SaveRankData._Entity._Hell_Stage2_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage2_3Rank, _SaveRankData._Entity._Hell_Stage2_3Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage2_3ClearTime, _SaveRankData._Entity._Hell_Stage2_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage2_4Rank, _SaveRankData._Entity._Hell_Stage2_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage2_4ClearTime, _SaveRankData._Entity._Hell_Stage2_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage2_5Rank, _SaveRankData._Entity._Hell_Stage2_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage2_5ClearTime, _SaveRankData._Entity._Hell_Stage2_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage2_6Rank, _SaveRankData._Entity._Hell_Stage2_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage2_6ClearTime, _SaveRankData._Entity._Hell_Stage2_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage2_7Rank, _SaveRankData._Entity._Hell_Stage2_7Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage2_7ClearTime, _SaveRankData._Entity._Hell_Stage2_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage2_8Rank, _SaveRankData._Entity._Hell_Stage2_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage2_8ClearTime, _SaveRankData._Entity._Hell_Stage2_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 3 Hell records, _Hell_Stage3_ fields.
            case 3:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage3_1Rank, _SaveRankData._Entity._Hell_Stage3_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage3_1ClearTime, _SaveRankData._Entity._Hell_Stage3_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage3_2Rank, _SaveRankData._Entity._Hell_Stage3_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage3_2ClearTime, _SaveRankData._Entity._Hell_Stage3_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage3_3Rank, _SaveRankData._Entity._Hell_Stage3_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage3_3ClearTime, _SaveRankData._Entity._Hell_Stage3_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage3_4Rank, _SaveRankData._Entity._Hell_Stage3_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage3_4ClearTime, _SaveRankData._Entity._Hell_Stage3_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage3_5Rank, _SaveRankData._Entity._Hell_Stage3_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage3_5ClearTime, _SaveRankData._Entity._Hell_Stage3_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage3_6Rank, _SaveRankData._Entity._Hell_Stage3_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage3_6ClearTime, _SaveRankData._Entity._Hell_Stage3_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage3_7Rank, _SaveRankData._Entity._Hell_Stage3_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage3_7ClearTime, _SaveRankData._Entity._Hell_Stage3_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage3_8Rank, _SaveRankData._Entity._Hell_Stage3_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage3_8ClearTime, _SaveRankData._Entity._Hell_Stage3_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 4 Hell records.
            case 4:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage4_1Rank, _SaveRankData._Entity._Hell_Stage4_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage4_1ClearTime, _SaveRankData._Entity._Hell_Stage4_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage4_2Rank, _SaveRankData._Entity._Hell_Stage4_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage4_2ClearTime, _SaveRankData._Entity._Hell_Stage4_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage4_3Rank, _SaveRankData._Entity._Hell_Stage4_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage4_3ClearTime, _SaveRankData._Entity._Hell_Stage4_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage4_4Rank, _SaveRankData._Entity._Hell_Stage4_4Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage4_4ClearTime, _SaveRankData._Entity._Hell_Stage4_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage4_5Rank, _SaveRankData._Entity._Hell_Stage4_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage4_5ClearTime, _SaveRankData._Entity._Hell_Stage4_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage4_6Rank, _SaveRankData._Entity._Hell_Stage4_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage4_6ClearTime, _SaveRankData._Entity._Hell_Stage4_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage4_7Rank, _SaveRankData._Entity._Hell_Stage4_7Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage4_7ClearTime, _SaveRankData._Entity._Hell_Stage4_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage4_8Rank, _SaveRankData._Entity._Hell_Stage4_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage4_8ClearTime, _SaveRankData._Entity._Hell_Stage4_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 5 Hell records, _Hell_Stage5_ fields.
            case 5:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage5_1Rank, _SaveRankData._Entity._Hell_Stage5_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage5_1ClearTime, _SaveRankData._Entity._Hell_Stage5_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage5_2Rank, _SaveRankData._Entity._Hell_Stage5_2Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage5_2ClearTime, _SaveRankData._Entity._Hell_Stage5_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage5_3Rank, _SaveRankData._Entity._Hell_Stage5_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage5_3ClearTime, _SaveRankData._Entity._Hell_Stage5_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage5_4Rank, _SaveRankData._Entity._Hell_Stage5_4Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage5_4ClearTime, _SaveRankData._Entity._Hell_Stage5_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage5_5Rank, _SaveRankData._Entity._Hell_Stage5_5Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage5_5ClearTime, _SaveRankData._Entity._Hell_Stage5_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage5_6Rank, _SaveRankData._Entity._Hell_Stage5_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage5_6ClearTime, _SaveRankData._Entity._Hell_Stage5_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage5_7Rank, _SaveRankData._Entity._Hell_Stage5_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage5_7ClearTime, _SaveRankData._Entity._Hell_Stage5_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage5_8Rank, _SaveRankData._Entity._Hell_Stage5_8Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage5_8ClearTime, _SaveRankData._Entity._Hell_Stage5_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 6 Hell records.
            case 6:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage6_1Rank, _SaveRankData._Entity._Hell_Stage6_1Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage6_1ClearTime, _SaveRankData._Entity._Hell_Stage6_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage6_2Rank, _SaveRankData._Entity._Hell_Stage6_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage6_2ClearTime, _SaveRankData._Entity._Hell_Stage6_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage6_3Rank, _SaveRankData._Entity._Hell_Stage6_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage6_3ClearTime, _SaveRankData._Entity._Hell_Stage6_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage6_4Rank, _SaveRankData._Entity._Hell_Stage6_4Rank, ClearRank,
                                           out _SaveRankData._Entity._Hell_Stage6_4ClearTime, _SaveRankData._Entity._Hell_Stage6_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage6_5Rank, _SaveRankData._Entity._Hell_Stage6_5Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage6_5ClearTime, _SaveRankData._Entity._Hell_Stage6_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage6_6Rank, _SaveRankData._Entity._Hell_Stage6_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage6_6ClearTime, _SaveRankData._Entity._Hell_Stage6_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage6_7Rank, _SaveRankData._Entity._Hell_Stage6_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage6_7ClearTime, _SaveRankData._Entity._Hell_Stage6_7ClearTime, ClearTime);
                        }
                        break;
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage6_8Rank, _SaveRankData._Entity._Hell_Stage6_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage6_8ClearTime, _SaveRankData._Entity._Hell_Stage6_8ClearTime, ClearTime);
                        }
                        break;
                }
                break;

            // Episode 7 Hell records, the last episode in all three tables.
            case 7:
                switch ( Stage )
                {
                    case 1:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage7_1Rank, _SaveRankData._Entity._Hell_Stage7_1Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage7_1ClearTime, _SaveRankData._Entity._Hell_Stage7_1ClearTime, ClearTime);
                        }
                        break;
                    case 2:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage7_2Rank, _SaveRankData._Entity._Hell_Stage7_2Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage7_2ClearTime, _SaveRankData._Entity._Hell_Stage7_2ClearTime, ClearTime);
                        }
                        break;
                    case 3:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage7_3Rank, _SaveRankData._Entity._Hell_Stage7_3Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage7_3ClearTime, _SaveRankData._Entity._Hell_Stage7_3ClearTime, ClearTime);
                        }
                        break;
                    case 4:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage7_4Rank, _SaveRankData._Entity._Hell_Stage7_4Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage7_4ClearTime, _SaveRankData._Entity._Hell_Stage7_4ClearTime, ClearTime);
                        }
                        break;
                    case 5:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage7_5Rank, _SaveRankData._Entity._Hell_Stage7_5Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage7_5ClearTime, _SaveRankData._Entity._Hell_Stage7_5ClearTime, ClearTime);
                        }
                        break;
                    case 6:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage7_6Rank, _SaveRankData._Entity._Hell_Stage7_6Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage7_6ClearTime, _SaveRankData._Entity._Hell_Stage7_6ClearTime, ClearTime);
                        }
                        break;
                    case 7:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage7_7Rank, _SaveRankData._Entity._Hell_Stage7_7Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage7_7ClearTime, _SaveRankData._Entity._Hell_Stage7_7ClearTime, ClearTime);
                        }
                        break;
                    // Stage 8 of episode 7 in Hell is the final record of the whole table set.
                    case 8:
                        {
                            MarkHigherRank(out _SaveRankData._Entity._Hell_Stage7_8Rank, _SaveRankData._Entity._Hell_Stage7_8Rank, ClearRank, 
                                           out _SaveRankData._Entity._Hell_Stage7_8ClearTime, _SaveRankData._Entity._Hell_Stage7_8ClearTime, ClearTime);
                        }
                        break;
                }
                // Once this case ends, the merged record sits only in memory until SaveGame writes
                // the rank file.
                break;
        }
    }
}
