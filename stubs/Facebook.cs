// Stands in for the Facebook SDK (FB, FBResult, Facebook.HttpMethod, FBUtil) and for Prime31's
// Facebook plug-in (FacebookBinding, Prime31.Facebook, Prime31.Utils): one in-memory social graph
// behind both. Login signs in a local player; "me/scores" keeps that player's score;
// "/APP_ID/scores" gives the stored scores of the player and the friends; the friends query gives
// the friends. The graph starts with no friends: only a test's own call adds some. Dialogs, posts
// and requests print what they would send.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }
}

public class FBResult
{
	public string Text { get; }
	public string Error { get; }
	public FBResult(string text, string error = null) { Text = text; Error = error; }
}

public static class FB
{
	const string playerId = "1000", playerName = "Player";
	static readonly List<(string id, string name)> friends = new List<(string, string)>();
	static readonly Dictionary<string, int> scores = new Dictionary<string, int>();
	static int requests;
	internal static List<object> permissions = new List<object>();

	public static bool IsLoggedIn { get; private set; }
	public static string UserId => IsLoggedIn ? playerId : "";

	/// <summary>For tests only: a friend of the player, with a stored score unless it is negative.</summary>
	public static void AddFriend(string id, string name, int score)
	{
		friends.Add((id, name));
		if (score >= 0) scores[id] = score;
	}
	internal static void Reset() { friends.Clear(); scores.Clear(); permissions.Clear(); IsLoggedIn = false; }

	public static void Init(Action onInitComplete)
	{
		Debug.Log("Facebook: init");
		onInitComplete?.Invoke();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		// Login in this stub always succeeds at once and grants every permission in scope; the
		// Facebook SDK lets the user cancel or decline permissions.
		IsLoggedIn = true;
		permissions = scope.Split(',').Select(p => (object)p.Trim()).ToList();
		Debug.Log("Facebook: logged in as " + playerName);
		callback?.Invoke(new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> { ["user_id"] = playerId })));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		permissions.Clear();
		Debug.Log("Facebook: logged out");
	}

	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, Dictionary<string, string> formData = null)
	{
		object result = Graph(query, method, formData);
		// In this stub the callback runs before API returns, whereas the Facebook SDK answers
		// asynchronously.
		callback?.Invoke(result is string error ? new FBResult("", error) : new FBResult(JsonSerializer.Serialize(result)));
	}

	public static void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients, string data, string title, Action<FBResult> callback)
	{
		Debug.Log("Facebook request \"" + title + "\": " + message + " to " + (to == null ? "friends chosen in the dialog" : string.Join(", ", to)));
		var sent = new Dictionary<string, object> { ["request"] = (++requests).ToString(), ["to"] = to ?? new string[0] };
		callback?.Invoke(new FBResult(JsonSerializer.Serialize(sent)));
	}

	// Answers a graph path as the service would: a dictionary, or the error text.
	internal static object Graph(string path, Facebook.HttpMethod method, Dictionary<string, string> form)
	{
		if (!IsLoggedIn) return "not logged in";
		path = path.TrimStart('/');
		if (path.StartsWith("me/scores") && method == Facebook.HttpMethod.POST)
		{
			scores[playerId] = int.Parse(form["score"]);
			return new Dictionary<string, object> { ["success"] = true };
		}
		if (path.StartsWith("me?fields=friends"))
			return new Dictionary<string, object>
			{
				["id"] = playerId,
				["friends"] = new Dictionary<string, object> { ["data"] = friends.Select(f => (object)new Dictionary<string, object> { ["name"] = f.name, ["id"] = f.id }).ToList() }
			};
		if (path.EndsWith("/scores"))
			return new Dictionary<string, object>
			{
				["data"] = friends.Prepend((playerId, playerName)).Where(u => scores.ContainsKey(u.Item1)).Select(u => (object)new Dictionary<string, object>
				{
					["score"] = scores[u.Item1],
					["user"] = new Dictionary<string, object> { ["name"] = u.Item2, ["id"] = u.Item1 }
				}).ToList()
			};
		return "unknown graph path " + path;
	}
}

public static class FBUtil
{
	public static List<object> DeserializeJSONFriends(string json)
	{
		using var doc = JsonDocument.Parse(json);
		return doc.RootElement.GetProperty("friends").GetProperty("data").EnumerateArray()
			.Select(f => (object)f.EnumerateObject().ToDictionary(p => p.Name, p => (object)p.Value.GetString())).ToList();
	}
}

public static class FacebookBinding
{
	public static bool isSessionValid() => FB.IsLoggedIn;
	public static List<object> getSessionPermissions() => FB.permissions;
	public static void showDialog(string dialogType, Dictionary<string, string> parameters) =>
		Debug.Log("Facebook dialog " + dialogType + ": " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
}

namespace Prime31
{
	public class Facebook
	{
		public static Facebook instance { get; } = new Facebook();

		public void graphRequest(string graphPath, Action<string, object> completionHandler)
		{
			object result = FB.Graph(graphPath, global::Facebook.HttpMethod.GET, null);
			completionHandler(result as string, result is string ? null : result);
		}

		/// <summary>
		/// This stub hands back a blank 50x50 texture at once instead of downloading the user's
		/// picture.
		/// </summary>
		public void fetchProfileImageForUserId(string userId, Action<Texture2D> completionHandler) => completionHandler(new Texture2D(50, 50));

		public void postMessageWithLink(string message, string link, string linkName, Action<string, object> completionHandler)
		{
			if (!FB.IsLoggedIn) { completionHandler("not logged in", null); return; }
			Debug.Log("Facebook post: " + message + " " + link + " (" + linkName + ")");
			completionHandler(null, new Dictionary<string, object> { ["id"] = FB.UserId + "_post" });
		}
	}

	public static class Utils
	{
		public static void logObject(object obj) => Debug.Log(JsonSerializer.Serialize(obj));
	}
}
