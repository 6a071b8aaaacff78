// Stand-in for Boo's runtime (Boo.Lang.dll), which no registry here serves: the one helper the
// converted scripts call, string concatenation.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins a string with a value's text.</summary>
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
