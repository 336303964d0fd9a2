// Stand-in for the Suprema fingerprint device SDK (UFScanner / UFMatcher, BioMini), which NuGet does not serve.
// There is no fingerprint device here: the code only names these namespaces, and this library gives them a
// plain matcher that lets the code run. It compares two stored templates and reports a match only when they
// are byte for byte the same; it never talks to hardware.
using System;

namespace Suprema
{
    /// <summary>Result codes of the matcher calls.</summary>
    public enum UFM_STATUS
    {
        OK = 0,
        ERROR = -1,
        ERR_INVALID_PARAMETERS = -4,
        ERR_NOT_INITIALIZED = -5,
    }
}

namespace Suprema.UFMatcher
{
    /// <summary>Plain template matcher: a match is two identical, non-empty templates.</summary>
    public class UFMatcher
    {
        public UFMatcher()
        {
            IsInitialized = true;
            SecurityLevel = 4;
        }

        public bool IsInitialized { get; private set; }

        /// <summary>1 (lowest) .. 7 (highest); kept for callers, the comparison is always exact.</summary>
        public int SecurityLevel { get; set; }

        public UFM_STATUS Verify(byte[] template1, int template1Size, byte[] template2, int template2Size, out bool verifySucceed)
        {
            verifySucceed = false;
            if (!IsInitialized) return UFM_STATUS.ERR_NOT_INITIALIZED;
            if (template1 == null || template2 == null || template1Size <= 0 || template2Size <= 0
                || template1Size > template1.Length || template2Size > template2.Length)
                return UFM_STATUS.ERR_INVALID_PARAMETERS;
            if (template1Size != template2Size) return UFM_STATUS.OK;
            for (int i = 0; i < template1Size; i++)
            {
                if (template1[i] != template2[i]) return UFM_STATUS.OK;
            }
            verifySucceed = true;
            return UFM_STATUS.OK;
        }

        /// <summary>Verify with whole arrays.</summary>
        public bool Verify(byte[] template1, byte[] template2)
        {
            bool ok;
            Verify(template1, template1 == null ? 0 : template1.Length, template2, template2 == null ? 0 : template2.Length, out ok);
            return ok;
        }
    }
}

namespace com.suprema.BioMini
{
    /// <summary>BioMini scanner stand-in: no device is ever attached here.</summary>
    public class BioMiniDevice
    {
        public bool IsConnected { get { return false; } }
    }
}

// A further Suprema namespace that a site file names in a using directive without using any type from it: one
// internal marker so that the namespace exists.
namespace Supremacpl.Core
{
    internal static class NamespaceMarker
    {
    }
}
