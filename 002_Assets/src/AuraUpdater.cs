/*
 * Keeps an aura object centered under the player. Initialize caches both transforms and sets the
 * horizontal scale, and each frame Update copies the player's position raised slightly. Initialize
 * must run before the first Update, or _PlayerTrans is null there.
 */
using UnityEngine;

public class AuraUpdater : MonoBehaviour
{
	public Transform _Trans;
	public Transform _PlayerTrans;

	public bool Initialize( Player pPlayer, float AuraScale )
	{
		_Trans = transform;
		_PlayerTrans = pPlayer._Trans;

		Vector3 CachedScale = Vector3.one;
		// Only x and z are doubled, and y stays 1. Example: an AuraScale of 1.5 gives a scale of
		// (3, 1, 3).
		CachedScale.x = AuraScale * 2.0f;
		CachedScale.z = AuraScale * 2.0f;
		_Trans.localScale = CachedScale;
		return true;
	}

	public void ResetScale( float Scale )
	{
		Vector3 CachedScale = Vector3.one;
		CachedScale.x = Scale * 2.0f;
		CachedScale.z = Scale * 2.0f;
		_Trans.localScale = CachedScale;
	}

	void Update()
	{
		Vector3 CachedPos = _PlayerTrans.position;
		// The small lift keeps the aura just above the player's base height.
		CachedPos.y += 0.05f;

		_Trans.position = CachedPos;
	}
}
