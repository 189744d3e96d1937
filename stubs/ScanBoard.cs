// Stand-in for the host program's scan board link (ProtocalLibComomon, ThirdGenProtocolLib,
// ScanBoardAccessor). No scan board is here: the accessor keeps what it is sent, in order.
using System.Collections.Generic;
using ProtocalLibComomon;
using ThirdGenProtocolLib;

namespace ProtocalLibComomon
{
    public interface IDataAccessor
    {
        bool SendData(DataPackage package, bool isWaitReply);
    }
}

namespace ThirdGenProtocolLib
{
    public class DataPackage
    {
        public uint Address { get; set; }
        public byte[] Data { get; set; }
    }

    public static class SendPackageHelper
    {
        public static DataPackage GetPackageThird(byte[] data, uint address, int length)
        {
            return new DataPackage { Address = address, Data = data };
        }
    }
}

namespace ScanBoardAccessor
{
    public class SendScanBoardParameters
    {
        public static SendScanBoardParameters Instance { get; } = new SendScanBoardParameters();

        public IDataAccessor Accessor { get; } = new ScanBoardDataAccessor();
    }

    public class ScanBoardDataAccessor : IDataAccessor
    {
        public List<DataPackage> Sent { get; } = new List<DataPackage>();

        public bool SendData(DataPackage package, bool isWaitReply)
        {
            Sent.Add(package);
            return true;
        }
    }
}
