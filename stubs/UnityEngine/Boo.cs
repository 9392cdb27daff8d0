// Stand-in for the Boo runtime (Boo.Lang.Runtime), which the scripts decompiled from UnityScript call.
namespace Boo.Lang.Runtime
{
	/// <summary>Stand-in for the Boo runtime: the one member that the decompiled scripts call.</summary>
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
