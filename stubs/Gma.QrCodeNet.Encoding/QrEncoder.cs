// Stand-in for the QrCode.Net library (Gma.QrCodeNet.Encoding), which NuGet does not serve: the members CommonHelper calls, handing the encoding on to ZXing.Net.
using System.Collections.Generic;
using ZXing;
using ZXing.QrCode.Internal;

namespace Gma.QrCodeNet.Encoding
{
    public enum ErrorCorrectionLevel
    {
        L,
        M,
        Q,
        H
    }

    /// <summary>
    /// Encodes text as a QR symbol (no quiet zone); text outside ISO-8859-1 goes as UTF-8.
    /// </summary>
    public class QrEncoder
    {
        private readonly ErrorCorrectionLevel level;

        public QrEncoder(ErrorCorrectionLevel errorCorrectionLevel)
        {
            level = errorCorrectionLevel;
        }

        public QrCode Encode(string content)
        {
            ZXing.QrCode.Internal.ErrorCorrectionLevel[] levels = { ZXing.QrCode.Internal.ErrorCorrectionLevel.L, ZXing.QrCode.Internal.ErrorCorrectionLevel.M, ZXing.QrCode.Internal.ErrorCorrectionLevel.Q, ZXing.QrCode.Internal.ErrorCorrectionLevel.H };
            var hints = new Dictionary<EncodeHintType, object>();
            foreach (char c in content)
            {
                if (c > 255)
                {
                    hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
                    break;
                }
            }
            ByteMatrix matrix = Encoder.encode(content, levels[(int)level], hints).Matrix;
            var modules = new bool[matrix.Width, matrix.Height];
            for (int x = 0; x < matrix.Width; x++)
                for (int y = 0; y < matrix.Height; y++)
                    modules[x, y] = matrix[x, y] == 1;
            return new QrCode(new BitMatrix(modules));
        }
    }

    public class QrCode
    {
        public QrCode()
        {
            Matrix = new BitMatrix(new bool[0, 0]);
        }

        internal QrCode(BitMatrix matrix)
        {
            Matrix = matrix;
        }

        public BitMatrix Matrix { get; private set; }
    }

    /// <summary>
    /// The modules of a symbol: [x, y] is column x of row y, true for a dark module.
    /// </summary>
    public class BitMatrix
    {
        internal BitMatrix(bool[,] modules)
        {
            InternalArray = modules;
        }

        public bool[,] InternalArray { get; private set; }

        public int Width => InternalArray.GetLength(0);

        public int Height => InternalArray.GetLength(1);

        public bool this[int x, int y] => InternalArray[x, y];
    }
}
