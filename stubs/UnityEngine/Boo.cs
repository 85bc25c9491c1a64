// Stand-in for the Unity engine: the parts of UnityScript's runtime that the converted scripts use.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's + with a string on the left joins the right side's text to it.
		public static string op_Addition(string left, object right) => left + right;
	}
}

namespace UnityScript.Lang
{
	// The scripts import this namespace and use nothing in it.
	public static class Imported { }
}
