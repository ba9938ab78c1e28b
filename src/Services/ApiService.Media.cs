/*
 * Fetches logo and reference images that the device lacks and keeps their bytes in memory. Each
 * pass reads a comma-separated list of codes from a UserConf setting and builds a file name for
 * each code. It asks the platform IImageChecker, resolved through DependencyService, whether that
 * name already exists, and downloads only the missing ones with a 10-second timeout. Only a 200
 * reply adds a ProductsImages entry, keyed by the file name, to UserConf.ProductsImages; other
 * status codes are dropped without retry. Any exception ends the pass quietly, so callers get a
 * completed task either way and cannot count on every image being present afterwards.
 */
using Melretix.Interfaces;
using Melretix.Models;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Melretix.Services
{
    public partial class ApiService
    {
        #region Images Mimetics
        /// <summary>
        /// Handles the top-up logo list from Tae_Images_Download. A value "12,34" is split and
        /// yields logo_12_TAE.png and logo_34_TAE.png. A value "12" with no comma skips the loop
        /// and yields only logo_12_TAE.png.
        /// </summary>
        private async Task GetImagesTAE()
        {
            try
            {
                // Holds the name being processed, which is also the path suffix of the download,
                // so the stored name and the requested file always match.
                string strName = string.Empty;
                // A null setting value makes the Equals call below throw, which the outer catch
                // turns into a silent no-op; an empty value downloads nothing.
                string strListBrandLogos = UserConf.Tae_Images_Download.Applicative_Value;
                if (!strListBrandLogos.Equals(string.Empty))
                {
                    if (strListBrandLogos.Contains(','))
                    {
                        // Split does not trim, so "12, 34" produces the name "logo_ 34_TAE.png"
                        // and a trailing comma produces "logo__TAE.png"; both are still checked
                        // and requested.
                        string[] strListBrands = strListBrandLogos.Split(',');
                        foreach (string product_code in strListBrands)
                        {
                            strName = "logo_" + product_code + "_TAE.png";
                            // The checker is resolved again for each code; a null result from
                            // DependencyService would throw on the next line and end the whole
                            // pass.
                            var fichero = DependencyService.Get<IImageChecker>();
                            bool exists = fichero.DoesImageExist(strName);
                            if (!exists)
                            {
                                byte[] dataOfImage = null;
                                var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                                // A timeout or network failure throws here and skips the remaining
                                // codes in the list, because the catch sits outside the loop.
                                using (var httpResponse = await httpClient.GetAsync("http://appdesktop.example/img/brands/tae/" + strName))
                                {
                                    // Any status other than 200 leaves dataOfImage null, so
                                    // nothing is stored for that name.
                                    dataOfImage = (httpResponse.StatusCode == System.Net.HttpStatusCode.OK) ? await httpResponse.Content.ReadAsByteArrayAsync() : null;
                                }
                                if (dataOfImage != null)
                                {
                                    // Entries are appended as they are; the list is not searched
                                    // for an existing entry with the same name.
                                    UserConf.ProductsImages.Add(new ProductsImages { name = strName, Source = dataOfImage });
                                }
                            }
                        }
                        // Returning here keeps the single-code branch below from treating the
                        // whole comma list as one code.
                        return;
                    }
                    // Single-code case, where the whole setting value is the code.
                    strName = "logo_" + strListBrandLogos + "_TAE.png";
                    var imageChecker = DependencyService.Get<IImageChecker>();
                    bool imageExists = imageChecker.DoesImageExist(strName);
                    if (!imageExists)
                    {
                        byte[] dataOfImage = null;
                        var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                        using (var httpResponse = await httpClient.GetAsync("http://appdesktop.example/img/brands/tae/" + strName))
                        {
                            dataOfImage = (httpResponse.StatusCode == System.Net.HttpStatusCode.OK) ? await httpResponse.Content.ReadAsByteArrayAsync() : null;
                        }

                        if (dataOfImage != null)
                        {
                            UserConf.ProductsImages.Add(new ProductsImages { name = strName, Source = dataOfImage });
                        }
                    }
                }
                return;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same download pass as GetImagesTAE, but in two stages: service brand
        /// logos first, then product reference images. An exception in the logo stage also skips
        /// every reference image.
        /// </summary>
        private async Task GetImagesPS()
        {
            try
            {
                string strName = string.Empty;
                string strListBrandLogos = string.Empty;
                string strListProductsReferences = string.Empty;
                strListBrandLogos = UserConf.Ps_Images_Download.Applicative_Value;
                // A null reference value is only reached at the Equals check before the reference
                // stage, after the logo stage has finished.
                strListProductsReferences = UserConf.Ps_References_Download.Applicative_Value;
                if (!strListBrandLogos.Equals(string.Empty))
                {
                    if (strListBrandLogos.Contains(','))
                    {
                        string[] strListBrands = strListBrandLogos.Split(',');
                        foreach (string product_code in strListBrands)
                        {
                            // Service logos use the suffix _SERVICES.png and a different folder
                            // from the top-up logos; "7,9" yields logo_7_SERVICES.png and
                            // logo_9_SERVICES.png.
                            strName = "logo_" + product_code + "_SERVICES.png";
                            var fichero = DependencyService.Get<IImageChecker>();
                            bool exists = fichero.DoesImageExist(strName);
                            if (!exists)
                            {
                                byte[] dataOfImage = null;
                                var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                                using (var httpResponse = await httpClient.GetAsync("http://appdesktop.example/img/brands/ps/" + strName))
                                {
                                    dataOfImage = (httpResponse.StatusCode == System.Net.HttpStatusCode.OK) ? await httpResponse.Content.ReadAsByteArrayAsync() : null;
                                }
                                if (dataOfImage != null)
                                {
                                    UserConf.ProductsImages.Add(new ProductsImages { name = strName, Source = dataOfImage });
                                }
                            }
                        }
                    }
                    else
                    {
                        // The logo stage ends in else rather than return, so control reaches the
                        // reference stage from both the list case and the single-code case.
                        strName = "logo_" + strListBrandLogos + "_SERVICES.png";
                        var imageChecker = DependencyService.Get<IImageChecker>();
                        bool imageExists = imageChecker.DoesImageExist(strName);
                        if (!imageExists)
                        {
                            byte[] dataOfImage = null;
                            var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                            using (var httpResponse = await httpClient.GetAsync("http://appdesktop.example/img/brands/ps/" + strName))
                            {
                                dataOfImage = (httpResponse.StatusCode == System.Net.HttpStatusCode.OK) ? await httpResponse.Content.ReadAsByteArrayAsync() : null;
                            }

                            if (dataOfImage != null)
                            {
                                UserConf.ProductsImages.Add(new ProductsImages { name = strName, Source = dataOfImage });
                            }
                        }
                    }
                }
                if (!strListProductsReferences.Equals(string.Empty))
                {
                    if (strListProductsReferences.Contains(','))
                    {
                        string[] strListProducts = strListProductsReferences.Split(',');
                        foreach (string product_code in strListProducts)
                        {
                            // Reference images are named img_<code>_referencia.jpg and fetched
                            // from a references subfolder; "A1" yields img_A1_referencia.jpg.
                            strName = "img_" + product_code + "_referencia.jpg";
                            var fichero = DependencyService.Get<IImageChecker>();
                            bool exists = fichero.DoesImageExist(strName);
                            if (!exists)
                            {
                                byte[] dataOfImage = null;
                                var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                                using (var httpResponse = await httpClient.GetAsync("http://appdesktop.example/img/brands/ps/references/" + strName))
                                {
                                    dataOfImage = (httpResponse.StatusCode == System.Net.HttpStatusCode.OK) ? await httpResponse.Content.ReadAsByteArrayAsync() : null;
                                }
                                if (dataOfImage != null)
                                {
                                    UserConf.ProductsImages.Add(new ProductsImages { name = strName, Source = dataOfImage });
                                }
                            }
                        }
                        // Ends the method after the list; the single-reference code below runs
                        // only when the value has no comma.
                        return;
                    }
                    strName = "img_" + strListProductsReferences + "_referencia.jpg";
                    var imageChecker = DependencyService.Get<IImageChecker>();
                    bool imageExists = imageChecker.DoesImageExist(strName);
                    if (!imageExists)
                    {
                        byte[] dataOfImage = null;
                        var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                        using (var httpResponse = await httpClient.GetAsync("http://appdesktop.example/img/brands/ps/references/" + strName))
                        {
                            dataOfImage = (httpResponse.StatusCode == System.Net.HttpStatusCode.OK) ? await httpResponse.Content.ReadAsByteArrayAsync() : null;
                        }

                        if (dataOfImage != null)
                        {
                            UserConf.ProductsImages.Add(new ProductsImages { name = strName, Source = dataOfImage });
                        }
                    }
                }
                // Also reached when both settings are empty and nothing was requested.
                return;
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }
}
