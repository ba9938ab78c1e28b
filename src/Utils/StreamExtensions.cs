/*
 * Two stream helpers. ReadAllBytes copies a stream into a new byte array, and the other calls the
 * delegate a StreamImageSource holds to open its stream.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Melretix.Utils
{
    public static class StreamExtensions
    {
        public static byte[] ReadAllBytes(this Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                // Copying starts at the stream's current position, so a partly read stream yields
                // only the rest; the caller's stream is not disposed.
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Opens the stream behind an image source made with ImageSource.FromStream.
        /// </summary>
        public static Task<Stream> GetStreamFromImageSourceAsync(StreamImageSource imageSource, CancellationToken cancellationToken)
        {
            return imageSource.Stream(cancellationToken);
        }
    }
}
