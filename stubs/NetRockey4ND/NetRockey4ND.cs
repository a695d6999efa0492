// Stand-in for the Rockey4ND network dongle's vendor library (NetRockey4NDClass).
// No dongle is present on these machines: every call answers 3 (ERR_NO_ROCKEY) and
// writes nothing back. There is no switch, key or setting that changes that.
namespace NetRockey4NDClass
{
    public class NetRockey4ND
    {
        public uint NetRockey(ushort function, ref ushort handle, ref uint lp1, ref uint lp2,
            ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4, byte[] buffer)
        {
            return 3; // ERR_NO_ROCKEY
        }
    }
}
