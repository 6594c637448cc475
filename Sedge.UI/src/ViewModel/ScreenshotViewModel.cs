/*
 * Captures a whole screen to a PNG in the suite's images folder and registers it in the suite's
 * TempData as a report image under the screenshot key. The saved path is kept so RemoveScreenshot
 * can delete the file and drop that entry. The report refers to the image by a relative path, one
 * folder up and then into Branding.ReportImages.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Sedge.Core.App;
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.Globalization.Locale;
using Sedge.Core;

namespace Sedge.UI.ViewModel
{
    public class ScreenshotViewModel
    {
        private readonly Suite _suite;
        private readonly Options _options;
        private string _lastImagePath = string.Empty;

        public ScreenshotViewModel(Suite suite, Options options)
        {
            _suite = suite;
            _options = options;
        }

        public Bitmap TakeScreenshot(Screen screen)
        {
            // This placeholder is what the caller receives if creating the full-size bitmap
            // throws; the caller owns the returned bitmap.
            var bitmap = new Bitmap(1, 1);
            var fileName = string.Empty;
            try
            {
                bitmap = new Bitmap(screen.Bounds.Width, screen.Bounds.Height, PixelFormat.Format32bppArgb);
                using (Graphics graphic = Graphics.FromImage(bitmap))
                {
                    // Copies from the screen's own origin, which may be negative on a secondary
                    // monitor, into the bitmap's top-left corner.
                    graphic.CopyFromScreen(screen.Bounds.X, screen.Bounds.Y, 0, 0, screen.Bounds.Size, CopyPixelOperation.SourceCopy);
                }

                fileName = Services.FileSystem.Path.Combine(_suite.ImagesFolder, "Screenshot.png");
                bitmap.Save(fileName, ImageFormat.Png);
                _suite.TempData[TempDataKeys.ScreenshotKey] = new ReportImageList(_suite,
                                                                                 String.Format(@"..\{0}\{1}",
                                                                                               Branding.ReportImages,
                                                                                               "Screenshot.png"));
                // The path is recorded only after both the save and the registration have
                // succeeded.
                _lastImagePath = fileName;

            }
            catch (Exception)
            {
                // Any failure in the capture, save or registration lands here. fileName is still
                // empty if the failure came before the path was built.
                Services.Communications.Error(string.Format(Strings.MsgErrorFileSave, fileName));
            }
            return bitmap;
        }

        public void RemoveScreenshot()
        {
            if (!string.IsNullOrEmpty(_lastImagePath))
            {
                try
                {
                    Services.FileSystem.File.Delete(_lastImagePath);
                }
                finally
                {
                    // The finally block clears the path and the entry even when Delete throws, and
                    // that exception still reaches the caller.
                    _lastImagePath = string.Empty;
                    _suite.TempData.Remove(TempDataKeys.ScreenshotKey);
                }

            }
        }
    }
}
