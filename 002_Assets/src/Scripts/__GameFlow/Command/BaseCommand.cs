/*
 * Abstract command base whose _RTTI starts as Error; subclasses implement Init, taking an index
 * and a string list, along with Run and CheckStart.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BaseCommand
{
	public  eCOMMAND_TYPE	_RTTI		= eCOMMAND_TYPE.Error;
	//Attribute
	public	int				_Index;

	public abstract bool	Init( int Index, List<string> ArrStr );
	
	public abstract bool	Run();
	
	public abstract bool	CheckStart ();
}
