using System.Collections.Generic;
using System.Text;

namespace RenteRa
{
    /// <summary>
    /// 打印机操作接口（网口、串口、并口、驱动打印机）
    /// </summary>
    public interface IPrinterHelper
    {
        bool Open();

        bool Close();

        bool Print(string data, Encoding _Encode);

        bool Print(byte[] data);

        List<string> GetPrinterList();

        object Model { get; set; }
    }
}
