// Stand-in for the engine's sign-in service: the local user is never signed in.
namespace UnityEngine {

	public static class Social {
		public static LocalUser localUser { get; } = new LocalUser();
	}

	public sealed class LocalUser {
		public bool authenticated {
			get { return false; }
		}
	}
}
