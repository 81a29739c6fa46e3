// Stand-in for UnityScript's dynamic Array (UnityScript.Lang.Array). Not UnityScript itself, which NuGet
// does not serve; a list with the length the scripts read.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : ArrayList
    {
        public Array(ICollection items) : base(items)
        {
        }

        public int length => Count;
    }
}
