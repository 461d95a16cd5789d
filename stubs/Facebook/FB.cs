// Stand-in for the Facebook SDK (not the service): sign-in, the /me query and feed posts over the
// account file named by the setting BASKETBALL_ACCOUNT (JSON: id, name, score, friends). Answers
// arrive on a later frame; with no account file there is no account and login fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }

	public class FBResult
	{
		public FBResult(string text, string error) { Text = text; Error = error; }
		public string Text { get; private set; }
		public string Error { get; private set; }
	}

	public delegate void FacebookDelegate(FBResult result);

	public static class FB
	{
		static string userId;
		static int posts;

		public static bool IsLoggedIn { get { return userId != null; } }
		public static string UserId { get { return userId ?? ""; } }

		/// <summary>
		/// The scope is ignored and no permissions are asked for, whereas the real FB.Login
		/// requests the ones it names.
		/// </summary>
		public static void Login(string scope, FacebookDelegate callback)
		{
			Host.NextFrame(delegate
			{
				Dictionary<string, object> account = ReadAccount();
				userId = account == null ? null : Convert.ToString(account["id"]);
				Host.Record(account == null ? "facebook login failed" : "facebook login " + userId);
				if (callback != null)
					callback(account == null ? new FBResult(null, "No account") : new FBResult("{\"user_id\":\"" + userId + "\"}", null));
			});
		}

		public static void Logout()
		{
			userId = null;
			Host.Record("facebook logout");
		}

		/// <summary>Answers "/me..." with the account's id and name as JSON.</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate callback)
		{
			Host.NextFrame(delegate
			{
				Dictionary<string, object> account = IsLoggedIn ? ReadAccount() : null;
				// Only paths starting with "/me" get an answer, read from the local account file;
				// the real FB.API sends any Graph API path to Facebook.
				if (account == null || !query.StartsWith("/me"))
					callback(new FBResult(null, account == null ? "Not logged in" : "Unsupported query"));
				else
					callback(new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> { { "id", account["id"] }, { "name", account["name"] } }), null));
			});
		}

		public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
			string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
		{
			string answer = null;
			if (IsLoggedIn)
			{
				answer = "{\"id\":\"" + userId + "_" + (++posts) + "\"}";
				Host.Record("facebook feed: " + linkName + " | " + linkCaption.Replace("\n", " | ") + " | " + link);
			}
			Host.NextFrame(delegate { if (callback != null) callback(new FBResult(answer, answer == null ? "Not logged in" : null)); });
		}

		internal static Dictionary<string, object> ReadAccount()
		{
			string path = Environment.GetEnvironmentVariable("BASKETBALL_ACCOUNT");
			if (path == null || !File.Exists(path)) return null;
			return ANMiniJSON.Json.Deserialize(File.ReadAllText(path)) as Dictionary<string, object>;
		}

		internal static void WriteAccount(Dictionary<string, object> account)
		{
			File.WriteAllText(Environment.GetEnvironmentVariable("BASKETBALL_ACCOUNT"), JsonSerializer.Serialize(account));
		}
	}
}
