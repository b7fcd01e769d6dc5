// Stand-in for Boo's runtime (Boo.Lang), which NuGet does not serve: the one member the scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>
        /// Boo's + on a string and a number: the number's text joined to the string.
        /// </summary>
        public static object op_Addition(string lhs, object rhs) { return lhs + rhs; }
    }
}
