// Stand-in for Prime31's plugin kit: the Json settings flag and the P31RestKit namespace, which the game only imports.
namespace Prime31
{
	public static class Json
	{
		// Chooses the simple JSON parser; nothing here parses JSON, the flag is only kept.
		public static bool useSimpleJson;
	}
}

namespace P31RestKit
{
	// The namespace needs one type to exist; nothing uses it.
	internal static class RestKitNamespace { }
}
