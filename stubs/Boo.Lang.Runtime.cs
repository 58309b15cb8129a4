// Stand-in for Boo's runtime, which no registry serves: the one member that the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Boo's string + value: the string followed by the value.
		/// </summary>
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
