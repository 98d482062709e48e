// Stand-in for the iTween animation library: ShakePosition moves the target about its place, less and less,
// for the given time, then puts it back.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 m_Origin;
	Vector3 m_Amount;
	float m_Time;
	float m_StartTime;
	System.Random m_Random = new System.Random(1);

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		iTween shake = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		if (shake.m_Time <= 0) shake.m_Origin = target.transform.localPosition;
		shake.m_Amount = amount;
		shake.m_Time = time;
		shake.m_StartTime = Time.time;
	}

	void Update()
	{
		if (m_Time <= 0) return;
		float left = 1f - (Time.time - m_StartTime) / m_Time;
		if (left <= 0)
		{
			transform.localPosition = m_Origin;
			m_Time = 0;
			return;
		}
		Vector3 r = new Vector3((float)m_Random.NextDouble() * 2 - 1, (float)m_Random.NextDouble() * 2 - 1, (float)m_Random.NextDouble() * 2 - 1);
		transform.localPosition = m_Origin + Vector3.Scale(m_Amount, r) * left;
	}
}
