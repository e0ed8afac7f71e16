// Stand-in for Boo's runtime (Boo.Lang): only the string addition that ControlScript's GUI calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
