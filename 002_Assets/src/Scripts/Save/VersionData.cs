/*
 * Keeps the save-format version string in a small XML file under Application.persistentDataPath,
 * with a backup copy. Initialize must run first, pointing _FileName at Version.xml, which
 * SaveVersion writes and LoadXML reads. BackupVersion and RestoreVersion switch _FileName to
 * BackupVer.xml for one step and then back, while _Ver holds the version in memory and _strData
 * holds the last XML text written or read.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using System.IO;

/// <summary>
/// Serialized root of the version file; its one field becomes the _Version element, the same tags
/// that Q1_REPLACE and VERSION_CLOSE spell out.
/// </summary>
public class SaveData_VER_1_0000
{
	public string		_Version;
}

public class VersionData
{
	public static string s_VERSION_BACKUP_PATH	= "BackupVer.xml";
	public static string s_VERSION_SAVE_PATH		= "Version.xml";
		
	private string		_FileName;
	
	public string		_strData;
	
	private static string	Q1_DEL		= "xmlns:q1";
	private static string	Q1_REPLACE	= "<?xml version=\"1.0\" encoding=\"utf-8\"?><SaveData_VER_1_0000 xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +"<_Version>";
	private static string VERSION_CLOSE	= "</_Version></SaveData_VER_1_0000>";
	
	public SaveData_VER_1_0000  _Ver = new SaveData_VER_1_0000();
	
	/// <summary>
	/// Builds persistentDataPath + "/" + Version.xml or BackupVer.xml. Directory.CreateDirectory
	/// leaves an existing directory as it is.
	/// </summary>
	public void GetFileName(out string retPath, bool IsBackup)
	{
		retPath = string.Empty;

		string pFileName;
		if(IsBackup)
		{
			pFileName = s_VERSION_BACKUP_PATH;
		}
		else
		{
			pFileName = s_VERSION_SAVE_PATH;
		}

		string savePath = Application.persistentDataPath;
		
		FileInfo pFileInfo = new FileInfo(savePath);
		if(!pFileInfo.Exists)
		{						
			System.IO.Directory.CreateDirectory(savePath);
		}
		
		retPath = savePath + "/"+pFileName;
	}
	
	public bool Initialize()
	{
		GetFileName(out _FileName, false);
			
		return true;
	}
	
	public bool	SaveVersion()
	{
		return CreateXML();
	}
	
	public bool BackupVersion()
	{
		// _FileName is reset to Version.xml afterwards so that the next SaveVersion or LoadXML
		// targets the main file again.
		GetFileName(out _FileName, true);
		bool ret = CreateXML();
		GetFileName(out _FileName, false);
		
		return ret;
	}
	
	public bool	RestoreVersion()
	{
		GetFileName(out _FileName, true);
		
		bool ret = LoadXML();
		
		GetFileName(out _FileName, false);
		
		// The backup is copied into Version.xml only when it existed and loaded; a missing backup
		// returns false and leaves Version.xml untouched.
		if(ret)
			return SaveVersion();
			
		return ret;
	}
	
	#region ATTENTION: Private methods
	/// <summary>
	/// Convert a byte array to string
	/// </summary>
	private string UTF8ByteArrayToString(byte[] characters)
	{
    	UTF8Encoding encoding = new UTF8Encoding();
		return encoding.GetString(characters);
	}
	
	/// <summary>
	/// Converts a string to byte array
	/// </summary>
	private byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		return encoding.GetBytes(pXmlString);
	}
	
	/// <summary>
	/// Serializes an object
	/// </summary>
	/// <param name="pObject"></param>
	/// <returns></returns>
	private string SerializeObject(object pObject) 
	{
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(typeof(SaveData_VER_1_0000));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);

		memoryStream = (MemoryStream) xmlTextWriter.BaseStream;

		return UTF8ByteArrayToString(memoryStream.ToArray());
	}
	
	/// <summary>
	/// Deserialize Object
	/// </summary>
	/// <param name="pXmlizedString"></param>
	/// <returns></returns>
	private object DeserializeObject(string pXmlizedString) 
	{
		XmlSerializer xs = new XmlSerializer(typeof(SaveData_VER_1_0000));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextReader xmlReader = new XmlTextReader(memoryStream);
		xmlReader.XmlResolver = null;
		xmlReader.Normalization = true;
		xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
		return xs.Deserialize(xmlReader);
	}
	
	private bool CreateXML()
	{	
		string xmlString = SerializeObject(_Ver);
		
		_strData = xmlString;

  		// 스트림 객체
		StreamWriter writer;
		
  		// 파일 정보
		FileInfo pFile = new FileInfo(_FileName);
		
		if( !pFile.Exists )
		{
			// FileInfo.CreateText creates the file or truncates an existing one, so the old
			// version text is replaced.
			writer = pFile.CreateText();
		}
		else
		{
			writer = pFile.CreateText();
		}
		
		//문자열 저장
		writer.Write(xmlString);
		
		//파일 close
		writer.Close();
		
		return true;
	}
	
	public bool LoadXML()
	{
		FileInfo pFileInfo = new FileInfo(_FileName);
		
		if(!pFileInfo.Exists)
		{
			return false;
		}

		// 스트링으로 읽어옴
		StreamReader r = File.OpenText(_FileName);
		
		_strData = r.ReadToEnd();
		r.Close();
		
		// This must come before deserializing, because it may replace _strData with rebuilt XML
		// that the next line then reads.
		CheckVersionString(_strData);
		
		// The as-cast leaves _Ver null if the result is not a SaveData_VER_1_0000.
		_Ver = DeserializeObject(_strData) as SaveData_VER_1_0000;
		
		return true;
	}
	
	public void UpdateVersionData(string Ver)
	{
		_Ver._Version = Ver;
	}
	
	/// <summary>
	/// When the text contains xmlns:q1, rebuilds _strData as a plain SaveData_VER_1_0000 document
	/// holding only the version text. That text is read backwards from just before the first
	/// "&lt;/" until a '&gt;' is reached, then reversed. For "...&gt;1_0002&lt;/..." it collects
	/// 2,0,0,0,_,1, reverses that to 1_0002 and yields Q1_REPLACE + 1_0002 + VERSION_CLOSE.
	/// </summary>
	private void CheckVersionString(string Str)
	{
		if(Str.IndexOf(Q1_DEL) != -1)
		{
			// q1:[버전정보]
			string newStr = Q1_REPLACE;

			string Ver = string.Empty;
			
			int saveStart = Str.IndexOf("</");
			for(int i=0; saveStart > i; i--)	//Char 바로 앞부터
			{
				if(Str[i+saveStart-1] == '>')
					break;
					
				Ver += Str[i+saveStart-1];
			}
			
			for(int index=Ver.Length-1; index >= 0; index--)
			{
				newStr += Ver[index];
			}
			
			newStr += VERSION_CLOSE;
			
			_strData = newStr;
		}
	}
	#endregion
}
