// Stand-in for QrCode.Net's rendering namespace, which HttpTransferData names in a using but does not use.
namespace Gma.QrCodeNet.Encoding.Windows.Render
{
    internal static class Render
    {
    }
}
