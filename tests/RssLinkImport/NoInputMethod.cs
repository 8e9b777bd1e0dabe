using System;
using System.Runtime.CompilerServices;

namespace Tests.RssLinkImport
{
    // The link's jobs open windows on the host's thread and on the job's thread at once. Mono's X11 driver
    // then creates input contexts on one thread while it filters events on the other, and the X library can
    // crash the test process; no test types text, so the input method is switched off before the first
    // window is made.
    internal static class NoInputMethod
    {
        [ModuleInitializer]
        internal static void SwitchOff()
        {
            if (Environment.GetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE") == null)
                Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
        }
    }
}

namespace System.Runtime.CompilerServices
{
    // Declared here for .NET Framework 4.8, which lacks it; the compiler runs the marked method when the
    // test assembly loads.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
