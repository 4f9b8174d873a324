// Stand-in for UnityEngine.Animation (legacy), AnimationClip, AnimationEvent and Animator: every clip is blank and lasts a fixed time of scaled time; as the default clip passes an event's time, the event's method is sent to the scripts of the animated object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

		// Kept in time order.
		public void AddEvent(AnimationEvent evt)
		{
			m_Events.Insert(m_Events.FindLastIndex(e => e.time <= evt.time) + 1, evt);
		}
	}

	public class Animation : Behaviour
	{
		internal const float ClipLength = 0.5f;
		// Playing animations with events still to send.
		private static readonly List<Animation> s_WithEvents = new List<Animation>();

		private string m_Clip;
		private double m_Start;
		private bool m_Playing;
		private List<AnimationEvent> m_Events;
		private int m_NextEvent;

		// The default clip, which Play() plays.
		public AnimationClip clip;

		public bool Play()
		{
			return Play(string.Empty);
		}

		public bool Play(string animation)
		{
			if(!Loop.IsActive(gameObject))
				return false;
			m_Clip = animation ?? string.Empty;
			m_Start = Loop.s_Time;
			m_Playing = true;
			m_Events = m_Clip.Length == 0 && clip != null ? clip.m_Events : null;
			m_NextEvent = 0;
			if(m_Events != null && !s_WithEvents.Contains(this))
				s_WithEvents.Add(this);
			return true;
		}

		// After the scripts' Update, as the engine samples its animations: like SendMessage, each event the clip has passed goes to every script on the object.
		internal static void SendEvents()
		{
			foreach(Animation a in s_WithEvents.ToArray())
			{
				while(a.m_Playing && a.m_Events != null && a.m_NextEvent < a.m_Events.Count && Loop.IsActive(a.gameObject)
					&& a.m_Events[a.m_NextEvent].time < ClipLength && Loop.s_Time - a.m_Start + 1e-6 >= a.m_Events[a.m_NextEvent].time)
					Taps.SendToAll(a.gameObject, a.m_Events[a.m_NextEvent++].functionName, null);
				if(!a.isPlaying || a.m_Events == null || a.m_NextEvent >= a.m_Events.Count)
					s_WithEvents.Remove(a);
			}
		}

		public void Stop()
		{
			m_Playing = false;
		}

		public bool isPlaying
		{
			get { return m_Playing && Loop.IsActive(gameObject) && Loop.s_Time - m_Start < ClipLength - 1e-6; }
		}

		public bool IsPlaying(string name)
		{
			return isPlaying && m_Clip == name;
		}
	}

	public class Animator : Behaviour
	{
		internal string m_State;

		public void Play(string stateName)
		{
			m_State = stateName;
		}
	}
}
