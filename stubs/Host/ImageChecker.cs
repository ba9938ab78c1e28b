// Stand-in for the phone app's bundled images (Android drawables): the files in the folder MELRETIX_IMAGES names.
using System;
using System.IO;
using Melretix.Interfaces;

namespace Melretix.Host
{
    public sealed class ImageChecker : IImageChecker
    {
        public bool DoesImageExist(string image)
        {
            var dir = Environment.GetEnvironmentVariable("MELRETIX_IMAGES");
            if (string.IsNullOrEmpty(dir) || string.IsNullOrEmpty(image))
            {
                return false;
            }
            return File.Exists(Path.Combine(dir, image));
        }
    }
}
