/*
 * Shows a floating HP bar for one monster. SetMonster places it above the monster's attack node.
 * Each frame, Update stretches the "HpScale" child along X by current over max HP and aligns the
 * bar with the camera's forward direction. Once HP is zero or below, the mesh renderer is hidden.
 */
using UnityEngine;

public class MonsterHP : MonoBehaviour
{
	public MonsterAI				_Monster;
	public Transform				_Trans;
	public Transform				_CamTrans;
	public Transform				_ScaleTrans;
	public Transform				_RenderTrans;
	
	public void Start()
	{
		_Trans						= transform;

		_CamTrans					= Camera.mainCamera.transform;
		
		_ScaleTrans					= cUtility.FindObjectByName(_Trans, "HpScale");
		cUtility.Assert(_ScaleTrans);

		_RenderTrans				= cUtility.FindObjectByName(_Trans, "HPMesh");
		cUtility.Assert(_RenderTrans);
	}
	
	public void SetMonster(MonsterAI Mob, float Height)
	{
		_Monster					= Mob;
		
		Vector3		TargetNode		= _Monster._AttackTargetNode.position;
		// The offset grows with the monster's scale, so an offset of 2 at scale 1.5 lifts the bar
		// 3 units.
		TargetNode.y				+= Height * _Monster._Trans.localScale.y;
		_Trans.position				= TargetNode;
	}
	
	public void Update()
	{
		if(null == _Monster)
		{
			return;
		}
		
		if(0.0f >= _Monster._CurHP)
		{
			cUtility.Assert(null != _RenderTrans.renderer);
			if(_RenderTrans.renderer.enabled)
			{
				_RenderTrans.renderer.enabled	= false;
			}

			return;
		}
		
		// For example, 30 of 120 HP gives a bar width of 0.25.
		float		HpAspect				= _Monster._CurHP / _Monster._MaxHP;
		
		Vector3		Scale					= Vector3.one;
		Scale.x								= HpAspect;
		_ScaleTrans.localScale				= Scale;
		
		_Trans.rotation						= Quaternion.LookRotation(_CamTrans.forward);
	}
} // class MonsterHP
