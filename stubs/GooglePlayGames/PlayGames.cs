// Plain stand-in for the Play Games sign-in plug-in: there is no account to check, so sign-in
// succeeds at once; achievements from a signed-in user are written to standard output.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class Usuario : ILocalUser
		{
			public bool conectado;
			public void Authenticate(Action<bool> callback) { conectado = true; callback(true); }
		}

		readonly Usuario usuario = new Usuario();
		public ILocalUser localUser => usuario;

		public static PlayGamesPlatform Activate()
		{
			if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform();
			return (PlayGamesPlatform)Social.Active;
		}

		public void SignOut() => usuario.conectado = false;

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (usuario.conectado) Console.WriteLine(FormattableString.Invariant($"achievement {achievementID} {progress}"));
			callback(usuario.conectado);
		}
	}
}
