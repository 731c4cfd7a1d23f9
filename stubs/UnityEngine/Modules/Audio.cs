// Stand-in for UnityEngine's AudioSource and AudioClip (Unity engine is not available here). Nothing sounds: a source keeps its state (clip, volume, isPlaying, the last one-shot).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		[SerializeField] float m_Length;

		public AudioClip() { }

		/// <summary>Seconds; blank clips are 0 long.</summary>
		public float length { get { return m_Length; } }
	}

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		[SerializeField] float m_Volume = 1f;
		[SerializeField] bool m_Loop;

		bool m_Playing;
		bool m_Paused;
		float m_StartTime;      // real time at which time 0 of the clip played
		float m_PausedAt;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }

		/// <summary>Stand-in only: the clip last given to PlayOneShot (nothing sounds here).</summary>
		public AudioClip lastOneShotClip { get; private set; }

		static float Now { get { return Time.realtimeSinceStartup; } }

		float Elapsed { get { return m_Paused ? m_PausedAt : Now - m_StartTime; } }

		/// <summary>
		/// True from Play until Stop/Pause; a clip that does not loop ends once its length has passed
		/// (a blank clip after the frame it started in).
		/// </summary>
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused) return false;
				if (m_Loop || m_Clip == null) return true;
				if (Elapsed > m_Clip.length) m_Playing = false;
				return m_Playing;
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
			m_StartTime = Now;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
		}

		public void Pause()
		{
			if (!m_Playing || m_Paused) return;
			m_PausedAt = Now - m_StartTime;
			m_Paused = true;
		}

		public void UnPause()
		{
			if (!m_Paused) return;
			m_Paused = false;
			m_StartTime = Now - m_PausedAt;
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastOneShotClip = clip;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
		}
	}
}
