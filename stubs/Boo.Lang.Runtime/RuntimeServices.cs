// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which the compiled scripts call for
// dynamic operators. Not Boo itself, which NuGet does not serve; only the calls the scripts make.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;

        public static int UnboxInt32(object value) => Convert.ToInt32(value);

        public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
    }
}
