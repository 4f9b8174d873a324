// Stand-in for the Facebook SDK (FB, FBResult, FacebookDelegate, InitDelegate, HttpMethod): a local sign-in service whose account and friends are settings; nothing leaves the machine and every answer is computed from that state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public delegate void InitDelegate();

public enum HttpMethod
{
	GET,
	POST,
	DELETE,
}

public class FBResult
{
	private readonly string m_Text;
	private readonly string m_Error;

	internal FBResult(string text, string error)
	{
		m_Text = text ?? string.Empty;
		m_Error = error;
	}

	public string Text
	{
		get { return m_Text; }
	}

	// null when the call succeeded.
	public string Error
	{
		get { return m_Error; }
	}
}

public static class FB
{
	private sealed class Person
	{
		public string Id;
		public string Name;
		public string Email;
	}

	// Settings (kept by Host.Reset).
	private static Person s_Account;
	private static readonly List<Person> s_Friends = new List<Person>();
	private static readonly Dictionary<string, int> s_FriendScores = new Dictionary<string, int>();

	// Session (cleared by Host.Reset); the signed-in account is kept on the device, in the saved settings, until Logout.
	private const string SessionKey = "FB.SignedIn";
	private static int? s_UserScore;

	private static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	#region Settings
	// The account the sign-in dialog answers with; a null userId means the user cancels the dialog.
	public static void SetAccount(string userId, string name, string email)
	{
		if(userId == null)
		{
			s_Account = null;
			return;
		}
		s_Account = new Person { Id = userId, Name = name ?? string.Empty, Email = email ?? string.Empty };
	}

	public static void AddFriend(string userId, string name)
	{
		s_Friends.RemoveAll(f => f.Id == userId);
		s_Friends.Add(new Person { Id = userId, Name = name ?? string.Empty });
	}

	public static void SetFriendScore(string userId, int score)
	{
		s_FriendScores[userId] = score;
	}

	internal static void ResetSession()
	{
		s_UserScore = null;
	}
	#endregion

	public static bool IsLoggedIn
	{
		get { return s_Account != null && PlayerPrefs.GetString(SessionKey, null) == s_Account.Id; }
	}

	public static string UserId
	{
		get { return IsLoggedIn ? s_Account.Id : string.Empty; }
	}

	public static void Init(InitDelegate onInitComplete)
	{
		if(onInitComplete == null)
			return;
		try
		{
			// The callback runs at once, inside Init, whereas the real SDK calls it back only
			// after its initialisation has finished.
			onInitComplete();
		}
		catch(Exception ex)
		{
			Loop.Report(ex);
		}
	}

	public static void Login(string scope, FacebookDelegate callback = null)
	{
		// The scope argument is ignored, while the real SDK asks the user to grant those
		// permissions.
		if(s_Account == null)
		{
			Answer(callback, Json(new Dictionary<string, object> { { "is_logged_in", false }, { "cancelled", true } }), "login cancelled");
			return;
		}
		PlayerPrefs.SetString(SessionKey, s_Account.Id);
		Answer(callback, Json(new Dictionary<string, object> { { "is_logged_in", true }, { "user_id", s_Account.Id } }), null);
	}

	public static void Logout()
	{
		PlayerPrefs.DeleteKey(SessionKey);
	}

	// Answers "/me", "/me/friends", "/me/scores" (POST stores formData["score"], GET reads it, DELETE clears it) and "/app/scores".
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		if(!IsLoggedIn)
		{
			Answer(callback, string.Empty, "not logged in");
			return;
		}
		string path = (query ?? string.Empty).Trim();
		int q = path.IndexOf('?');
		if(q >= 0)
			path = path.Substring(0, q);
		path = "/" + path.Trim('/');

		if(path == "/me" && method == HttpMethod.GET)
		{
			Answer(callback, Json(PersonData(s_Account, true)), null);
		}
		else if(path == "/me/friends" && method == HttpMethod.GET)
		{
			List<object> data = new List<object>();
			foreach(Person f in s_Friends)
				data.Add(PersonData(f, false));
			Answer(callback, Json(new Dictionary<string, object> { { "data", data } }), null);
		}
		else if(path == "/me/scores" && method == HttpMethod.POST)
		{
			string text;
			int score;
			if(formData == null || !formData.TryGetValue("score", out text) || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out score))
			{
				Answer(callback, string.Empty, "missing score");
				return;
			}
			s_UserScore = score;
			Answer(callback, "true", null);
		}
		else if(path == "/me/scores" && method == HttpMethod.DELETE)
		{
			s_UserScore = null;
			Answer(callback, "true", null);
		}
		else if((path == "/me/scores" || path == "/app/scores") && method == HttpMethod.GET)
		{
			List<KeyValuePair<Person, int>> rows = new List<KeyValuePair<Person, int>>();
			if(s_UserScore.HasValue)
				rows.Add(new KeyValuePair<Person, int>(s_Account, s_UserScore.Value));
			if(path == "/app/scores")
			{
				foreach(Person f in s_Friends)
				{
					int score;
					if(s_FriendScores.TryGetValue(f.Id, out score))
						rows.Add(new KeyValuePair<Person, int>(f, score));
				}
			}
			rows.Sort((a, b) => b.Value.CompareTo(a.Value));
			List<object> data = new List<object>();
			foreach(KeyValuePair<Person, int> row in rows)
				data.Add(new Dictionary<string, object> { { "user", PersonData(row.Key, false) }, { "score", row.Value } });
			Answer(callback, Json(new Dictionary<string, object> { { "data", data } }), null);
		}
		else
			Answer(callback, string.Empty, "unsupported request: " + method + " " + path);
	}

	// Prints the post; it succeeds only when signed in.
	public static void Feed(
		string toId = "",
		string link = "",
		string linkName = "",
		string linkCaption = "",
		string linkDescription = "",
		string picture = "",
		string mediaSource = "",
		string actionName = "",
		string actionLink = "",
		string reference = "",
		Dictionary<string, string[]> properties = null,
		FacebookDelegate callback = null)
	{
		Console.Out.WriteLine("FB.Feed: " + linkName + " " + linkDescription);
		if(!IsLoggedIn)
		{
			Answer(callback, string.Empty, "not logged in");
			return;
		}
		Answer(callback, Json(new Dictionary<string, object> { { "id", s_Account.Id + "_" + Host.FrameCount } }), null);
	}

	private static Dictionary<string, object> PersonData(Person p, bool withEmail)
	{
		Dictionary<string, object> d = new Dictionary<string, object> { { "id", p.Id }, { "name", p.Name } };
		if(withEmail)
			d["email"] = p.Email;
		return d;
	}

	private static string Json(object value)
	{
		return JsonSerializer.Serialize(value, s_Json);
	}

	/// <summary>
	/// Every callback runs synchronously, before the call that asked for it returns, whereas the
	/// real SDK delivers its results later, from a dialog or network response.
	/// </summary>
	private static void Answer(FacebookDelegate callback, string text, string error)
	{
		if(callback == null)
			return;
		try
		{
			callback(new FBResult(text, error));
		}
		catch(Exception ex)
		{
			Loop.Report(ex);
		}
	}
}
