// Stand-in for NGUI's UITweener, TweenColor, TweenScale and SpringPosition: they move their value to the end over real (unscaled) time, then turn themselves off.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// NGUI's Method also has EaseIn, EaseOut, BounceIn and BounceOut; this stub has only Linear
	/// and EaseInOut.
	/// </summary>
	public enum Method
	{
		Linear,
		EaseInOut,
	}

	public Method method = Method.Linear;

	internal float m_Duration;
	internal double m_StartTime;

	internal void Restart(float duration)
	{
		m_Duration = duration;
		m_StartTime = Loop.s_RealTime;
		enabled = true;
		if(duration <= 0f)
		{
			Apply(1f);
			enabled = false;
		}
	}

	/// <summary>
	/// Each tween plays once and then switches off, unlike NGUI's UITweener, whose style can also
	/// be Loop or PingPong.
	/// </summary>
	private void Update()
	{
		float t = m_Duration <= 0f ? 1f : (float)((Loop.s_RealTime - m_StartTime) / m_Duration);
		if(t > 1f)
			t = 1f;
		float f = method == Method.EaseInOut ? t * t * (3f - 2f * t) : t;
		Apply(f);
		if(t >= 1f)
			enabled = false;
	}

	internal abstract void Apply(float factor);

	internal static T Prepare<T>(GameObject go) where T : UITweener
	{
		T tween = (T)Loop.FindComponent(go, typeof(T));
		if(tween == null)
			tween = (T)Loop.AddComponent(go, typeof(T));
		return tween;
	}
}

public class TweenColor : UITweener
{
	private Color m_From;
	private Color m_To;

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Prepare<TweenColor>(go);
		UIWidget widget = (UIWidget)Loop.FindComponent(go, typeof(UIWidget));
		tween.m_From = widget != null ? widget.color : color;
		tween.m_To = color;
		tween.Restart(duration);
		return tween;
	}

	internal override void Apply(float f)
	{
		UIWidget widget = (UIWidget)Loop.FindComponent(gameObject, typeof(UIWidget));
		if(widget == null)
			return;
		widget.color = new Color(m_From.r + (m_To.r - m_From.r) * f, m_From.g + (m_To.g - m_From.g) * f, m_From.b + (m_To.b - m_From.b) * f, m_From.a + (m_To.a - m_From.a) * f);
	}
}

public class TweenScale : UITweener
{
	private Vector3 m_From;
	private Vector3 m_To;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Prepare<TweenScale>(go);
		tween.m_From = go.transform.localScale;
		tween.m_To = scale;
		tween.Restart(duration);
		return tween;
	}

	internal override void Apply(float f)
	{
		transform.localScale = Vector3.Lerp(m_From, m_To, f);
	}
}

// Moves localPosition toward the target, fast at first, and stops there.
public class SpringPosition : MonoBehaviour
{
	private Vector3 m_Target;
	private float m_Strength = 10f;

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = (SpringPosition)Loop.FindComponent(go, typeof(SpringPosition));
		if(sp == null)
			sp = (SpringPosition)Loop.AddComponent(go, typeof(SpringPosition));
		sp.m_Target = pos;
		sp.m_Strength = strength;
		sp.enabled = true;
		return sp;
	}

	private void Update()
	{
		Vector3 now = transform.localPosition;
		float k = 1f - (float)Math.Exp(-m_Strength * Host.FrameTime);
		Vector3 next = Vector3.Lerp(now, m_Target, k);
		if(Vector3.Distance(next, m_Target) < 0.01f)
		{
			next = m_Target;
			enabled = false;
		}
		transform.localPosition = next;
	}
}
