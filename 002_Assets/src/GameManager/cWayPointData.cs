/*
 * Turns an object's children into a path of world positions: the s_START_NAME child first, the
 * others in transform order, and the s_DEST_NAME child last.
 */
using UnityEngine;
using System.Collections.Generic;

// 몬스터 진행경로 : WayPoint 오브젝트의 자식들을 월드좌표 배열로 만든다.
// "Start" 가 처음, 중간 노드들은 자식 순서대로, "Dest" 가 마지막.
public class cWayPointData
{
	public static string s_START_NAME = "Start";
	public static string s_DEST_NAME = "Dest";

	public Vector3[] WayArray;
	public int Size;

	public bool Initialize( GameObject WayPoint )
	{
		Transform StartNode = null;
		Transform DestNode = null;
		List<Vector3> MiddleList = new List<Vector3>();

		foreach ( Transform Child in WayPoint.transform )
		{
			// If two children share an end name, the later one is kept.
			if ( s_START_NAME == Child.name )
			{
				StartNode = Child;
			}
			else if ( s_DEST_NAME == Child.name )
			{
				DestNode = Child;
			}
			else
			{
				MiddleList.Add( Child.position );
			}
		}

		if ( null == StartNode || null == DestNode )
		{
			cUtility.Error( "cWayPointData::Initialize - ", WayPoint.name, " has no ", s_START_NAME, " or ", s_DEST_NAME, " node!" );
			return false;
		}

		// Two slots are added for the ends: Start, A, B and Dest give Size 4, with A and B at
		// indexes 1 and 2.
		Size = MiddleList.Count + 2;
		WayArray = new Vector3[Size];
		WayArray[0] = StartNode.position;
		for ( int i = 0; i < MiddleList.Count; ++i )
		{
			WayArray[i + 1] = MiddleList[i];
		}
		WayArray[Size - 1] = DestNode.position;

		return true;
	}
};
