// Stand-in for the MATLAB Compiler Runtime host (MathWorks.MATLAB.NET.Utility.MWMCR). The runtime
// and the engine's compiled archive (PortalEngine.ctf) are not part of this program, so the
// runtime starts, but every function call fails: it says the archive is not present, or, where
// the archive is embedded or lies in the folder given, that the MATLAB Runtime is not installed.
using System;
using System.IO;
using MathWorks.MATLAB.NET.Arrays;

namespace MathWorks.MATLAB.NET.Utility
{
    public class MWMCR
    {
        private readonly string _ctfPath;
        private readonly bool _hasArchive;

        /// <summary>The stand-in runtime is always ready to start.</summary>
        public static bool MCRAppInitialized
        {
            get { return true; }
        }

        public MWMCR(string options, string ctfPath, Stream embeddedCtf, bool isLibrary)
        {
            _ctfPath = ctfPath;
            _hasArchive = embeddedCtf != null || File.Exists(Path.Combine(ctfPath ?? "", "PortalEngine.ctf"));
        }

        private Exception NoEngine(string name)
        {
            return new InvalidOperationException("Cannot evaluate '" + name + "': " +
                (_hasArchive ? "the MATLAB Runtime is not installed" : "the compiled engine archive PortalEngine.ctf is not present") +
                " (" + _ctfPath + ").");
        }

        public MWArray EvaluateFunction(string name, params MWArray[] args)
        {
            throw NoEngine(name);
        }

        public MWArray[] EvaluateFunction(int numArgsOut, string name, params MWArray[] args)
        {
            throw NoEngine(name);
        }

        public void EvaluateFunction(string name, int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            throw NoEngine(name);
        }

        /// <summary>The stand-in opens no figures, so there is nothing to wait for.</summary>
        public void WaitForFiguresToDie()
        {
        }
    }
}
