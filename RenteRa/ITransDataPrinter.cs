using System.Collections.Generic;
using System.Text;

namespace RenteRa
{
    /// <summary>
    /// 收银数据转发到打印机的接口（网口、串口、并口）
    /// </summary>
    public interface ITransDataPrinter
    {
        bool Start();

        bool Stop();

        bool WriteByte(byte[] bs, bool isCloseStream = true);

        bool WriteByte(string content, Encoding _encode);
    }

    /// <summary>
    /// 收到一段数据时回调：bs 为收到的数据（串口为 byte[]，网口为 List&lt;byte&gt;），port 为打印机串口或收银端 Socket；
    /// isReturn 为 true 时该数据转发给打印机
    /// </summary>
    public delegate void ReceiveByteHandle(IList<byte> bs, object port, out bool isReturn);
}
