/*
 * Holds every table loaded from XML, plus save, continue and version data. Each table is loaded
 * lazily and then kept, so later scene setups reuse it instead of reading it again. Each scene has
 * its own Initialize entry that loads only what it needs, with save data loaded before anything
 * that reads difficulty or language. Gameplay and main menu also write localized strings into
 * TextMesh objects found by name in the current scene. LoadSaveData creates fresh save data when
 * no version file loads, and otherwise upgrades and loads the existing data.
 */
using UnityEngine;

public class ResourceData
{
    public GameData _XMLGameData;
    public MonsterList _XMLMonsterList;
    public PlayerTable _XMLPlayerTable;
    public SkillList _XMLSkillList;
    public TowerList _XMLTowerList;
    public StageList _XMLStageList;
    public WaveList _XMLWaveList;
    public WaveList_Hard _XMLWaveList_Hard;
    public WaveList_Hell _XMLWaveList_Hell;
    public TextGame _XMLTextGame;
    public TextMainMenu _XMLTextMainMenu;
    public TextStageSelect _XMLTextStageSelect;
    public GameSaveLoad _XMLSave;
    public ContinueData _ContinueData;
    public VersionData _XMLVersion;

    /// <summary>
    /// Version taken from the first game-data row. LoadGameData must run before LoadSaveData, which
    /// compares against and writes with this value.
    /// </summary>
    public string _LastVersionStr;

    /// <summary>
    /// Set from save data only when LoadSaveData first loads it; until then it holds the enum's
    /// default.
    /// </summary>
    public eLanguage _eLanguage;

    // Game에 필요한 리소스를 초기화 한다.
    public bool InitializeForGamePlay()
    {
        // 로딩할 리소스를 초기화하여 로딩한다.
        LoadGameData();
        LoadMonsterList();
        LoadPlayerTable();
        LoadSkillList();
        LoadTowerList();
        // Save data must load before the stage list and the difficulty switch below, which read
        // it; a failure stops gameplay setup here.
        if ( !LoadSaveData() )
            return false;
        LoadStageList();
        // Gameplay loads only the wave table for the selected difficulty; stage select loads all
        // three.
        switch ( (eDIFFICULTY)_XMLSave._SaveData._Entity._SelectedDifficulty )
        {
            case eDIFFICULTY.Normal:
                if ( _XMLWaveList == null )
                {
                    _XMLWaveList = new WaveList();
                    _XMLWaveList.Load();
                }
                break;
            case eDIFFICULTY.Hard:
                if ( _XMLWaveList_Hard == null )
                {
                    _XMLWaveList_Hard = new WaveList_Hard();
                    _XMLWaveList_Hard.Load();
                }
                break;
            case eDIFFICULTY.Hell:
                if ( _XMLWaveList_Hell == null )
                {
                    _XMLWaveList_Hell = new WaveList_Hell();
                    _XMLWaveList_Hell.Load();
                }
                break;
            default: break;
        }

        // Localized text is applied only on the call that first loads this table; later gameplay
        // setups skip the loop.
        if ( _XMLTextGame == null )
        {
            _XMLTextGame = new TextGame();
            _XMLTextGame.Load();

            for ( int i = 0; i < _XMLTextGame.GetSize(); ++i )
            {
                string TargetObject = _XMLTextGame.GetTargetObject( i );
                // A language outside the five handled leaves the text empty.
                string Text = string.Empty;
                if ( _eLanguage == eLanguage.English )
                    Text = _XMLTextGame.GetEn( i );
                else if ( _eLanguage == eLanguage.Korea )
                    Text = _XMLTextGame.GetKo( i );
                else if ( _eLanguage == eLanguage.Chana )
                    Text = _XMLTextGame.GetCh( i );
                else if ( _eLanguage == eLanguage.Japan )
                    Text = _XMLTextGame.GetJp( i );
                else if ( _eLanguage == eLanguage.Spain )
                    Text = _XMLTextGame.GetSp( i );

                // Each row names a scene object that must carry a TextMesh.
                TextMesh TMesh = GameObject.Find( TargetObject ).GetComponent<TextMesh>();
                cUtility.Assert( null != TMesh );
                TMesh.text = Text;
            }
        }

        return true;
    }

