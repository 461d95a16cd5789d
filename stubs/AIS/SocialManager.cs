// Stand-in for the AIS toolkit's social score service (not the service): the user, the friends and
// their scores come from the account file (setting BASKETBALL_ACCOUNT) and uploads are written back
// to it. Answers arrive on a later frame, as from a server; with no account file, login fails.
using System;
using System.Collections.Generic;
using Facebook;
using UnityEngine;

namespace AIS
{
	public class AISUserEnvelope
	{
		public string Id;
		public string FullName;
		/// <summary>Four '$'-joined scores (Tournament, Arcade, Time Attack, Single Ball), or null.</summary>
		public string Score;
		public Texture2D ProfilePicture;
	}

	public class AISMultiplayerSocialManager
	{
		public enum InvitationType { JustInvite, InviteAndPlay }
		public enum Account { Facebook, GooglePlay }

		static AISMultiplayerSocialManager instance;
		public static AISMultiplayerSocialManager Instance { get { return instance ?? (instance = new AISMultiplayerSocialManager()); } }

		public Action onLoginSuccessfully;
		public Action<string> onLoginFailed;
		public Action<bool> onLoadedFriendsData;
		public List<AISUserEnvelope> listOfFriends = new List<AISUserEnvelope>();
		public AISUserEnvelope Self;

		public void Init(Action onInitialised, InvitationType invitations) { onInitialised(); }

		/// <summary>A Facebook login signs in through FB, so FB.IsLoggedIn is then true.</summary>
		public void Login(Account account, string user, string password)
		{
			FB.Login("public_profile,user_friends", delegate(FBResult result)
			{
				if (account == Account.Facebook && FB.IsLoggedIn) { if (onLoginSuccessfully != null) onLoginSuccessfully(); }
				else if (onLoginFailed != null) onLoginFailed(result.Error ?? "Login failed");
			});
		}

		public void LoadFriendsData()
		{
			Host.NextFrame(delegate
			{
				Dictionary<string, object> account = FB.IsLoggedIn ? FB.ReadAccount() : null;
				if (account != null)
				{
					Self = Envelope(account);
					listOfFriends = new List<AISUserEnvelope>();
					List<object> friends = account.ContainsKey("friends") ? account["friends"] as List<object> : null;
					if (friends != null)
						foreach (object f in friends) listOfFriends.Add(Envelope((Dictionary<string, object>)f));
				}
				if (onLoadedFriendsData != null) onLoadedFriendsData(account != null);
			});
		}

		/// <summary>Updates the scores of the user and of the friends already loaded, in place.</summary>
		public void RefreshMyAndFriendsScores()
		{
			Host.NextFrame(delegate
			{
				Dictionary<string, object> account = FB.IsLoggedIn ? FB.ReadAccount() : null;
				if (account == null) return;
				List<AISUserEnvelope> fresh = new List<AISUserEnvelope> { Envelope(account) };
				if (account.ContainsKey("friends"))
					foreach (object f in (List<object>)account["friends"]) fresh.Add(Envelope((Dictionary<string, object>)f));
				foreach (AISUserEnvelope user in new List<AISUserEnvelope>(listOfFriends) { Self })
				{
					AISUserEnvelope now = fresh.Find(u => user != null && u.Id == user.Id);
					if (now != null) user.Score = now.Score;
				}
			});
		}

		public void UploadScore(string score, Action<bool> done)
		{
			Dictionary<string, object> account = FB.IsLoggedIn ? FB.ReadAccount() : null;
			if (account != null)
			{
				account["score"] = score;
				FB.WriteAccount(account);
				if (Self != null) Self.Score = score;
				Host.Record("upload score " + score);
			}
			Host.NextFrame(delegate { done(account != null); });
		}

		static AISUserEnvelope Envelope(Dictionary<string, object> user)
		{
			string id = Convert.ToString(user["id"]);
			return new AISUserEnvelope
			{
				Id = id,
				FullName = Convert.ToString(user["name"]),
				Score = user.ContainsKey("score") ? user["score"] as string : null,
				ProfilePicture = new Texture2D(50, 50) { name = "picture " + id },
			};
		}
	}
}
