// Stand-in for 2D Toolkit's tk2dSpriteAnimator, tk2dSpriteAnimation and tk2dSpriteAnimationClip: every clip is blank, plays once, and its frames advance at a fixed rate in scaled time.
using UnityEngine;

public class tk2dSpriteAnimation : Object
{
}

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	internal const int ClipFrames = 10;
	internal const float ClipFps = 20f;

	private string m_Clip = string.Empty;
	private bool m_Playing;
	private bool m_Paused;
	private double m_Start;			// scaled time at which frame 0 began
	private double m_PausedAt;
	private int m_StoppedFrame;

	public tk2dSpriteAnimation Library { get; set; }

	private double Now
	{
		get { return m_Paused ? m_PausedAt : Loop.s_Time; }
	}

	private int RawFrame
	{
		get { return (int)System.Math.Floor((Now - m_Start) * ClipFps + 1e-6); }
	}

	private bool Running
	{
		get
		{
			if(m_Playing && RawFrame >= ClipFrames)
			{
				m_Playing = false;
				m_Paused = false;
				m_StoppedFrame = ClipFrames - 1;
			}
			return m_Playing;
		}
	}

	// The default clip.
	public void Play()
	{
		Play(string.Empty);
	}

	// A clip already playing goes on; otherwise it starts at frame 0.
	public void Play(string name)
	{
		name = name ?? string.Empty;
		if(Running && m_Clip == name && !m_Paused)
			return;
		m_Clip = name;
		m_Playing = true;
		m_Paused = false;
		m_Start = Loop.s_Time;
	}

	public void Stop()
	{
		m_StoppedFrame = CurrentFrame;
		m_Playing = false;
		m_Paused = false;
	}

	public void Pause()
	{
		if(m_Paused)
			return;
		m_PausedAt = Loop.s_Time;
		m_Paused = true;
	}

	public bool Paused
	{
		get { return m_Paused; }
		set
		{
			if(value)
				Pause();
			else if(m_Paused)
			{
				m_Start += Loop.s_Time - m_PausedAt;
				m_Paused = false;
			}
		}
	}

	// True while the clip of that name plays (paused included) and has frames left.
	public bool IsPlaying(string name)
	{
		return Running && m_Clip == name;
	}

	public int CurrentFrame
	{
		get { return Running ? RawFrame : m_StoppedFrame; }
	}

	public void SetFrame(int currFrame)
	{
		int f = currFrame < 0 ? 0 : currFrame >= ClipFrames ? ClipFrames - 1 : currFrame;
		if(Running)
			m_Start = Now - f / (double)ClipFps;
		else
			m_StoppedFrame = f;
	}

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
		clip.name = name;
		return clip;
	}
}
