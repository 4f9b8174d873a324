// Stand-in for looking at the screen (internal): a readable tree of the active objects with what each shows and which take taps.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
	internal static class ShowTree
	{
		internal static string Text()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("scene ").Append(Loop.s_CurrentScene ?? "(none)")
				.Append(", time ").Append(Loop.s_Time.ToString("F2", CultureInfo.InvariantCulture))
				.Append("s, frame ").Append(Host.FrameCount).Append('\n');
			foreach(GameObject go in Loop.s_Objects.ToArray())
			{
				if(ReferenceEquals(go.m_Transform.m_Parent, null) && Loop.IsActive(go) && Visible(go))
					Write(sb, go, string.Empty, 0);
			}
			return sb.ToString();
		}

		// Objects with nothing to show and nothing shown below them are left out; a bare object with one shown child is joined to it as "A/B".
		private static void Write(StringBuilder sb, GameObject go, string prefix, int depth)
		{
			List<GameObject> shown = new List<GameObject>();
			foreach(Transform child in go.m_Transform.m_Children)
			{
				if(Loop.IsActive(child.m_GameObject) && Visible(child.m_GameObject) && HasContent(child.m_GameObject))
					shown.Add(child.m_GameObject);
			}
			string info = Describe(go);
			if(info.Length == 0 && shown.Count == 0)
				return;
			string label = prefix + go.name;
			if(info.Length == 0 && shown.Count == 1)
			{
				Write(sb, shown[0], label + "/", depth);
				return;
			}
			sb.Append(' ', depth * 2).Append(label).Append(info).Append('\n');
			foreach(GameObject child in shown)
				Write(sb, child, string.Empty, depth + 1);
		}

		// A panel or widget faded to nothing hides what is under it.
		private static bool Visible(GameObject go)
		{
			foreach(Component c in go.m_Components)
			{
				UIPanel panel = c as UIPanel;
				UIWidget widget = c as UIWidget;
				if(!c.m_Destroyed && ((panel != null && panel.alpha <= 0.001f) || (widget != null && widget.alpha <= 0.001f)))
					return false;
			}
			return true;
		}

		private static bool HasContent(GameObject go)
		{
			if(Describe(go).Length > 0)
				return true;
			foreach(Transform child in go.m_Transform.m_Children)
			{
				if(Loop.IsActive(child.m_GameObject) && Visible(child.m_GameObject) && HasContent(child.m_GameObject))
					return true;
			}
			return false;
		}

		private static string Describe(GameObject go)
		{
			StringBuilder sb = new StringBuilder();
			bool receives = false;
			foreach(Component c in go.m_Components)
			{
				if(c.m_Destroyed)
					continue;
				UILabel label = c as UILabel;
				UISprite sprite = c as UISprite;
				UIInput input = c as UIInput;
				UISlider slider = c as UISlider;
				tk2dBaseSprite tk = c as tk2dBaseSprite;
				if(label != null && label.text.Length > 0)
					sb.Append(" \"").Append(Escape(label.text)).Append('"');
				else if(sprite != null && sprite.spriteName.Length > 0)
					sb.Append(" <").Append(sprite.spriteName).Append('>');
				else if(input != null)
					sb.Append(" input=\"").Append(Escape(input.value)).Append('"');
				else if(slider != null)
					sb.Append(" slider=").Append(slider.value.ToString("F2", CultureInfo.InvariantCulture));
				else if(tk != null && tk.spriteName.Length > 0)
					sb.Append(" <").Append(tk.spriteName).Append('>');
				MonoBehaviour mb = c as MonoBehaviour;
				if(mb != null)
				{
					Loop.Messages m = Loop.MessagesOf(mb.GetType());
					if(m.OnClick != null || m.OnPress != null)
						receives = true;
				}
			}
			if(receives)
				sb.Append(Taps.TakesTouch(go) ? " [click]" : " [disabled]");
			return sb.ToString();
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "");
		}
	}
}