    // StageSelect에 필요한 리소스를 초기화 한다.
    public bool InitializeForStageSelect()
    {
        // 로딩할 리소스를 초기화하여 로딩한다.
        LoadGameData();
        // As in gameplay, a save-data failure aborts before any other table loads.
        if ( !LoadSaveData() )
            return false;
        LoadStageList();

        if ( _XMLStageList == null )
        {
            _XMLStageList = new StageList();
            _XMLStageList.Load();
        }

        if ( _XMLWaveList == null )
        {
            _XMLWaveList = new WaveList();
            _XMLWaveList.Load();
        }

        if ( _XMLWaveList_Hard == null )
        {
            _XMLWaveList_Hard = new WaveList_Hard();
            _XMLWaveList_Hard.Load();
        }

        if ( _XMLWaveList_Hell == null )
        {
            _XMLWaveList_Hell = new WaveList_Hell();
            _XMLWaveList_Hell.Load();
        }

        if ( _XMLTextStageSelect == null )
        {
            _XMLTextStageSelect = new TextStageSelect();
            _XMLTextStageSelect.Load();
        }

        return true;
    }

    // MainMenu 필요한 리소스를 초기화 한다.
    public bool InitializeForMainMenu()
    {
        LoadGameData();
        if ( !LoadSaveData() )
            return false;
        if ( _XMLTextMainMenu == null )
        {
            _XMLTextMainMenu = new TextMainMenu();
            _XMLTextMainMenu.Load();
        }

        // 텍스트 다국어 처리
        for ( int i = 0; i < _XMLTextMainMenu.GetSize(); ++i )
        {
            string TargetObject = _XMLTextMainMenu.GetTargetObject( i );
            string Text = string.Empty;
            if ( _eLanguage == eLanguage.English )
                Text = _XMLTextMainMenu.GetEn( i );
            else if ( _eLanguage == eLanguage.Korea )
                Text = _XMLTextMainMenu.GetKo( i );
            else if ( _eLanguage == eLanguage.Chana )
                Text = _XMLTextMainMenu.GetCh( i );
            else if ( _eLanguage == eLanguage.Japan )
                Text = _XMLTextMainMenu.GetJp( i );
            else if ( _eLanguage == eLanguage.Spain )
                Text = _XMLTextMainMenu.GetSp( i );

            TextMesh TMesh = GameObject.Find( TargetObject ).GetComponent<TextMesh>();
            cUtility.Assert( null != TMesh );
            TMesh.text = Text;
        }

        return true;
    }

    // MainMenu에 필요한 ContinueData을 초기화 한다.
    public bool LoadContinueData()
    {
        // Created and initialized once; Load runs again on every call and its result is returned.
        if ( _ContinueData == null )
        {
            _ContinueData = new ContinueData();
            _ContinueData.Initialize();
        }

        return _ContinueData.Load();
    }

    // GamePlay의 ContinueData를 저장한다.
    public void SaveContinueData( bool IsRemoveContinue )
    {
        if ( _ContinueData == null )
        {
            _ContinueData = new ContinueData();
            _ContinueData.Initialize();
        }

        string strData = string.Empty;
        if ( !IsRemoveContinue )
        {
            // A new GameObject is created on each non-removing call.
            GameObject ContinueObj = new GameObject( ContinueObject.s_CONTINUEOBJ_NAME );
            ContinueObject contiComp = ContinueObj.AddComponent<ContinueObject>();
            if ( !contiComp.CreateGameSaveData() )
            {
                cUtility.Assert( false );
            }
            strData = contiComp.GetStringForWrite();
        }

        _ContinueData.Save( strData );
    }

