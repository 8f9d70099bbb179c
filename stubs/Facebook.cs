// Stand-in for the Facebook SDK types that src/Facebook needs; sign-in is not rebuilt, so nothing makes or uses them.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	// A sign-in's token: its text, the user it belongs to, when it runs out and what it permits.
	public class AccessToken
	{
		public string TokenString { get; private set; }
		public string UserId { get; private set; }
		public DateTime ExpirationTime { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }

		public AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions)
		{
			TokenString = tokenString;
			UserId = userId;
			ExpirationTime = expirationTime;
			Permissions = permissions;
		}
	}

	public interface IFacebook { }

	public interface IFacebookCallbackHandler { }

	public interface IAppInviteResult : IResult { }
}
