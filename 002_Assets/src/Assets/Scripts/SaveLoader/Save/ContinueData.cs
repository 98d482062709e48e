/*
 * Reads and writes the whole continue string as one text file named "ContinueData" under
 * Application.persistentDataPath. Initialize sets the path, so it must run before Load or Save.
 */
using UnityEngine;
using System.IO;

public class ContinueData
{
    public string _FileName = System.String.Empty;

    public string _strData;
    public ContinueData( ) {}

    public void Initialize( )
    {
        string FilePath = Application.persistentDataPath;

        FileInfo tFileInfo = new FileInfo(FilePath);
        if (!tFileInfo.Exists)
        {
            Directory.CreateDirectory(FilePath);
        }

        _FileName = FilePath + "/ContinueData";
    }

    /// <summary>
    /// Returns false when the file is missing or empty. On success the text is left in _strData for
    /// the caller to parse.
    /// </summary>
    public bool Load()
    {
        FileInfo tFileInfo = new FileInfo(_FileName);
        if (!tFileInfo.Exists)
        {
            return false;
        }

        StreamReader sr = File.OpenText(_FileName);
        _strData = sr.ReadToEnd();
        sr.Close();
	    if( 0 >= _strData.Length )
	    {
		    return false;
	    }

        return true;
    }

    /// <summary>
    /// CreateText replaces any existing file, so each save fully overwrites the previous snapshot.
    /// </summary>
    public void Save(string SaveData)
    {
        _strData = SaveData;

        StreamWriter writer;
        FileInfo tFileInfo = new FileInfo(_FileName);
        if (!tFileInfo.Exists)
        {
            writer = tFileInfo.CreateText();
        }
        else
        {
            writer = tFileInfo.CreateText();
        }

        writer.Write(_strData);
        writer.Close();
    }
}