    void LoadGameData()
    {
        if ( _XMLGameData == null )
        {
            _XMLGameData = new GameData();
            _XMLGameData.Load();
        }

        // Re-read on every call, even when the table was already loaded.
        _LastVersionStr = _XMLGameData.Get( 0 ).cVersion;
    }

    void LoadMonsterList()
    {
        if ( _XMLMonsterList == null )
        {
            _XMLMonsterList = new MonsterList();
            _XMLMonsterList.Load();
        }
    }

    void LoadPlayerTable()
    {
        if ( _XMLPlayerTable == null )
        {
            _XMLPlayerTable = new PlayerTable();
            _XMLPlayerTable.Load();
        }
    }

    void LoadSkillList()
    {
        if ( _XMLSkillList == null )
        {
            _XMLSkillList = new SkillList();
            _XMLSkillList.Load();
        }
    }

    void LoadTowerList()
    {
        if ( _XMLTowerList == null )
        {
            _XMLTowerList = new TowerList();
            _XMLTowerList.Load();
        }
    }

    /// <summary>
    /// The body runs only the first time; later calls return true without reloading, and the
    /// language is set only then.
    /// </summary>
    bool LoadSaveData()
    {
        if ( _XMLSave == null )
        {
            _XMLSave = new GameSaveLoad();
            _XMLVersion = new VersionData();
            _XMLVersion.Initialize();
            if ( !_XMLSave.Initialize( _XMLVersion ) )
            {
                cUtility.Error( "ResourceData::LoadSaveData() - GameSaveLoad.Initialize() Failed!" );
                return false;
            }

            // When the version file does not load, fresh save data is created for _LastVersionStr
            // and both player and game data are written.
            if ( !_XMLVersion.LoadXML() )
            {
                if ( !VersionManager.CreateNewSaveData( _LastVersionStr, _XMLSave._SaveData,
                                                        _XMLSave._SaveRankData ) )
                {
                    cUtility.Error( "ResourceData::LoadSaveData() - VersionManager.CreateNewSaveData Failed!!" );
                    return false;
                }
                if ( !_XMLSave.SavePlayer( _LastVersionStr ) )
                {
                    cUtility.Error( "ResourceData::LoadSaveData() - _XMLSave.SavePlayer Failed!!" );
                    return false;
                }
                if ( !_XMLSave.SaveGame( _LastVersionStr ) )
                {
                    cUtility.Error( "ResourceData::LoadSaveData() - _XMLSave.SaveGame Failed!!" );
                    return false;
                }
            }
            else
            {
                // The && short-circuits, so CheckSaveData runs only when the stored version
                // differs from _LastVersionStr; after any upgrade the saved XML is loaded.
                if ( ( _LastVersionStr != _XMLVersion._Ver._Version ) &&
                    !VersionManager.CheckSaveData( _XMLVersion._Ver._Version, _XMLSave,
                                                   out _XMLSave._SaveData, out _XMLSave._SaveRankData ) )
                {
                    cUtility.Error( "Upgrade SaveData Failed!! CurVer:" + _XMLVersion._Ver._Version + " TargetVer:" + _LastVersionStr );
                    return false;
                }
                if ( !_XMLSave.LoadXML() )
                {
                    cUtility.Error( "ResourceData::LoadSaveData() - _XMLSave.SaveGame Failed!!" );
                    return false;
                }
            }

            //언어설정
            _eLanguage = (eLanguage)_XMLSave._SaveData._Entity._Language;

        }

        return true;
    }

    /// <summary>
    /// Loads the stage table once; it only logs when save data is absent.
    /// </summary>
    void LoadStageList()
    {
        if ( _XMLStageList == null )
        {
            _XMLStageList = new StageList();
            _XMLStageList.Load();
        }

        if ( _XMLSave == null )
        {
            cUtility.Error( "ResourceData::LoadStageList() - _XMLSave Is Null!!" );
            return;
        }

    }


}
