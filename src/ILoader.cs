/*
 * Contract that Loader drives: Init first, then Start and Term.
 */
using System.Runtime.InteropServices;

namespace IDACSharp
{
    public interface ILoader
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Init();

        void Start();

        void Term();
    }
}
