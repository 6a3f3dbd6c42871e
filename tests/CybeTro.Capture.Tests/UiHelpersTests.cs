/*
 * Checks that the default icon and four small button images load from embedded resources named
 * "Images.<name>.png", each with a non-zero width.
 */
using CybeTro.Capture.UI;
using Xunit;

namespace CybeTro.Capture.Tests
{
    public class UiHelpersTests
    {
        [Fact]
        public void ImageHelperLoadsTheEmbeddedIconAndButtonImages()
        {
            Assert.True(ImageHelper.GetDefaultIcon().Width > 0);
            foreach (string name in new[] { "ZoomSmall", "RotateAnticlockwiseSmall", "RotateClockwiseSmall", "DeletedSmall" })
            {
                Assert.True(ImageHelper.GetImageFromResource("Images." + name + ".png").Width > 0);
            }
        }
    }
}
