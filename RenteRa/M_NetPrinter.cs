/*
 * Address and TCP port of a network printer; the port defaults to 9000.
 */
namespace RenteRa
{
    public class M_NetPrinter
    {
        public int RemotePort { get; set; }

        public string IP { get; set; }

        public M_NetPrinter()
        {
            IP = "";
            RemotePort = 9000;
        }
    }
}
