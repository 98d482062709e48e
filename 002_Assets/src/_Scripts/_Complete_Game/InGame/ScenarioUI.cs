/*
 * Dialogue panel with a speaker name and three text lines. It is shown and hidden by moving it
 * between two fixed local positions while toggling its rendering. Init clears all text and starts
 * the panel hidden.
 */
using UnityEngine;

public class ScenarioUI : Screen2D
{
#region ==================== Variables 
	public static Vector3 s_UIHIDEPOS						= new Vector3( 2048f, 384f, -50f );
	public static Vector3 s_UISHOWPOS						= new Vector3( 0f, 384f, -50f );

	public Transform 	_Trans								= null;

	public TextMesh		_txtName							= null;
	public TextMesh		_txtLine1							= null;
	public TextMesh		_txtLine2							= null;
	public TextMesh		_txtLine3							= null;
#endregion

	protected override void Init()
	{
		_Trans				= transform;
		ClearText( true );
		_Trans.localPosition = s_UIHIDEPOS;
	}

	/// <summary>
	/// bAll false keeps the speaker name and clears only the three lines.
	/// </summary>
	public void ClearText( bool bAll )
	{
		if( bAll )
		{
			_txtName.text 					= string.Empty;
		}
		_txtLine1.text						= string.Empty;
		_txtLine2.text						= string.Empty;
		_txtLine3.text						= string.Empty;
	}
	public void SetName( string strName )
	{
		_txtName.text 						= strName;
	}
	/// <summary>
	/// Line numbers are 0-based; any other value is ignored.
	/// </summary>
	public void SetLine( int LineNum, string Text )
	{
		switch( LineNum )
		{
		case 0 :			_txtLine1.text	= Text;			break;
		case 1 :			_txtLine2.text	= Text;			break;
		case 2 :			_txtLine3.text	= Text;			break;
		}
	}

	public void SetShow( bool	bShow )
	{
		// Position and rendering switch together, so a hidden panel is both moved away and not
		// drawn.
		if( bShow )	_Trans.localPosition				= s_UISHOWPOS;
		else 		_Trans.localPosition 				= s_UIHIDEPOS;
		cUtility.EnableRender( _Trans, bShow );
	}

#region ==================== Set Languase 
	public void InitializeFonts( eLanguage	Lang )
	{
		switch( Lang )
		{
		case eLanguage.Chana :		Fonts.s_Inst.SetChanaFont( _txtName ); 	Fonts.s_Inst.SetChanaFont( _txtLine1 ); 	Fonts.s_Inst.SetChanaFont( _txtLine2 ); 	Fonts.s_Inst.SetChanaFont( _txtLine3 ); 	break;
		case eLanguage.Japan :		Fonts.s_Inst.SetJapanFont( _txtName ); 	Fonts.s_Inst.SetJapanFont( _txtLine1 ); 	Fonts.s_Inst.SetJapanFont( _txtLine2 );	 	Fonts.s_Inst.SetJapanFont( _txtLine3 ); 	break;	
		case eLanguage.Spain :		Fonts.s_Inst.SetSpainFont( _txtName ); 	Fonts.s_Inst.SetSpainFont( _txtLine1 ); 	Fonts.s_Inst.SetSpainFont( _txtLine2 ); 	Fonts.s_Inst.SetSpainFont( _txtLine3 ); 	break;	
		}
	}
#endregion
}
