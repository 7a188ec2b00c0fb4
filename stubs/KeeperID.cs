// Stand-in for the KeeperID COM component (the licence key's provider), which is not part of this
// project and is not installed on these machines. Creating it throws a COMException, as creating
// an unregistered COM class does, so the licence check always refuses.
using System.Runtime.InteropServices;

namespace KeeperID
{
    public class CKeeperIDProviderClass
    {
        // REGDB_E_CLASSNOTREG: the class is not registered.
        private const int ClassNotRegistered = unchecked((int)0x80040154);

        public CKeeperIDProviderClass()
        {
            throw new COMException("The KeeperID component is not installed.", ClassNotRegistered);
        }

        public long InitSession(long challenge)
        {
            throw new COMException("The KeeperID component is not installed.", ClassNotRegistered);
        }

        public bool Request(string first, string second, ref long response)
        {
            throw new COMException("The KeeperID component is not installed.", ClassNotRegistered);
        }
    }
}
