// Stands in for ZXing.Mobile's camera scanner: the camera "sees" the text MELRETIX_SCAN names.
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        // No text named is a cancelled scan. Text Code 128 can carry (ASCII) is read as that
        // barcode, other text as a QR code.
        public Task<Result> Scan()
        {
            var text = Environment.GetEnvironmentVariable("MELRETIX_SCAN");
            if (string.IsNullOrEmpty(text))
            {
                return Task.FromResult<Result>(null);
            }
            var format = text.All(c => c < 128) ? BarcodeFormat.CODE_128 : BarcodeFormat.QR_CODE;
            return Task.FromResult(new Result(text, Encoding.UTF8.GetBytes(text), null, format));
        }
    }
}
