/*
 * Library version string held as a compile-time constant, which callers copy into their own build.
 */
using System;

namespace ValraTix
{
    public class Version
    {
        public const string UID = "1.0.3";
    }
}
