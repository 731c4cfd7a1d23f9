// Stand-in for UnityEngine's Animator, Animation, AnimationClip and RuntimeAnimatorController (Unity
// engine is not available here). Nothing animates: they keep the state last asked for.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}

	public class AnimationClip : Object
	{
		[SerializeField] float m_Length;

		public float length { get { return m_Length; } }
	}

	public class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController m_Controller;
		[SerializeField] float m_Speed = 1f;

		readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();

		public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; } }
		public float speed { get { return m_Speed; } set { m_Speed = value; } }

		/// <summary>Stand-in only: the state last played (hash; its name when played by name).</summary>
		public int currentStateHash { get; private set; }
		public string currentStateName { get; private set; }
		public float currentNormalizedTime { get; private set; }

		public static int StringToHash(string name)
		{
			// Unity hashes with CRC32; any stable hash serves here.
			unchecked
			{
				uint h = 2166136261;
				foreach (char ch in name) h = (h ^ ch) * 16777619;
				return (int)h;
			}
		}

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			Play(StringToHash(stateName), layer, normalizedTime);
			currentStateName = stateName;
		}

		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			currentStateHash = stateNameHash;
			currentStateName = null;
			currentNormalizedTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
		}

		public void SetTrigger(string name) { m_Parameters[StringToHash(name)] = true; }
		public void ResetTrigger(string name) { m_Parameters.Remove(StringToHash(name)); }
		public void SetBool(string name, bool value) { m_Parameters[StringToHash(name)] = value; }
		public void SetFloat(string name, float value) { m_Parameters[StringToHash(name)] = value; }
		public void SetInteger(string name, int value) { m_Parameters[StringToHash(name)] = value; }

		public bool GetBool(string name) { object v; return m_Parameters.TryGetValue(StringToHash(name), out v) && v is bool && (bool)v; }
		public float GetFloat(string name) { object v; return m_Parameters.TryGetValue(StringToHash(name), out v) && v is float ? (float)v : 0f; }
		public int GetInteger(string name) { object v; return m_Parameters.TryGetValue(StringToHash(name), out v) && v is int ? (int)v : 0; }
	}

	public class Animation : Behaviour
	{
		[SerializeField] AnimationClip m_Clip;

		string m_Playing;

		public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; } }

		public bool isPlaying { get { return m_Playing != null; } }

		public bool Play()
		{
			if (m_Clip == null) return false;
			m_Playing = m_Clip.name;
			return true;
		}

		public bool Play(string animation)
		{
			m_Playing = animation;
			return true;
		}

		public bool IsPlaying(string name) { return m_Playing == name; }

		public void Stop() { m_Playing = null; }
	}
}
